/// <summary>
/// Shows one of several forms at a time in a panel, beside a 140-pixel column holding one
/// button-styled radio button per form. AddForm embeds a form and appends its button but selects
/// nothing. The index stays -1 until SelectPage runs, whether it is called directly, through a
/// button click or through the mouse wheel over the column. m_tabs and m_tabs_radiobuttons grow in
/// step, so an index means the same page in both lists.
/// </summary>
public sealed class FormTabSwitcher : System.Windows.Forms.UserControl
{
	public FormTabSwitcher()
	{
		InitializeComponent();
		m_tabs_container.MouseWheel += OnTabsContainerMouseWheel;
	}
	/// <summary>
	/// Pairs a form with its optional icon. The form is made non-top-level, because WinForms
	/// refuses to add a top-level form to another control.
	/// </summary>
	private sealed class SwitcherPage
	{
		private System.Windows.Forms.Form m_form;
		private System.Drawing.Bitmap m_bitmap;
		public SwitcherPage(System.Windows.Forms.Form form, System.Drawing.Bitmap bitmap)
		{
			m_form = form;
			m_bitmap = bitmap;
			m_form.TopLevel = false;
		}
		public System.Windows.Forms.Form GetForm()
		{
			return m_form;
		}
		public System.Drawing.Bitmap GetImage()
		{
			return m_bitmap;
		}
		public void SetImage(System.Drawing.Bitmap bitmap)
		{
			m_bitmap = bitmap;
		}
	}
	/// <summary>
	/// A flat, borderless button captioned with the form's Text as it was at creation, so later
	/// caption changes do not show; any icon sits left of the text.
	/// </summary>
	private sealed class SwitcherTab : System.Windows.Forms.RadioButton
	{
		private SwitcherPage m_entry;
		public SwitcherTab(SwitcherPage entry)
		{
			m_entry = entry;
			Appearance = System.Windows.Forms.Appearance.Button;
			FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			Text = m_entry.GetForm().Text;
			AutoSize = false;
			Margin = new System.Windows.Forms.Padding(1);
			Padding = new System.Windows.Forms.Padding(0);
			if (m_entry.GetImage() != null)
			{
				Image = m_entry.GetImage();
				ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			}
			UseVisualStyleBackColor = true;
		}
		/// <summary>
		/// Paints the normal button first. For the checked tab it then fills the corners with
		/// BackColor and draws a sunken border; otherwise it draws a raised one. Both use radius 4.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs paintEventArgs)
		{
			base.OnPaint(paintEventArgs);
			if (Checked)
			{
				System.Drawing.Brush brush = new System.Drawing.SolidBrush(BackColor);
				int arc_dia = 4;
				FillRoundRect(paintEventArgs.Graphics, brush, ClientRectangle, arc_dia);
				DrawBorder3D(paintEventArgs.Graphics, ClientRectangle, arc_dia, System.Windows.Forms.Border3DStyle.Sunken);
			}
			else
			{
				int arc_dia = 4;
				DrawBorder3D(paintEventArgs.Graphics, ClientRectangle, arc_dia, System.Windows.Forms.Border3DStyle.Raised);
			}
		}
		/// <summary>
		/// Fills each corner outside a quarter arc of radius arc_dia. Each figure runs along the
		/// two edges meeting at that corner and the arc between them.
		/// </summary>
		private void FillRoundRect(System.Drawing.Graphics graphics, System.Drawing.Brush brush, System.Drawing.Rectangle rectangle, int arc_dia)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			// Upper left
			path.AddLine(rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Top + arc_dia);
			path.AddArc(rectangle.Left, rectangle.Top, arc_dia * 2, arc_dia * 2, 180, 90);
			path.AddLine(rectangle.Left + arc_dia, rectangle.Top, rectangle.Left, rectangle.Top);
			path.CloseFigure();
			graphics.FillPath(brush, path);

