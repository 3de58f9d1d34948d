/*
 * A single-row editor for one feature value and its mode. It has a bar for the value, a unit
 * drop-down that scales the bar, a manual/off toggle, and two buttons for one-shot and continuous
 * automatic modes. User actions become state requests through OnStatusRequested; SetFeatureState
 * then decides which parts are enabled, checked and lit, and notifies through OnStatusChanged.
 * Subclasses override these, and ApplyValue, to reach a device. The value is cached in raw units,
 * and the bar shows it divided by the selected unit's multiplier.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AlliedVisionTech.UniFoundationNet;

public class FeatureControl : System.Windows.Forms.UserControl
{
    /* Event Delegate Declarations */
    public delegate void StatusChangedHandler(object sender, enUniFeatureState prevMode, enUniFeatureState newMode);
    private StatusChangedHandler eventModeChange;
    public delegate void ValueChangedHandler(object sender, int newValue);
    private ValueChangedHandler eventModifierChange;

    /* Other Member Variables */
    readonly string[] m_ModifierNames = new string[] { " ", @"k", @"M", @"u" };
    /// <summary>
    /// Index i of the drop-down scales the bar by entry i: with index 2 selected, a bar reading of
    /// 5 becomes the value 5000.
    /// </summary>
    readonly int[] m_ModifierMultiplier = new int[] { 1, 1, 1000, 1000 * 1000 };
    enUniFeatureState m_eCurrentMode = enUniFeatureState.uniFeatureStateNotAvailable;

    Label m_AssociatedLabel;
    bool m_ModeEnabled = true;
    /// <summary>
    /// Stored so that entering Manual can restore the buttons after a state that disabled them.
    /// </summary>
    bool m_SecondToggleEnabled = true;
    bool m_FirstToggleEnabled = true;
    Int32 m_RangeStart;
    Int32 m_RangeEnd;
    Int32 m_ValueCached;
    /// <summary>
    /// Set while a change arrives from the bar or the drop-down. SetValue then leaves both as they
    /// are instead of feeding the value back into them.
    /// </summary>
    bool m_FlagValueChange;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;
    protected System.Windows.Forms.CheckBox firstToggle;
    protected System.Windows.Forms.CheckBox modeToggle;
    protected System.Windows.Forms.CheckBox secondToggle;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    protected TrackBarEditor valueBar;
    private System.Windows.Forms.ComboBox cmbModifier;
    private System.Windows.Forms.ToolTip toolTip;

    public FeatureControl()
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();

        //Init current modifier
        cmbModifier.Items.AddRange(m_ModifierNames);
        // Moving from no selection to index 0 raises SelectedIndexChanged, which sets the bar's
        // unit text and shows the cached value on the bar.
        cmbModifier.SelectedIndex = 0;
    }

    /// <summary>
    /// Each of the four handler methods locks on the instance while it changes its delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddStatusChanged(StatusChangedHandler handler)
    {
        eventModeChange += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveStatusChanged(StatusChangedHandler handler)
    {
        eventModeChange -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddValueChanged(ValueChangedHandler handler)
    {
        eventModifierChange += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveValueChanged(ValueChangedHandler handler)
    {
        eventModifierChange -= handler;
    }

    /*
     * Methods supporting Automatics Mode
     */
    public enUniFeatureState GetFeatureState()
    {
        return m_eCurrentMode;
    }

    public void SetFeatureState(enUniFeatureState m)
    {
        if (m != m_eCurrentMode)
        {
            enUniFeatureState tmpModePrev = m_eCurrentMode;
            m_eCurrentMode = m;
            //Enable Mode controls and gui interaction members depending on desired mode:inactive,manual,once,continuous.
            switch (m_eCurrentMode)
            {
                case (enUniFeatureState.uniFeatureStateNotAvailable):
                    {
                        cmbModifier.Enabled = false;
                        valueBar.SetControlEnabled(false);
                        firstToggle.Enabled = false;
                        secondToggle.Enabled = false;
                        firstToggle.Checked = false;
                        secondToggle.Checked = false;
                        firstToggle.ImageIndex = 0;
                        secondToggle.ImageIndex = 0;
                        break;
                    }
                case (enUniFeatureState.uniFeatureStateManual):
                    {
                        cmbModifier.Enabled = true;
                        valueBar.SetControlEnabled(true);
                        // Manual restores the buttons to the flags the setters stored.
                        // NotAvailable and AutoContinuous disable both buttons, and AutoOnce
                        // disables only the second.
                        firstToggle.Enabled = m_FirstToggleEnabled;
                        secondToggle.Enabled = m_SecondToggleEnabled;
                        firstToggle.Checked = false;
                        secondToggle.Checked = false;
                        firstToggle.ImageIndex = 0;
                        secondToggle.ImageIndex = 0;
                        break;
                    }
                // The first button keeps its Enabled value here, so it stays clickable and a click
                // routes through OnFirstToggleClick.
                case (enUniFeatureState.uniFeatureStateAutoOnce):
                    {
                        cmbModifier.Enabled = false;
                        valueBar.SetControlEnabled(false);
                        secondToggle.Enabled = false;
                        firstToggle.Checked = true;
                        secondToggle.Checked = false;
                        // Automatic states return the drop-down to its first entry, which runs the
                        // index-changed handler and rescales the bar.
                        cmbModifier.SelectedIndex = 0;
                        firstToggle.ImageIndex = 1;
                        secondToggle.ImageIndex = 0;
                        break;
                    }
                case (enUniFeatureState.uniFeatureStateAutoContinuous):
                    {
                        cmbModifier.Enabled = false;
                        valueBar.SetControlEnabled(false);
                        firstToggle.Enabled = false;
                        secondToggle.Enabled = false;
                        firstToggle.Checked = false;
                        secondToggle.Checked = true;
                        cmbModifier.SelectedIndex = 0;
                        firstToggle.ImageIndex = 0;
                        secondToggle.ImageIndex = 1;
                        break;
                    }
            }
            // Listeners receive the previous state; the new one is read back through
            // GetFeatureState.
            OnStatusChanged(tmpModePrev);
        }
    }

    /*
     * Range methods
     */
    public Int32 GetRangeStart()
    {
        return m_RangeStart;
    }

    public void SetRangeStart(Int32 start)
    {
        m_RangeStart = start;
        // Returns the drop-down to its first entry so the new limits reach the bar in raw units.
        cmbModifier.SelectedIndex = 0;
        UpdateValueAndRange();
    }

    public Int32 GetRangeEnd()
    {
        return m_RangeEnd;
    }

    public void SetRangeEnd(Int32 end)
    {
        m_RangeEnd = end;
        cmbModifier.SelectedIndex = 0;
        UpdateValueAndRange();
    }

    /* 
     * Value/Modifier methods 
     */
    public Int32 GetValue()
    {
        return m_ValueCached;
    }
    public void SetValue(Int32 value)
    {
        // Equal values return at once, which also ends the call made back here by the drop-down
        // handler once the value is already cached.
        if (m_ValueCached != value)
        {
            //Modify non interaction dependencies
            m_ValueCached = value;
            // An external value resets the drop-down first. The cache was updated above, so the
            // index-changed handler this may raise already shows the new value on the bar.
            if (false == m_FlagValueChange)
            {
                cmbModifier.SelectedIndex = 0;
                UpdateValueAndRange();

                //Modify value bar
                if (valueBar.GetValue() != value)
                {
                    valueBar.SetValue(value);
                }
            }

            ApplyValue(value);
        }
    }

    /// <summary>
    /// Hands a changed value on to its listeners; subclasses write it to the camera first.
    /// </summary>
    protected virtual void ApplyValue(int value)
    {
        if (eventModifierChange != null)
        {
            eventModifierChange(this, value);
        }
    }

    public Label GetLabel()
    {
        return m_AssociatedLabel;
    }

    public void SetLabel(Label label)
    {
        m_AssociatedLabel = label;
        if (m_AssociatedLabel != null)
        {
            m_AssociatedLabel.Enabled = GetControlEnabled();
        }
    }

    public bool GetControlEnabled()
    {
        return this.Enabled;
    }

    public void SetControlEnabled(bool enabled)
    {
        if (m_AssociatedLabel != null)
        {
            m_AssociatedLabel.Enabled = enabled;
        }
        this.Enabled = enabled;
    }

    public bool IsModeEnabled()
    {
        // Reads the live Enabled property, which WinForms reports as false while this control
        // itself is disabled, whatever the stored flag says.
        return modeToggle.Enabled;
    }

    public void SetModeEnabled(bool enabled)
    {
        m_ModeEnabled = enabled;
        modeToggle.Enabled = enabled;
    }

    public bool IsSecondToggleEnabled()
    {
        return secondToggle.Enabled;
    }

    public void SetSecondToggleEnabled(bool enabled)
    {
        m_SecondToggleEnabled = enabled;
        secondToggle.Enabled = enabled;
    }

    public bool IsFirstToggleEnabled()
    {
        return firstToggle.Enabled;
    }

    public void SetFirstToggleEnabled(bool enabled)
    {
        m_FirstToggleEnabled = enabled;
        firstToggle.Enabled = enabled;
    }

    void OnValueBarValueChanged(object sender, int newValue)
    {
        if (false == m_FlagValueChange)
        {
            m_FlagValueChange = true;
            // Uses the bar's current reading, not the argument, scaled to raw units. While the
            // flag is set, bar events raised by the drop-down handler's own updates are ignored.
            SetValue(valueBar.GetValue() * m_ModifierMultiplier[cmbModifier.SelectedIndex]);
            m_FlagValueChange = false;
        }
    }

    void OnFirstToggleClick(object sender, EventArgs e)
    {
        //Default Ordering
        if (firstToggle.Checked)
        {
            // With button appearance the click has already toggled Checked, so being checked here
            // means the user just switched AutoOnce on.
            OnStatusRequested(enUniFeatureState.uniFeatureStateAutoOnce);
            return;
        }

        // Clicking the button off re-checks it and asks for Manual or NotAvailable, depending on
        // the mode toggle. The check stays until a state change clears it: at once in this class,
        // and in the camera subclass when the timer reads the camera's new status.
        firstToggle.Checked = true;
        if (modeToggle.Checked)
        {
            OnStatusRequested(enUniFeatureState.uniFeatureStateManual);
        }
        else
        {
            OnStatusRequested(enUniFeatureState.uniFeatureStateNotAvailable);
        }
    }

    void OnModeToggleCheckedChanged(object sender, System.EventArgs e)
    {
        if (modeToggle.Checked)
        {
            OnStatusRequested(enUniFeatureState.uniFeatureStateManual);
        }
        else
        {
            OnStatusRequested(enUniFeatureState.uniFeatureStateNotAvailable);
        }
    }

    void OnSecondToggleClick(object sender, System.EventArgs e)
    {
        // Unchecking the continuous button requests nothing; only a state change clears it.
        if (secondToggle.Checked)
        {
            OnStatusRequested(enUniFeatureState.uniFeatureStateAutoContinuous);
        }
    }

    void OnControlComboBoxModifierIndexChanged(object sender, System.EventArgs e)
    {
        Int32 iCachedIndex;
        if (0 == cmbModifier.SelectedIndex)
        {
            // Index 0 borrows the unit text of entry 1, while its multiplier stays that of entry
            // 0.
            iCachedIndex = 1;
        }
        else
        {
            iCachedIndex = cmbModifier.SelectedIndex;
        }

        string selection = m_ModifierNames[iCachedIndex];
        valueBar.SetUnit(selection);

        //This is an external set don't mistake by user interactive event
        m_FlagValueChange = true;
        // The limits are rescaled, then the cached value is shown at the new scale, and SetValue
        // stores the bar reading times the multiplier. So a clamped reading becomes the new raw
        // value: 2,500,000 at index 2 shows as 999 and is stored as 999,000.
        UpdateValueAndRange();
        UpdateSpinBox();
        SetValue(valueBar.GetValue() * m_ModifierMultiplier[cmbModifier.SelectedIndex]);
        m_FlagValueChange = false;
    }

    // Feature implementation
    protected virtual void OnStatusRequested(enUniFeatureState newMode)
    {
        SetFeatureState(newMode);
    }

    protected virtual void OnStatusChanged(enUniFeatureState prevMode)
    {
        if (eventModeChange != null)
        {
            eventModeChange(this, prevMode, GetFeatureState());
        }
    }

    private void UpdateValueAndRange()
    {
        Int32 iIndex = cmbModifier.SelectedIndex;
        Int32 iPrevious = valueBar.GetValue();

        //Modify element ranges
        if (0 == iIndex)
        {
            valueBar.SetMinimum(GetRangeStart());
            valueBar.SetMaximum(GetRangeEnd());
        }
        else
        {
            // Scaled limits use integer division, floored at 1 and capped at 999: a range of 0 to
            // 5,000,000 at index 2 gives a bar from 1 to 999.
            Int32 iMin = GetRangeStart() / m_ModifierMultiplier[iIndex];
            if (1 > iMin)
            {
                valueBar.SetMinimum(1);
            }
            else
            {
                valueBar.SetMinimum(iMin);
            }

            Int32 iMax = GetRangeEnd() / m_ModifierMultiplier[iIndex];
            if (1000 <= iMax)
            {
                valueBar.SetMaximum(999);
            }
            else
            {
                valueBar.SetMaximum(iMax);
            }
        }

        Int32 iCurrent = valueBar.GetValue();
        if (iPrevious != iCurrent)
        {
            // Outside a bar or drop-down update, a reading moved by the new limits is stored as
            // the value, as if the user had moved the bar.
            OnValueBarValueChanged(null, iCurrent);
        }
    }

    private void UpdateSpinBox()
    {
        Int32 iIndex = cmbModifier.SelectedIndex;
        if (0 == iIndex)
        {
            valueBar.SetValue(GetValue());
            return;
        }

        // At index 3, a value of 2,500,000 shows as 2, and 500,000 divides to 0 and shows as 1.
        Int32 iScaled = GetValue() / m_ModifierMultiplier[iIndex];
        if (1 > iScaled)
        {
            valueBar.SetValue(1);
            return;
        }
        if (1000 <= iScaled)
        {
            valueBar.SetValue(999);
            return;
        }
        valueBar.SetValue(iScaled);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureControl));
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.modeToggle = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.secondToggle = new System.Windows.Forms.CheckBox();
        this.firstToggle = new System.Windows.Forms.CheckBox();
        this.valueBar = new TrackBarEditor();
        this.cmbModifier = new System.Windows.Forms.ComboBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.White;
        this.imageList.Images.SetKeyName(0, "stateOff");
        this.imageList.Images.SetKeyName(1, "stateOn");
        // 
        // modeToggle
        // 
        this.modeToggle.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.modeToggle.Checked = true;
        this.modeToggle.CheckState = System.Windows.Forms.CheckState.Checked;
        this.modeToggle.Location = new System.Drawing.Point(5, 18);
        this.modeToggle.Margin = new System.Windows.Forms.Padding(5);
        this.modeToggle.Name = "modeToggle";
        this.modeToggle.Size = new System.Drawing.Size(15, 14);
        this.modeToggle.TabIndex = 5;
        this.modeToggle.UseVisualStyleBackColor = true;
        this.modeToggle.CheckedChanged += new System.EventHandler(this.OnModeToggleCheckedChanged);
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.ColumnCount = 5;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.Controls.Add(this.secondToggle, 4, 0);
        this.tableLayoutPanel.Controls.Add(this.firstToggle, 3, 0);
        this.tableLayoutPanel.Controls.Add(this.modeToggle, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.valueBar, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.cmbModifier, 1, 0);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 1;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.Size = new System.Drawing.Size(522, 50);
        this.tableLayoutPanel.TabIndex = 2;
        // 
        // secondToggle
        // 
        this.secondToggle.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.secondToggle.Appearance = System.Windows.Forms.Appearance.Button;
        this.secondToggle.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.secondToggle.ImageIndex = 0;
        this.secondToggle.ImageList = this.imageList;
        this.secondToggle.Location = new System.Drawing.Point(467, 14);
        this.secondToggle.Margin = new System.Windows.Forms.Padding(5);
        this.secondToggle.Name = "secondToggle";
        this.secondToggle.Size = new System.Drawing.Size(50, 22);
        this.secondToggle.TabIndex = 3;
        this.secondToggle.Text = "Auto";
        this.secondToggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.secondToggle, "Automatic adjustment");
        this.secondToggle.UseVisualStyleBackColor = true;
        this.secondToggle.Click += new System.EventHandler(this.OnSecondToggleClick);
        // 
        // firstToggle
        // 
        this.firstToggle.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.firstToggle.Appearance = System.Windows.Forms.Appearance.Button;
        this.firstToggle.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.firstToggle.ImageIndex = 0;
        this.firstToggle.ImageList = this.imageList;
        this.firstToggle.Location = new System.Drawing.Point(407, 14);
        this.firstToggle.Margin = new System.Windows.Forms.Padding(5);
        this.firstToggle.Name = "firstToggle";
        this.firstToggle.Size = new System.Drawing.Size(50, 22);
        this.firstToggle.TabIndex = 3;
        this.firstToggle.Text = "Once";
        this.firstToggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.toolTip.SetToolTip(this.firstToggle, "Automatic adjustment");
        this.firstToggle.UseVisualStyleBackColor = true;
        this.firstToggle.Click += new System.EventHandler(this.OnFirstToggleClick);
        // 
        // valueBar
        // 
        this.valueBar.Dock = System.Windows.Forms.DockStyle.Fill;
        this.valueBar.SetAssociatedLabel(null);
        this.valueBar.Location = new System.Drawing.Point(101, 3);
        this.valueBar.SetMaximum(int.MaxValue);
        this.valueBar.SetMinimum(0);
        this.valueBar.Name = "valueBar";
        this.valueBar.Size = new System.Drawing.Size(298, 44);
        this.valueBar.TabIndex = 6;
        this.valueBar.SetUnit(null);
        this.valueBar.SetValue(0);
        this.valueBar.AddValueChangedHandler(new TrackBarEditor.ValueChangedHandler(this.OnValueBarValueChanged));
        // 
        // cmbModifier
        // 
        this.cmbModifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.cmbModifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbModifier.FormattingEnabled = true;
        this.cmbModifier.Location = new System.Drawing.Point(28, 14);
        this.cmbModifier.MaxDropDownItems = 4;
        this.cmbModifier.Name = "cmbModifier";
        this.cmbModifier.Size = new System.Drawing.Size(67, 21);
        this.cmbModifier.TabIndex = 7;
        this.cmbModifier.SelectedIndexChanged += new System.EventHandler(this.OnControlComboBoxModifierIndexChanged);
        // 
        // FeatureControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.MinimumSize = new System.Drawing.Size(522, 50);
        this.Name = "FeatureControl";
        this.Size = new System.Drawing.Size(522, 50);
        this.tableLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
