/*
 * Shows a content area of a given pixel size scaled into the control and lets the user pick a crop
 * rectangle inside it. The user can drag corners, edges or the whole box, double-click, or edit up
 * to four bound NumericUpDown spinners. Every change goes through SetCropRect, which snaps to the
 * grid steps and rejects any rectangle outside the content or the size limits, then updates the
 * spinners and raises the changed notification. Mouse handling converts between display and
 * content coordinates using contentBounds and cropBounds, which OnPaint recomputes, so hit tests
 * depend on the last paint. The updatingSpinners flag keeps the control's own spinner writes from
 * feeding back through OnSpinnerValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed partial class CropBox : Control
{
	/// <summary>
	/// Starts with 640x480 content and a crop covering all of it. The grid step is 1 in every
	/// field, so snapping changes nothing, and the maximum crop size equals the content size.
	/// UpdateBackground has to run before the first paint because OnPaint builds its texture brush
	/// from backgroundBitmap.
	/// </summary>
	public CropBox()
	{
		this.dragMode = CropBox.DragMode.None;
		this.contentSize = new Size(640, 480);
		this.sizeEditable = true;
		this.positionEditable = true;
		this.resizeMode = AutoSizeBehavior.GrowAndShrink;
		this.cropRect = new Rectangle(new Point(0, 0), this.contentSize);
		this.previousCropRect = Rectangle.Empty;
		this.symmetric = false;
		this.gridStep = new Rectangle(1, 1, 1, 1);
		this.leftSpinner = null;
		this.topSpinner = null;
		this.widthSpinner = null;
		this.heightSpinner = null;
		this.highlightColor = Color.FromArgb(255, 224, 224, 224);
		this.cropFillColor = Color.FromArgb(192, 255, 255, 255);
		this.outlineColor = Color.FromArgb(255, 64, 64, 64);
		this.SetMaxCropSize(this.contentSize);
		this.UpdateBackground();
		this.InitializeComponent();
		this.DoubleBuffered = true;
		base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
	}

	/// <summary>
	/// The four add and remove methods lock on the instance, so the read-modify-write of each
	/// delegate field is serialized among them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRectChangingListener(CropBox.RectangleChangingHandler handler)
	{
		this.rectChanging += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRectChangingListener(CropBox.RectangleChangingHandler handler)
	{
		this.rectChanging -= handler;
	}

	/// <summary>
	/// Changed listeners fire once when SetCropRect accepts a value while no drag is active, and
	/// once on mouse up after a drag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRectChangedListener(CropBox.RectangleChangedHandler handler)
	{
		this.rectChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRectChangedListener(CropBox.RectangleChangedHandler handler)
	{
		this.rectChanged -= handler;
	}

	public Size GetContentSize()
	{
		return this.contentSize;
	}

	/// <summary>
	/// Trims the current crop to fit the new content and restores the minimum size by moving the
	/// left or top edge. It then resets the spinner ranges and applies the result through
	/// SetCropRect. If SetCropRect rejects the trimmed rectangle, cropRect keeps its old value.
	/// Example: crop (500,300,140,180) with new content 600x400 becomes width 600-500=100 and
	/// height 400-300=100.
	/// </summary>
	public void SetContentSize(Size value)
	{
		this.contentSize = value;
		Rectangle r = this.cropRect;
		if (r.Right > this.contentSize.Width)
		{
			r.Width = this.contentSize.Width - this.cropRect.Left;
		}
		if (r.Bottom > this.contentSize.Height)
		{
			r.Height = this.contentSize.Height - this.cropRect.Top;
		}
		// When trimming leaves the crop narrower than the minimum, the right edge is kept and the
		// left edge moves left. With Right 600 and minimum 4 this gives X 596 and Width 4.
		if (r.Width < this.minCropSize.Width)
		{
			r.X = r.Right - this.minCropSize.Width;
			r.Width = this.minCropSize.Width;
		}
		if (r.Height < this.minCropSize.Height)
		{
			r.Y = r.Bottom - this.minCropSize.Height;
			r.Height = this.minCropSize.Height;
		}
		// The flag is set before SetMaxCropSize, so that call leaves the spinner maxima alone and
		// the Value writes below do not re-enter OnSpinnerValueChanged.
		this.updatingSpinners = true;
		if (this.resizeMode == AutoSizeBehavior.GrowAndShrink)
		{
			this.SetMaxCropSize(this.contentSize);
		}
		if (this.leftSpinner != null)
		{
			// Each Value is clamped to the new size before Maximum is lowered, which keeps Value
			// inside the range NumericUpDown accepts.
			this.leftSpinner.Minimum = new decimal(0);
			this.leftSpinner.Value = Math.Min(this.leftSpinner.Value, this.contentSize.Width);
			this.leftSpinner.Maximum = this.contentSize.Width;
		}
		if (this.topSpinner != null)
		{
			this.topSpinner.Minimum = new decimal(0);
			this.topSpinner.Value = Math.Min(this.topSpinner.Value, this.contentSize.Height);
			this.topSpinner.Maximum = this.contentSize.Height;
		}
		if (this.widthSpinner != null)
		{
			this.widthSpinner.Minimum = new decimal(0);
			this.widthSpinner.Value = Math.Min(this.widthSpinner.Value, this.contentSize.Width);
			this.widthSpinner.Maximum = this.contentSize.Width;
		}
		if (this.heightSpinner != null)
		{
			this.heightSpinner.Minimum = new decimal(0);
			this.heightSpinner.Value = Math.Min(this.heightSpinner.Value, this.contentSize.Height);
			this.heightSpinner.Maximum = this.contentSize.Height;
		}
		this.updatingSpinners = false;
		// SetCropRect sets and clears the flag itself. It writes only the spinners whose field
		// actually changes.
		this.SetCropRect(r);
		this.Invalidate();
	}

	public Rectangle GetCropRect()
	{
		return this.cropRect;
	}

	/// <summary>
	/// Snaps each field to its grid step, then accepts the rectangle only under these conditions:
	/// it differs from the current one, lies inside the content, and has width and height between
	/// minCropSize and maxCropSize. Otherwise nothing happens and no notification is sent. Example:
	/// with gridStep.X 8, a Left of 13 snaps to 8.
	/// </summary>
	public void SetCropRect(Rectangle value)
	{
		int left = CropBox.SnapToGrid(value.Left, this.gridStep.X);
		int top = CropBox.SnapToGrid(value.Top, this.gridStep.Y);
		int width = CropBox.SnapToGrid(value.Width, this.gridStep.Width);
		int height = CropBox.SnapToGrid(value.Height, this.gridStep.Height);
		value = new Rectangle(left, top, width, height);
		if (!this.cropRect.Equals(value) && value.Left >= 0 && value.Top >= 0 &&
			value.Right <= this.contentSize.Width && value.Bottom <= this.contentSize.Height &&
			value.Width <= this.maxCropSize.Width && value.Height <= this.maxCropSize.Height &&
			value.Width >= this.minCropSize.Width && value.Height >= this.minCropSize.Height)
		{
			// Only spinners whose field changed are written, and this happens under
			// updatingSpinners so OnSpinnerValueChanged ignores them.
			this.updatingSpinners = true;
			if (this.leftSpinner != null && this.cropRect.Left != value.Left)
			{
				this.leftSpinner.Value = value.Left;
			}
			if (this.topSpinner != null && this.cropRect.Top != value.Top)
			{
				this.topSpinner.Value = value.Top;
			}
			if (this.widthSpinner != null && this.cropRect.Width != value.Width)
			{
				this.widthSpinner.Value = value.Width;
			}
			if (this.heightSpinner != null && this.cropRect.Height != value.Height)
			{
				this.heightSpinner.Value = value.Height;
			}
			this.updatingSpinners = false;
			this.cropRect = value;
			// Any accepted change clears the double-click undo rectangle. For this reason
			// HandleMouseDoubleClick stores previousCropRect only after its own SetCropRect call.
			this.previousCropRect = Rectangle.Empty;
			// During a drag the changed notification is held back, and HandleMouseUp raises it
			// once the drag ends.
			if (this.dragMode == CropBox.DragMode.None && this.rectChanged != null)
			{
				this.rectChanged(this.cropRect);
			}
			this.Invalidate();
		}
	}

	public Color GetHighlightColor()
	{
		return this.highlightColor;
	}

	/// <summary>
	/// The highlight colour is baked into backgroundBitmap, so the bitmap is rebuilt here. The fill
	/// and outline colours are read at paint time instead.
	/// </summary>
	public void SetHighlightColor(Color value)
	{
		this.highlightColor = value;
		this.UpdateBackground();
	}

	public Color GetCropFillColor()
	{
		return this.cropFillColor;
	}

	public void SetCropFillColor(Color value)
	{
		this.cropFillColor = value;
	}

	public Color GetOutlineColor()
	{
		return this.outlineColor;
	}

	public void SetOutlineColor(Color value)
	{
		this.outlineColor = value;
	}

	public bool GetSizeEditable()
	{
		return this.sizeEditable;
	}

	/// <summary>
	/// Each size spinner is enabled only when the control is enabled and sizeEditable is set. Mouse
	/// resizing checks sizeEditable at each mouse event.
	/// </summary>
	public void SetSizeEditable(bool value)
	{
		this.sizeEditable = value;
		if (this.widthSpinner != null)
		{
			this.widthSpinner.Enabled = (this.IsEnabledState() && this.sizeEditable);
		}
		if (this.heightSpinner != null)
		{
			this.heightSpinner.Enabled = (this.IsEnabledState() && this.sizeEditable);
		}
	}

	public bool GetPositionEditable()
	{
		return this.positionEditable;
	}

	public void SetPositionEditable(bool value)
	{
		this.positionEditable = value;
		if (this.leftSpinner != null)
		{
			this.leftSpinner.Enabled = (this.IsEnabledState() && this.positionEditable);
		}
		if (this.topSpinner != null)
		{
			this.topSpinner.Enabled = (this.IsEnabledState() && this.positionEditable);
		}
	}

	public AutoSizeBehavior GetResizeMode()
	{
		return this.resizeMode;
	}

	/// <summary>
	/// GrowAndShrink lets the crop grow to the whole content. ShrinkOnly caps the maximum at the
	/// crop size current at this call, so later edits can only keep or reduce it. Any other value
	/// throws ArgumentException.
	/// </summary>
	public void SetResizeMode(AutoSizeBehavior value)
	{
		this.resizeMode = value;
		if (this.resizeMode != AutoSizeBehavior.GrowAndShrink)
		{
			if (this.resizeMode != AutoSizeBehavior.ShrinkOnly)
			{
				throw new ArgumentException(ResourceStrings.DecodeString(-1422682132) + this.resizeMode.ToString() + ResourceStrings.DecodeString(-1422682118), ResourceStrings.DecodeString(-1422657902));
			}
			this.SetMaxCropSize(this.cropRect.Size);
		}
		else
		{
			this.SetMaxCropSize(this.contentSize);
		}
	}

	public Rectangle GetGridStep()
	{
		return this.gridStep;
	}

	/// <summary>
	/// X and Y are the snap steps for left and top, and Width and Height are the steps for width
	/// and height. Any step below 1 becomes 1, which keeps SnapToGrid from dividing by zero.
	/// </summary>
	public void SetGridStep(Rectangle value)
	{
		this.gridStep = value;
		if (this.gridStep.X < 1)
		{
			this.gridStep.X = 1;
		}
		if (this.gridStep.Y < 1)
		{
			this.gridStep.Y = 1;
		}
		if (this.gridStep.Width < 1)
		{
			this.gridStep.Width = 1;
		}
		if (this.gridStep.Height < 1)
		{
			this.gridStep.Height = 1;
		}
		// Spinner increments follow the steps, so one arrow click moves one grid cell.
		this.UpdateIncrements();
	}

	public bool IsEnabledState()
	{
		return base.Enabled;
	}

	/// <summary>
	/// Spinner enabled states combine the new value with the matching editable flag, the same rule
	/// used by the two editable setters.
	/// </summary>
	public void SetEnabledState(bool value)
	{
		base.Enabled = value;
		if (this.leftSpinner != null)
		{
			this.leftSpinner.Enabled = (value && this.positionEditable);
		}
		if (this.topSpinner != null)
		{
			this.topSpinner.Enabled = (value && this.positionEditable);
		}
		if (this.widthSpinner != null)
		{
			this.widthSpinner.Enabled = (value && this.sizeEditable);
		}
		if (this.heightSpinner != null)
		{
			this.heightSpinner.Enabled = (value && this.sizeEditable);
		}
	}

	/// <summary>
	/// Takes over up to four spinners, any of which may be null. Each gets a range from zero, the
	/// current crop value and the ValueChanged handler. The width and height maxima come from
	/// maxCropSize, while the position maxima come from contentSize.
	/// </summary>
	public void BindSpinners(NumericUpDown left, NumericUpDown top, NumericUpDown width, NumericUpDown height)
	{
		this.leftSpinner = left;
		this.topSpinner = top;
		this.widthSpinner = width;
		this.heightSpinner = height;
		if (this.leftSpinner != null)
		{
			this.leftSpinner.Minimum = new decimal(0);
			this.leftSpinner.Maximum = this.contentSize.Width;
			this.leftSpinner.Value = this.cropRect.Left;
			// The handler is attached after Value is assigned, so the initial assignment does not
			// call back into SetCropRect.
			this.leftSpinner.ValueChanged += this.OnSpinnerValueChanged;
			this.leftSpinner.Enabled = (this.IsEnabledState() && this.positionEditable);
		}
		if (this.topSpinner != null)
		{
			this.topSpinner.Minimum = new decimal(0);
			this.topSpinner.Maximum = this.contentSize.Height;
			this.topSpinner.Value = this.cropRect.Top;
			this.topSpinner.ValueChanged += this.OnSpinnerValueChanged;
			this.topSpinner.Enabled = (this.IsEnabledState() && this.positionEditable);
		}
		if (this.widthSpinner != null)
		{
			this.widthSpinner.Minimum = new decimal(0);
			this.widthSpinner.Maximum = this.maxCropSize.Width;
			this.widthSpinner.Value = this.cropRect.Width;
			this.widthSpinner.ValueChanged += this.OnSpinnerValueChanged;
			this.widthSpinner.Enabled = (this.IsEnabledState() && this.sizeEditable);
		}
		if (this.heightSpinner != null)
		{
			this.heightSpinner.Minimum = new decimal(0);
			this.heightSpinner.Maximum = this.maxCropSize.Height;
			this.heightSpinner.Value = this.cropRect.Height;
			this.heightSpinner.ValueChanged += this.OnSpinnerValueChanged;
			this.heightSpinner.Enabled = (this.IsEnabledState() && this.sizeEditable);
		}
		this.UpdateIncrements();
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams createParams = base.CreateParams;
			createParams.ExStyle |= 32;
			return createParams;
		}
	}

	/// <summary>
	/// Paints the tiled background over the content area with a sunken border, then the crop as a
	/// raised border with the fill colour one pixel inside. It also stores contentBounds and
	/// cropBounds, which the hit tests and coordinate conversions read.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
	{
		TextureBrush textureBrush = new TextureBrush(this.backgroundBitmap);
		textureBrush.WrapMode = WrapMode.Tile;
		SolidBrush fillBrush = new SolidBrush(this.GetCropFillColor());
		SolidBrush outlineBrush = new SolidBrush(this.GetOutlineColor());
		base.OnPaint(e);
		this.contentBounds = this.GetContentBounds();
		e.Graphics.FillRectangle(textureBrush, this.contentBounds);
		ControlPaint.DrawBorder3D(e.Graphics, this.contentBounds, Border3DStyle.Sunken);
		this.cropBounds = this.ToDisplayRect(this.cropRect);
		ControlPaint.DrawBorder3D(e.Graphics, this.cropBounds, Border3DStyle.Raised);
		Rectangle inner = this.cropBounds;
		inner.Inflate(-1, -1);
		e.Graphics.FillRectangle(fillBrush, inner);
		outlineBrush.Dispose();
		fillBrush.Dispose();
		textureBrush.Dispose();
	}

	/// <summary>
	/// A resize changes the content area, which is only recomputed during painting.
	/// </summary>
	private void OnResized(object sender, EventArgs e)
	{
		this.Invalidate();
	}

	/// <summary>
	/// Picks the drag mode by testing the four corners first, then the four edges, then the
	/// interior. A point near a corner therefore counts as that corner even though it is also near
	/// two edges. Edges and corners need sizeEditable; moving needs positionEditable. Buttons other
	/// than the left one are ignored.
	/// </summary>
	private void HandleMouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			if (this.sizeEditable && this.IsOnTopLeft(e.Location))
			{
				this.dragMode = CropBox.DragMode.TopLeft;
			}
			else
			{
				if (this.sizeEditable && this.IsOnTopRight(e.Location))
				{
					this.dragMode = CropBox.DragMode.TopRight;
				}
				else
				{
					if (this.sizeEditable && this.IsOnBottomRight(e.Location))
					{
						this.dragMode = CropBox.DragMode.BottomRight;
					}
					else
					{
						if (this.sizeEditable && this.IsOnBottomLeft(e.Location))
						{
							this.dragMode = CropBox.DragMode.BottomLeft;
						}
						else
						{
							if (this.sizeEditable && this.IsOnTopEdge(e.Location))
							{
								this.dragMode = CropBox.DragMode.Top;
							}
							else
							{
								if (this.sizeEditable && this.IsOnRightEdge(e.Location))
								{
									this.dragMode = CropBox.DragMode.Right;
								}
								else
								{
									if (this.sizeEditable && this.IsOnBottomEdge(e.Location))
									{
										this.dragMode = CropBox.DragMode.Bottom;
									}
									else
									{
										if (this.sizeEditable && this.IsOnLeftEdge(e.Location))
										{
											this.dragMode = CropBox.DragMode.Left;
										}
										else
										{
											if (this.positionEditable && this.IsInside(e.Location))
											{
												this.dragMode = CropBox.DragMode.Move;
											}
											else
											{
												this.dragMode = CropBox.DragMode.None;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// BeginDrag records the grab offset only for Move. Capture keeps moves and the release
			// arriving when the pointer leaves the control.
			this.BeginDrag(e.Location);
			if (this.dragMode != CropBox.DragMode.None)
			{
				base.Capture = true;
			}
		}
	}

	/// <summary>
	/// With no drag active, only the cursor shape is updated, using the same hit tests as
	/// HandleMouseDown. During a drag, the pointer is converted to content coordinates and a new
	/// rectangle is built and passed to SetCropRect.
	/// </summary>
	private void HandleMouseMove(object sender, MouseEventArgs e)
	{
		if (this.dragMode == CropBox.DragMode.None)
		{
			if (this.sizeEditable)
			{
				if (this.IsOnTopLeft(e.Location) || this.IsOnBottomRight(e.Location))
				{
					base.Cursor = Cursors.SizeNWSE;
					return;
				}
			}
			if (this.sizeEditable)
			{
				if (this.IsOnTopRight(e.Location) || this.IsOnBottomLeft(e.Location))
				{
					base.Cursor = Cursors.SizeNESW;
					return;
				}
			}
			if (this.sizeEditable)
			{
				if (this.IsOnTopEdge(e.Location) || this.IsOnBottomEdge(e.Location))
				{
					base.Cursor = Cursors.SizeNS;
					return;
				}
			}
			if (this.sizeEditable)
			{
				if (this.IsOnLeftEdge(e.Location) || this.IsOnRightEdge(e.Location))
				{
					base.Cursor = Cursors.SizeWE;
					return;
				}
			}
			if (this.positionEditable && this.IsInside(e.Location))
			{
				base.Cursor = Cursors.Hand;
				return;
			}
			base.Cursor = Cursors.Default;
			return;
		}
		else
		{
			Point p = this.ToContentPoint(e.Location);
			if (this.dragMode != CropBox.DragMode.Move)
			{
				// All edges start from the current crop, and only those named by the drag mode
				// move to the snapped pointer coordinate. Example: TopLeft dragged to content
				// point (37,22) with steps of 8 gives left 32 and top 16, while right and bottom
				// stay put.
				int top = this.cropRect.Top;
				int bottom = this.cropRect.Bottom;
				int left = this.cropRect.Left;
				int right = this.cropRect.Right;
				if (this.dragMode == CropBox.DragMode.Top || this.dragMode == CropBox.DragMode.TopLeft || this.dragMode == CropBox.DragMode.TopRight)
				{
					int y = CropBox.SnapToGrid(p.Y, this.gridStep.Y);
					int delta = y - this.cropRect.Top;
					top += delta;
					// In symmetric mode the opposite edge moves the same amount the other way,
					// which keeps the centre fixed.
					if (this.symmetric)
					{
						bottom -= delta;
					}
				}
				if (this.dragMode == CropBox.DragMode.Bottom || this.dragMode == CropBox.DragMode.BottomLeft || this.dragMode == CropBox.DragMode.BottomRight)
				{
					int y = CropBox.SnapToGrid(p.Y, this.gridStep.Y);
					int delta = y - this.cropRect.Bottom;
					bottom += delta;
					if (this.symmetric)
					{
						top -= delta;
					}
				}
				if (this.dragMode == CropBox.DragMode.Left || this.dragMode == CropBox.DragMode.TopLeft || this.dragMode == CropBox.DragMode.BottomLeft)
				{
					int x = CropBox.SnapToGrid(p.X, this.gridStep.X);
					int delta = x - this.cropRect.Left;
					left += delta;
					if (this.symmetric)
					{
						right -= delta;
					}
				}
				if (this.dragMode == CropBox.DragMode.Right || this.dragMode == CropBox.DragMode.TopRight || this.dragMode == CropBox.DragMode.BottomRight)
				{
					int x = CropBox.SnapToGrid(p.X, this.gridStep.X);
					int delta = x - this.cropRect.Right;
					right += delta;
					if (this.symmetric)
					{
						left -= delta;
					}
				}
				if (this.symmetric)
				{
					// Symmetric clamping moves the opposite edge by the overshoot too. An oversize
					// span is trimmed from both sides; for a span of 111 with maximum 100, top
					// gains 5 and bottom loses 6.
					if (top < 0)
					{
						bottom += top;
						top = 0;
					}
					if (bottom > this.contentSize.Height)
					{
						top += bottom - this.contentSize.Height;
						bottom = this.contentSize.Height;
					}
					if (bottom - top > this.maxCropSize.Height)
					{
						int excess = bottom - top - this.maxCropSize.Height;
						top += excess / 2;
						bottom -= excess - excess / 2;
					}
					if (left < 0)
					{
						right += left;
						left = 0;
					}
					if (right > this.contentSize.Width)
					{
						left += right - this.contentSize.Width;
						right = this.contentSize.Width;
					}
					if (right - left > this.maxCropSize.Width)
					{
						int excess = right - left - this.maxCropSize.Width;
						left += excess / 2;
						right -= excess - excess / 2;
					}
				}
				else
				{
					// Non-symmetric clamping pins each edge to the content. An oversize span is
					// cut at the bottom or right, so top and left are kept.
					if (top < 0)
					{
						top = 0;
					}
					if (bottom >= this.contentSize.Height)
					{
						bottom = this.contentSize.Height;
					}
					if (bottom - top >= this.maxCropSize.Height)
					{
						bottom = top + this.maxCropSize.Height;
					}
					if (left < 0)
					{
						left = 0;
					}
					if (right >= this.contentSize.Width)
					{
						right = this.contentSize.Width;
					}
					if (right - left >= this.maxCropSize.Width)
					{
						right = left + this.maxCropSize.Width;
					}
				}
				// A span below the minimum is widened again. In symmetric mode this happens around
				// its midpoint; otherwise the top or left edge moves so the bottom or right edge
				// stays. Example: top dragged to 60 with bottom 50 and minimum 4 gives top 46.
				if (bottom - top < this.minCropSize.Height)
				{
					if (this.symmetric)
					{
						int middle = (top + bottom) / 2;
						top = middle - this.minCropSize.Height / 2;
						bottom = middle + this.minCropSize.Height / 2;
					}
					else
					{
						top = bottom - this.minCropSize.Height;
					}
				}
				if (right - left < this.minCropSize.Width)
				{
					if (this.symmetric)
					{
						int middle = (left + right) / 2;
						left = middle - this.minCropSize.Width / 2;
						right = middle + this.minCropSize.Width / 2;
					}
					else
					{
						left = right - this.minCropSize.Width;
					}
				}
				// SetCropRect also snaps width and height. A result outside the content or size
				// limits leaves the crop unchanged for this move.
				this.SetCropRect(new Rectangle(left, top, right - left, bottom - top));
			}
			else
			{
				// Subtracting the stored offset keeps the grab point under the pointer: pointer
				// (200,150) with offset (30,20) gives location (170,130). Each Offset then shifts
				// the rectangle back inside the content without resizing it.
				Point location = Point.Subtract(p, this.dragOffset);
				Rectangle rectangle = this.cropRect;
				rectangle.Location = location;
				if (rectangle.Left < 0)
				{
					rectangle.Offset(-rectangle.Left, 0);
				}
				if (rectangle.Top < 0)
				{
					rectangle.Offset(0, -rectangle.Top);
				}
				if (rectangle.Right > this.contentSize.Width)
				{
					rectangle.Offset(this.contentSize.Width - rectangle.Right, 0);
				}
				if (rectangle.Bottom > this.contentSize.Height)
				{
					rectangle.Offset(0, this.contentSize.Height - rectangle.Bottom);
				}
				this.SetCropRect(rectangle);
			}
			// Changing listeners get cropRect after every drag move, including moves where
			// SetCropRect left the rectangle unchanged.
			if (this.rectChanging != null)
			{
				this.rectChanging(this.cropRect);
			}
			return;
		}
	}

	/// <summary>
	/// Ends a drag, releases capture and raises the single changed notification that SetCropRect
	/// held back during the drag.
	/// </summary>
	private void HandleMouseUp(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && this.dragMode != CropBox.DragMode.None)
		{
			base.Capture = false;
			this.dragMode = CropBox.DragMode.None;
			if (this.rectChanged != null)
			{
				this.rectChanged(this.cropRect);
			}
		}
	}

	/// <summary>
	/// Toggles between the current crop and the largest allowed crop at the same top-left corner,
	/// shifted back to fit the content. The next double-click restores the saved rectangle, as long
	/// as no other accepted change cleared it in between.
	/// </summary>
	private void HandleMouseDoubleClick(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left || !this.sizeEditable)
		{
			return;
		}
		if (!this.previousCropRect.IsEmpty)
		{
			this.SetCropRect(this.previousCropRect);
			this.previousCropRect = Rectangle.Empty;
			return;
		}
		// Example: content 640x480, maximum 640x480, crop at (100,50). The start is
		// (100,50,640,480); X then drops by 740-640 to 0 and Y by 530-480 to 0.
		Rectangle largest = new Rectangle(this.cropRect.Left, this.cropRect.Top, this.maxCropSize.Width, this.maxCropSize.Height);
		if (largest.X < 0)
		{
			largest.X = 0;
		}
		if (largest.Right >= this.contentSize.Width)
		{
			largest.X -= largest.Right - this.contentSize.Width;
		}
		if (largest.Y < 0)
		{
			largest.Y = 0;
		}
		if (largest.Bottom >= this.contentSize.Height)
		{
			largest.Y -= largest.Bottom - this.contentSize.Height;
		}
		// The old rectangle is taken before SetCropRect and stored only after it, because
		// SetCropRect clears previousCropRect when it accepts a change.
		Rectangle saved = this.GetCropRect();
		this.SetCropRect(largest);
		this.previousCropRect = saved;
	}

	/// <summary>
	/// Applies a user edit from one spinner to the matching crop field. The decimal Value is
	/// truncated to int. If the value was snapped or rejected, the spinner is set back to what
	/// cropRect now holds.
	/// </summary>
	private void OnSpinnerValueChanged(object sender, EventArgs e)
	{
		if (!this.updatingSpinners && typeof(NumericUpDown).IsAssignableFrom(sender.GetType()))
		{
			NumericUpDown numericUpDown = (NumericUpDown)sender;
			int value = (int)numericUpDown.Value;
			if (numericUpDown == this.leftSpinner)
			{
				this.SetCropRect(new Rectangle(value, this.cropRect.Top, this.cropRect.Width, this.cropRect.Height));
				// The write-back re-enters this handler, but the value now equals the crop field,
				// so SetCropRect sees no change and the recursion stops.
				if (value != this.cropRect.Left)
				{
					numericUpDown.Value = this.cropRect.Left;
				}
			}
			else
			{
				if (numericUpDown == this.topSpinner)
				{
					this.SetCropRect(new Rectangle(this.cropRect.Left, value, this.cropRect.Width, this.cropRect.Height));
					if (value != this.cropRect.Top)
					{
						numericUpDown.Value = this.cropRect.Top;
					}
				}
				else
				{
					if (numericUpDown == this.widthSpinner)
					{
						this.SetCropRect(new Rectangle(this.cropRect.Left, this.cropRect.Top, value, this.cropRect.Height));
						if (value != this.cropRect.Width)
						{
							numericUpDown.Value = this.cropRect.Width;
						}
					}
					else
					{
						if (numericUpDown == this.heightSpinner)
						{
							this.SetCropRect(new Rectangle(this.cropRect.Left, this.cropRect.Top, this.cropRect.Width, value));
							if (value != this.cropRect.Height)
							{
								numericUpDown.Value = this.cropRect.Height;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fits the content aspect ratio into the control size, leaving equal bars on two sides. When
	/// exactly one of the two opposite anchors is set, the area shifts toward that side. Example: a
	/// 200x120 control with 640x480 content gives barWidth (200-160)/2 = 20 and area
	/// (20,0,160,120), or (0,0,160,120) when anchored Left only.
	/// </summary>
	private Rectangle GetContentBounds()
	{
		Point point = new Point(0, 0);
		Rectangle rectangle = this.Bounds;
		Rectangle result = new Rectangle(point, rectangle.Size);
		double controlAspect = (double)result.Width / (double)result.Height;
		double contentAspect = (double)this.contentSize.Width / (double)this.contentSize.Height;
		if (controlAspect < contentAspect)
		{
			int barHeight = (result.Height - (int)(result.Width / contentAspect)) / 2;
			result.Inflate(0, -barHeight);
			if ((base.Anchor & AnchorStyles.Top) != AnchorStyles.None && (base.Anchor & AnchorStyles.Bottom) == AnchorStyles.None)
			{
				result.Offset(0, -barHeight);
			}
			else
			{
				if ((base.Anchor & AnchorStyles.Top) == AnchorStyles.None && (base.Anchor & AnchorStyles.Bottom) != AnchorStyles.None)
				{
					result.Offset(0, barHeight);
				}
			}
		}
		else
		{
			int barWidth = (result.Width - (int)(result.Height * contentAspect)) / 2;
			result.Inflate(-barWidth, 0);
			if ((base.Anchor & AnchorStyles.Left) != AnchorStyles.None && (base.Anchor & AnchorStyles.Right) == AnchorStyles.None)
			{
				result.Offset(-barWidth, 0);
			}
			else
			{
				if ((base.Anchor & AnchorStyles.Left) == AnchorStyles.None && (base.Anchor & AnchorStyles.Right) != AnchorStyles.None)
				{
					result.Offset(barWidth, 0);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Scales each axis from contentSize to contentBounds and adds the area's corner. Example:
	/// content 640 wide in an area 160 wide starting at 20 maps x 320 to 20 + 80 = 100.
	/// </summary>
	private Point ToDisplayPoint(Point p)
	{
		Point result = default(Point);
		double scaleX = (double)this.contentBounds.Width / (double)this.contentSize.Width;
		double scaleY = (double)this.contentBounds.Height / (double)this.contentSize.Height;
		result.X = this.contentBounds.Left + (int)(scaleX * p.X);
		result.Y = this.contentBounds.Top + (int)(scaleY * p.Y);
		return result;
	}

	/// <summary>
	/// Uses the horizontal factor for both dimensions, which matches the vertical one up to
	/// rounding because GetContentBounds keeps the content aspect ratio.
	/// </summary>
	private Size ToDisplaySize(Size si)
	{
		Size result = default(Size);
		double scaleX = (double)this.contentBounds.Width / (double)this.contentSize.Width;
		result.Width = (int)(scaleX * si.Width);
		result.Height = (int)(scaleX * si.Height);
		return result;
	}

	private Rectangle ToDisplayRect(Rectangle r)
	{
		return new Rectangle
		{
			Location = this.ToDisplayPoint(r.Location),
			Size = this.ToDisplaySize(r.Size)
		};
	}

	/// <summary>
	/// Inverse of ToDisplayPoint, truncating toward zero. Points left of or above the content area
	/// give zero or negative values, which the drag code clamps.
	/// </summary>
	private Point ToContentPoint(Point p)
	{
		Point result = default(Point);
		double scaleX = (double)this.contentSize.Width / (double)this.contentBounds.Width;
		double scaleY = (double)this.contentSize.Height / (double)this.contentBounds.Height;
		result.X = (int)(scaleX * (p.X - this.contentBounds.Left));
		result.Y = (int)(scaleY * (p.Y - this.contentBounds.Top));
		return result;
	}

	private Size ToContentSize(Size si)
	{
		Size result = default(Size);
		double scaleX = (double)this.contentSize.Width / (double)this.contentBounds.Width;
		double scaleY = (double)this.contentSize.Height / (double)this.contentBounds.Height;
		result.Width = (int)(scaleX * si.Width);
		result.Height = (int)(scaleY * si.Height);
		return result;
	}

	private Rectangle ToContentRect(Rectangle r)
	{
		return new Rectangle
		{
			Location = this.ToContentPoint(r.Location),
			Size = this.ToContentSize(r.Size)
		};
	}

	/// <summary>
	/// True when i is within 3 pixels of j either way, so handles are 7 display pixels wide at any
	/// scale.
	/// </summary>
	private bool IsNear(int i, int j)
	{
		return j - 3 <= i && i <= j + 3;
	}

	/// <summary>
	/// Corner and edge tests compare display coordinates against cropBounds from the last paint.
	/// </summary>
	private bool IsOnTopLeft(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Left) && this.IsNear(p.Y, this.cropBounds.Top);
	}

	private bool IsOnBottomRight(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Right) && this.IsNear(p.Y, this.cropBounds.Bottom);
	}

	private bool IsOnTopRight(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Right) && this.IsNear(p.Y, this.cropBounds.Top);
	}

	private bool IsOnBottomLeft(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Left) && this.IsNear(p.Y, this.cropBounds.Bottom);
	}

	/// <summary>
	/// Edge tests also require the point to lie along that edge's span, ends included.
	/// </summary>
	private bool IsOnTopEdge(Point p)
	{
		return this.IsNear(p.Y, this.cropBounds.Top) && this.cropBounds.Left <= p.X && p.X <= this.cropBounds.Right;
	}

	private bool IsOnBottomEdge(Point p)
	{
		return this.IsNear(p.Y, this.cropBounds.Bottom) && this.cropBounds.Left <= p.X && p.X <= this.cropBounds.Right;
	}

	private bool IsOnLeftEdge(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Left) && this.cropBounds.Top <= p.Y && p.Y <= this.cropBounds.Bottom;
	}

	private bool IsOnRightEdge(Point p)
	{
		return this.IsNear(p.X, this.cropBounds.Right) && this.cropBounds.Top <= p.Y && p.Y <= this.cropBounds.Bottom;
	}

	/// <summary>
	/// Rectangle.Contains excludes the right and bottom lines. When sizing is allowed,
	/// HandleMouseDown tests the edges before this check.
	/// </summary>
	private bool IsInside(Point p)
	{
		return this.cropBounds.Contains(p);
	}

	/// <summary>
	/// For Move, stores where inside the crop the pointer grabbed it, measured in display pixels
	/// and scaled to content units. Example: origin shown at (40,30), click at (50,36) and scale 4
	/// give an offset of (40,24).
	/// </summary>
	private void BeginDrag(Point p)
	{
		if (this.dragMode == CropBox.DragMode.Move)
		{
			Point origin = this.ToDisplayPoint(this.cropRect.Location);
			this.dragOffset = new Size(p.X - origin.X, p.Y - origin.Y);
			this.dragOffset = this.ToContentSize(this.dragOffset);
		}
	}

	/// <summary>
	/// Builds backgroundBitmap as a copy of the bitmap from ImageResources2.GetFifthBitmap, with
	/// the same size and pixel format. The palette is copied with each entry made fully opaque,
	/// except entry 30, which takes highlightColor. The previous bitmap is disposed first.
	/// </summary>
	private unsafe void UpdateBackground()
	{
		if (this.backgroundBitmap != null)
		{
			this.backgroundBitmap.Dispose();
		}
		Bitmap checkerboard = ImageResources2.GetFifthBitmap();
		ColorPalette palette = checkerboard.Palette;
		Bitmap bitmap = new Bitmap(checkerboard.Width, checkerboard.Height, checkerboard.PixelFormat);
		ColorPalette tintedPalette = bitmap.Palette;
		for (int i = 0; i < palette.Entries.Length; i++)
		{
			bool isHighlight = i == 30;
			if (isHighlight)
			{
				tintedPalette.Entries[i] = this.highlightColor;
			}
			else
			{
				tintedPalette.Entries[i] = Color.FromArgb(255, palette.Entries[i]);
			}
		}
		// Bitmap.Palette returns a copy, so the edited entries only take effect once the palette
		// is assigned back.
		bitmap.Palette = tintedPalette;
		BitmapData sourceData = checkerboard.LockBits(new Rectangle(0, 0, checkerboard.Width, checkerboard.Height), ImageLockMode.ReadOnly, checkerboard.PixelFormat);
		BitmapData targetData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
		// Copies Width bytes per row, stepping each bitmap by its own stride, so the palette
		// indices are carried over unchanged.
		for (int j = 0; j < checkerboard.Height; j++)
		{
			for (int k = 0; k < checkerboard.Width; k++)
			{
				byte* ptr = (byte*)targetData.Scan0.ToPointer();
				ptr[targetData.Stride * j + k] = ((byte*)sourceData.Scan0.ToPointer())[sourceData.Stride * j + k];
			}
		}
		checkerboard.UnlockBits(sourceData);
		bitmap.UnlockBits(targetData);
		this.backgroundBitmap = bitmap;
	}

	private void UpdateIncrements()
	{
		if (this.leftSpinner != null)
		{
			this.leftSpinner.Increment = this.gridStep.X;
		}
		if (this.topSpinner != null)
		{
			this.topSpinner.Increment = this.gridStep.Y;
		}
		if (this.widthSpinner != null)
		{
			this.widthSpinner.Increment = this.gridStep.Width;
		}
		if (this.heightSpinner != null)
		{
			this.heightSpinner.Increment = this.gridStep.Height;
		}
	}

	/// <summary>
	/// While updatingSpinners is set, the spinner maxima are left alone so SetContentSize can set
	/// them itself. Both size spinners must be bound for either maximum to change.
	/// </summary>
	private void SetMaxCropSize(Size size)
	{
		this.maxCropSize = size;
		if (!this.updatingSpinners && this.widthSpinner != null && this.heightSpinner != null)
		{
			this.widthSpinner.Maximum = this.maxCropSize.Width;
			this.heightSpinner.Maximum = this.maxCropSize.Height;
		}
	}

	/// <summary>
	/// Truncates a toward zero to a multiple of b: 13 with step 8 gives 8, and -5 with step 8 gives
	/// 0. A step of 1 returns a unchanged.
	/// </summary>
	private static int SnapToGrid(int a, int b)
	{
		int result;
		if (b == 1)
		{
			result = a;
		}
		else
		{
			result = (int)((double)a / (double)b) * b;
		}
		return result;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Hooks the control's own mouse and resize events to the handlers above and sets a 160x120
	/// default size with a 40x30 minimum.
	/// </summary>
	private void InitializeComponent()
	{
		this.SuspendLayout();
		this.MinimumSize = new Size(40, 30);
		this.Size = new Size(160, 120);
		base.MouseMove += this.HandleMouseMove;
		base.MouseDoubleClick += this.HandleMouseDoubleClick;
		base.MouseDown += this.HandleMouseDown;
		base.Resize += this.OnResized;
		base.MouseUp += this.HandleMouseUp;
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Smallest crop width and height in content pixels. SetCropRect rejects anything smaller.
	/// </summary>
	private readonly Size minCropSize = new Size(4, 4);

	private CropBox.RectangleChangingHandler rectChanging;

	private CropBox.RectangleChangedHandler rectChanged;

	/// <summary>
	/// None outside a drag, which lets SetCropRect raise the changed notification immediately.
	/// </summary>
	private CropBox.DragMode dragMode;

	/// <summary>
	/// All crop coordinates are in this pixel space, whatever the control's size.
	/// </summary>
	private Size contentSize;

	private Rectangle cropRect;

	/// <summary>
	/// Crop saved by a double-click maximize. Empty means the next double-click maximizes.
	/// </summary>
	private Rectangle previousCropRect;

	/// <summary>
	/// Control-space area the content occupies, recomputed in each OnPaint.
	/// </summary>
	private Rectangle contentBounds;

	/// <summary>
	/// Crop rectangle in control coordinates from the last paint, used by every hit test.
	/// </summary>
	private Rectangle cropBounds;

	private bool sizeEditable;

	private bool positionEditable;

	private AutoSizeBehavior resizeMode;

	private Color highlightColor;

	private Color cropFillColor;

	private Color outlineColor;

	/// <summary>
	/// Upper crop size limit, set to the content size or, with ShrinkOnly, to the crop size at that
	/// call.
	/// </summary>
	private Size maxCropSize;

	/// <summary>
	/// Content-space offset from the crop's top-left corner to the grab point during a Move drag.
	/// </summary>
	private Size dragOffset;

	private Rectangle gridStep;

	/// <summary>
	/// When true, edge drags also move the opposite edge, keeping the centre.
	/// </summary>
	private bool symmetric;

	private Bitmap backgroundBitmap;

	/// <summary>
	/// Set while the control writes spinner values, so OnSpinnerValueChanged and SetMaxCropSize
	/// skip their spinner work.
	/// </summary>
	private bool updatingSpinners;

	private NumericUpDown leftSpinner;

	private NumericUpDown topSpinner;

	private NumericUpDown widthSpinner;

	private NumericUpDown heightSpinner;

	private IContainer components;

	public delegate void RectangleChangingHandler(Rectangle rect);

	public delegate void RectangleChangedHandler(Rectangle rect);
}
