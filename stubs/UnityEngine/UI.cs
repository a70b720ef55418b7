// Stand-in for Unity's UI (UnityEngine.UI) and its event system (UnityEngine.EventSystems). Nothing is drawn:
// a graphic keeps its colour, text and picture, and a UI raycast finds the graphics under a screen point
// from their RectTransforms, whose world x and y are screen pixels.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    /// <summary>Something the UI shows.</summary>
    public class Graphic : MonoBehaviour
    {
        Material own;
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material => own ??= new Material();
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        static Texture2D white;
        public Sprite sprite;
        public float fillAmount = 1;
        /// <summary>The sprite's texture, or a white one when there is no sprite.</summary>
        public Texture mainTexture => sprite?.texture ?? (white ??= new Texture2D(1, 1));
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    /// <summary>Finds the UI under the pointer; the current one is the last enabled.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void OnEnable() { current = this; }

        /// <summary>The active graphics whose screen rectangle holds the pointer, topmost (drawn last) first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            IEnumerable<Graphic> drawn = Engine.objects.Where(o => !o.destroyed && o.transform.parent is null)
                .SelectMany(o => o.transform.Descendants()).Select(t => t.gameObject.GetComponent<Graphic>())
                .Where(g => g != null && g.isActiveAndEnabled && g.raycastTarget && g.rectTransform != null);
            foreach (Graphic g in drawn.Reverse())
            {
                Vector3 p = g.transform.position, s = g.transform.lossyScale;
                Vector2 size = new Vector2(g.rectTransform.sizeDelta.x * s.x, g.rectTransform.sizeDelta.y * s.y);
                if (new Rect(p.x - size.x / 2, p.y - size.y / 2, size.x, size.y).Contains(eventData.position))
                    raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }
}
