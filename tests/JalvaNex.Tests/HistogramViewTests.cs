/*
 * Drives the histogram view through its controls and private members, which it reaches by
 * reflection, on shown forms while pumping messages with Application.DoEvents. One test opens the
 * view from the image window on simulated camera 10001, grabs a frame and checks the statistics
 * table, Copy and Save against that frame's own pixels. The other test builds a histogram by hand
 * and checks panning and zooming by wheel and key messages. Show, CentreOf, Wheel and Key set up
 * the view and fake the input for these tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlliedVisionTech.UniControlNet;
using AlliedVisionTech.UniFoundationNet;
using AlliedVisionTech.UniTransformNet;
using JalvaNex;
using Xunit;

/// <summary>The histogram window: series, statistics table, zoom and pan, rulers, Copy.</summary>
public class HistogramViewTests
{
    // A shown window with a mono histogram of 1024 bins: samples 10, 10, 20, 20 and a peak of 400.
    private static ImageProfileControl Show(out Form form)
    {
        // Showing the form and pumping messages lays out the docked view, so its child controls
        // get the sizes and places that CentreOf reads.
        form = new Form();
        form.Size = new Size(600, 700);
        ImageProfileControl view = new ImageProfileControl();
        view.Dock = DockStyle.Fill;
        form.Controls.Add(view);
        form.Show();
        Application.DoEvents();
        ((CheckBox)view.Controls.Find("m_checkBoxShowStats", true)[0]).Checked = true;

        // With 1024 bins the full range runs from bin 0 to bin 1023, which the ruler double-click
        // in the second test brings back as a view width of 1023.
        Histogram histogram = new Histogram();
        histogram.SetBinCount(1024);
        histogram.Reset();
        foreach (uint sample in new uint[] { 10, 10, 20, 20 })
        {
            histogram.AddSample(sample);
        }
        histogram.SetSampleCount(4);
        histogram.ComputeMean();
        view.SetFormat(new UniTransportFormatInfo { ColorCode = enUniColorCode.enUCC_Mono8, BitDepth = 8 });
        view.SetBufferMode(BufferMode.E_DBM_NONE);
        // The second argument, 400, is the peak; a vertical zoom of 2 later halves it to a visible
        // height of 200.
        view.SetBuffer(new Histogram[] { histogram }, 400);
        Application.DoEvents();
        return view;
    }

    /// <summary>
    /// Adds each Location from the control up to root, which gives the control's centre in root's
    /// coordinates; root must be an ancestor, or the walk reaches a null parent and throws.
    /// </summary>
    private static Point CentreOf(Control control, Control root)
    {
        Point p = new Point(control.Width / 2, control.Height / 2);
        for (Control c = control; c != root; c = c.Parent)
        {
            p.Offset(c.Location);
        }
        return p;
    }

    /// <summary>
    /// The wheel event goes to the view itself at the centre of the named child, so the pointer's
    /// place decides which part reacts: the plot pans, the ruler zooms.
    /// </summary>
    private static void Wheel(ImageProfileControl view, string target, int delta)
    {
        Point p = CentreOf(view.Controls.Find(target, true)[0], view);
        CropBoxTests.Raise(view, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, delta));
    }

    /// <summary>
    /// Hands a raw key message (0x100 key down, 0x101 key up, 0x11 the Control key) to the view's
    /// non-public ProcessKeyPreview, so a modifier stays held across a later wheel event.
    /// </summary>
    private static void Key(ImageProfileControl view, int message, int key)
    {
        Message msg = Message.Create(IntPtr.Zero, message, (IntPtr)key, IntPtr.Zero);
        typeof(ImageProfileControl).GetMethod("ProcessKeyPreview", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { msg });
    }

    [Fact]
    public void AGrabbedFrameShowsTheWholeRangeAndItsStatisticsUnderTheSeriesLabels()
    {
        // The image window on a simulated camera (10001: Mono8, 640 x 480) grabs one frame with
        // its histogram window open.
        TraceSink previousSink = CameraSession.GetTraceSink();
        // A separate trace sink name keeps this test's registry settings apart; the finally block
        // deletes them and restores the previous sink.
        CameraSession.SetTraceSink(new TraceSink("JalvaNex.Tests", "histogram-tests"));
        UniControl.Init();
        CameraBase camera = CameraBase.CreateCamera(Array.Find(UniControl.GetCameras(), c => c.SerialNumber == 10001));
        camera.SetAcquiring(false);
        ImageViewerForm form = new ImageViewerForm(camera);
        string path = System.IO.Path.GetTempFileName();
        try
        {
            form.Show();
            Application.DoEvents();
            // Reads a private field of the image window by name, such as its picture box or the
            // single-image button.
            Func<string, object> field = name => typeof(ImageViewerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // Ctrl+H opens the histogram window.
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Message.Create(form.Handle, 0x100, (IntPtr)Keys.H, IntPtr.Zero), Keys.Control | Keys.H });
            // The Ctrl+H sent through ProcessCmdKey just before opens the histogram window; Single
            // fails if none or several DrawingForms are open.
            ImageProfileControl view = Application.OpenForms.OfType<DrawingForm>().Single().GetDrawingCanvas();
            ((CheckBox)view.Controls.Find("m_checkBoxShowStats", true)[0]).Checked = true;
            PictureBox picture = (PictureBox)field("pictureBox");
            ((ToolStripItem)field("singleImageToolStripButton")).PerformClick();
            // Waits up to ten seconds, pumping messages, until the grabbed frame's histogram has
            // reached the view.
            for (DateTime end = DateTime.Now.AddSeconds(10); !view.HasSeries() && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Assert.Equal(new PointF(0, 0), view.GetOrigin());
            // An 8-bit format gives 256 bins, so the whole range spans 255 bin widths from origin
            // 0.
            Assert.Equal(255f, view.GetViewSize().Width);

            // One row a series, under its label, with the minimum, average, deviation and maximum of
            // the frame's pixels.
            Bitmap frame = (Bitmap)picture.Image;
            // The expected figures come from the frame's red channel, one value per pixel.
            int[] pixels = new int[frame.Width * frame.Height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = frame.GetPixel(i % frame.Width, i / frame.Width).R;
            TableLayoutPanel table = (TableLayoutPanel)view.Controls.Find("m_tableHistogram", true)[0];
            Histogram series = view.GetSeries().Single();
            // One header row plus one row for the single series.
            Assert.Equal(2, table.RowCount);
            string[] cells = new string[5];
            for (int column = 0; column < 5; column++)
            {
                cells[column] = table.GetControlFromPosition(column, 1).Text.Trim();
            }
            int max = pixels.Max();
            double mean = pixels.Average();
            // Population deviation: the squared differences are averaged over the pixel count, not
            // the count minus one.
            string deviation = Math.Sqrt(pixels.Average(p => (p - mean) * (p - mean))).ToString("f2");
            Assert.Equal(new[] { series.GetLabel(), pixels.Min().ToString(), mean.ToString("f2"), deviation, max.ToString() }, cells);
            Assert.Equal("Deviation", table.GetControlFromPosition(3, 0).Text);

            // Copy puts a header and one tab-separated row a bin on the clipboard.
            ((Button)view.Controls.Find("m_buttonCopy", true)[0]).PerformClick();
            string[] rows = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
            // The header plus 256 bins makes 257 rows; a trailing line break would add an empty
            // one and fail this.
            Assert.Equal(257, rows.Length);
            Assert.Equal("X\t" + series.GetLabel(), rows[0]);
            // Row max+1 holds bin max because row 0 is the header; it pairs the brightest value
            // with the number of pixels that have it.
            Assert.Equal(max + "\t" + pixels.Count(p => p == max), rows[max + 1]);

            // Save asks for the file in the options dialog and writes the same table with its choices.
            object dialog = typeof(ImageProfileControl).GetField("m_saveFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            dialog.GetType().GetMethod("SetFilePath").Invoke(dialog, new object[] { path });
            // While Save's dialogs run modally, this timer answers them: a modal message box is
            // closed with OK and noted in told, and any other modal form has its accept button
            // clicked.
            System.Windows.Forms.Timer accept = new System.Windows.Forms.Timer();
            accept.Interval = 50;
            bool told = false;
            accept.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal && open.GetType().Name == "MessageBoxForm")
                    {
                        told = true;
                        open.DialogResult = DialogResult.OK;
                        break;
                    }
                    if (open.Modal)
                    {
                        ((Button)open.AcceptButton).PerformClick();
                        break;
                    }
                }
            };
            accept.Start();
            ((Button)view.Controls.Find("m_buttonSave", true)[0]).PerformClick();
            Assert.StartsWith("XoptionA" + series.GetLabel() + "choice10optionA", System.IO.File.ReadAllText(path));

            // A place that can't be written, such as a folder, is told in a message; the window stays.
            dialog.GetType().GetMethod("SetFilePath").Invoke(dialog, new object[] { System.IO.Path.GetTempPath() });
            ((Button)view.Controls.Find("m_buttonSave", true)[0]).PerformClick();
            // The timer stops only after the second Save, so it can answer both the options dialog
            // and the error message that follows.
            accept.Stop();
            Assert.True(told);

            // With colour channels, an unticked one leaves the header as it leaves the rows.
            Histogram[] channels = new Histogram[3];
            for (int i = 0; i < 3; i++)
            {
                channels[i] = new Histogram();
                channels[i].SetBinCount(256);
                channels[i].Reset();
                // Channel i gets one sample in bin i, so R counts in bin 0, G in bin 1 and B in
                // bin 2.
                channels[i].AddSample((uint)i);
                channels[i].SetColor(new[] { Color.Red, Color.Green, Color.Blue }[i]);
                channels[i].SetLabel("RGB".Substring(i, 1));
            }
            view.SetFormat(new UniTransportFormatInfo { ColorCode = enUniColorCode.enUCC_RGB8, BitDepth = 8 });
            view.SetBuffer(channels, 1);
            ((CheckBox)view.Controls.Find("m_checkBoxColorGreen", true)[0]).Checked = false;
            ((Button)view.Controls.Find("m_buttonCopy", true)[0]).PerformClick();
            rows = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
            // With green unticked, bin 0 reads R 1 and B 0, and bin 1 reads 0 and 0, because its
            // one green sample leaves with the column.
            Assert.Equal(new[] { "X\tR\tB", "0\t1\t0", "1\t0\t0" }, rows.Take(3));
        }
        finally
        {
            form.Close();
            form.Dispose();
            camera.Dispose();
            // Passing false keeps the delete from throwing when the key tree was never created.
            RegistryPaths.GetUserRoot().DeleteSubKeyTree(RegistryPaths.GetBaseKeyPath(), false);
            CameraSession.SetTraceSink(previousSink);
            System.IO.File.Delete(path);
        }
    }

    [Fact]
    public void WheelPansAndZoomsThePlotAndARulerDoubleClickShowsAllAgain()
    {
        Form form;
        ImageProfileControl view = Show(out form);
        view.SetZoomY(2);
        // The peak of 400 at vertical zoom 2 leaves 200 visible.
        Assert.Equal(200f, view.GetViewSize().Height);

        // Plain wheel pans up by a twentieth of the visible height.
        Wheel(view, "m_imageCanvas", 120);
        // One wheel notch pans by a twentieth of 200, which is 10.
        Assert.Equal(10f, view.GetOrigin().Y);

        // Control and wheel zooms the bins in by 1.1.
        Key(view, 0x100, 0x11);
        Wheel(view, "m_imageCanvas", 120);
        Key(view, 0x101, 0x11);
        // The wheel comes between the Control key-down and key-up, so it zooms the bins instead of
        // panning.
        Assert.Equal(1.1f, view.GetZoomX(), 3);

        // The wheel over the bin ruler zooms that axis; a double-click there shows all bins.
        Wheel(view, "m_imageCanvasResize", 120);
        // Over the bin ruler the same wheel zooms again: 1.1 × 1.1 = 1.21.
        Assert.Equal(1.21f, view.GetZoomX(), 3);
        Control ruler = view.Controls.Find("m_imageCanvasResize", true)[0];
        CropBoxTests.Raise(ruler, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
        // All 1024 bins span 1023 from the first bin to the last.
        Assert.Equal(1023f, view.GetViewSize().Width);
        form.Close();
    }
}
