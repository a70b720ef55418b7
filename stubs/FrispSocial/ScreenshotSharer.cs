// Stand-in for the FrispSocial screenshot sharer: the screen is a blank texture here; the share sheet prints.
using System.Collections;
using System.IO;
using UnityEngine;

namespace FrispSocial
{
    /// <summary>
    /// Captures the screen a frame later, saves it as a PNG and hands it to the share sheet.
    /// </summary>
    public class ScreenshotSharer
    {
        private const string FileName = "screenshot.png";

        private static ScreenshotSharer instance;

        private ScreenshotSharer()
        {
        }

        public static ScreenshotSharer Instance()
        {
            if (instance == null)
            {
                instance = new ScreenshotSharer();
            }
            return instance;
        }

        public IEnumerator PostScreenshot(string title, string message)
        {
            yield return null;
            string file = Capture(Screen.width, Screen.height);
            ShareSheet.Share(title, message, file);
        }

        public IEnumerator PostScreenshot(int height, int width)
        {
            yield return null;
            string file = Capture(width, height);
            ShareSheet.Share("", "", file);
        }

        /// <summary>Captures the screen at this size and saves it as a PNG; returns the file.</summary>
        private static string Capture(int width, int height)
        {
            Texture2D screen = new Texture2D(width, height);
            Directory.CreateDirectory(Application.persistentDataPath);
            string file = Path.Combine(Application.persistentDataPath, FileName);
            File.WriteAllBytes(file, screen.EncodeToPNG());
            return file;
        }
    }
}
