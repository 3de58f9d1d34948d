/*
 * Edits an IPv4 address in four masked text boxes, laid out with dot labels in a seven-column
 * table. A text change in any box raises the control's ValueChanged handlers. GetAddress joins the
 * boxes and parses the result, and SetAddress splits an address back into the boxes. Typing the
 * separator key moves focus one box to the right, and focusing a box selects its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[DefaultEvent("ValueChanged")]
public sealed class IpAddressInput : UserControl {
	#region Fields

	/// <summary>
	/// Holds the handlers added through AddValueChanged; it is null when none are registered.
	/// </summary>
	private EventHandler valueChanged;

	#endregion Fields

	#region Constructors

	public IpAddressInput() {
		InitializeComponent();
		// Focus selection is wired here, while TextChanged is wired inside InitializeComponent.
		firstOctetBox.GotFocus += OnBoxGotFocus;
		secondOctetBox.GotFocus += OnBoxGotFocus;
		thirdOctetBox.GotFocus += OnBoxGotFocus;
		fourthOctetBox.GotFocus += OnBoxGotFocus;
	}

	#endregion Constructors

	#region Events

	// Occurs when IP displayed in dotted notation changes
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddValueChanged(EventHandler handler) {
		// Synchronized locks on this instance, so adding and removing handlers never run at the
		// same time as each other.
		valueChanged += handler;
	}

	// Occurs when IP displayed in dotted notation changes
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveValueChanged(EventHandler handler) {
		valueChanged -= handler;
	}

	#endregion Events

	#region Properties

	/// <summary>Gets the IP address or null if not all textboxes are filled in</summary>
	public IPAddress GetAddress() {
		// Only four empty boxes return null here; a partly filled control goes on to Parse
		// instead.
		if (IsEmpty()) {
			return null;
		}
		String text = String.Concat(new[] {
                                      		firstOctetBox.Text,
                                      		ResourceStrings.DecodeString(-1422660472),
                                      		secondOctetBox.Text,
                                      		ResourceStrings.DecodeString(-1422660472),
                                      		thirdOctetBox.Text,
                                      		ResourceStrings.DecodeString(-1422660472),
                                      		fourthOctetBox.Text
                                      	});
		// Malformed text makes Parse throw FormatException, which is turned into a null result.
		try {
			return IPAddress.Parse(text.Replace(ResourceStrings.DecodeString(-1422660139), String.Empty));
		} catch (FormatException) {
			return null;
		}
	}

	/// <summary>Sets the control to the specified address or resets the control if none specified</summary>
	public void SetAddress(IPAddress address) {
		if (address == null) {
			firstOctetBox.Text = String.Empty;
			secondOctetBox.Text = String.Empty;
			thirdOctetBox.Text = String.Empty;
			fourthOctetBox.Text = String.Empty;
			return;
		}
		// Setting each box raises TextChanged, so one call, like the clearing branch above, can
		// fire ValueChanged up to four times.
		byte[] bytes = address.GetAddressBytes();
		firstOctetBox.Text = bytes[0].ToString();
		secondOctetBox.Text = bytes[1].ToString();
		thirdOctetBox.Text = bytes[2].ToString();
		fourthOctetBox.Text = bytes[3].ToString();
	}

	/// <summary>Gets a value indicating whether all textboxes are empty</summary>
	public bool IsEmpty() {
		return firstOctetBox.Text == String.Empty && secondOctetBox.Text == String.Empty && thirdOctetBox.Text == String.Empty && fourthOctetBox.Text == String.Empty;
	}

	#endregion Properties

	#region Methods

	// Handles "Jump one box right when dot key is pressed" feature
	protected override bool ProcessKeyPreview(ref Message message) {
		Boolean handled = false;
		// Focus moves only for message 258 with character code 46 or 44; every other message goes
		// to the base class.
		if (message.Msg == 258) {
			if ((ushort) (Int32) message.WParam == 46 || (ushort) (Int32) message.WParam == 44) {
				// Focus to the next textbox to the right
				if (firstOctetBox.Focused) {
					secondOctetBox.Focus();
					handled = true;
				} else if (secondOctetBox.Focused) {
					thirdOctetBox.Focus();
					handled = true;
				} else if (thirdOctetBox.Focused) {
					fourthOctetBox.Focus();
					handled = true;
				}
			}
		}
		// Returning true marks the key as consumed, so it is not typed into the box. The fourth
		// box has no right neighbour, so there the key falls through to the base class.
		if (handled) {
			return true;
		}
		return base.ProcessKeyPreview(ref message);
	}

	// After clicking in the masked textbox, all text is selected
	private void OnBoxGotFocus(Object sender, EventArgs e) {
		// Every box subscribed in the constructor is a MaskedTextBox, so this cast is not expected
		// to yield null.
		MaskedTextBox box = sender as MaskedTextBox;
		box.SelectionStart = 0;
		box.SelectionLength = box.Text.Length;
	}

	/// <summary>Propagate ValueChanged event from the internal text box</summary>
	private void OnBoxTextChanged(Object sender, EventArgs e) {
		// The null check skips the call when no handler is registered.
		if (valueChanged != null) {
			valueChanged(this, EventArgs.Empty);
		}
	}

	// Clean up any resources being used
	protected override void Dispose(Boolean disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion Methods

	#region Component Designer generated code

	private IContainer components;
	private TableLayoutPanel tableLayoutPanel;
	private MaskedTextBox secondOctetBox;
	private Label firstDotLabel;
	private MaskedTextBox firstOctetBox;
	private Label secondDotLabel;
	private Label thirdDotLabel;
	private MaskedTextBox thirdOctetBox;
	private MaskedTextBox fourthOctetBox;

	// This method is required for Windows Forms designer support. Do not modify the contents of this method with the code editor.
	private void InitializeComponent() {
		this.tableLayoutPanel = new TableLayoutPanel();
		this.secondOctetBox = new MaskedTextBox();
		this.firstDotLabel = new Label();
		this.firstOctetBox = new MaskedTextBox();
		this.secondDotLabel = new Label();
		this.thirdDotLabel = new Label();
		this.thirdOctetBox = new MaskedTextBox();
		this.fourthOctetBox = new MaskedTextBox();
		this.tableLayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel
		// 
		this.tableLayoutPanel.ColumnCount = 7;
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
		this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
		this.tableLayoutPanel.Controls.Add(this.secondOctetBox, 2, 0);
		this.tableLayoutPanel.Controls.Add(this.firstDotLabel, 1, 0);
		this.tableLayoutPanel.Controls.Add(this.firstOctetBox, 0, 0);
		this.tableLayoutPanel.Controls.Add(this.secondDotLabel, 3, 0);
		this.tableLayoutPanel.Controls.Add(this.thirdDotLabel, 5, 0);
		this.tableLayoutPanel.Controls.Add(this.thirdOctetBox, 4, 0);
		this.tableLayoutPanel.Controls.Add(this.fourthOctetBox, 6, 0);
		this.tableLayoutPanel.Dock = DockStyle.Fill;
		this.tableLayoutPanel.Location = new Point(0, 0);
		this.tableLayoutPanel.Name = ResourceStrings.DecodeString(-1422664614);
		this.tableLayoutPanel.RowCount = 2;
		this.tableLayoutPanel.RowStyles.Add(new RowStyle());
		this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		this.tableLayoutPanel.Size = new Size(131, 26);
		this.tableLayoutPanel.TabIndex = 0;
		// 
		// secondOctetBox
		// 
		this.secondOctetBox.AllowPromptAsInput = false;
		this.secondOctetBox.Culture = new System.Globalization.CultureInfo(String.Empty);
		this.secondOctetBox.Dock = DockStyle.Top;
		this.secondOctetBox.Location = new Point(34, 3);
		this.secondOctetBox.Margin = new Padding(0, 3, 0, 3);
		this.secondOctetBox.Mask = ResourceStrings.DecodeString(-1422692948);
		this.secondOctetBox.Name = ResourceStrings.DecodeString(-1422692954);
		this.secondOctetBox.PromptChar = ' ';
		this.secondOctetBox.Size = new Size(26, 20);
		this.secondOctetBox.TabIndex = 2;
		this.secondOctetBox.TextAlign = HorizontalAlignment.Right;
		this.secondOctetBox.TextChanged += this.OnBoxTextChanged;
		// 
		// firstDotLabel
		// 
		this.firstDotLabel.Anchor = AnchorStyles.None;
		this.firstDotLabel.Location = new Point(26, 6);
		this.firstDotLabel.Margin = new Padding(0);
		this.firstDotLabel.Name = ResourceStrings.DecodeString(-1422659766);
		this.firstDotLabel.Size = new Size(8, 13);
		this.firstDotLabel.TabIndex = 1;
		this.firstDotLabel.Text = ResourceStrings.DecodeString(-1422660472);
		this.firstDotLabel.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// firstOctetBox
		// 
		this.firstOctetBox.AllowPromptAsInput = false;
		this.firstOctetBox.Culture = new System.Globalization.CultureInfo(String.Empty);
		this.firstOctetBox.Dock = DockStyle.Fill;
		this.firstOctetBox.Location = new Point(0, 3);
		this.firstOctetBox.Margin = new Padding(0, 3, 0, 3);
		this.firstOctetBox.Mask = ResourceStrings.DecodeString(-1422692948);
		this.firstOctetBox.Name = ResourceStrings.DecodeString(-1422692938);
		this.firstOctetBox.PromptChar = ' ';
		this.firstOctetBox.Size = new Size(26, 20);
		this.firstOctetBox.TabIndex = 0;
		this.firstOctetBox.TextAlign = HorizontalAlignment.Right;
		this.firstOctetBox.TextChanged += this.OnBoxTextChanged;
		// 
		// secondDotLabel
		// 
		this.secondDotLabel.Anchor = AnchorStyles.None;
		this.secondDotLabel.Location = new Point(60, 6);
		this.secondDotLabel.Margin = new Padding(0);
		this.secondDotLabel.Name = ResourceStrings.DecodeString(-1422659630);
		this.secondDotLabel.Size = new Size(8, 13);
		this.secondDotLabel.TabIndex = 3;
		this.secondDotLabel.Text = ResourceStrings.DecodeString(-1422660472);
		// 
		// thirdDotLabel
		// 
		this.thirdDotLabel.Anchor = AnchorStyles.None;
		this.thirdDotLabel.Location = new Point(94, 6);
		this.thirdDotLabel.Margin = new Padding(0);
		this.thirdDotLabel.Name = ResourceStrings.DecodeString(-1422659658);
		this.thirdDotLabel.Size = new Size(8, 13);
		this.thirdDotLabel.TabIndex = 5;
		this.thirdDotLabel.Text = ResourceStrings.DecodeString(-1422660472);
		// 
		// thirdOctetBox
		// 
		this.thirdOctetBox.AllowPromptAsInput = false;
		this.thirdOctetBox.Culture = new System.Globalization.CultureInfo(String.Empty);
		this.thirdOctetBox.Dock = DockStyle.Fill;
		this.thirdOctetBox.Location = new Point(68, 3);
		this.thirdOctetBox.Margin = new Padding(0, 3, 0, 3);
		this.thirdOctetBox.Mask = ResourceStrings.DecodeString(-1422692948);
		this.thirdOctetBox.Name = ResourceStrings.DecodeString(-1422692922);
		this.thirdOctetBox.PromptChar = ' ';
		this.thirdOctetBox.Size = new Size(26, 20);
		this.thirdOctetBox.TabIndex = 4;
		this.thirdOctetBox.TextAlign = HorizontalAlignment.Right;
		this.thirdOctetBox.TextChanged += this.OnBoxTextChanged;
		// 
		// fourthOctetBox
		// 
		this.fourthOctetBox.AllowPromptAsInput = false;
		this.fourthOctetBox.Culture = new System.Globalization.CultureInfo(String.Empty);
		this.fourthOctetBox.Dock = DockStyle.Fill;
		this.fourthOctetBox.Location = new Point(102, 3);
		this.fourthOctetBox.Margin = new Padding(0, 3, 0, 3);
		this.fourthOctetBox.Mask = ResourceStrings.DecodeString(-1422692948);
		this.fourthOctetBox.Name = ResourceStrings.DecodeString(-1422692906);
		this.fourthOctetBox.PromptChar = ' ';
		this.fourthOctetBox.Size = new Size(29, 20);
		this.fourthOctetBox.TabIndex = 6;
		this.fourthOctetBox.TextAlign = HorizontalAlignment.Right;
		this.fourthOctetBox.TextChanged += this.OnBoxTextChanged;
		// 
		// IpAddressInput
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanel);
		this.MinimumSize = new Size(131, 26);
		this.Name = ResourceStrings.DecodeString(-1422692890);
		this.Size = new Size(131, 26);
		this.tableLayoutPanel.ResumeLayout(false);
		this.tableLayoutPanel.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion Component Designer generated code
}
