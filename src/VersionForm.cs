/// <summary>
/// Dialog that lists version numbers in a read-only two-column grid, one row per entry, and closes
/// on its button. The constructor fills the rows after InitializeComponent has created the grid:
/// two rows come from assembly versions found through library types, two from versions the
/// libraries report as packed 32-bit numbers, and two module rows fall back to a text placeholder
/// when the query fails.
/// </summary>
public sealed class VersionForm : System.Windows.Forms.Form
{

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.DataGridView dataGridViewVersions;
	private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
	private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVersion2;
	private System.Windows.Forms.Button button1;
	public VersionForm()
	{
		InitializeComponent();
		
		// Grab the version from the control assemblies and dump it in the table
		System.Reflection.Assembly myUniControl = System.Reflection.Assembly.GetAssembly(typeof(AlliedVisionTech.UniControlNet.UniControl));
		System.Reflection.Assembly myUniTransform = System.Reflection.Assembly.GetAssembly(typeof(AlliedVisionTech.UniTransformNet.UniTransform));
		dataGridViewVersions.Rows.Add(new object[]{"UniCam", myUniControl.GetName().Version.ToString()});
		dataGridViewVersions.Rows.Add(new object[]{".NET Framework", myUniTransform.GetName().Version.ToString()});			
		dataGridViewVersions.Rows.Add(new object[]{"UniControl.NET", this.VersionToString(AlliedVisionTech.UniControlNet.UniControl.Version)});
		dataGridViewVersions.Rows.Add(new object[]{"UniTransform.NET", this.VersionToString(AlliedVisionTech.UniTransformNet.UniTransform.GetVersion())});

		// Grab module information from the GigE module
		this.AcquireModuleVersion("GigE PPxL", AlliedVisionTech.UniFoundationNet.enUniModuleInfo.enModuleType_GigE);
		this.AcquireModuleVersion("GigE LWF MS", AlliedVisionTech.UniFoundationNet.enUniModuleInfo.enModuleType_GigE_MS);
	}

	private void button1_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	/// <summary>
	/// Only the library's own exception is caught and turned into a Not Available row; any other
	/// exception escapes to the constructor.
	/// </summary>
	private void AcquireModuleVersion(string strModuleName, AlliedVisionTech.UniFoundationNet.enUniModuleInfo ModuleType)
	{
		try
		{
			uint modVer = AlliedVisionTech.UniControlNet.UniControl.GetModuleInfo(ModuleType);
			dataGridViewVersions.Rows.Add(new object[]{strModuleName, VersionToString(modVer)});
		}
		catch (AlliedVisionTech.UniControlNet.UniControlException)
		{
			dataGridViewVersions.Rows.Add(new object[]{strModuleName, "Not Available"});
		}
	}

	/// <summary>
	/// Splits the number into four bytes from most to least significant and joins them with dots,
	/// so 0x01020304 gives 1.2.3.4.
	/// </summary>
	private string VersionToString(uint version)
	{
		return ((version & 0xFF000000) >> 24).ToString() + "." + 
			((version & 0x00FF0000) >> 16).ToString() + "." + 
			((version & 0x0000FF00) >> 8).ToString() + "." + 
			(version & 0x000000FF).ToString();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// The container's components are released only on an explicit dispose; the base call
		// always runs.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		this.dataGridViewVersions = new System.Windows.Forms.DataGridView();
		this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.ColumnVersion2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.button1 = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewVersions)).BeginInit();
		this.SuspendLayout();
		// 
		// dataGridViewVersions
		// 
		this.dataGridViewVersions.AllowUserToAddRows = false;
		this.dataGridViewVersions.AllowUserToDeleteRows = false;
		this.dataGridViewVersions.BackgroundColor = System.Drawing.SystemColors.Control;
		this.dataGridViewVersions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.dataGridViewVersions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
		this.dataGridViewVersions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridViewVersions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
															ColumnName,
															ColumnVersion2});
		this.dataGridViewVersions.Location = new System.Drawing.Point(12, 12);
		this.dataGridViewVersions.Name = "dataGridViewVersions";
		this.dataGridViewVersions.ReadOnly = true;
		this.dataGridViewVersions.RowHeadersVisible = false;
		this.dataGridViewVersions.RowTemplate.Height = 15;
		this.dataGridViewVersions.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridViewVersions.ShowEditingIcon = false;
		this.dataGridViewVersions.Size = new System.Drawing.Size(268, 90);
		this.dataGridViewVersions.TabIndex = 1;
		// 
		// ColumnName
		// 
		this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
		this.ColumnName.DefaultCellStyle = dataGridViewCellStyle1;
		this.ColumnName.FillWeight = 75F;
		this.ColumnName.HeaderText = "Module";
		this.ColumnName.Name = "Module";
		this.ColumnName.ReadOnly = true;
		// 
		// ColumnVersion2
		// 
		this.ColumnVersion2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
		this.ColumnVersion2.DefaultCellStyle = dataGridViewCellStyle2;
		this.ColumnVersion2.FillWeight = 25F;
		this.ColumnVersion2.HeaderText = "Version";
		this.ColumnVersion2.Name = "Version";
		this.ColumnVersion2.ReadOnly = true;
		// 
		// button1
		// 
		this.button1.Location = new System.Drawing.Point(109, 122);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(75, 23);
		this.button1.TabIndex = 0;
		this.button1.Text = "&Close";
		this.button1.UseVisualStyleBackColor = true;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		// 
		// VersionForm
		// 
		this.AcceptButton = this.button1;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(292, 161);
		this.Controls.Add(this.button1);
		this.Controls.Add(this.dataGridViewVersions);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "VersionForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "About";
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewVersions)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
}
