using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// The main purpose of this class is to establish the ability to paint
/// images with nearest-neighbour interpolation if so configured.
/// </summary>
public sealed class DrawModePictureBox : PictureBox
{
    /// <summary>
    /// Create a viewer.
    /// </summary>
    public DrawModePictureBox()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Read accessor for depiction mode.
    /// </summary>
    /// <returns>Enumerated depiction mode.</returns>
    public DrawMode GetDrawMode()
    {
        return drawMode;
    }

    /// <summary>
    /// Write accessor for depiction mode.
    /// </summary>
    /// <value>Enumerated depiction mode.</value>
    [System.ComponentModel.Localizable(true)]
    [System.ComponentModel.Bindable(true)]
    [System.ComponentModel.Category("Appearance")]
    public DrawMode DrawMode
    {
        set
        {
            drawMode = value;
            // The control repaints at once, so a mode change takes effect without a new image.
            Invalidate();
        }
    }


    /// <summary>
    /// Paint the bitmap with nearest-neighbour interpolation
    /// if the draw mode is so configured.
    /// </summary>
    /// <param name="pea">Standard parameters for any paint event.</param>
    protected override void OnPaint(PaintEventArgs pea)
    {
        if (GetDrawMode() == DrawMode.NearestNeighbour)
        {
            // These settings apply only to this paint call, so the other mode keeps the Graphics
            // defaults.
            pea.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            pea.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            pea.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
        }
        if (Image != null)
        {
            // The Image object is locked during painting; any code that writes to the bitmap must
            // lock the same object so it is not painted mid-update.
            lock (Image)
            {
                // With no image the base paint is skipped entirely, so background painting is left
                // to the base class's background step.
                base.OnPaint(pea);
            }
        }
    }

    /// <summary>
    /// Dispose this class in an orderly fashion.
    /// </summary>
    /// <param name="disposing">If true manually by code, or false means by garbage collection.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initialise this object.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    #region private variable
    // Enumerated depiction mode.
    protected DrawMode drawMode;

    // Visual Studio designer support.
    private System.ComponentModel.IContainer components;
    #endregion
}
