using System.Globalization;

/// <summary>
/// An unsigned up-down box that shows and reads its value in hexadecimal; DecimalPlaces gives the
/// number of hex digits shown, padded with zeros.
/// </summary>
public sealed class HexNumericUpDown : UnsignedNumericUpDown
{
    public HexNumericUpDown()
    {
        Hexadecimal = true;
    }

    /// <summary>
    /// Reads the typed text as an unsigned hex number, so values above 7FFFFFFF keep their value;
    /// text that does not parse leaves the value as it was.
    /// </summary>
    protected override void ValidateEditText()
    {
        uint value;
        bool parsed = uint.TryParse(Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        UserEdit = false;
        if (parsed)
        {
            SetValue(RoundToMultiple(value));
        }
        UpdateEditText();
    }

    protected override void UpdateEditText()
    {
        Text = ((uint)GetValue()).ToString("X" + DecimalPlaces);
    }
}
