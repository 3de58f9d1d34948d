using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

public sealed class BinaryTextBox : MaskedTextBox
{
	private System.ComponentModel.IContainer components;

	public BinaryTextBox()
	{
		InitializeComponent();
		// Thirty-two mask positions in groups of four, one per bit of a uint.
		this.Mask = "AAAA-AAAA-AAAA-AAAA-AAAA-AAAA-AAAA-AAAA";
		// Only overwrite is allowed, so editing never shifts later bits to other positions.
		this.SetInsertKeyMode(InsertKeyMode.Overwrite);
	}

	/// <summary>
	/// Gets the insert type of the text box.
	/// </summary>
	public InsertKeyMode GetInsertKeyMode()
	{
		return this.InsertKeyMode;
	}

	/// <summary>
	/// Changes the insert type of the text box, only
	/// overwrite is allowed.
	/// </summary>
	public void SetInsertKeyMode(InsertKeyMode value)
	{
		if (value != InsertKeyMode.Overwrite)
		{
			throw new ArgumentException("Invalid data",(
				"Only overwrite is allowed"));
		}
		this.InsertKeyMode = value;
	}

	/// <summary>
	/// Always returns 0; the text is not parsed back.
	/// </summary>
	public uint GetBinaryValue()
	{
		return 0;
	}

	/// <summary>
	/// Shows the bits of the value in the text box
	/// </summary>
	public void SetBinaryValue(uint value)
	{
		string buffer = string.Empty;
           
		for (int index = 31; index >= 0; index--)
		{
			// Writes '0' for a clear bit and '1' for a set bit, most significant bit first. A dash
			// follows every fourth bit, except after the last bit, to match the mask.
			if ((value & (1 << index)) == 0)
			{
				buffer += "0";
			}
			else
			{
				buffer += "1";
			}
			
			if ((index != 0) && ((index % 4) == 0))
			{
				buffer += "-"; 
			}
		}

		this.Text = buffer;
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		// Delete and Insert are swallowed so the bit count and the overwrite mode cannot change.
		if ((e.KeyCode == Keys.Delete) ||
			(e.KeyCode == Keys.Insert))
		{
			e.Handled = true;
			return;
		}
        base.OnKeyDown(e);
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		// Only the characters '0' and '1' reach the base class; every other key press is dropped.
		if ((e.KeyChar != '0') && (e.KeyChar != '1'))
		{
			e.Handled = true;
			return;
		}
		base.OnKeyPress(e);
	}

	protected override void OnMouseDoubleClick(MouseEventArgs e)
	{
		int charAt = this.GetCharIndexFromPosition(e.Location);

		StringBuilder buffer = new StringBuilder(Text);

		// A double-click toggles a bit only when the character under the cursor is '0' or '1'; a
		// dash is left as it is. The toggled character stays selected.
		if ((buffer[charAt] == '0') || (buffer[charAt] == '1'))
		{
			if (buffer[charAt] == '0')
			{
				buffer[charAt] = '1';
			}	
			else
			{
				buffer[charAt] = '0';
			}

			this.Text = buffer.ToString();
			this.SelectionStart = charAt;
			this.SelectionLength = 1;
		}
	}

	//only allow binary digits to be pasted in textbox
	protected override void WndProc(ref Message m)
	{
		// 0x302 is the paste message. A paste is blocked if the clipboard holds no string or if
		// any character is not '0' or '1'.
		if (m.Msg == 0x302)
		{
			IDataObject iData = Clipboard.GetDataObject();
			string strFormat = (string)iData.GetData(typeof(string));
			if (strFormat == null)
			{
				m.Result = (IntPtr)0;
				return;
			}
			foreach (char iOne in strFormat)
			{
				if(iOne != '0' && iOne != '1')
				{
					m.Result = (IntPtr)0;
					return;
				}
			}
		}
		base.WndProc(ref m);
	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}


	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
	}
	#endregion
}
