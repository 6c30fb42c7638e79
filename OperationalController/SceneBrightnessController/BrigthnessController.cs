/*
 * Dims an RGB color and then pulls each channel toward the average gray, keeping alpha unchanged.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;

namespace OperationalController.SceneBrightnessController
{
    class BrigthnessController
    {
        public Color ApplyBrightness(Color color, float dimFactor, float desaturateFactor)
        {
            int Clamp(float v) => Math.Max(0, Math.Min(255, (int)v));

            float r = color.R * dimFactor;
            float g = color.G * dimFactor;
            float b = color.B * dimFactor;

            // With (200,100,0), dim 0.5 and desaturate 0.5: dimmed (100,50,0), gray 50, result
            // (75,50,25); Clamp truncates to int and limits to 0..255.
            float gray = (r + g + b) * 0.33333334f;
            r += (gray - r) * desaturateFactor;
            g += (gray - g) * desaturateFactor;
            b += (gray - b) * desaturateFactor;
            return Color.FromArgb(color.A, Clamp(r), Clamp(g), Clamp(b));
        }
    }
}
