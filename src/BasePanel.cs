/*
 * Builds a new modal form on each ShowModal call and stacks its rows in a one-column table: the
 * description, the file row, this panel, the hint and the buttons. The setters only store values,
 * and ShowModal and CreateFileRow read them when the dialog is built, so they must be called
 * before ShowModal. The browse and clear buttons change filePath and call the registered handlers
 * with the dialog form as owner. After the dialog closes, callers read GetFileName and their own
 * controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// A panel of options that shows itself in a modal dialog: a caption, an optional description, a
/// file chooser (label, path, browse and clear buttons), the panel itself, an optional hint and the
/// accept and cancel buttons. Subclasses add their own controls and read them after the dialog.
/// </summary>
internal class BasePanel : UserControl
{
	/// <summary>
	/// The owner is the dialog form. On select the path is the newly chosen file; on clear it is
	/// the path that was removed, which may be null.
	/// </summary>
	public delegate void FileChangedHandler(IWin32Window owner, string path);

	/// <summary>How the chosen path is drawn; the values are those of TextFormatFlags.</summary>
	[Flags]
	public enum TextLayoutFlags
	{
		Bottom = TextFormatFlags.Bottom,
		SingleLine = TextFormatFlags.SingleLine,
		Internal = TextFormatFlags.Internal,
		TextBoxControl = TextFormatFlags.TextBoxControl,
		PathEllipsis = TextFormatFlags.PathEllipsis
	}

	/// <summary>Vertical puts the file label above the path instead of before it.</summary>
	public enum DialogLayoutMode
	{
		Vertical = 1
	}

	/// <summary>Accept makes the accept button the dialog's default (Enter) button.</summary>
	public enum DialogResultKind
	{
		None,
		Accept
	}

	private string caption;
	private string description;
	private string hint;
	private string acceptText = "OK";
	private string cancelText = "Cancel";
	private bool resizable;
	private DialogResultKind resultKind;
	private DialogLayoutMode layoutMode;
	private TextLayoutFlags textLayout;
	private bool fileSelectionEnabled = true;
	private string fileLabel = "File:";
	private int fileLabelIndent;
	private string filePath;
	private string fileFilter;
	private string initialFolder;
	/// <summary>
	/// Both handlers are read when the file row is built: fileSelected runs after a browse ends
	/// with OK, and whether fileCleared is set decides whether the Clear button is visible at all.
	/// </summary>
	private FileChangedHandler fileSelected;
	private FileChangedHandler fileCleared;

	public void SetCaption(string value) { caption = value; }

	public void SetDescription(string value) { description = value; }

	public void SetHint(string value) { hint = value; }

	public void SetAcceptText(string value) { acceptText = value; }

	public void SetCancelText(string value) { cancelText = value; }

	public void SetResizable(bool value) { resizable = value; }

	public void SetDialogResultKind(DialogResultKind value) { resultKind = value; }

	public void SetLayoutMode(DialogLayoutMode value) { layoutMode = value; }

	public void SetTextLayout(TextLayoutFlags value) { textLayout = value; }

	public void SetFileSelectionEnabled(bool value) { fileSelectionEnabled = value; }

	public void SetFileLabel(string value) { fileLabel = value; }

	public void SetFileLabelIndent(int value) { fileLabelIndent = value; }

	public void SetFileFilter(string value) { fileFilter = value; }

	public void SetInitialFolder(string value) { initialFolder = value; }

	/// <summary>
	/// Sets the path shown when the dialog opens; browse and clear overwrite it, so GetFileName
	/// returns null after a clear.
	/// </summary>
	public void SetFilePath(string value) { filePath = value; }

	public string GetFileName() { return filePath; }

	public void AddFileSelectedHandler(FileChangedHandler handler) { fileSelected += handler; }

	public void AddFileClearedHandler(FileChangedHandler handler) { fileCleared += handler; }

	/// <summary>
	/// Shows the dialog and returns how it was closed. The panel is taken out of the dialog again
	/// afterwards, so it can be shown more than once.
	/// </summary>
	public DialogResult ShowModal(IWin32Window owner)
	{
		using (Form form = new Form())
		{
			form.Text = caption;
			// A sizable form grows only (GrowOnly) so the user can enlarge it; a fixed dialog
			// grows and shrinks to fit its rows exactly.
			form.FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.AutoSize = true;
			form.AutoSizeMode = resizable ? AutoSizeMode.GrowOnly : AutoSizeMode.GrowAndShrink;

			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.AutoSize = true;
			table.ColumnCount = 1;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			if (!string.IsNullOrEmpty(description))
			{
				AddRow(table, CreateTextLabel(description), SizeType.AutoSize);
			}
			if (fileSelectionEnabled)
			{
				AddRow(table, CreateFileRow(form), SizeType.AutoSize);
			}
			// Fill docking plus the single Percent row makes this panel take all height left over
			// by the auto-sized rows.
			Dock = DockStyle.Fill;
			AddRow(table, this, SizeType.Percent);
			if (!string.IsNullOrEmpty(hint))
			{
				AddRow(table, CreateTextLabel(hint), SizeType.AutoSize);
			}

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Dock = DockStyle.Fill;
			Button cancel = new Button();
			cancel.Text = cancelText;
			cancel.DialogResult = DialogResult.Cancel;
			Button accept = new Button();
			accept.Text = acceptText;
			accept.DialogResult = DialogResult.OK;
			// The flow runs right to left, so cancel, added first, sits rightmost with accept to
			// its left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(accept);
			AddRow(table, buttons, SizeType.AutoSize);
			// Escape always cancels, but Enter accepts only when the result kind is Accept.
			form.CancelButton = cancel;
			if (resultKind == DialogResultKind.Accept)
			{
				form.AcceptButton = accept;
			}

			form.Controls.Add(table);
			try
			{
				return form.ShowDialog(owner);
			}
			finally
			{
				// This runs inside the using block, so the panel leaves the table before the form
				// disposes its controls; without it the panel would be disposed with the form.
				table.Controls.Remove(this);
			}
		}
	}

	/// <summary>
	/// RowCount++ places the control in the current last row and then grows the table, so the first
	/// call uses row 0 and leaves RowCount at 1.
	/// </summary>
	private static void AddRow(TableLayoutPanel table, Control control, SizeType sizeType)
	{
		table.RowStyles.Add(sizeType == SizeType.Percent ? new RowStyle(SizeType.Percent, 100F) : new RowStyle(sizeType));
		table.Controls.Add(control, 0, table.RowCount++);
	}

	private static Label CreateTextLabel(string text)
	{
		Label label = new Label();
		label.AutoSize = true;
		label.Text = text;
		label.Margin = new Padding(3, 6, 3, 6);
		return label;
	}

	/// <summary>
	/// Four columns: the auto-sized label, the path at 100 percent, then browse and clear, both
	/// auto-sized.
	/// </summary>
	private Control CreateFileRow(Form form)
	{
		TableLayoutPanel row = new TableLayoutPanel();
		row.AutoSize = true;
		row.Dock = DockStyle.Fill;
		row.ColumnCount = 4;
		row.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		row.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		row.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

		Label label = new Label();
		label.AutoSize = true;
		label.Text = fileLabel;
		label.Padding = new Padding(fileLabelIndent, 0, 0, 0);
		label.Anchor = AnchorStyles.Left;

		// The path is drawn with the chosen text layout, so a long path can be shortened in the
		// middle (PathEllipsis) instead of cut off.
		Label path = new Label();
		path.Dock = DockStyle.Fill;
		path.MinimumSize = new Size(150, 20);
		path.BorderStyle = BorderStyle.Fixed3D;
		// The label's Text is never set; this handler draws filePath itself, which is why every
		// change to filePath is followed by Invalidate.
		path.Paint += delegate(object sender, PaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, filePath ?? string.Empty, path.Font, path.ClientRectangle, path.ForeColor, (TextFormatFlags)textLayout);
		};

		Button browse = new Button();
		browse.Text = "...";
		browse.AutoSize = true;
		browse.Click += delegate
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = fileFilter;
				// A name not yet on disk may be chosen, so the dialog can also pick a file to be
				// created.
				dialog.CheckFileExists = false;
				dialog.InitialDirectory = string.IsNullOrEmpty(filePath) ? initialFolder : Path.GetDirectoryName(filePath);
				dialog.FileName = string.IsNullOrEmpty(filePath) ? string.Empty : Path.GetFileName(filePath);
				if (dialog.ShowDialog(form) == DialogResult.OK)
				{
					filePath = dialog.FileName;
					path.Invalidate();
					if (fileSelected != null)
					{
						fileSelected(form, filePath);
					}
				}
			}
		};

		Button clear = new Button();
		clear.Text = "Clear";
		clear.AutoSize = true;
		// Clear is shown only when a cleared handler was added before the row was built; that is
		// what lets the click call fileCleared directly.
		clear.Visible = fileCleared != null;
		clear.Click += delegate
		{
			string cleared = filePath;
			filePath = null;
			path.Invalidate();
			fileCleared(form, cleared);
		};

		int pathRow = 0;
		row.Controls.Add(label, 0, 0);
		// Vertical puts the label alone on row 0 across all four columns and the path across
		// columns 0 and 1 of row 1; otherwise everything shares row 0 with the path in column 1.
		if (layoutMode == DialogLayoutMode.Vertical)
		{
			pathRow = 1;
			row.SetColumnSpan(label, 4);
			row.Controls.Add(path, 0, pathRow);
			row.SetColumnSpan(path, 2);
		}
		else
		{
			row.Controls.Add(path, 1, pathRow);
		}
		row.Controls.Add(browse, 2, pathRow);
		row.Controls.Add(clear, 3, pathRow);
		return row;
	}
}
