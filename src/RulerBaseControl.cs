using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A ruler along one axis of the histogram view: ticks and labels for the visible data range, a
/// dotted marker under the mouse, zoom with the wheel or by dragging along the ruler, and a
/// double-click that shows the whole range again. Subclasses give the axis.
/// </summary>
internal abstract class RulerBaseControl : DesignModeAwareControl
{
	// The view whose visible window the ruler shows; null in the designer.
	private ImageProfileControl view;

	// The data position marked with a dotted line; NaN when nothing is marked.
	private float markerPosition = float.NaN;

	// Where a drag started, in client coordinates, and the scale at that moment.
	private PointF referencePoint;
	private float referenceScale;
	private bool zooming;

	protected RulerBaseControl()
	{
		MouseDown += OnRulerMouseDown;
		MouseMove += OnRulerMouseMove;
		MouseUp += OnRulerMouseUp;
		MouseDoubleClick += OnRulerMouseDoubleClick;
	}

	public void SetView(ImageProfileControl value)
	{
		view = value;
		Invalidate();
	}

	protected ImageProfileControl ViewportHelper
	{
		get { return view; }
	}

	public IImageProfileView GetDataSource()
	{
		return view;
	}

	protected float MarkerPosition
	{
		get { return markerPosition; }
	}

	protected PointF ReferencePoint
	{
		get { return referencePoint; }
	}

	public void SetMarker(float position)
	{
		markerPosition = position;
		Invalidate();
	}

	public void ClearMarker()
	{
		markerPosition = float.NaN;
		Invalidate();
	}

	/// <summary>
	/// The wheel zooms this ruler's axis by 1.1 per notch, in or out with the wheel's direction.
	/// </summary>
	public void Navigate(int scroll, ModifierKeys keys)
	{
		if (view == null || !view.HasSeries())
		{
			return;
		}
		SetScale(scroll > 0 ? GetScale() * 1.1f : GetScale() / 1.1f);
	}

	/// <summary>
	/// Chooses the tick spacing in data units from the steps 1, 2 and 5 times a power of ten, so
	/// that ticks lie at least 8 pixels apart; labelled long ticks come every 5 (or 2) ticks. The
	/// range is the number of ticks needed to cover the visible window from the first tick at or
	/// below its start.
	/// </summary>
	protected void GetRulerMetrics(out int rulerRange, out int rulerInterval, out int rulerLongIndicatorInterval)
	{
		float content = GetContentWidth();
		float pixelsPerUnit = GetViewWidth() / content;
		int interval = 1;
		int lead = 1;
		while (interval * pixelsPerUnit < 8 && interval < int.MaxValue / 10)
		{
			lead = lead == 1 ? 2 : lead == 2 ? 5 : 1;
			interval = lead == 1 ? interval * 2 : lead == 2 ? interval * 2 : interval * 5 / 2;
		}
		rulerInterval = interval;
		rulerLongIndicatorInterval = lead == 5 ? interval * 2 : interval * 5;
		rulerRange = (int)Math.Ceiling(content / interval) + 2;
	}

	protected abstract float GetScale();

	protected abstract void SetScale(float scale);

	// Length of the ruler in pixels along its axis.
	protected abstract int GetViewWidth();

	// Length of the visible data window along the ruler's axis.
	protected abstract float GetContentWidth();

	// Zoom factor for a drag from ReferencePoint to the given client point.
	protected abstract float CalculateZoomFactor(PointF point);

	protected abstract void ResetScale();

	private void OnRulerMouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left && view != null && view.HasSeries())
		{
			referencePoint = e.Location;
			referenceScale = GetScale();
			zooming = true;
		}
	}

	private void OnRulerMouseMove(object sender, MouseEventArgs e)
	{
		if (zooming)
		{
			float factor = CalculateZoomFactor(e.Location);
			if (factor > 0 && !float.IsInfinity(factor))
			{
				SetScale(referenceScale * factor);
			}
		}
	}

	private void OnRulerMouseUp(object sender, MouseEventArgs e)
	{
		zooming = false;
	}

	private void OnRulerMouseDoubleClick(object sender, MouseEventArgs e)
	{
		if (view != null && view.HasSeries())
		{
			ResetScale();
		}
	}
}