			// Upper right
			path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddLine(rectangle.Right, rectangle.Top, rectangle.Right - arc_dia, rectangle.Top);
			// Right and bottom arcs start at Right - 1 - 2 * arc_dia, because Right and Bottom lie
			// one past the last pixel.
			path.AddArc(rectangle.Right - 1 - 2 * arc_dia, rectangle.Top, arc_dia * 2, arc_dia * 2, 270, 90);
			path.AddLine(rectangle.Right, rectangle.Top + arc_dia, rectangle.Right, rectangle.Top);
			path.CloseFigure();
			graphics.FillPath(brush, path);

			// Lower right
			path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddLine(rectangle.Right, rectangle.Bottom, rectangle.Right, rectangle.Bottom - arc_dia);
			path.AddArc(rectangle.Right - 1 - 2 * arc_dia, rectangle.Bottom - 1 - 2 * arc_dia, arc_dia * 2, arc_dia * 2, 0, 90);
			path.AddLine(rectangle.Right - arc_dia, rectangle.Bottom, rectangle.Right, rectangle.Bottom);
			path.CloseFigure();
			graphics.FillPath(brush, path);

			// Lower left
			path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddLine(rectangle.Left, rectangle.Bottom, rectangle.Left + arc_dia, rectangle.Bottom);
			path.AddArc(rectangle.Left, rectangle.Bottom - 1 - 2 * arc_dia, arc_dia * 2, arc_dia * 2, 90, 90);
			path.AddLine(rectangle.Left, rectangle.Bottom - arc_dia, rectangle.Left, rectangle.Bottom);
			path.CloseFigure();
			graphics.FillPath(brush, path);

