/*
 * Extends NumericUpDown with a step rule: minimum, maximum, increment and value must all be whole
 * multiples of multipleOf. Each setter checks the rule and throws ArgumentException on a mismatch
 * before it touches the base property. Exceptions from the base property itself are swallowed.
 * SetMultipleOf requires the existing bounds and increment to fit already, so callers set those
 * first and the multiple last. The key and focus overrides select the whole text on entry and on
 * Enter, swallow Enter, and refill an emptied box on leave.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

public class UnsignedNumericUpDown : NumericUpDown
{
    /// <summary>
    /// Starts at 1, so any whole number passes the setters' checks and fractions do not.
    /// </summary>
    uint multipleOf = 1;

    public UnsignedNumericUpDown()
        : base()
    {
        InitializeComponent();
    }

    #region Functions

    public uint GetMultipleOf()
    {
        return multipleOf;
    }


    /// <summary>
    /// Zero is rejected before any modulo, which avoids a division by zero. After the new multiple
    /// is stored, the current value is rounded down to it: 10 with multiple 4 becomes 8. Because
    /// the minimum is itself a multiple, this rounding cannot drop below the minimum.
    /// </summary>
    public void SetMultipleOf(uint value)
    {
        if (value == 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422693367), value));
        }
        else if (GetMinimum() % value != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422693333),
                                                             GetMinimum(), value));
        }
        else if (GetMaximum() % value != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422693217),
                                                             GetMaximum(), value));
        }
        else if (GetIncrement() % value != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422693133),
                                                             GetIncrement(), value));
        }

        multipleOf = value;
        Value = RoundToMultiple(GetValue());
    }

    public decimal GetMinimum()
    {
        return Minimum;
    }


    /// <summary>
    /// The check uses the current multipleOf. If the base setter throws, the exception is not
    /// passed on.
    /// </summary>
    public void SetMinimum(decimal value)
    {
        if (value % GetMultipleOf() != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422695581),
                                                             value, GetMultipleOf()));
        }

        try
        {
            Minimum = value;
        }
        catch (Exception)
        {
            Minimum = Minimum;
        }
    }

    public decimal GetMaximum()
    {
        return Maximum;
    }


    public void SetMaximum(decimal value)
    {
        if (value % GetMultipleOf() != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422695511),
                                                             value, GetMultipleOf()));
        }

        try
        {
            Maximum = value;
        }
        catch (Exception)
        {
            Maximum = Maximum;
        }
    }

    public decimal GetIncrement()
    {
        return Increment;
    }


    public void SetIncrement(decimal value)
    {
        if (value % GetMultipleOf() != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422695465),
                                                             value, GetMultipleOf()));
        }

        try
        {
            Increment = value;
        }
        catch (Exception)
        {
            Increment = Increment;
        }
    }

    public decimal GetValue()
    {
        return Value;
    }


    /// <summary>
    /// The NumericUpDown Value setter throws for values outside Minimum..Maximum. That exception is
    /// swallowed here, so an out-of-range call does not change the value instead of failing.
    /// </summary>
    public void SetValue(decimal value)
    {
        if (value % GetMultipleOf() != 0)
        {
            throw new System.ArgumentException(string.Format(ResourceStrings.DecodeString(-1422695905),
                                                             value, GetMultipleOf()));
        }

        try
        {
            Value = value;
        }
        catch (Exception)
        {
            Value = Value;
        }
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Selects all the text on focus, so typing replaces the number.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        Select(0, this.Text.Length);
        base.OnEnter(e);
    }

    /// <summary>
    /// An empty box on leave is set to 0, or to the minimum when the minimum is above 0; both pass
    /// the multiple check. UserEdit is reset and the text redrawn from the value, so the box does
    /// not stay blank.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
        string text = Text;

        if (text == string.Empty)
        {
            if (GetMinimum() <= 0)
            {
                SetValue(0);
            }
            else
            {
                SetValue(GetMinimum());
            }

            base.OnLeave(e);
            UserEdit = false;
            UpdateEditText();
            return;
        }

        base.OnLeave(e);
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
    {
        base.OnValidating(e);
    }

    protected override void OnValidated(EventArgs e)
    {
        base.OnValidated(e);
    }

    /// <summary>
    /// Enter is suppressed here and handled in ProcessDialogKey; all other keys reach the base.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.SuppressKeyPress = true;
        }
        else
        {
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// Shows the value as a plain decimal string.
    /// </summary>
    protected override void UpdateEditText()
    {
        Text = GetValue().ToString();
    }

    /// <summary>
    /// Enter selects all the text and returns false without calling the base, so the key is not
    /// passed on to the parent's dialog-key handling.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
        if (keyData == Keys.Enter)
        {
            Select(0, this.Text.Length);
            return false;
        }
        else
        {
            return base.ProcessDialogKey(keyData);
        }
    }
    #endregion

    /// <summary>
    /// The cast to uint drops any fraction, and integer division then rounds down: 10 / 4 * 4 = 8.
    /// A multiple of 1 returns the value unchanged.
    /// </summary>
    protected decimal RoundToMultiple(decimal value)
    {
        if (multipleOf == 1)
        {
            return value;
        }

        uint number = (uint)value;

        return number / multipleOf * multipleOf;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    private System.ComponentModel.IContainer components;
}
