/*
 * A grid button cell that keeps an enabled flag and, when the flag is false, draws itself as a
 * grayed, disabled button instead of using the base painting. Changing the flag invalidates the
 * cell in its grid so the new look is painted, and Clone carries the flag to the copy.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

public sealed class DisableableButtonCell : DataGridViewButtonCell
{
	private bool bInitialDisplayState;
    public DisableableButtonCell() : base()
    {
        bInitialDisplayState = true;
    }

	public bool GetButtonEnabled()
	{
		return bInitialDisplayState;
	}

	public void SetButtonEnabled(bool value)
	{
		bInitialDisplayState = value;
		if (this.DataGridView != null)
		{
			this.DataGridView.InvalidateCell(this);
		}
	}


	public override object Clone()
	{
		// base.Clone copies only what the base cell knows, so the flag is copied here by hand.
		DisableableButtonCell cell = (DisableableButtonCell)base.Clone();
		cell.SetButtonEnabled(GetButtonEnabled());
		return cell;
	}

	protected override void Paint(
		System.Drawing.Graphics graphics, 
		System.Drawing.Rectangle clipBounds, 
		System.Drawing.Rectangle cellBounds, 
		int rowIndex, 
		DataGridViewElementStates cellState, 
		object value, 
		object formattedValue, 
		string errorText, 
		DataGridViewCellStyle cellStyle, 
		DataGridViewAdvancedBorderStyle advancedBorderStyle, 
		DataGridViewPaintParts paintParts)
	{
		if (!bInitialDisplayState)
		{
			//paint the cell background
			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
				graphics.FillRectangle(cellBackground, cellBounds);
				cellBackground.Dispose();
			}

			//paint the border
			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
			{
				this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}

			// The button is inset by the border widths: with cell bounds (0,0,100,20) and widths
			// of 1 on each side, X and Y become 1 and the size becomes 99 by 19.
			Rectangle buttonArea = cellBounds;
			Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
			buttonArea.X += buttonAdjustment.X;
			buttonArea.Y += buttonAdjustment.Y;
			buttonArea.Height -= buttonAdjustment.Height;
			buttonArea.Width -= buttonAdjustment.Width;

			ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);

			if (formattedValue is String)
			{
				// Text is drawn only for a string formatted value, in the gray system text color
				// with the grid's font.
				TextRenderer.DrawText(graphics, (string)formattedValue, this.DataGridView.Font, buttonArea, SystemColors.GrayText);
			}
		}
		else
		{//initial display should use base paint operation.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
		}
	}

}
