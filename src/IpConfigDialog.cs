/*
 * Implements a Windows Forms dialog that edits a device's IP configuration: DHCP, persistent IP or
 * a fixed address with subnet mask and gateway. The caller loads the values with SetConfiguration
 * before showing the dialog and reads them back with GetConfiguration after an OK result. Each
 * address field's Validating handler records its message in the shared ErrorProvider and then
 * calls UpdateUI. UpdateUI enables Apply only while no control in the form carries an error. On
 * Apply, a changed fixed address is first pinged through the native ICMP API, and the dialog
 * closes with OK only if nothing answers.
 */
using AlliedVisionTech.UniFoundationNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public sealed class IpConfigDialog : Form
{
    static readonly IPAddress DefaultIP = new IPAddress(0);
    /// <summary>
    /// The eight allowed values for the first octet that is not 255: zero to seven leading one
    /// bits, for example 0xF0 for four bits.
    /// </summary>
    static readonly List<byte> mMaskSegments = new List<byte>(new byte[] { 0x00, 0x80, 0xC0, 0xE0, 0xF0, 0xF8, 0xFC, 0xFE });

    /// <summary>
    /// Address loaded by SetConfiguration; ApplyClicked compares against it so an unchanged address
    /// is not pinged, since the device itself would answer.
    /// </summary>
    private IPAddress mConnectedDeviceIP;
    private string mConnectedDeviceName;

    private IContainer components;
    private RadioButton mIPConfigurationModeDHCP;
    private RadioButton mIPConfigurationModePersistentIp;
    private RadioButton mIPConfigurationModeFixedIP;
    private Label labelIPAddress;
    private GroupBox mFixedIPBox;
    private Label labelGateway;
    private Label labelSubnetMask;
    private Button buttonApply;
    private Button buttonCancel;
    private IpAddressInput mIPAddress;
    private IpAddressInput mGateway;
    private IpAddressInput mSubnetMask;
    private ErrorProvider mErrorProvider;

    /// <summary>
    /// Sequential layout so the struct marshals field by field as the ICMP options block passed to
    /// IcmpSendEcho.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct IpOptions
    {
        public byte Ttl;
        public byte Tos;
        public byte Flags;
        public byte OptionsSize;
        public IntPtr OptionsData;
    }

    /// <summary>
    /// Reply buffer for IcmpSendEcho; Status is zero on success, and Data holds up to 250
    /// characters of echoed payload.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct IcmpEchoReply
    {
        public int Address;
        public int Status;
        public int RoundTripTime;
        public short DataSize;
        public short Reserved;
        public IntPtr DataPointer;
        public IpOptions Options;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250)]
        public string Data;
    }

    /// <summary>
    /// Returns the handle that IcmpSendEcho needs; IsIPAlreadyInUse closes it with IcmpCloseHandle
    /// after a single send.
    /// </summary>
    [DllImport("icmp.dll", SetLastError = true)]
    private static extern IntPtr IcmpCreateFile();

    [DllImport("icmp.dll", SetLastError = true)]
    private static extern bool IcmpCloseHandle(IntPtr pHandle);
    /// <summary>
    /// Returns the number of replies written to the buffer and blocks for up to timeout
    /// milliseconds.
    /// </summary>
    [DllImport("icmp.dll", SetLastError = true)]
    private static extern int IcmpSendEcho(IntPtr handle, int destAddress, string pData, short dataSize, ref IpOptions pOptions, ref IcmpEchoReply pReplyBuffer, int replyBufferSize, int timeout);

    public IpConfigDialog()
    {
        InitializeComponent();

        // Runs once before any configuration is set, so Apply's state and the fixed-IP box match
        // the initial radio buttons.
        UpdateUI();
    }

    public IPConfigurationInfo GetConfiguration()
    {
        IPConfigurationInfo ipconfig = new IPConfigurationInfo();
        if (mIPConfigurationModeDHCP.Checked)
        {
            ipconfig.ConfigurationMode = enUniIPConfigurationMode.DHCP;
        }
        else if (mIPConfigurationModePersistentIp.Checked)
        {
            ipconfig.ConfigurationMode = enUniIPConfigurationMode.PersistentIP;
        }
        else if (mIPConfigurationModeFixedIP.Checked)
        {
            ipconfig.ConfigurationMode = enUniIPConfigurationMode.StaticIP;
        }

        // The three addresses are read whatever the mode is, and GetAddress can return null when a
        // field is empty or invalid.
        ipconfig.IpAddress = mIPAddress.GetAddress();
        ipconfig.SubnetMask = mSubnetMask.GetAddress();
        ipconfig.DefaultGateway = mGateway.GetAddress();

        return ipconfig;
    }

    public void SetConfiguration(IPConfigurationInfo config)
    {
        mIPConfigurationModeDHCP.Checked = config.ConfigurationMode == enUniIPConfigurationMode.DHCP;
        mIPConfigurationModePersistentIp.Checked = config.ConfigurationMode == enUniIPConfigurationMode.PersistentIP;
        mIPConfigurationModeFixedIP.Checked = config.ConfigurationMode == enUniIPConfigurationMode.StaticIP;

        // SupportedConfigurationModes is a bit mask; a mode whose bit is clear gets its radio
        // button disabled, though it may still be checked by the lines above.
        if (((int)config.SupportedConfigurationModes & (int)enUniIPConfigurationMode.DHCP) == 0)
        {
            mIPConfigurationModeDHCP.Enabled = false;
        }

        if (((int)config.SupportedConfigurationModes & (int)enUniIPConfigurationMode.PersistentIP) == 0)
        {
            mIPConfigurationModePersistentIp.Enabled = false;
        }

        if (((int)config.SupportedConfigurationModes & (int)enUniIPConfigurationMode.StaticIP) == 0)
        {
            mIPConfigurationModeFixedIP.Enabled = false;
        }

        if (config.IpAddress.Equals(DefaultIP))
        {
            mIPAddress.SetAddress(null);
        }
        else
        {
            mIPAddress.SetAddress(config.IpAddress);
        }

        if (config.SubnetMask.Equals(DefaultIP))
        {
            mSubnetMask.SetAddress(null);
        }
        else
        {
            mSubnetMask.SetAddress(config.SubnetMask);
        }

        if (config.DefaultGateway.Equals(DefaultIP))
        {
            mGateway.SetAddress(null);
        }
        else
        {
            mGateway.SetAddress(config.DefaultGateway);
        }

        // Save the last IP before the user possibly changes it
        mConnectedDeviceIP = mIPAddress.GetAddress();
    }

    public string GetTitlePrefix()
    {
        return mConnectedDeviceName;
    }

    public void SetTitlePrefix(string deviceName)
    {
        mConnectedDeviceName = deviceName;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // 0x100 is WM_KEYDOWN. When validation fails, true is returned to swallow Enter, so the
        // AcceptButton (Apply) is not clicked. When it succeeds, false lets normal dialog
        // processing click Apply.
        if (msg.Msg == 0x100 && keyData == Keys.Enter)
        {
            bool focused = Validate();
            return !focused;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void mIPAddress_Validating(object sender, CancelEventArgs e)
    {
        string errMessage = String.Empty;
        if (mIPAddress.IsEmpty())
        {
            errMessage = "The IP Address cannot be empty";
        }
        else
        {
            // The subnet mask is read alongside the IP because host validity depends on the
            // network; TryValidateHost writes its message, or an empty one, into errMessage.
            var newIP = mIPAddress.GetAddress();
            var subnetMask = mSubnetMask.GetAddress();

            if (newIP == null)
            {
                errMessage = "A valid IP Address is required";
            }
            else
            {
                IpAddressHelper.TryValidateHost(newIP, subnetMask, out errMessage);
            }
        }

        mErrorProvider.SetError(mIPAddress, errMessage);
        UpdateUI();
        
        // call cancel if the error message is not blank
        if (String.IsNullOrEmpty(errMessage) == false)
        {
            e.Cancel = true;
        }
    }

    private void SubnetMask_Validating(object sender, CancelEventArgs e)
    {
        string errMessage = String.Empty;
        try
        {
            if (mSubnetMask.IsEmpty())
            {
                // Each failure is thrown so that the single catch below turns its message into the
                // field's error text.
                throw new Exception("The Subnet Mask cannot be empty");
            }

            var subnetMask = mSubnetMask.GetAddress();

            if (subnetMask == null)
            {
                throw new Exception("A valid Subnet Mask is required");
            }

            var strAddr = subnetMask.ToString();
            // Both all-zero and all-ones masks are rejected here; CheckValidSubnetMask alone would
            // accept 255.255.255.255.
            if (strAddr == "0.0.0.0" || strAddr == "255.255.255.255")
            {
                throw new Exception("A valid Subnet Mask is required");
            }

            CheckValidSubnetMask(subnetMask);

            // re-validate the device IP
            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
            // A new mask can make the current IP a network or broadcast address, so the IP field
            // is checked again. Its error goes on mIPAddress, and only its Cancel flag is carried
            // over.
            mIPAddress_Validating(sender, ce);
            e.Cancel = ce.Cancel;
        }
        catch (Exception ex)
        {
            errMessage = ex.Message;
        }

        mErrorProvider.SetError(mSubnetMask, errMessage);
        UpdateUI();

        // call cancel if the error message is not blank
        if (String.IsNullOrEmpty(errMessage) == false)
        {
            e.Cancel = true;
        }
    }

    private void mGateway_Validating(object sender, CancelEventArgs e)
    {
        string errMessage = String.Empty;
        // The gateway is optional; an empty field clears its error and passes.
        if (mGateway.IsEmpty() == false)
        {
            var gateway = mGateway.GetAddress();
            var subnetMask = mSubnetMask.GetAddress();

            if (gateway == null)
            {
                errMessage = "A valid IP Address is required";
            }
            else
            {
                IpAddressHelper.TryValidateHost(gateway, subnetMask, out errMessage);
            }
        }

        mErrorProvider.SetError(mGateway, errMessage);
        UpdateUI();

        // call cancel if the error message is not blank
        if (String.IsNullOrEmpty(errMessage) == false)
        {
            e.Cancel = true;
        }
    }

    private void mIPAddress_Validated(object sender, EventArgs e)
    {
        // Fills in a default mask derived from the new IP, but only when no mask was typed and the
        // IP itself passed validation.
        if (mSubnetMask.IsEmpty() && String.IsNullOrEmpty(mErrorProvider.GetError(mIPAddress)))
        {
            var newIP = mIPAddress.GetAddress();
            mSubnetMask.SetAddress(IpAddressHelper.GetDefaultSubnetMask(newIP));
        }
    }

    private void FieldsTextChanged(object sender, EventArgs e)
    {
        // Editing a field clears its error right away, which can re-enable Apply; the field is
        // checked again when it loses focus.
        mErrorProvider.SetError(sender as Control, String.Empty);
        UpdateUI();
    }

    /// <summary>
    /// Hooked to CheckedChanged of all three mode buttons. It checks every fixed-IP field and
    /// ignores the shared CancelEventArgs. The final UpdateUI wipes those errors again when fixed
    /// mode is not selected, so DHCP or persistent mode is never blocked by empty fields.
    /// </summary>
    private void FixedIP_Validating(object sender, EventArgs e)
    {
        CancelEventArgs ce = new CancelEventArgs();
        mIPAddress_Validating(sender, ce);
        SubnetMask_Validating(sender, ce);
        mGateway_Validating(sender, ce);
        UpdateUI();
    }

    private void ApplyClicked(object sender, EventArgs e)
    {
        bool okToSet = true;

        if (mIPConfigurationModeFixedIP.Checked)
        {
            // anything other than an unchanged ip address may cause an IP conflict if the selected address is in use
            if (object.Equals(mConnectedDeviceIP, mIPAddress.GetAddress()) == false)
            {
                var ipToCheck = mIPAddress.GetAddress();
                // A reply within 1000 ms means another host holds the address; the dialog stays
                // open with no result set.
                if (IsIPAlreadyInUse(ipToCheck, 1000))
                {
                    System.Windows.Forms.MessageBox.Show(this, "Selected address is already in use!", "Set IP Address", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    okToSet = false;
                }
            }
        }

        if (okToSet)
        {
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }

    private void IpConfigDialog_Shown(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty(mConnectedDeviceName) == false)
        {
            // The device name and a separator from the resource strings are placed in front of the
            // designer title once the form is visible.
            this.Text = mConnectedDeviceName + ResourceStrings.DecodeString(-1422660991) + this.Text;
        }
    }

    private void UpdateUI()
    {
        // The fixed-IP fields can be edited only in fixed mode; once disabled, their stale errors
        // are cleared so they no longer block Apply.
        mFixedIPBox.Enabled = mIPConfigurationModeFixedIP.Checked;

        if (mFixedIPBox.Enabled == false)
        {
            // Mono's ErrorProvider adds a control beside each control it is asked about, so the
            // loops walk a copy of the list.
            foreach (Control ctl in new System.Collections.ArrayList(mFixedIPBox.Controls))
            {
                mErrorProvider.SetError(ctl, String.Empty);
            }
        }

        // Apply is enabled only if the whole control tree, starting at the form itself, has no
        // error text.
        buttonApply.Enabled = AreAllControlsValid(this);
    }
    /// <summary>
    /// Depth-first search that stops at the first control with a non-empty ErrorProvider message;
    /// controls without one report an empty string.
    /// </summary>
    private bool AreAllControlsValid(Control control)
    {
        if (mErrorProvider.GetError(control) != String.Empty)
        {
            return false;
        }

        foreach (Control childControl in new System.Collections.ArrayList(control.Controls))
        {
            if (AreAllControlsValid(childControl) == false)
            {
                return false;
            }
        }

        return true;
    }

    private void CheckValidSubnetMask(IPAddress mask)
    {
        byte[] maskChrs = mask.GetAddressBytes();

        int i = 0;
        for (; i < maskChrs.Length; i++)
        {
            if (maskChrs[i] != 0xff) // 255
            {
                if (mMaskSegments.Contains(maskChrs[i]) == false)
                {
                    throw new Exception("A valid Subnet Mask is required");
                }
                // Skips past the partial octet so the second loop checks only the octets after it,
                // each of which must be zero.
                i += 1;
                break;
            }
        }

        for (; i < maskChrs.Length; i++)
        {
            if (maskChrs[i] != 0)
            {
                throw new Exception("A valid Subnet Mask is required");
            }
        }
    }

    private static bool IsIPAlreadyInUse(IPAddress ipAddress, int timeout)
    {
        IpOptions options = new IpOptions();
        IcmpEchoReply reply = new IcmpEchoReply();

        IntPtr handle = IcmpCreateFile();
        // The address bytes are reinterpreted in their existing memory order, keeping the network
        // byte order that the ICMP call expects.
        int destAddr = BitConverter.ToInt32(ipAddress.GetAddressBytes(), 0);
        string pingData = "Hello";
        // A TTL of 255 lets the echo cross any number of routers before the timeout decides.
        options.Ttl = 255;
        int replyCount = IcmpSendEcho(handle, destAddr, pingData, (short)pingData.Length, ref options, ref reply, Marshal.SizeOf(reply), timeout);
        IcmpCloseHandle(handle);

        // Response status of zero indicates a valid response
        return replyCount != 0 && reply.Status == 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls and wires their events. Validating is attached to each
    /// address field and CheckedChanged to each mode button. AutoValidate.EnableAllowFocusChange
    /// lets focus leave a field that failed validation while its error icon stays shown.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.mIPConfigurationModeDHCP = new System.Windows.Forms.RadioButton();
        this.mIPConfigurationModePersistentIp = new System.Windows.Forms.RadioButton();
        this.mIPConfigurationModeFixedIP = new System.Windows.Forms.RadioButton();
        this.labelIPAddress = new System.Windows.Forms.Label();
        this.mFixedIPBox = new System.Windows.Forms.GroupBox();
        this.mGateway = new IpAddressInput();
        this.mSubnetMask = new IpAddressInput();
        this.mIPAddress = new IpAddressInput();
        this.labelGateway = new System.Windows.Forms.Label();
        this.labelSubnetMask = new System.Windows.Forms.Label();
        this.buttonApply = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
        this.mFixedIPBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
        this.SuspendLayout();
        // 
        // mIPConfigurationModeDHCP
        // 
        this.mIPConfigurationModeDHCP.AutoSize = true;
        this.mIPConfigurationModeDHCP.Location = new System.Drawing.Point(12, 12);
        this.mIPConfigurationModeDHCP.Name = ResourceStrings.DecodeString(-1422661558);
        this.mIPConfigurationModeDHCP.Size = new System.Drawing.Size(249, 17);
        this.mIPConfigurationModeDHCP.TabIndex = 1;
        this.mIPConfigurationModeDHCP.TabStop = true;
        this.mIPConfigurationModeDHCP.Text = ResourceStrings.DecodeString(-1422661545);
        this.mIPConfigurationModeDHCP.UseVisualStyleBackColor = true;
        this.mIPConfigurationModeDHCP.CheckedChanged += new System.EventHandler(this.FixedIP_Validating);
        // 
        // mIPConfigurationModePersistentIp
        // 
        this.mIPConfigurationModePersistentIp.AutoSize = true;
        this.mIPConfigurationModePersistentIp.Location = new System.Drawing.Point(12, 35);
        this.mIPConfigurationModePersistentIp.Name = ResourceStrings.DecodeString(-1422661502);
        this.mIPConfigurationModePersistentIp.Size = new System.Drawing.Size(434, 17);
        this.mIPConfigurationModePersistentIp.TabIndex = 2;
        this.mIPConfigurationModePersistentIp.TabStop = true;
        this.mIPConfigurationModePersistentIp.Text = ResourceStrings.DecodeString(-1422661463);
        this.mIPConfigurationModePersistentIp.UseVisualStyleBackColor = true;
        this.mIPConfigurationModePersistentIp.CheckedChanged += new System.EventHandler(this.FixedIP_Validating);
        // 
        // mIPConfigurationModeFixedIP
        // 
        this.mIPConfigurationModeFixedIP.AutoSize = true;
        this.mIPConfigurationModeFixedIP.Location = new System.Drawing.Point(12, 58);
        this.mIPConfigurationModeFixedIP.Name = ResourceStrings.DecodeString(-1422659825);
        this.mIPConfigurationModeFixedIP.Size = new System.Drawing.Size(208, 17);
        this.mIPConfigurationModeFixedIP.TabIndex = 3;
        this.mIPConfigurationModeFixedIP.TabStop = true;
        this.mIPConfigurationModeFixedIP.Text = ResourceStrings.DecodeString(-1422659819);
        this.mIPConfigurationModeFixedIP.UseVisualStyleBackColor = true;
        this.mIPConfigurationModeFixedIP.CheckedChanged += new System.EventHandler(this.FixedIP_Validating);
        // 
        // labelIPAddress
        // 
        this.labelIPAddress.AutoSize = true;
        this.labelIPAddress.Location = new System.Drawing.Point(6, 16);
        this.labelIPAddress.Name = ResourceStrings.DecodeString(-1422659766);
        this.labelIPAddress.Size = new System.Drawing.Size(57, 13);
        this.labelIPAddress.TabIndex = 0;
        this.labelIPAddress.Text = ResourceStrings.DecodeString(-1422659751);
        // 
        // mFixedIPBox
        // 
        this.mFixedIPBox.Controls.Add(this.mGateway);
        this.mFixedIPBox.Controls.Add(this.mSubnetMask);
        this.mFixedIPBox.Controls.Add(this.mIPAddress);
        this.mFixedIPBox.Controls.Add(this.labelGateway);
        this.mFixedIPBox.Controls.Add(this.labelSubnetMask);
        this.mFixedIPBox.Controls.Add(this.labelIPAddress);
        this.mFixedIPBox.Location = new System.Drawing.Point(31, 63);
        this.mFixedIPBox.Name = ResourceStrings.DecodeString(-1422659733);
        this.mFixedIPBox.Size = new System.Drawing.Size(262, 99);
        this.mFixedIPBox.TabIndex = 4;
        this.mFixedIPBox.TabStop = false;
        // 
        // mGateway
        // 
        this.mGateway.Location = new System.Drawing.Point(107, 65);
        this.mGateway.MinimumSize = new System.Drawing.Size(131, 26);
        this.mGateway.Name = ResourceStrings.DecodeString(-1422659724);
        this.mGateway.Size = new System.Drawing.Size(131, 26);
        this.mGateway.TabIndex = 5;
        this.mGateway.SetAddress(null);
        this.mGateway.AddValueChanged(new System.EventHandler(this.FieldsTextChanged));
        this.mGateway.Validating += new System.ComponentModel.CancelEventHandler(this.mGateway_Validating);
        // 
        // mSubnetMask
        // 
        this.mSubnetMask.Location = new System.Drawing.Point(107, 39);
        this.mSubnetMask.MinimumSize = new System.Drawing.Size(131, 26);
        this.mSubnetMask.Name = ResourceStrings.DecodeString(-1422659681);
        this.mSubnetMask.Size = new System.Drawing.Size(131, 26);
        this.mSubnetMask.TabIndex = 3;
        this.mSubnetMask.SetAddress(null);
        this.mSubnetMask.AddValueChanged(new System.EventHandler(this.FieldsTextChanged));
        this.mSubnetMask.Validating += new System.ComponentModel.CancelEventHandler(this.SubnetMask_Validating);
        // 
        // mIPAddress
        // 
        this.mIPAddress.Location = new System.Drawing.Point(107, 13);
        this.mIPAddress.MinimumSize = new System.Drawing.Size(131, 26);
        this.mIPAddress.Name = ResourceStrings.DecodeString(-1422659670);
        this.mIPAddress.Size = new System.Drawing.Size(131, 26);
        this.mIPAddress.TabIndex = 1;
        this.mIPAddress.SetAddress(null);
        this.mIPAddress.AddValueChanged(new System.EventHandler(this.FieldsTextChanged));
        this.mIPAddress.Validated += new System.EventHandler(this.mIPAddress_Validated);
        this.mIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.mIPAddress_Validating);
        // 
        // labelGateway
        // 
        this.labelGateway.AutoSize = true;
        this.labelGateway.Location = new System.Drawing.Point(6, 68);
        this.labelGateway.Name = ResourceStrings.DecodeString(-1422659658);
        this.labelGateway.Size = new System.Drawing.Size(84, 13);
        this.labelGateway.TabIndex = 4;
        this.labelGateway.Text = ResourceStrings.DecodeString(-1422659643);
        // 
        // labelSubnetMask
        // 
        this.labelSubnetMask.AutoSize = true;
        this.labelSubnetMask.Location = new System.Drawing.Point(6, 42);
        this.labelSubnetMask.Name = ResourceStrings.DecodeString(-1422659630);
        this.labelSubnetMask.Size = new System.Drawing.Size(69, 13);
        this.labelSubnetMask.TabIndex = 2;
        this.labelSubnetMask.Text = ResourceStrings.DecodeString(-1422659615);
        // 
        // buttonApply
        // 
        this.buttonApply.Location = new System.Drawing.Point(129, 195);
        this.buttonApply.Name = ResourceStrings.DecodeString(-1422661095);
        this.buttonApply.Size = new System.Drawing.Size(75, 23);
        this.buttonApply.TabIndex = 5;
        this.buttonApply.Text = ResourceStrings.DecodeString(-1422661073);
        this.buttonApply.UseVisualStyleBackColor = true;
        this.buttonApply.Click += new System.EventHandler(this.ApplyClicked);
        // 
        // buttonCancel
        // 
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(248, 195);
        this.buttonCancel.Name = ResourceStrings.DecodeString(-1422659598);
        this.buttonCancel.Size = new System.Drawing.Size(75, 23);
        this.buttonCancel.TabIndex = 0;
        this.buttonCancel.Text = ResourceStrings.DecodeString(-1422660068);
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // mErrorProvider
        // 
        this.mErrorProvider.ContainerControl = this;
        // 
        // IpConfigDialog
        // 
        this.AcceptButton = this.buttonApply;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(452, 244);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonApply);
        this.Controls.Add(this.mIPConfigurationModeFixedIP);
        this.Controls.Add(this.mIPConfigurationModePersistentIp);
        this.Controls.Add(this.mIPConfigurationModeDHCP);
        this.Controls.Add(this.mFixedIPBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ResourceStrings.DecodeString(-1422660077);
        this.Text = ResourceStrings.DecodeString(-1422660034);
        this.Shown += new System.EventHandler(this.IpConfigDialog_Shown);
        this.mFixedIPBox.ResumeLayout(false);
        this.mFixedIPBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