			path.Dispose();
		}
		/// <summary>
		/// Draws an outer ring at radius arc_dia, then an inner ring one pixel inward at arc_dia -
		/// 1. Raised puts the lighter pens left and top, Sunken swaps them, and any other style
		/// throws.
		/// </summary>
		private void DrawBorder3D(System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, int arc_dia, System.Windows.Forms.Border3DStyle border3D_style)
		{
			switch (border3D_style)
			{
			case System.Windows.Forms.Border3DStyle.Raised:
				DrawRoundRect(graphics, System.Drawing.SystemPens.ControlLightLight, System.Drawing.SystemPens.ControlDark, rectangle, arc_dia);
				rectangle.Inflate(-1, -1);
				DrawRoundRect(graphics, System.Drawing.SystemPens.ControlLight, System.Drawing.SystemPens.ControlDarkDark, rectangle, arc_dia - 1);
				break;
			case System.Windows.Forms.Border3DStyle.Sunken:
				DrawRoundRect(graphics, System.Drawing.SystemPens.ControlDark, System.Drawing.SystemPens.ControlLightLight, rectangle, arc_dia);
				rectangle.Inflate(-1, -1);
				DrawRoundRect(graphics, System.Drawing.SystemPens.ControlDarkDark, System.Drawing.SystemPens.ControlLight, rectangle, arc_dia - 1);
				break;
			default:
				throw new System.ArgumentException("Invalid 3D style", "style");
			}
		}
		/// <summary>
		/// Draws the lower-left arc, left edge, upper-left arc and top edge with lefttop, and the
		/// remaining four parts with rightbottom.
		/// </summary>
		private void DrawRoundRect(System.Drawing.Graphics gr, System.Drawing.Pen lefttop, System.Drawing.Pen rightbottom, System.Drawing.Rectangle rectangle, int arc_dia)
		{
			gr.DrawArc(lefttop, rectangle.Left, rectangle.Bottom - 1 - 2 * arc_dia, 2 * arc_dia, 2 * arc_dia, 90, 90);
			gr.DrawLine(lefttop, rectangle.Left, rectangle.Bottom - 1 - arc_dia, rectangle.Left, rectangle.Top + arc_dia);
			gr.DrawArc(lefttop, rectangle.Left, rectangle.Top, 2 * arc_dia, 2 * arc_dia, 180, 90);
			gr.DrawLine(lefttop, rectangle.Left + arc_dia, rectangle.Top, rectangle.Right - 1 - arc_dia, rectangle.Top);
			gr.DrawArc(rightbottom, rectangle.Right - 1 - 2 * arc_dia, rectangle.Top, 2 * arc_dia, 2 * arc_dia, 270, 90);
			gr.DrawLine(rightbottom, rectangle.Right - 1, rectangle.Top + arc_dia, rectangle.Right - 1, rectangle.Bottom - 1 - arc_dia);
			gr.DrawArc(rightbottom, rectangle.Right - 1 - 2 * arc_dia, rectangle.Bottom - 1 - 2 * arc_dia, 2 * arc_dia, 2 * arc_dia, 0, 90);
			gr.DrawLine(rightbottom, rectangle.Right - 1 - arc_dia, rectangle.Bottom - 1, rectangle.Left + arc_dia, rectangle.Bottom - 1);
		}
	}
	/// <summary>
	/// Throws for an index outside 0 to Count - 1, which includes any index on an empty switcher.
	/// Setting Checked raises CheckedChanged, which calls back here with the same index. That
	/// nested call hides and reshows the same form, and it raises nothing further because the
	/// button is already checked.
	/// </summary>
	public void SelectPage(int tab_index)
	{
		if (tab_index < 0 || tab_index >= m_tabs.Count)
		{
			throw new System.IndexOutOfRangeException("Exception in UniCam TabInterface.SelectTab(" + tab_index + "), wrong parameter, valid range is 0 to " + m_tabs.Count + ".");
		}
		if (m_current_tab >= 0)
		{
			m_tabs[m_current_tab].GetForm().Hide();
		}
		m_current_tab = tab_index;
		m_tabs_radiobuttons[m_current_tab].Checked = true;
		m_tabs[m_current_tab].GetForm().Show();
		
		// Gives the panel a scroll size equal to the shown form's minimum size.
		m_container.AutoScrollMinSize = m_tabs[m_current_tab].GetForm().MinimumSize;
	}
	private System.Collections.Generic.List<SwitcherPage> m_tabs = new System.Collections.Generic.List<SwitcherPage>();
	private System.Collections.Generic.List<SwitcherTab> m_tabs_radiobuttons = new System.Collections.Generic.List<SwitcherTab>();
	private int m_current_tab = -1;
	public int SelectedIndex()
	{
		return m_current_tab;
	}
	public void AddForm(System.Windows.Forms.Form form)
	{
		AddForm(form, null);
	}
	/// <summary>
	/// The page and its button land at the same list position; this is how
	/// OnRadioButtonCheckedChanged maps a button back to an index.
	/// </summary>
	public void AddForm(System.Windows.Forms.Form form, System.Drawing.Bitmap bitmap)
	{
		SwitcherPage entry = new SwitcherPage(form, bitmap);
		m_tabs.Add(entry);

		SwitcherTab rebutton = new SwitcherTab(entry);
		rebutton.CheckedChanged += OnRadioButtonCheckedChanged;
		m_tabs_container.Controls.Add(rebutton);
		m_tabs_radiobuttons.Add(rebutton);

		m_container.Controls.Add(entry.GetForm());

		AdjustTabsRadiobuttonSize();
	}
	/// <summary>
	/// Unchecking the previous button also raises this event; only the newly checked button selects
	/// a page.
	/// </summary>
	private void OnRadioButtonCheckedChanged(object object_sender, System.EventArgs eventArgs)
	{
		SwitcherTab rebutton = (SwitcherTab)object_sender;
		if (rebutton.Checked)
		{
			int tab_index = m_tabs_radiobuttons.IndexOf(rebutton);
			SelectPage(tab_index);
		}
	}
	/// <summary>
	/// Rolling down one notch gives a Delta of -120 and a step of +1. Integer division drops
	/// partial notches, so a Delta of 60 gives a step of 0 and reselects the current page. The
	/// result is clamped to the first or last page.
	/// </summary>
	private void OnTabsContainerMouseWheel(object objectt_sender, System.Windows.Forms.MouseEventArgs e)
	{
		// only handle the event if a tab preview is visible
		if (m_current_tab >= 0)
		{
			int delta = -e.Delta / System.Windows.Forms.SystemInformation.MouseWheelScrollDelta;
			int new_tab_index = m_current_tab + delta;
			// range check
			if (new_tab_index < 0)
			{
				new_tab_index = 0;
			}
			else if (new_tab_index >= m_tabs.Count)
			{
				new_tab_index = m_tabs.Count - 1;
			}
			SelectPage(new_tab_index);
		}
	}
	/// <summary>
	/// Stretches every button to the column's width less its margins; for example, a client width
	/// of 140 gives 138. This runs on each add and on each client size change.
	/// </summary>
	private void AdjustTabsRadiobuttonSize()
	{
		System.Drawing.Size size = m_tabs_container.ClientSize;
		int width = size.Width;
		foreach (System.Windows.Forms.Control control in m_tabs_container.Controls)
		{
			control.Width = width - control.Margin.Left - control.Margin.Right;
		}
	}
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel m_grid_panel;
	private System.Windows.Forms.Panel m_container;
	private System.Windows.Forms.FlowLayoutPanel m_tabs_container;
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		m_grid_panel = new System.Windows.Forms.TableLayoutPanel();
		m_container = new System.Windows.Forms.Panel();
		m_tabs_container = new System.Windows.Forms.FlowLayoutPanel();
		m_grid_panel.SuspendLayout();
		SuspendLayout();
		//
		// m_grid_panel
		// 
		m_grid_panel.ColumnCount = 2;
		m_grid_panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140.0F));
		m_grid_panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_grid_panel.Controls.Add(m_container, 1, 0);
		m_grid_panel.Controls.Add(m_tabs_container, 0, 0);
		m_grid_panel.Dock = System.Windows.Forms.DockStyle.Fill;
		m_grid_panel.Location = new System.Drawing.Point(0, 0);
		m_grid_panel.Margin = new System.Windows.Forms.Padding(0);
		m_grid_panel.Name = "gridPanel";
		m_grid_panel.RowCount = 1;
		m_grid_panel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		m_grid_panel.Size = new System.Drawing.Size(317, 228);
		m_grid_panel.TabIndex = 1;
		// 
		// container
		// 
		m_container.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		m_container.Dock = System.Windows.Forms.DockStyle.Fill;
		m_container.Location = new System.Drawing.Point(140, 0);
		m_container.Margin = new System.Windows.Forms.Padding(0);
		m_container.Name = "container";
		m_container.Size = new System.Drawing.Size(177, 228);
		m_container.TabIndex = 1;
		// 
		// m_tabs_container
		// 
		m_tabs_container.AutoScroll = true;
		m_tabs_container.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tabs_container.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
		m_tabs_container.Location = new System.Drawing.Point(0, 0);
		m_tabs_container.Margin = new System.Windows.Forms.Padding(0);
		m_tabs_container.Name = "tabsContainer";
		m_tabs_container.Size = new System.Drawing.Size(140, 228);
		m_tabs_container.TabIndex = 2;
		m_tabs_container.WrapContents = false;
		m_tabs_container.ClientSizeChanged += (System.Object _sender, System.EventArgs _args) =>
		{
			AdjustTabsRadiobuttonSize();
		};
		//
		// TabInterface
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		Controls.Add(m_grid_panel);
		Margin = new System.Windows.Forms.Padding(0);
		Name = "TabInterface";
		Size = new System.Drawing.Size(317, 228);
		m_grid_panel.ResumeLayout(false);
		ResumeLayout(false);
	}
}
