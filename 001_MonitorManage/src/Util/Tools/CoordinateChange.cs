using System;

namespace Util.Tools
{
    /// <summary>
    /// The gamma gain of each channel, 0..1 (1 leaves the channel unchanged).
    /// </summary>
    public struct RGB
    {
        public float r;
        public float g;
        public float b;

        public RGB(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    /// <summary>
    /// How far each hue of the colour circle may pull the gains at the circle's edge (0..1).
    /// </summary>
    public struct ALPHA_SETTING
    {
        public float R;
        public float G;
        public float B;
        public float C;
        public float M;
        public float Y;

        public ALPHA_SETTING(float r, float g, float b, float c, float m, float y)
        {
            R = r;
            G = g;
            B = b;
            C = c;
            M = m;
            Y = y;
        }
    }

    /// <summary>
    /// Turns a point of the colour circle into channel gains.
    /// </summary>
    public static class CoordinateChange
    {
        private static ALPHA_SETTING alphaSetting = new ALPHA_SETTING(1, 1, 1, 1, 1, 1);

        // The hues round the circle, 60° apart, counter-clockwise from the right: R, Y, G, C, B, M.
        private static readonly float[,] hues =
        {
            { 1, 0, 0 }, { 1, 1, 0 }, { 0, 1, 0 }, { 0, 1, 1 }, { 0, 0, 1 }, { 1, 0, 1 }
        };

        public static void SetAlphaSetting(ALPHA_SETTING setting)
        {
            alphaSetting = setting;
        }

        /// <summary>
        /// x, y are the point in the circle's box, whose centre is (radius, radius), y growing
        /// downwards. The centre gives (1, 1, 1); going out, each gain moves towards the hue of
        /// that angle by distance/radius times the hue's alpha, both blended between the two
        /// nearest hues. For example, with alpha 0.4 on red, (2*radius, radius) gives (1, 0.6, 0.6).
        /// </summary>
        public static RGB GetRGBGain(float x, float y, int radius)
        {
            double dx = x - radius;
            double dy = radius - y;
            double scale = Math.Min(Math.Sqrt(dx * dx + dy * dy) / radius, 1);
            double angle = Math.Atan2(dy, dx);
            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }
            double sector = angle / (Math.PI / 3);
            int i = (int)sector % 6;
            int j = (i + 1) % 6;
            double t = sector - Math.Floor(sector);
            float[] alphas = { alphaSetting.R, alphaSetting.Y, alphaSetting.G, alphaSetting.C, alphaSetting.B, alphaSetting.M };
            double alpha = alphas[i] * (1 - t) + alphas[j] * t;

            float[] gain = new float[3];
            for (int c = 0; c < 3; c++)
            {
                double hue = hues[i, c] * (1 - t) + hues[j, c] * t;
                gain[c] = (float)Math.Max(0, Math.Min(1, 1 - scale * alpha * (1 - hue)));
            }
            return new RGB(gain[0], gain[1], gain[2]);
        }
    }
}
