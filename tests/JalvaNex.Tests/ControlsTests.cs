/*
 * Tests for the crop box and the value-editing controls. The controls are built without a form and
 * driven by raising their protected paint and mouse methods through reflection, or by setting
 * spinner, slider and text values. Results are read back through the controls' getters, their
 * bound spinners and the listeners the tests register.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>Crop box: drags, resizes and reports its rectangle to its spinners and listeners.</summary>
public class CropBoxTests
{
    // Raises a protected Control event method, as a real mouse or paint message would.
    internal static void Raise(Control control, string method, EventArgs e)
    {
        // GetMethod finds the protected Control method by name, and Invoke runs the control's
        // override of it; a misspelt name makes GetMethod return null, so Invoke throws.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    // A 160x120 box over 640x480 content: one screen pixel is four content pixels.
    private static CropBox CreateBox(Rectangle crop, out NumericUpDown[] spinners)
    {
        CropBox box = new CropBox();
        box.Size = new Size(160, 120);
        box.SetCropRect(crop);
        spinners = new NumericUpDown[] { new NumericUpDown(), new NumericUpDown(), new NumericUpDown(), new NumericUpDown() };
        box.BindSpinners(spinners[0], spinners[1], spinners[2], spinners[3]);
        using (Bitmap bitmap = new Bitmap(160, 120))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            // A paint pass on a throwaway bitmap the size of the box runs before any mouse event
            // reaches it.
            Raise(box, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 160, 120)));
        }
        return box;
    }

    private static void Mouse(CropBox box, string method, int x, int y, int clicks = 1)
    {
        Raise(box, method, new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0));
    }

    [Fact]
    public void DraggingTheBodyMovesTheRectangleInsideTheContentAndReportsItOnRelease()
    {
        NumericUpDown[] spinners;
        CropBox box = CreateBox(new Rectangle(100, 100, 200, 100), out spinners);
        List<Rectangle> changing = new List<Rectangle>();
        List<Rectangle> changed = new List<Rectangle>();
        box.AddRectChangingListener(r => changing.Add(r));
        box.AddRectChangedListener(r => changed.Add(r));

        // Screen (50, 37) is content (200, 148), inside the 100..300 by 100..200 rectangle, so the
        // press grabs the body rather than a corner.
        Mouse(box, "OnMouseDown", 50, 37);
        Mouse(box, "OnMouseMove", 60, 37);
        Assert.Equal(new Rectangle(140, 100, 200, 100), box.GetCropRect());
        Assert.Empty(changed);
        // A 150-pixel move asks for x = 100 + 600 = 700, but a 200-wide rectangle in 640-wide
        // content stops at x = 440.
        Mouse(box, "OnMouseMove", 200, 37);
        Mouse(box, "OnMouseUp", 200, 37);

        Assert.Equal(new Rectangle(440, 100, 200, 100), box.GetCropRect());
        // One changing report per move, while the changed report comes only once, on release.
        Assert.Equal(2, changing.Count);
        Assert.Equal(new[] { box.GetCropRect() }, changed);
        Assert.Equal(440m, spinners[0].Value);

        // Content shrinking under the rectangle moves it inside at the smallest width.
        box.SetContentSize(new Size(320, 240));
        // Width 320 leaves room for x = 316 only at width 4; the height of 100 still fits in 240,
        // so only x and width change.
        Assert.Equal(new Rectangle(316, 100, 4, 100), box.GetCropRect());
    }

    [Fact]
    public void DraggingACornerResizesOnTheGridAndStopsAtTheContent()
    {
        NumericUpDown[] spinners;
        CropBox box = CreateBox(new Rectangle(100, 100, 200, 100), out spinners);
        // The test expects widths and heights to snap down to multiples of 8.
        box.SetGridStep(new Rectangle(1, 1, 8, 8));

        // Bottom-right corner at (300, 200) is screen (75, 50); moving it to (90, 57) asks for a
        // 260x128 rectangle, whose width snaps down to 256.
        Mouse(box, "OnMouseDown", 75, 50);
        Mouse(box, "OnMouseMove", 90, 57);
        Assert.Equal(new Rectangle(100, 100, 256, 128), box.GetCropRect());
        // Screen (170, 130) is content (680, 520), past both edges: width 540 snaps to 536 and
        // height 380 to 376.
        Mouse(box, "OnMouseMove", 170, 130);
        Mouse(box, "OnMouseUp", 170, 130);

        Assert.Equal(new Rectangle(100, 100, 536, 376), box.GetCropRect());
        Assert.Equal(536m, spinners[2].Value);
        Assert.Equal(376m, spinners[3].Value);
    }

    [Fact]
    public void SpinnerEditsMoveTheRectangleAndRejectedValuesAreWrittenBack()
    {
        NumericUpDown[] spinners;
        CropBox box = CreateBox(new Rectangle(100, 100, 200, 100), out spinners);
        Rectangle reported = Rectangle.Empty;
        box.AddRectChangedListener(r => reported = r);

        // The second spinner is y; 300 + 100 still fits in 480, so the move is accepted and
        // reported.
        spinners[1].Value = 300;
        Assert.Equal(new Rectangle(100, 300, 200, 100), reported);

        // A width that would run past the content is refused and the spinner shows the old one.
        spinners[2].Value = 600;
        Assert.Equal(200, box.GetCropRect().Width);
        Assert.Equal(200m, spinners[2].Value);
    }

    [Fact]
    public void DoubleClickGrowsToTheLargestRegionAndASecondOneRestores()
    {
        NumericUpDown[] spinners;
        CropBox box = CreateBox(new Rectangle(100, 100, 200, 100), out spinners);
        box.SetResizeMode(AutoSizeBehavior.GrowAndShrink);

        // The first double click saves the rectangle and fills the content; the second puts the
        // saved one back.
        Mouse(box, "OnMouseDoubleClick", 50, 37, 2);
        Assert.Equal(new Rectangle(0, 0, 640, 480), box.GetCropRect());
        Mouse(box, "OnMouseDoubleClick", 50, 37, 2);
        Assert.Equal(new Rectangle(100, 100, 200, 100), box.GetCropRect());

        // ShrinkOnly caps the size at the current rectangle.
        box.SetResizeMode(AutoSizeBehavior.ShrinkOnly);
        Mouse(box, "OnMouseDoubleClick", 50, 37, 2);
        Assert.Equal(new Size(200, 100), box.GetCropRect().Size);
    }
}

/// <summary>The register editor's value boxes and the slider editor.</summary>
public class ValueEditorTests
{
    [Fact]
    public void BinaryViewShowsASetBitAsOne()
    {
        BinaryTextBox box = new BinaryTextBox();
        box.SetBinaryValue(0x80000005);
        // Bit 31 and bits 2 and 0 are set, shown as 32 digits in dash-separated groups of four.
        Assert.Equal("1000-0000-0000-0000-0000-0000-0000-0101", box.Text);
    }

    [Fact]
    public void HexBoxShowsPaddedDigitsAndReadsValuesAboveTheSignedRange()
    {
        HexNumericUpDown box = new HexNumericUpDown();
        box.SetMaximum(0xFFFFFFFF);
        // With DecimalPlaces at 8 the test expects eight hex digits, zero-padded.
        box.DecimalPlaces = 8;
        box.SetValue(0x1A);
        Assert.Equal("0000001A", box.Text);

        // 0xFFFFFFF0 is 4294967280, above the largest signed 32-bit value.
        box.Text = "FFFFFFF0";
        Assert.Equal(4294967280m, box.GetValue());
        // Text that is not hex leaves the last good value in place.
        box.Text = "XYZ";
        Assert.Equal(4294967280m, box.GetValue());
    }

    [Fact]
    public void TrackBarEditorKeepsSliderAndNumberInStepAndApart()
    {
        TrackBarEditor editor = new TrackBarEditor();
        editor.SetMinimum(0);
        editor.SetMaximum(100);
        List<int> values = new List<int>();
        editor.AddValueChangedHandler((sender, value) => values.Add(value));
        // Creating and laying out the editor gives its children their handles and bounds before
        // the test reads them.
        editor.CreateControl();
        editor.PerformLayout();

        // The first child holds both the slider and the number box; the loop picks each out by its
        // type.
        Control table = editor.Controls[0];
        TrackBar slider = null;
        NumericUpDown number = null;
        foreach (Control child in table.Controls)
        {
            slider = child as TrackBar ?? slider;
            number = child as NumericUpDown ?? number;
        }
        number.Value = 42;
        Assert.Equal(42, slider.Value);
        slider.Value = 7;
        Assert.Equal(7m, number.Value);
        // Each edit raises the handler once, in order, whichever of the two controls made it.
        Assert.Equal(new[] { 42, 7 }, values);
        Assert.True(slider.Left >= number.Right, slider.Bounds + " " + number.Bounds);
    }

    [Fact]
    public void ColorMixerCellsRaiseTheirChangeAndMixTheColour()
    {
        ColorMixerControl mixer = new ColorMixerControl();
        List<string> cells = new List<string>();
        mixer.AddCellChangedHandler((sender, e) => cells.Add(e.FirstValue + "," + e.SecondValue));

        mixer.SetRedFromRed(500);
        mixer.SetRedFromGreen(500);
        mixer.SetGreenFromGreen(0);
        Assert.Contains("1,0", cells);
        Assert.Contains("1,1", cells);
        Assert.Equal(500, mixer.GetRedFromGreen());
        // Red from 255 red and 100 green at 500 each: 255 * 500 + 100 * 500 = 177500, matching 177
        // if the weights are parts per thousand.
        Assert.Equal(Color.FromArgb(177, 0, 0), mixer.MixColor(Color.FromArgb(255, 100, 0)));
    }
}
