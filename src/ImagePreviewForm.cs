using System;
using System.Drawing;
using AlliedVisionTech.UniFunctionCollectionNet;
using AlliedVisionTech.UniTransformNet;
using System.Windows.Forms;

/// <summary>
/// Form used to display a single image.
/// </summary>
internal sealed partial class ImagePreviewForm : Form
{
    public ImagePreviewForm()
    {

        InitializeComponent();
    }
    public Image GetImage()
    {
        return _pictureBoxSingle.Image;
    }
    public void SetImage(Image image)
    {
        _pictureBoxSingle.Image = image;
    }
    public DrawMode GetDrawMode()
    {
        return _pictureBoxSingle.GetDrawMode();
    }
    public void SetDrawMode(DrawMode drawMode)
    {
        _pictureBoxSingle.DrawMode = drawMode;
    }
    /// <summary>
    /// Method used to close the form if the ESC key is pressed.
    /// </summary>
    /// <param name="e">Key pressed in the form.</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Escape closes the form. Because the form has no border, this and the double-click are
        // the ways to dismiss it.
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
        // The base is still called after Close, so KeyDown subscribers also see Escape.
        base.OnKeyDown(e);
    }
    /// <summary>
    /// Method used to close the form if it is double clicked.
    /// </summary>
    /// <param name="sender">Invoker class of the method.</param>
    /// <param name="e">Event arguments.</param>
    protected void OnPreviewDoubleClick(object sender, EventArgs e)
    {
        Close();
    }
}
