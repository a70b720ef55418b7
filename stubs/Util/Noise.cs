// Stand-in for the Util noise helper: 3D gradient (Perlin) noise, written here.
using System;

namespace Util
{
    /// <summary>
    /// Smooth 3D gradient noise in [0, 1]: 0.5 on every whole-number lattice point, varying smoothly between.
    /// </summary>
    public static class Noise
    {
        // The 12 gradients point from a cube's centre to the middles of its edges.
        private static readonly int[,] Gradients =
        {
            { 1, 1, 0 }, { -1, 1, 0 }, { 1, -1, 0 }, { -1, -1, 0 },
            { 1, 0, 1 }, { -1, 0, 1 }, { 1, 0, -1 }, { -1, 0, -1 },
            { 0, 1, 1 }, { 0, -1, 1 }, { 0, 1, -1 }, { 0, -1, -1 },
        };

        // 0..255 in a fixed shuffled order, written twice so lookups of sums up to 511 need no wrapping.
        private static readonly int[] Hashes = MakeHashes();

        public static float GetNoise(float x, float y, float z)
        {
            int cellX = (int)Math.Floor(x);
            int cellY = (int)Math.Floor(y);
            int cellZ = (int)Math.Floor(z);
            float dx = x - cellX;
            float dy = y - cellY;
            float dz = z - cellZ;
            int i = cellX & 255;
            int j = cellY & 255;
            int k = cellZ & 255;

            float u = Fade(dx);
            float v = Fade(dy);
            float w = Fade(dz);

            // The dot products at the cell's eight corners, blended along x, then y, then z.
            float x00 = Lerp(Corner(i, j, k, dx, dy, dz), Corner(i + 1, j, k, dx - 1, dy, dz), u);
            float x10 = Lerp(Corner(i, j + 1, k, dx, dy - 1, dz), Corner(i + 1, j + 1, k, dx - 1, dy - 1, dz), u);
            float x01 = Lerp(Corner(i, j, k + 1, dx, dy, dz - 1), Corner(i + 1, j, k + 1, dx - 1, dy, dz - 1), u);
            float x11 = Lerp(Corner(i, j + 1, k + 1, dx, dy - 1, dz - 1), Corner(i + 1, j + 1, k + 1, dx - 1, dy - 1, dz - 1), u);
            float noise = Lerp(Lerp(x00, x10, v), Lerp(x01, x11, v), w);

            float mapped = (noise + 1f) * 0.5f;
            return mapped < 0f ? 0f : mapped > 1f ? 1f : mapped;
        }

        /// <summary>The dot product of the corner's gradient with the offset from that corner.</summary>
        private static float Corner(int i, int j, int k, float dx, float dy, float dz)
        {
            int g = Hashes[Hashes[Hashes[i] + j] + k] % 12;
            return Gradients[g, 0] * dx + Gradients[g, 1] * dy + Gradients[g, 2] * dz;
        }

        /// <summary>6t^5 - 15t^4 + 10t^3: flat at 0 and 1, so the noise has no creases at cell borders.</summary>
        private static float Fade(float t)
        {
            return t * t * t * (t * (t * 6f - 15f) + 10f);
        }

        private static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        private static int[] MakeHashes()
        {
            int[] order = new int[256];
            for (int n = 0; n < 256; n++)
            {
                order[n] = n;
            }
            // Fisher-Yates shuffle driven by a fixed xorshift sequence, so the noise is the same every run.
            uint state = 0x9E3779B9u;
            for (int n = 255; n > 0; n--)
            {
                state ^= state << 13;
                state ^= state >> 17;
                state ^= state << 5;
                int pick = (int)(state % (uint)(n + 1));
                int kept = order[n];
                order[n] = order[pick];
                order[pick] = kept;
            }
            int[] hashes = new int[512];
            for (int n = 0; n < 512; n++)
            {
                hashes[n] = order[n & 255];
            }
            return hashes;
        }
    }
}
