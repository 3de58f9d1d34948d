/*
 * Draws the histograms held by an IImageProfileView on a double-buffered panel, and shifts or
 * zooms that same view from scroll input. The view must be set through SetViewState before
 * Navigate or a runtime paint, since both use it directly. OnPaint maps each bin through the
 * view's IdentityPoint and then DataToCanvasPoint for the current client size, so any change the
 * view makes to origin or zoom shows on the next paint. At design time only a sample curve is
 * drawn.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

// Panel that plots histogram lines of the current view state
// and allows panning and zooming of the plotted area.
internal sealed class PlotPanel : DesignModeAwareControl
{
    /// <summary>
    /// The view is shared with the caller and not owned here; Dispose leaves it alone.
    /// </summary>
    private IImageProfileView m_pCtrl;
    private System.ComponentModel.IContainer components;

    // Constructor. 
    // DoubleBuffering is activated by default and
    // user painting as well.
    public PlotPanel()
    {            
        InitializeComponent();                                                
        // With UserPaint, OnPaint does all the drawing, and AllPaintingInWmPaint skips the
        // separate background erase.
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.UserPaint, true);                       
    }

    public IImageProfileView GetViewState()
    {
        return m_pCtrl;
    }

    public void SetViewState(IImageProfileView viewState)
    {
        m_pCtrl = viewState;
    }

    // Moves the bound point or changes the zoom,
    // depending on the pressed modifier keys.
    public void Navigate(int scroll, ModifierKeys keys)
    {
        // Without series, scrolling is ignored.
        if (m_pCtrl.HasSeries())
        {
            // Keys are compared for equality, so combinations such as Shift+Control do nothing.
            if (keys == global::ModifierKeys.None)                
            {
                PointF boundPoint = m_pCtrl.GetOrigin();
                // Pans by one twentieth of the visible size in the sign of scroll; the magnitude
                // is ignored. Example: visible height 200, scroll -120 → origin Y moves by -10.
                boundPoint.Y += Math.Sign(scroll) * m_pCtrl.GetViewSize().Height / 20f;
                m_pCtrl.SetOrigin(boundPoint);
            }
            else if (keys == global::ModifierKeys.Shift)
            {
                PointF boundPoint = m_pCtrl.GetOrigin();
                boundPoint.X += Math.Sign(scroll) * m_pCtrl.GetViewSize().Width / 20f;
                m_pCtrl.SetOrigin(boundPoint);
            }
            else if (keys == global::ModifierKeys.Control)
            {
                if (scroll > 0)
                {
                    // 0.90909094 is about 1/1.1, so one step in and one step out return near the
                    // old zoom: 2.0 → 2.2 → 2.0. A scroll of 0 counts as zoom out.
                    m_pCtrl.SetZoomX(m_pCtrl.GetZoomX() * 1.1f);
                }
                else
                {
                    m_pCtrl.SetZoomX(m_pCtrl.GetZoomX() * 0.90909094f);
                }
            }
            else if (keys == global::ModifierKeys.Alt)
            {
                if (scroll > 0)
                {
                    m_pCtrl.SetZoomY(m_pCtrl.GetZoomY() * 1.1f);
                }
                else
                {
                    m_pCtrl.SetZoomY(m_pCtrl.GetZoomY() * 0.90909094f);
                }
            }
        }
    }

    // Paint event handling. Draws a sample curve in the designer,
    // the visible histogram lines or a hint when no buffer is defined.
    protected override void OnPaint(PaintEventArgs e)
    {            
        Graphics g = e.Graphics;

        if (IsInDesignMode())
        {
            // Sample curve shown at design time
            using (Pen pen = new Pen(Color.Black, 3.0F))
            {
                // Design-time sample polyline from the bottom-left to the top-right corner.
                Point[] pts = new Point[]{new Point(0, this.ClientRectangle.Height), 
                    new Point(this.ClientRectangle.Width/3, this.ClientRectangle.Height/3), 
                    new Point(2*this.ClientRectangle.Width/3, 2*this.ClientRectangle.Height/3),
                    new Point(this.ClientRectangle.Width, 0)};
                g.DrawLines(pen, pts);
            }
        }
        else
        {

            if (m_pCtrl.HasSeries())
            {                    
                foreach (Histogram trace in m_pCtrl.GetSeries())
                {
                    if (trace.IsVisible())
                    {
                        using (Pen pen = new Pen(trace.GetColor(), 3.0F))
                        {
                            PointF Point1 = new PointF();
                            PointF Point2 = new PointF();

                            // Each visible trace is drawn as segments between consecutive bins,
                            // with the bin index as x and the bin value as y. N bins give N-1
                            // segments, so a single bin draws nothing.
                            PointF vpoi1 = new PointF(0, trace.GetBin(0));
                            vpoi1 = m_pCtrl.IdentityPoint(vpoi1);
                            Point1 = m_pCtrl.DataToCanvasPoint(vpoi1, this.ClientSize);
                            for (uint i = 1; i < trace.GetBinCount(); i++)
                            {
                                vpoi1 = new PointF(i, trace.GetBin(i));
                                vpoi1 = m_pCtrl.IdentityPoint(vpoi1);
                                Point2 = m_pCtrl.DataToCanvasPoint(vpoi1, this.ClientSize);
                                g.DrawLine(pen, Point1, Point2);
                                Point1 = Point2;
                            }
                        }
                    }
                }
            }
            else
            {
                // Shown instead of curves when the view has no series.
                Font font = new Font("Arial", 15.0f);
                Brush brush = new SolidBrush(Color.Red);
                g.DrawString("UniCam is not active, please start streaming.", font, brush, 15, 15);                    
            }
        }
        // Called after drawing, so Paint event handlers draw on top of the curves.
        base.OnPaint(e);
    }
   

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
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
