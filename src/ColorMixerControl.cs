/*
 * Edits a 3x3 colour mixing matrix whose integer cells act as weights in thousandths, and draws
 * two hue strips under the table: the plain hue gradient and the same gradient passed through the
 * matrix. Edits in a cell flow through OnAnyNumericValueChanged, which refreshes the row sums,
 * rebuilds the transformed strip, repaints and raises the cell-changed callbacks. WriteCell raises
 * those callbacks directly. The checkbox handler enables or disables the cells and the button,
 * subject to the m_enableEditValues and m_standardValueVisible flags, then raises the
 * checked-changed callbacks. InitializeComponent must run before the constructor builds m_labels,
 * m_matrix and m_sumLabels, because those arrays hold the controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Контрол для задания матрицы смешивания цветов.
/// </summary>
public class ColorMixerControl : UserControl
{
    /// <summary>
    /// Список колбак методов, вызываемых при изменении значения ячейки матрицы.
    /// </summary>
    private CellChangedHandler m_cellChanged;
    /// <summary>
    /// Список колбак методов, вызываемых при изменении состояния флажка включения.
    /// </summary>
    private EventHandler m_checkedChanged;
    /// <summary>
    /// Область картинки до преобразований цветов.
    /// </summary>
    private Rectangle m_previewRect;
    /// <summary>
    /// Область картинки после преобразований цветов.
    /// </summary>
    private Rectangle m_transformedPreviewRect;
    /// <summary>
    /// Битмап до преобразований цветов.
    /// </summary>
    private Bitmap m_notTransformedImg;
    /// <summary>
    /// Битмап после преобразований цветов, содержащий градиенты 256 цветов. 
    /// </summary>
    private Bitmap m_previewImg256;

    /// <summary>
    /// Массив, содержащий 3 строки подписей к NumericUpDown.
    /// </summary>
    private Label[][] m_labels;
    /// <summary>
    /// Массив, содержащий 3 строки разных NumericUpDown, соответствующих цветам.
    /// </summary>
    private UnsignedNumericUpDown[][] m_matrix;
    /// <summary>
    /// Массив, содержащий суммы значений строчек NumericUpDown.
    /// </summary>
    private Label[] m_sumLabels;
    /// <summary>
    /// Контейнер компонентов.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Its Bottom places the preview strips, and its size sets MinimumSize.
    /// </summary>
    private TableLayoutPanel TLP_main;
    private UnsignedNumericUpDown BTmatrix1_1;
    private UnsignedNumericUpDown BTmatrix1_2;
    private UnsignedNumericUpDown BTmatrix1_3;
    private UnsignedNumericUpDown BTmatrix2_1;
    private UnsignedNumericUpDown BTmatrix2_2;
    private UnsignedNumericUpDown BTmatrix2_3;
    private UnsignedNumericUpDown BTmatrix3_1;
    private UnsignedNumericUpDown BTmatrix3_2;
    private UnsignedNumericUpDown BTmatrix3_3;
    private Label lred4red;
    private Label lred4green;
    private Label lred4blue;
    private Label lgreen4red;
    private Label lblue4red;
    private Label lgreen4green;
    private Label lblue4green;
    private Label lgreen4blue;
    private Label lblue4blue;
    private Label lSum1;
    private Label lSum2;
    private Label lSum3;
    private CheckBox BTNRestore;
    private Button BTNStandart;
    /// <summary>
    /// Height in pixels of both preview bitmaps and of the rectangles they are drawn into.
    /// </summary>
    private int m_bitmapHeight = 20;

    /// <summary>
    /// Decides whether toggling the checkbox may change whether BTNStandart is enabled.
    /// </summary>
    private bool m_standardValueVisible = true;
    /// <summary>
    /// Decides whether toggling the checkbox may change whether the cells, their labels and the sum
    /// labels are enabled.
    /// </summary>
    private bool m_enableEditValues = true;

    public ColorMixerControl()
    {
        // Must come first: the arrays below are filled with controls that this call creates.
        InitializeComponent();

        // Rows line up with m_matrix rows, so SetNudAfterSwitchButton can use the same i and j on
        // both arrays.
        m_labels = new Label[][]
  {
    new Label[] {lred4red, lred4green, lred4blue},
    new Label[] {lgreen4red, lgreen4green, lgreen4blue},
    new Label[] {lblue4red, lblue4green, lblue4blue}
  };

        // Indexed as m_matrix[row][column], where the row is the resulting channel (0 red, 1
        // green, 2 blue) and the column is the source channel; MixColor reads it this way, and
        // ReadCell and WriteCell take the column first.
        m_matrix = new UnsignedNumericUpDown[][]
  {
    new UnsignedNumericUpDown[] {BTmatrix1_1, BTmatrix1_2, BTmatrix1_3},
    new UnsignedNumericUpDown[] {BTmatrix2_1, BTmatrix2_2, BTmatrix2_3},
    new UnsignedNumericUpDown[] {BTmatrix3_1, BTmatrix3_2, BTmatrix3_3}
  };

        m_sumLabels = new Label[] { lSum1, lSum2, lSum3 };

        foreach (UnsignedNumericUpDown[] matrixRow in m_matrix)
            foreach (UnsignedNumericUpDown numericUpDown in matrixRow)
            {
                // Clearing first replaces any accelerations already present. With these, holding a
                // spin button steps by 10 after 2 seconds and by 100 after 5 seconds.
                numericUpDown.Accelerations.Clear();
                numericUpDown.Accelerations.AddRange(new System.Windows.Forms.NumericUpDownAcceleration[] {
          new System.Windows.Forms.NumericUpDownAcceleration(2, 10M),
          new System.Windows.Forms.NumericUpDownAcceleration(5, 100M),
          });
            }

        // The rectangles are computed from TLP_main.Bottom, which is only known after
        // InitializeComponent has laid out the table.
        OnTableChangeSize();
        InitNotTransformedImg();
        // Built from the designer defaults, 1000 on the diagonal and 0 elsewhere, so at first both
        // strips look the same.
        InitPreviewImg();
        // A single tooltip instance gives the same text to all nine cells.
        ToolTip toolTip = new ToolTip();
        toolTip.SetToolTip(BTmatrix1_1, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix1_2, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix1_3, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix2_1, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix2_2, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix2_3, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix3_1, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix3_2, ResourceStrings.DecodeString(-1422682523));
        toolTip.SetToolTip(BTmatrix3_3, ResourceStrings.DecodeString(-1422682523));
    }

    /// <summary>
    /// Добавить колбак метод, который вызывается при изменении значения ячейки матрицы.
    /// </summary>
    /// <param name="method">Колбак метод.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCellChangedHandler(CellChangedHandler method)
    {
        // Synchronized locks on the instance, so concurrent add and remove calls on the delegate
        // field are serialised.
        m_cellChanged += method;
    }

    /// <summary>
    /// Отключить колбак метод, который вызывается при изменении значения ячейки матрицы.
    /// </summary>
    /// <param name="method">Колбак метод.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCellChangedHandler(CellChangedHandler method)
    {
        m_cellChanged -= method;
    }

    /// <summary>
    /// Добавить колбак метод, который вызывается при изменении состояния флажка включения.
    /// </summary>
    /// <param name="method">Колбак метод.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCheckedChangedHandler(EventHandler method)
    {
        m_checkedChanged += method;
    }

    /// <summary>
    /// Отключить колбак метод, который вызывается при изменении состояния флажка включения.
    /// </summary>
    /// <param name="method">Колбак метод.</param>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCheckedChangedHandler(EventHandler method)
    {
        m_checkedChanged -= method;
    }

    /// <summary>
    /// Получить высоту картинки.
    /// </summary>
    /// <remarks>По умолчанию = 20.</remarks>
    public int GetBitmapHeight()
    {
        return m_bitmapHeight;
    }

    /// <summary>
    /// Установить высоту картинки.
    /// </summary>
    public void SetBitmapHeight(int value)
    {
        // Both bitmaps are recreated, because a Bitmap's height is fixed when it is created.
        m_bitmapHeight = value;
        InitNotTransformedImg();
        InitPreviewImg();
        Invalidate();
    }

    /// <summary>
    /// Получить минимальное значение ячеек матрицы.
    /// </summary>
    public int GetMinimum()
    {
        // Reads only cell [0][0], relying on SetMinimum having given all nine cells the same
        // bound; the decimal bound is truncated to int.
        return (int)m_matrix[0][0].GetMinimum();
    }

    /// <summary>
    /// Установить минимальное значение всех ячеек матрицы.
    /// </summary>
    public void SetMinimum(int value)
    {
        foreach (UnsignedNumericUpDown[] matrixRow in m_matrix)
            foreach (UnsignedNumericUpDown numericUpDown in matrixRow)
                numericUpDown.SetMinimum(value);
    }

    /// <summary>
    /// Получить максимальное значение ячеек матрицы.
    /// </summary>
    public int GetMaximum()
    {
        return (int)m_matrix[0][0].GetMaximum();
    }

    /// <summary>
    /// Установить максимальное значение всех ячеек матрицы.
    /// </summary>
    public void SetMaximum(int value)
    {
        foreach (UnsignedNumericUpDown[] matrixRow in m_matrix)
            foreach (UnsignedNumericUpDown numericUpDown in matrixRow)
                numericUpDown.SetMaximum(value);
    }

    public bool GetEnableCheckBoxEnabled()
    {
        return BTNRestore.Enabled;
    }

    public void SetEnableCheckBoxEnabled(bool value)
    {
        // Enables or disables the checkbox; its checked state is not touched.
        BTNRestore.Enabled = value;
    }

    public bool GetActionEnabled()
    {
        return m_standardValueVisible;
    }

    public void SetActionEnabled(bool value)
    {
        m_standardValueVisible = value;
        // Sets the button directly, whatever the checkbox currently shows; later toggles honour
        // the flag.
        BTNStandart.Enabled = value;
    }

    public bool GetCellsEnabled()
    {
        return m_enableEditValues;
    }

    public void SetCellsEnabled(bool value)
    {
        m_enableEditValues = value;
        // Applies the value to every cell at once, whatever the checkbox currently shows.
        SetNudAfterSwitchButton(value);
    }

    public bool GetEnableCheckBoxChecked()
    {
        return BTNRestore.Checked;
    }

    public void SetEnableCheckBoxChecked(bool value)
    {
        // Assigning Checked fires CheckedChanged only when the value actually changes, and that
        // handler raises the callbacks too. The explicit call below raises them even when the
        // state did not change.
        BTNRestore.Checked = value;
        RaiseCheckedChanged();
    }

    /// <summary>
    /// Получить значение ячейки в матрице смешивания цветов.
    /// </summary>
    /// <returns>Значение ячейки.</returns>
    /// <param name="firstindex">
    /// Индекс столбца матрицы (исходный цвет). Может быть 0, 1 или 2.
    /// </param>
    /// <param name="secondindex">
    /// Индекс строки матрицы (результирующий цвет). Может быть 0, 1 или 2.
    /// </param>
    public int GetCellValue(int firstindex, int secondindex)
    {
        // The argument order is column (source channel) first, then row (resulting channel);
        // ReadCell swaps them to index m_matrix.
        return ReadCell(firstindex, secondindex);
    }

    /// <summary>
    /// Установить значение ячейки в матрице смешивания цветов.
    /// </summary>
    /// <param name="firstindex">
    /// Индекс столбца матрицы (исходный цвет). Может быть 0, 1 или 2.
    /// </param>
    /// <param name="secondindex">
    /// Индекс строки матрицы (результирующий цвет). Может быть 0, 1 или 2.
    /// </param>
    /// <param name="value">Устанавливаемое значение.</param>
    public void SetCellValue(int firstindex, int secondindex, int value)
    {
        WriteCell(firstindex, secondindex, value);
    }

    /// <summary>
    /// Each named accessor fixes one (source, result) pair. For example, GetRedFromGreen below
    /// reads (1, 0): source column green, result row red.
    /// </summary>
    public int GetRedFromRed()
    {
        return ReadCell(0, 0);
    }

    public void SetRedFromRed(int value)
    {
        WriteCell(0, 0, value);
    }

    public int GetRedFromGreen()
    {
        return ReadCell(1, 0);
    }

    public void SetRedFromGreen(int value)
    {
        WriteCell(1, 0, value);
    }

    public int GetRedFromBlue()
    {
        return ReadCell(2, 0);
    }

    public void SetRedFromBlue(int value)
    {
        WriteCell(2, 0, value);
    }

    public int GetGreenFromRed()
    {
        return ReadCell(0, 1);
    }

    public void SetGreenFromRed(int value)
    {
        WriteCell(0, 1, value);
    }

    public int GetGreenFromGreen()
    {
        return ReadCell(1, 1);
    }

    public void SetGreenFromGreen(int value)
    {
        WriteCell(1, 1, value);
    }

    public int GetGreenFromBlue()
    {
        return ReadCell(2, 1);
    }

    public void SetGreenFromBlue(int value)
    {
        WriteCell(2, 1, value);
    }

    public int GetBlueFromRed()
    {
        return ReadCell(0, 2);
    }

    public void SetBlueFromRed(int value)
    {
        WriteCell(0, 2, value);
    }

    public int GetBlueFromGreen()
    {
        return ReadCell(1, 2);
    }

    public void SetBlueFromGreen(int value)
    {
        WriteCell(1, 2, value);
    }

    public int GetBlueFromBlue()
    {
        return ReadCell(2, 2);
    }

    public void SetBlueFromBlue(int value)
    {
        WriteCell(2, 2, value);
    }

    /// <summary>
    /// Получить минимально допустимый размер контрола.
    /// </summary>
    public override Size MinimumSize
    {
        get
        {
            // With the margin of 3 on each side, the 432x101 table gives 438x109, which matches
            // the designer's size.
            return new Size(TLP_main.Width + Margin.Horizontal, TLP_main.Height + Margin.Vertical);
        }
        // Assignments are ignored, so the minimum always follows the table size plus the margins,
        // including the designer's assignment.
        set
        {
        }
    }

    /// <summary>
    /// Each output channel is one matrix row dotted with (R, G, B), divided by 1000 and truncated
    /// toward zero. For example, a red row of (500, 500, 0) applied to (200, 100, 50) gives (100000
    /// + 50000) / 1000 = 150.
    /// </summary>
    public Color MixColor(Color fromColor)
    {
        int rValue = (int)((m_matrix[0][0].GetValue() * fromColor.R +
          m_matrix[0][1].GetValue() * fromColor.G +
          m_matrix[0][2].GetValue() * fromColor.B) / 1000M);
        int gValue = (int)((m_matrix[1][0].GetValue() * fromColor.R +
          m_matrix[1][1].GetValue() * fromColor.G +
          m_matrix[1][2].GetValue() * fromColor.B) / 1000M);
        int bValue = (int)((m_matrix[2][0].GetValue() * fromColor.R +
          m_matrix[2][1].GetValue() * fromColor.G +
          m_matrix[2][2].GetValue() * fromColor.B) / 1000M);
        // Weights can reach ±2000, so sums can fall outside 0..255. For example, 2000 × 255 / 1000
        // = 510 clamps to 255, and a negative sum clamps to 0.
        rValue = Math.Max(0, Math.Min(rValue, 255));
        gValue = Math.Max(0, Math.Min(gValue, 255));
        bValue = Math.Max(0, Math.Min(bValue, 255));

        return Color.FromArgb(rValue, gValue, bValue);
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        // The 1536-pixel-wide bitmaps are scaled to the width of the rectangles.
        g.DrawImage(m_notTransformedImg, m_previewRect);
        g.DrawImage(m_previewImg256, m_transformedPreviewRect);
        base.OnPaint(e);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // The table is kept at the top-left margin, and the strips are recomputed because their
        // width follows ClientRectangle.
        TLP_main.Location = new Point(Margin.Left, Margin.Top);
        OnTableChangeSize();
        Invalidate();
    }

    protected override void OnMarginChanged(EventArgs e)
    {
        base.OnMarginChanged(e);
        TLP_main.Location = new Point(Margin.Left, Margin.Top);
        OnTableChangeSize();
        Invalidate();
    }

    /// <summary>
    /// Колбак метод. Сработает при изменении значения любого NumericUpDown контрола
    /// и вызовет колбак методы изменения ячейки.
    /// </summary>
    private void OnAnyNumericValueChanged(object sender, EventArgs e)
    {
        // Row sums use the integer value of each cell. The identity defaults show 1000 for every
        // row.
        for (int i = 0; i < 3; i++)
        {
            int sum = 0;
            for (int j = 0; j < 3; j++)
                sum += (int)m_matrix[i][j].GetValue();
            m_sumLabels[i].Text = ResourceStrings.DecodeString(-1422682457) + sum;
        }
        // Only the transformed strip depends on the matrix, so the plain gradient is not rebuilt.
        UpdateImg(m_previewImg256, true);
        Invalidate();
        int firstIndex, secondIndex;
        // The sender must be one of the nine cells, or GetNudIndexes throws ArgumentException.
        GetNudIndexes((UnsignedNumericUpDown)sender, out firstIndex, out secondIndex);
        RaiseCellChanged(firstIndex, secondIndex);
    }

    /// <summary>
    /// Колбак метод, срабатывающий при нажатии кнопки.
    /// </summary>
    protected virtual void OnActionButtonClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Вызвать колбак методы изменения состояния флажка включения.
    /// </summary>
    protected virtual void RaiseCheckedChanged()
    {
        if (m_checkedChanged != null)
        {
            m_checkedChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Вызвать колбак методы изменения ячейки матрицы.
    /// </summary>
    protected virtual void RaiseCellChanged(int firstIndex, int secondIndex)
    {
        if (m_cellChanged != null)
        {
            // The event arguments carry the column first and the row second, the same order as
            // GetCellValue.
            m_cellChanged(this, new RangeChangedEventArgs(firstIndex, secondIndex));
        }
    }

    protected int ReadCell(int firstindex, int secondindex)
    {
        // The indexes are swapped because m_matrix is stored as [row][column].
        return (int)m_matrix[secondindex][firstindex].GetValue();
    }

    protected void WriteCell(int firstindex, int secondindex, int value)
    {
        m_matrix[secondindex][firstindex].SetValue(value);
        // Raised on every write, whether or not the value actually changed.
        RaiseCellChanged(firstindex, secondindex);
    }

    private void OnTableChangeSize()
    {
        // Each strip sits 10 px below the one above it and spans the client width minus the
        // margins. For example, with the table bottom at 104 and height 20, the strips start at y
        // 114 and y 144.
        m_previewRect = new Rectangle(Margin.Left, TLP_main.Bottom + 10,
          ClientRectangle.Width - Margin.Horizontal, GetBitmapHeight());
        m_transformedPreviewRect = new Rectangle(Margin.Left, m_previewRect.Bottom + 10,
          ClientRectangle.Width - Margin.Horizontal, GetBitmapHeight());
    }

    private void InitNotTransformedImg()
    {
        if (m_notTransformedImg != null)
            m_notTransformedImg.Dispose();
        // The width 1536 is 6 × 256: one 256-pixel segment for each hue transition. Format24bppRgb
        // stores no alpha.
        m_notTransformedImg = new Bitmap(1536, m_bitmapHeight, PixelFormat.Format24bppRgb);
        UpdateImg(m_notTransformedImg, false);
    }

    private void InitPreviewImg()
    {
        if (m_previewImg256 != null)
            m_previewImg256.Dispose();
        m_previewImg256 = new Bitmap(1536, m_bitmapHeight, PixelFormat.Format24bppRgb);
        UpdateImg(m_previewImg256, true);
    }

    private void UpdateImg(Bitmap img, bool transformedImg)
    {
        // Each segment ramps one channel up or down. For example, x = 300 gives cz = 1 and cv =
        // 44, so the colour is (211, 255, 0). Across the strip the colours run red, yellow, green,
        // cyan, blue, magenta and back toward red.
        for (int x = 0; x < img.Width; x++)
        {
            int cz = x / 256;
            int cv = x % 256;
            Color color;
            switch (cz)
            {
                case 0: color = Color.FromArgb(255, cv, 0); break;
                case 1: color = Color.FromArgb(255 - cv, 255, 0); break;
                case 2: color = Color.FromArgb(0, 255, cv); break;
                case 3: color = Color.FromArgb(0, 255 - cv, 255); break;
                case 4: color = Color.FromArgb(cv, 0, 255); break;
                case 5: color = Color.FromArgb(255, 0, 255 - cv); break;
                // Cannot be reached while the bitmaps are 1536 wide, because cz is then at most 5;
                // a wider bitmap would reach this throw.
                default:
                    // Этого никогда быть не должно, иначе ошибка в логике!
                    throw new InvalidOperationException(ResourceStrings.DecodeString(-1422682438));
            }
            // MixColor runs once per column, not once per pixel, because every pixel in a column
            // has the same colour.
            if (transformedImg)
                color = MixColor(color);
            // SetPixel is called width × height times: 30720 calls at the default height on every
            // cell edit.
            for (int y = 0; y < img.Height; y++)
                img.SetPixel(x, y, color);
        }
    }

    private void OnRecoverAndEnableToggled(object sender, EventArgs e)
    {
        // The checkbox changes the cells only while m_enableEditValues is true, and the button
        // only while m_standardValueVisible is true.
        if (GetCellsEnabled())
            SetNudAfterSwitchButton(BTNRestore.Checked);
        if (GetActionEnabled())
            BTNStandart.Enabled = BTNRestore.Checked;
        Invalidate();
        RaiseCheckedChanged();
    }

    /// <summary>
    /// Метод, меняющий доступность значения в NumericUpDown и все остальное, что можно поменять.
    /// </summary>
    /// <param name="enable">Включить (true) или выключить (false)?</param>
    private void SetNudAfterSwitchButton(bool enable)
    {
        // Both bounds are 3, so labels, cells and sum labels are switched together row by row.
        for (int i = 0; i < m_labels.Length; i++)
        {
            for (int j = 0; j < m_matrix[0].Length; j++)
            {
                m_labels[i][j].Enabled = enable;
                m_matrix[i][j].Enabled = enable;
            }
            m_sumLabels[i].Enabled = enable;
        }
    }

    /// <summary>
    /// Метод, возвращающий индексы какого-нибудь NumericUpDown в <see cref="m_matrix"/>.
    /// </summary>
    /// <param name="num">NumericUpDown контрол, индексы которого нужно узнать.</param>
    /// <param name="firstIndex">Первый компонент индекса.</param>
    /// <param name="secondIndex">Второй компонент индекса.</param>
    /// <exception cref="System.ArgumentException">В <see cref="m_matrix"/> не был найден <paramref name="num"/>.</exception>
    private void GetNudIndexes(UnsignedNumericUpDown num, out int firstIndex, out int secondIndex)
    {
        firstIndex = -1;
        secondIndex = -1;
        // When a match is found, the inner break leaves firstIndex below 3 and the outer break
        // keeps secondIndex. For example, BTmatrix2_3 gives secondIndex 1 and firstIndex 2. With
        // no match, both loops run out to 3 and the check below throws.
        for (secondIndex = 0; secondIndex < m_matrix.Length; secondIndex++)
        {
            for (firstIndex = 0; firstIndex < m_matrix[0].Length; firstIndex++)
                if (m_matrix[secondIndex][firstIndex] == num)
                    break;
            if (firstIndex < m_matrix[0].Length)
                break;
        }
        if (secondIndex >= m_matrix.Length || firstIndex >= m_matrix[0].Length)
            throw new ArgumentException(ResourceStrings.DecodeString(-1422682405), ResourceStrings.DecodeString(-1422685416));
    }

    protected override void Dispose(bool disposing)
    {
        // Releases the component container only on an explicit dispose, not during finalization.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds an 8-column, 3-row table: the checkbox at column 0 row 0, the button at column 0 row
    /// 2, labels in columns 1, 3 and 5, cells in columns 2, 4 and 6, and the sums in column 7. Each
    /// cell ranges from -2000 to 2000 and starts at 1000 on the diagonal and 0 elsewhere. BeginInit
    /// and EndInit bracket the cell setup.
    /// </summary>
    private void InitializeComponent()
    {
        this.TLP_main = new System.Windows.Forms.TableLayoutPanel();
        this.BTmatrix1_1 = new UnsignedNumericUpDown();
        this.BTmatrix1_2 = new UnsignedNumericUpDown();
        this.lred4red = new System.Windows.Forms.Label();
        this.lred4green = new System.Windows.Forms.Label();
        this.lred4blue = new System.Windows.Forms.Label();
        this.BTmatrix1_3 = new UnsignedNumericUpDown();
        this.BTmatrix2_1 = new UnsignedNumericUpDown();
        this.BTmatrix3_1 = new UnsignedNumericUpDown();
        this.lgreen4red = new System.Windows.Forms.Label();
        this.lblue4red = new System.Windows.Forms.Label();
        this.lgreen4green = new System.Windows.Forms.Label();
        this.lblue4green = new System.Windows.Forms.Label();
        this.BTmatrix2_2 = new UnsignedNumericUpDown();
        this.BTmatrix3_2 = new UnsignedNumericUpDown();
        this.lgreen4blue = new System.Windows.Forms.Label();
        this.lblue4blue = new System.Windows.Forms.Label();
        this.BTmatrix2_3 = new UnsignedNumericUpDown();
        this.BTmatrix3_3 = new UnsignedNumericUpDown();
        this.lSum1 = new System.Windows.Forms.Label();
        this.lSum2 = new System.Windows.Forms.Label();
        this.lSum3 = new System.Windows.Forms.Label();
        this.BTNRestore = new System.Windows.Forms.CheckBox();
        this.BTNStandart = new System.Windows.Forms.Button();
        this.TLP_main.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_3)).BeginInit();
        this.SuspendLayout();
        // 
        // TLP_main
        // 
        this.TLP_main.ColumnCount = 8;
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.TLP_main.Controls.Add(this.BTmatrix1_1, 2, 0);
        this.TLP_main.Controls.Add(this.BTmatrix1_2, 4, 0);
        this.TLP_main.Controls.Add(this.lred4red, 1, 0);
        this.TLP_main.Controls.Add(this.lred4green, 3, 0);
        this.TLP_main.Controls.Add(this.lred4blue, 5, 0);
        this.TLP_main.Controls.Add(this.BTmatrix1_3, 6, 0);
        this.TLP_main.Controls.Add(this.BTmatrix2_1, 2, 1);
        this.TLP_main.Controls.Add(this.BTmatrix3_1, 2, 2);
        this.TLP_main.Controls.Add(this.lgreen4red, 1, 1);
        this.TLP_main.Controls.Add(this.lblue4red, 1, 2);
        this.TLP_main.Controls.Add(this.lgreen4green, 3, 1);
        this.TLP_main.Controls.Add(this.lblue4green, 3, 2);
        this.TLP_main.Controls.Add(this.BTmatrix2_2, 4, 1);
        this.TLP_main.Controls.Add(this.BTmatrix3_2, 4, 2);
        this.TLP_main.Controls.Add(this.lgreen4blue, 5, 1);
        this.TLP_main.Controls.Add(this.lblue4blue, 5, 2);
        this.TLP_main.Controls.Add(this.BTmatrix2_3, 6, 1);
        this.TLP_main.Controls.Add(this.BTmatrix3_3, 6, 2);
        this.TLP_main.Controls.Add(this.lSum1, 7, 0);
        this.TLP_main.Controls.Add(this.lSum2, 7, 1);
        this.TLP_main.Controls.Add(this.lSum3, 7, 2);
        this.TLP_main.Controls.Add(this.BTNRestore, 0, 0);
        this.TLP_main.Controls.Add(this.BTNStandart, 0, 2);
        this.TLP_main.Location = new System.Drawing.Point(3, 3);
        this.TLP_main.Name = ResourceStrings.DecodeString(-1422682880);
        this.TLP_main.RowCount = 3;
        this.TLP_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.TLP_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.TLP_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.TLP_main.Size = new System.Drawing.Size(432, 101);
        this.TLP_main.TabIndex = 0;
        // 
        // BTmatrix1_1
        // 
        this.BTmatrix1_1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix1_1.SetIncrement(1M);
        this.BTmatrix1_1.Location = new System.Drawing.Point(113, 3);
        this.BTmatrix1_1.SetMaximum(2000M);
        this.BTmatrix1_1.SetMinimum(-2000M);
        this.BTmatrix1_1.Name = ResourceStrings.DecodeString(-1422682862);
        this.BTmatrix1_1.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix1_1.SetMultipleOf(1u);
        this.BTmatrix1_1.TabIndex = 1;
        this.BTmatrix1_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix1_1.SetValue(1000M);
        this.BTmatrix1_1.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // BTmatrix1_2
        // 
        this.BTmatrix1_2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix1_2.SetIncrement(1M);
        this.BTmatrix1_2.Location = new System.Drawing.Point(211, 3);
        this.BTmatrix1_2.Margin = new System.Windows.Forms.Padding(3, 3, 13, 3);
        this.BTmatrix1_2.SetMaximum(2000M);
        this.BTmatrix1_2.SetMinimum(-2000M);
        this.BTmatrix1_2.Name = ResourceStrings.DecodeString(-1422682848);
        this.BTmatrix1_2.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix1_2.SetMultipleOf(1u);
        this.BTmatrix1_2.TabIndex = 3;
        this.BTmatrix1_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix1_2.SetValue(0M);
        this.BTmatrix1_2.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // lred4red
        // 
        this.lred4red.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lred4red.AutoSize = true;
        this.lred4red.Location = new System.Drawing.Point(85, 6);
        this.lred4red.Name = ResourceStrings.DecodeString(-1422682826);
        this.lred4red.Size = new System.Drawing.Size(20, 13);
        this.lred4red.TabIndex = 0;
        this.lred4red.Text = ResourceStrings.DecodeString(-1422682812);
        // 
        // lred4green
        // 
        this.lred4green.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lred4green.AutoSize = true;
        this.lred4green.Location = new System.Drawing.Point(180, 6);
        this.lred4green.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.lred4green.Name = ResourceStrings.DecodeString(-1422682786);
        this.lred4green.Size = new System.Drawing.Size(23, 13);
        this.lred4green.TabIndex = 2;
        this.lred4green.Text = ResourceStrings.DecodeString(-1422682772);
        // 
        // lred4blue
        // 
        this.lred4blue.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lred4blue.AutoSize = true;
        this.lred4blue.Location = new System.Drawing.Point(278, 6);
        this.lred4blue.Name = ResourceStrings.DecodeString(-1422682778);
        this.lred4blue.Size = new System.Drawing.Size(23, 13);
        this.lred4blue.TabIndex = 4;
        this.lred4blue.Text = ResourceStrings.DecodeString(-1422682764);
        // 
        // BTmatrix1_3
        // 
        this.BTmatrix1_3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix1_3.SetIncrement(1M);
        this.BTmatrix1_3.Location = new System.Drawing.Point(309, 3);
        this.BTmatrix1_3.SetMaximum(2000M);
        this.BTmatrix1_3.SetMinimum(-2000M);
        this.BTmatrix1_3.Name = ResourceStrings.DecodeString(-1422682738);
        this.BTmatrix1_3.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix1_3.SetMultipleOf(1u);
        this.BTmatrix1_3.TabIndex = 5;
        this.BTmatrix1_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix1_3.SetValue(0M);
        this.BTmatrix1_3.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // BTmatrix2_1
        // 
        this.BTmatrix2_1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix2_1.SetIncrement(1M);
        this.BTmatrix2_1.Location = new System.Drawing.Point(113, 39);
        this.BTmatrix2_1.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
        this.BTmatrix2_1.SetMaximum(2000M);
        this.BTmatrix2_1.SetMinimum(-2000M);
        this.BTmatrix2_1.Name = ResourceStrings.DecodeString(-1422682724);
        this.BTmatrix2_1.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix2_1.SetMultipleOf(1u);
        this.BTmatrix2_1.TabIndex = 7;
        this.BTmatrix2_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix2_1.SetValue(0M);
        this.BTmatrix2_1.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // BTmatrix3_1
        // 
        this.BTmatrix3_1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix3_1.SetIncrement(1M);
        this.BTmatrix3_1.Location = new System.Drawing.Point(113, 76);
        this.BTmatrix3_1.SetMaximum(2000M);
        this.BTmatrix3_1.SetMinimum(-2000M);
        this.BTmatrix3_1.Name = ResourceStrings.DecodeString(-1422682734);
        this.BTmatrix3_1.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix3_1.SetMultipleOf(1u);
        this.BTmatrix3_1.TabIndex = 13;
        this.BTmatrix3_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix3_1.SetValue(0M);
        this.BTmatrix3_1.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // lgreen4red
        // 
        this.lgreen4red.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lgreen4red.AutoSize = true;
        this.lgreen4red.Location = new System.Drawing.Point(84, 42);
        this.lgreen4red.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
        this.lgreen4red.Name = ResourceStrings.DecodeString(-1422682720);
        this.lgreen4red.Size = new System.Drawing.Size(23, 13);
        this.lgreen4red.TabIndex = 6;
        this.lgreen4red.Text = ResourceStrings.DecodeString(-1422682698);
        // 
        // lblue4red
        // 
        this.lblue4red.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblue4red.AutoSize = true;
        this.lblue4red.Location = new System.Drawing.Point(84, 80);
        this.lblue4red.Name = ResourceStrings.DecodeString(-1422682680);
        this.lblue4red.Size = new System.Drawing.Size(23, 13);
        this.lblue4red.TabIndex = 12;
        this.lblue4red.Text = ResourceStrings.DecodeString(-1422682658);
        // 
        // lgreen4green
        // 
        this.lgreen4green.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lgreen4green.AutoSize = true;
        this.lgreen4green.Location = new System.Drawing.Point(179, 42);
        this.lgreen4green.Margin = new System.Windows.Forms.Padding(13, 10, 3, 10);
        this.lgreen4green.Name = ResourceStrings.DecodeString(-1422682672);
        this.lgreen4green.Size = new System.Drawing.Size(26, 13);
        this.lgreen4green.TabIndex = 8;
        this.lgreen4green.Text = ResourceStrings.DecodeString(-1422682650);
        // 
        // lblue4green
        // 
        this.lblue4green.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblue4green.AutoSize = true;
        this.lblue4green.Location = new System.Drawing.Point(179, 80);
        this.lblue4green.Margin = new System.Windows.Forms.Padding(13, 0, 3, 0);
        this.lblue4green.Name = ResourceStrings.DecodeString(-1422682632);
        this.lblue4green.Size = new System.Drawing.Size(26, 13);
        this.lblue4green.TabIndex = 14;
        this.lblue4green.Text = ResourceStrings.DecodeString(-1422683122);
        // 
        // BTmatrix2_2
        // 
        this.BTmatrix2_2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix2_2.SetIncrement(1M);
        this.BTmatrix2_2.Location = new System.Drawing.Point(211, 39);
        this.BTmatrix2_2.Margin = new System.Windows.Forms.Padding(3, 13, 13, 13);
        this.BTmatrix2_2.SetMaximum(2000M);
        this.BTmatrix2_2.SetMinimum(-2000M);
        this.BTmatrix2_2.Name = ResourceStrings.DecodeString(-1422683136);
        this.BTmatrix2_2.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix2_2.SetMultipleOf(1u);
        this.BTmatrix2_2.TabIndex = 9;
        this.BTmatrix2_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix2_2.SetValue(1000M);
        this.BTmatrix2_2.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // BTmatrix3_2
        // 
        this.BTmatrix3_2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix3_2.SetIncrement(1M);
        this.BTmatrix3_2.Location = new System.Drawing.Point(211, 76);
        this.BTmatrix3_2.Margin = new System.Windows.Forms.Padding(3, 3, 13, 3);
        this.BTmatrix3_2.SetMaximum(2000M);
        this.BTmatrix3_2.SetMinimum(-2000M);
        this.BTmatrix3_2.Name = ResourceStrings.DecodeString(-1422683114);
        this.BTmatrix3_2.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix3_2.SetMultipleOf(1u);
        this.BTmatrix3_2.TabIndex = 15;
        this.BTmatrix3_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix3_2.SetValue(0M);
        this.BTmatrix3_2.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // lgreen4blue
        // 
        this.lgreen4blue.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lgreen4blue.AutoSize = true;
        this.lgreen4blue.Location = new System.Drawing.Point(277, 42);
        this.lgreen4blue.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
        this.lgreen4blue.Name = ResourceStrings.DecodeString(-1422683100);
        this.lgreen4blue.Size = new System.Drawing.Size(26, 13);
        this.lgreen4blue.TabIndex = 10;
        this.lgreen4blue.Text = ResourceStrings.DecodeString(-1422683078);
        // 
        // lblue4blue
        // 
        this.lblue4blue.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.lblue4blue.AutoSize = true;
        this.lblue4blue.Location = new System.Drawing.Point(277, 80);
        this.lblue4blue.Name = ResourceStrings.DecodeString(-1422683060);
        this.lblue4blue.Size = new System.Drawing.Size(26, 13);
        this.lblue4blue.TabIndex = 16;
        this.lblue4blue.Text = ResourceStrings.DecodeString(-1422683070);
        // 
        // BTmatrix2_3
        // 
        this.BTmatrix2_3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix2_3.SetIncrement(1M);
        this.BTmatrix2_3.Location = new System.Drawing.Point(309, 39);
        this.BTmatrix2_3.Margin = new System.Windows.Forms.Padding(3, 13, 3, 13);
        this.BTmatrix2_3.SetMaximum(2000M);
        this.BTmatrix2_3.SetMinimum(-2000M);
        this.BTmatrix2_3.Name = ResourceStrings.DecodeString(-1422683052);
        this.BTmatrix2_3.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix2_3.SetMultipleOf(1u);
        this.BTmatrix2_3.TabIndex = 11;
        this.BTmatrix2_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix2_3.SetValue(0M);
        this.BTmatrix2_3.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // BTmatrix3_3
        // 
        this.BTmatrix3_3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.BTmatrix3_3.SetIncrement(1M);
        this.BTmatrix3_3.Location = new System.Drawing.Point(309, 76);
        this.BTmatrix3_3.SetMaximum(2000M);
        this.BTmatrix3_3.SetMinimum(-2000M);
        this.BTmatrix3_3.Name = ResourceStrings.DecodeString(-1422683030);
        this.BTmatrix3_3.Size = new System.Drawing.Size(50, 20);
        this.BTmatrix3_3.SetMultipleOf(1u);
        this.BTmatrix3_3.TabIndex = 17;
        this.BTmatrix3_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.BTmatrix3_3.SetValue(1000M);
        this.BTmatrix3_3.ValueChanged += new System.EventHandler(this.OnAnyNumericValueChanged);
        // 
        // lSum1
        // 
        this.lSum1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lSum1.AutoSize = true;
        this.lSum1.Location = new System.Drawing.Point(365, 6);
        this.lSum1.Name = ResourceStrings.DecodeString(-1422683016);
        this.lSum1.Size = new System.Drawing.Size(62, 13);
        this.lSum1.TabIndex = 18;
        this.lSum1.Text = ResourceStrings.DecodeString(-1422682998);
        // 
        // lSum2
        // 
        this.lSum2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lSum2.AutoSize = true;
        this.lSum2.Location = new System.Drawing.Point(365, 42);
        this.lSum2.Name = ResourceStrings.DecodeString(-1422682987);
        this.lSum2.Size = new System.Drawing.Size(62, 13);
        this.lSum2.TabIndex = 18;
        this.lSum2.Text = ResourceStrings.DecodeString(-1422682998);
        // 
        // lSum3
        // 
        this.lSum3.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lSum3.AutoSize = true;
        this.lSum3.Location = new System.Drawing.Point(365, 80);
        this.lSum3.Name = ResourceStrings.DecodeString(-1422682975);
        this.lSum3.Size = new System.Drawing.Size(62, 13);
        this.lSum3.TabIndex = 18;
        this.lSum3.Text = ResourceStrings.DecodeString(-1422682998);
        // 
        // BTNRestore
        // 
        this.BTNRestore.AutoSize = true;
        this.BTNRestore.Checked = true;
        this.BTNRestore.CheckState = System.Windows.Forms.CheckState.Checked;
        this.BTNRestore.Location = new System.Drawing.Point(3, 3);
        this.BTNRestore.Name = ResourceStrings.DecodeString(-1422674549);
        this.BTNRestore.Size = new System.Drawing.Size(15, 14);
        this.BTNRestore.TabIndex = 19;
        this.BTNRestore.UseVisualStyleBackColor = true;
        this.BTNRestore.CheckedChanged += new System.EventHandler(this.OnRecoverAndEnableToggled);
        // 
        // BTNStandart
        // 
        this.BTNStandart.Location = new System.Drawing.Point(3, 75);
        this.BTNStandart.Name = ResourceStrings.DecodeString(-1422682958);
        this.BTNStandart.Size = new System.Drawing.Size(75, 23);
        this.BTNStandart.TabIndex = 20;
        this.BTNStandart.Text = ResourceStrings.DecodeString(-1422675939);
        this.BTNStandart.UseVisualStyleBackColor = true;
        this.BTNStandart.Click += new System.EventHandler(this.OnActionButtonClick);
        // 
        // ColorMixerControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.TLP_main);
        this.MinimumSize = new System.Drawing.Size(438, 109);
        this.Name = ResourceStrings.DecodeString(-1422682915);
        this.Size = new System.Drawing.Size(438, 109);
        this.TLP_main.ResumeLayout(false);
        this.TLP_main.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix1_3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix2_3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BTmatrix3_3)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Метод для колбака изменения ячейки матрицы.
    /// </summary>
    public delegate void CellChangedHandler(object sender, RangeChangedEventArgs e);
}
