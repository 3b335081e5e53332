/*
 * Converts a color from hue, saturation and lightness to red, green and blue. Hue is in degrees
 * and is split into six 60-degree sectors; saturation and lightness are fractions from 0 to 1. The
 * three outputs come back as floats rounded to the 0–255 range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using C1.Framework;

#region Color conversion

/// <summary>
/// Provides methods for working with colors.
/// </summary>
class HslConverter
{
    // converts HSL to RGB values.
    public static void HslToRgb(float h, float s, float l, out float r, out float g, out float b)
    {
        float m1, m2;
        // Hue above 300 degrees is shifted down by six sectors. For example, 330 gives 5.5 - 6 =
        // -0.5, which falls into the red sector, with blue rising as H nears -1.
        float H = h / 60;
        if (H > 5)
        {
            H = -(1 + (5 - H));
        }
        if (s == 0)
        {
            r = g = b = l;
        }
        else
        {
            // m2 is the smallest channel and m1 the largest. For example, h 120, s 1, l 0.5 gives
            // m2 0 and m1 1, so g is 255 and r and b are 0.
            if (l <= 0.5)
            {
                m2 = l * (1 - s);
            }
            else
            {
                m2 = l - s * (1 - l);
            }
            m1 = 2 * l - m2;

            if (H < 1)
            {
                r = m1;
                if (H < 0)
                {
                    g = m2;
                    b = g - H * (m1 - m2);
                }
                else
                {
                    b = m2;
                    g = H * (m1 - m2) + b; ;
                }
            }
            else if (H < 3)
            {
                g = m1;
                if (H < 2)
                {
                    b = m2;
                    r = b - (H - 2) * (m1 - m2);
                }
                else
                {
                    r = m2;
                    b = (H - 2) * (m1 - m2) + r;
                }

            }
            else
            {
                b = m1;
                if (H < 4)
                {
                    r = m2;
                    g = r - (H - 4) * (m1 - m2);
                }
                else
                {
                    g = m2;
                    r = (H - 4) * (m1 - m2) + g;
                }
            }
        }
        r = (float)System.Math.Round((double)(r * 255.0));
        g = (float)System.Math.Round((double)(g * 255.0));
        b = (float)System.Math.Round((double)(b * 255.0));
    }

}

#endregion
