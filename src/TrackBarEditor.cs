/*
 * Pairs a track bar with a numeric box so both show one integer value, with labels for the minimum
 * and maximum. SetValue is the single point of change: edits in either control call it, it copies
 * the value into whichever control differs, then notifies the handlers added through
 * AddValueChangedHandler. Changing the range updates both controls and redraws the labels through
 * FormatLabel with the current unit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


public sealed partial class TrackBarEditor : UserControl
{
    #region Delegates
    // Used to invoke the Changed events
    public delegate void ValueChangedHandler(object sender, int iValue);
    #endregion

    #region Attributes

    // Our event handlers
    private ValueChangedHandler _event;

    // Our displayed label
    protected System.Windows.Forms.Label AssociatedLabel = null;

    protected String Unit;

    /// <summary>
    /// Set while a mouse button is down on the track bar and cleared on release.
    /// </summary>
    private bool handlingMouse;

    #endregion

    #region Constructors

    public TrackBarEditor()
    {
        InitializeComponent();
        trackBar.MouseDown += delegate { handlingMouse = true; };
        trackBar.MouseUp += delegate { handlingMouse = false; };
    }

    #endregion

    #region Events

    /// <summary>
    /// Synchronized locks on this instance, so concurrent adds and removes of handlers don't lose
    /// each other.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void AddValueChangedHandler(ValueChangedHandler eventHandler)
    {
        _event += eventHandler;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void RemoveValueChangedHandler(ValueChangedHandler eventHandler)
    {
        _event -= eventHandler;
    }

    #endregion

    #region Slider Methods

    public int GetMinimum()
    {
        return trackBar.Minimum;
    }

    public void SetMinimum(int iVal)
    {
        trackBar.Minimum = iVal;
        valueUpDown.SetMinimum(iVal);
        _labelMinValue.Text = FormatLabel(iVal);
    }

    public int GetMaximum()
    {
        return trackBar.Maximum;
    }

    public void SetMaximum(int iVal)
    {
        trackBar.Maximum = iVal;
        valueUpDown.SetMaximum(iVal);
        _labelMaxValue.Text = FormatLabel(iVal);
    }

    public int GetValue()
    {
        return (int)valueUpDown.GetValue();
    }

    public void SetValue(int iVal)
    {
        // Setting either control raises its own ValueChanged, which calls back into SetValue; the
        // inequality checks end that loop once both controls hold iVal, and a value already shown
        // in both raises no event.
        if (valueUpDown.GetValue() != iVal || trackBar.Value != iVal)
        {
            if (valueUpDown.GetValue() != iVal)
            {
                valueUpDown.SetValue(iVal);
            }

            if (trackBar.Value != iVal)
            {
                trackBar.Value = iVal;
            }

            if (_event != null)
                _event(this, iVal);
        }
    }

    /// <summary>
    /// returns the string showing the unit next to the min and max value
    /// </summary>
    /// <returns>string</returns>
    public String GetUnit()
    {
        return Unit;
    }

    /// <summary>
    /// Sets the string showing the unit next to the min and max value
    /// </summary>
    /// <param name="strVal"> </param>
    public void SetUnit(String strVal)
    {
        Unit = strVal;

        // Labels are only formatted when the range is set, so they are redone here to show the new
        // unit.
        _labelMinValue.Text = FormatLabel(GetMinimum());
        _labelMaxValue.Text = FormatLabel(GetMaximum());
    }

    public Label GetAssociatedLabel()
    {
        return AssociatedLabel;
    }

    public void SetAssociatedLabel(Label label)
    {
        AssociatedLabel = label;
        if (AssociatedLabel != null)
            AssociatedLabel.Enabled = this.IsControlEnabled();
    }

    /// <summary>
    /// True while a mouse button is held on the track bar, that is while the user drags it.
    /// </summary>
    public bool IsCurrentlyHandlingMouse()
    {
        return handlingMouse;
    }

    public bool IsControlEnabled()
    {
        return Enabled;
    }

    public void SetControlEnabled(bool isEnabled)
    {
        // The associated label is kept in the same enabled state as the control.
        if (AssociatedLabel != null)
            AssociatedLabel.Enabled = isEnabled;
        Enabled = isEnabled;
    }

    #endregion

    #region Event handlers

    void TrackbarSlider_ValueChanged(object sender, EventArgs e)
    {
        SetValue(trackBar.Value);
    }

    #endregion

    #region Protected methods

    protected String FormatLabel(int iVal)
    {
        // Without a unit the number stands alone, 5 gives "5"; with the unit "mm" it gives "5 mm".
        if (Unit == null)
        {
            return string.Format("{0}", iVal);
        }
        else
        {
            return string.Format("{0} {1}", iVal, Unit);
        }
    }

    #endregion
}

#pragma warning restore 1591
