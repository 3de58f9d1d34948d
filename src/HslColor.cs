/*
 * Holds a color as a hue in degrees plus saturation and lightness fractions, and converts it to
 * and from an opaque System.Drawing.Color. The Color constructor and SetColor both go through
 * FromRgb, which overwrites all three components, while ToColor goes through ToRgb, which rebuilds
 * RGB from whatever is stored. Equality and hashing use the exact double values, so two colors
 * that print the same can still differ.
 */
using System.Drawing;

public struct HslColor
{
    private double hue;

    private double saturation;

    private double lightness;

    public HslColor(double hueValue, double saturationValue, double lightnessValue)
    {
        // Only upper bounds are applied here: hue is capped at 360 and lightness at 1, while
        // saturation and negative inputs pass through unchanged.
        this.hue = System.Math.Min(360, hueValue);
        this.saturation = saturationValue;
        this.lightness = System.Math.Min(1, lightnessValue);
    }

    public HslColor(Color color)
    {
        // A struct constructor must assign every field before calling an instance method, so these
        // placeholders come before FromRgb, which replaces all three.
        this.hue = 0.0;
        this.saturation = 1.0;
        this.lightness = 1.0;
        FromRgb(color);
    }

    public double GetHue()
    {
        return this.hue;
    }

    public void SetHue(double value)
    {
        this.hue = value;
    }

    public double GetSaturation()
    {
        return this.saturation;
    }

    public void SetSaturation(double value)
    {
        this.saturation = value;
    }

    public double GetLightness()
    {
        return this.lightness;
    }

    public void SetLightness(double value)
    {
        this.lightness = value;
        // Clamps into [0, 1]; for example, 1.3 becomes 1.0 and -0.2 becomes 0.0.
        if (this.lightness < 0.0)
        {
            this.lightness = 0.0;
        }
        if (this.lightness > 1.0)
        {
            this.lightness = 1.0;
        }
    }

    public Color ToColor()
    {
        return ToRgb();
    }

    public void SetColor(Color color)
    {
        FromRgb(color);
    }

    private void FromRgb(Color color)
    {
        double red = color.R / 255.0;
        double green = color.G / 255.0;
        double blue = color.B / 255.0;
        double min = System.Math.Min(System.Math.Min(red, green), blue);
        double max = System.Math.Max(System.Math.Max(red, green), blue);
        this.hue = 0.0;
        // For a gray, min equals max, so hue stays 0 and the divisions by max - min below are
        // skipped.
        if (min != max)
        {
            if (red == max && green >= blue)
            {
                this.hue = 60.0 * ((green - blue) / (max - min)) + 0.0;
            }
            else if (red == max && green < blue)
            {
                // Adding 360 keeps hue non-negative; for example, RGB 255,0,128 gives 60 × (0 −
                // 0.502) + 360 ≈ 329.9.
                this.hue = 60.0 * ((green - blue) / (max - min)) + 360.0;
            }
            else if (green == max)
            {
                this.hue = 60.0 * ((blue - red) / (max - min)) + 120.0;
            }
            else if (blue == max)
            {
                this.hue = 60.0 * ((red - green) / (max - min)) + 240.0;
            }
        }
        this.lightness = (min + max) / 2.0;
        // Saturation is 0 for grays and black; otherwise the branches divide by the
        // lightness-dependent range, so pure red (L = 0.5) gets 1 / 1 = 1.
        if (this.lightness == 0.0 || min == max)
        {
            this.saturation = 0.0;
        }
        else if (this.lightness > 0.0 && this.lightness <= 0.5)
        {
            this.saturation = (max - min) / (2.0 * this.lightness);
        }
        else if (this.lightness > 0.5)
        {
            this.saturation = (max - min) / (2.0 - 2.0 * this.lightness);
        }
    }

    private Color ToRgb()
    {
        double red = this.lightness;
        double green = this.lightness;
        double blue = this.lightness;
        if (this.saturation == 0.0)
        {
            // Channels are truncated, so lightness 0.5 yields 127, not 128.
            return Color.FromArgb(255, (int)(red * 255.0), (int)(green * 255.0), (int)(blue * 255.0));
        }
        // q and p are the highest and lowest channel values; for L = 0.5 and S = 1, q = 1 and p =
        // 0.
        double q = ((this.lightness < 0.5) ? (this.lightness * (1.0 + this.saturation)) : (this.lightness + this.saturation - this.lightness * this.saturation));
        double p = 2.0 * this.lightness - q;
        double hueFraction = this.hue / 360.0;
        // Red, green and blue sample the hue at +1/3, 0 and −1/3 of a turn, wrapped into [0, 1] in
        // the loop.
        double[] t = new double[3]
        {
            hueFraction + 1.0 / 3.0,
            hueFraction,
            hueFraction - 1.0 / 3.0
        };
        double[] result = new double[3];
        for (int i = 0; i < result.Length; i++)
        {
            if (t[i] < 0.0)
            {
                t[i] += 1.0;
            }
            if (t[i] > 1.0)
            {
                t[i] -= 1.0;
            }
            // Ramps up below 1/6, holds at q until 1/2, ramps down until 2/3, otherwise p; hue 0
            // gives red t = 1/3 → q, green t = 0 → p, and blue t = 2/3 → p, so 255,0,0.
            if (t[i] < 1.0 / 6.0)
            {
                result[i] = p + (q - p) * 6.0 * t[i];
            }
            else if (t[i] >= 1.0 / 6.0 && t[i] < 0.5)
            {
                result[i] = q;
            }
            else if (t[i] >= 0.5 && t[i] < 2.0 / 3.0)
            {
                result[i] = p + (q - p) * 6.0 * (2.0 / 3.0 - t[i]);
            }
            else
            {
                result[i] = p;
            }
            // Scaled and clamped to [0, 255] before the int cast truncates it.
            result[i] *= 255.0;
            result[i] = System.Math.Min(255.0, result[i]);
            result[i] = System.Math.Max(0.0, result[i]);
        }
        return Color.FromArgb(255, (int)result[0], (int)result[1], (int)result[2]);
    }

    public static bool operator !=(HslColor left, HslColor right)
    {
        return !(left == right);
    }

    public static bool operator ==(HslColor left, HslColor right)
    {
        return left.GetHue() == right.GetHue() && left.GetLightness() == right.GetLightness() && left.GetSaturation() == right.GetSaturation();
    }

    public override bool Equals(object obj)
    {
        return obj is HslColor && this == (HslColor)obj;
    }

    public override int GetHashCode()
    {
        // Combines the same three values that == compares.
        return GetHue().GetHashCode() ^ GetLightness().GetHashCode() ^ GetSaturation().GetHashCode();
    }

    public override string ToString()
    {
        // Hue, saturation and lightness are passed as format arguments 0, 1 and 2.
        string text = string.Format(ResourceStrings.DecodeString(-1422692453), GetHue(), GetSaturation(), GetLightness());
        return text;
    }
}
