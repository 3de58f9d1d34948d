internal sealed class RulerControl2 : RulerBaseControl {
    private System.ComponentModel.IContainer components;

    public RulerControl2 () {
        InitializeComponent();
        SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
    }

    public override System.Drawing.Size GetPreferredSize (System.Drawing.Size size) {
        System.Drawing.Size result = base.GetPreferredSize(size);

        System.Drawing.Graphics grfx;
        try {
            grfx = this.CreateGraphics();
        } catch (System.Exception) {
            result.Height = 0;
            result.Width = 0;
            return result;
        }

        using (grfx) {
            string s;
            if (IsInDesignMode() || ViewportHelper == null) {
                s = ResourceStrings.DecodeString(-1422692033);
            }
            else
            {
                System.Drawing.PointF valueCoord = ViewportHelper.IdentityPoint(new System.Drawing.PointF(0, ViewportHelper.CurrentIndex()));
                s = ViewportHelper.ToPlainString(valueCoord.Y);
            }
            System.Drawing.SizeF stringSize = grfx.MeasureString(s, this.Font);
            result.Width = System.Math.Max(result.Width, 20 + (int)stringSize.Width);
        }

        return result;
    }

    protected override void OnPaint (System.Windows.Forms.PaintEventArgs pe) {
        System.Drawing.Graphics grfx = pe.Graphics;

        if (IsInDesignMode()) {
            System.Drawing.Pen rulerPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            try {
                System.Drawing.Brush rulerBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                try {
                    for (int y = 0;y < this.ClientSize.Height;y += 20) {
                        if ((y % 100) == 0) {
                            grfx.DrawLine(rulerPen, this.ClientSize.Width, this.ClientSize.Height - 1 - y, this.ClientSize.Width - 15, this.ClientSize.Height - 1 - y);
                        } else {
                            grfx.DrawLine(rulerPen, this.ClientSize.Width, this.ClientSize.Height - 1 - y, this.ClientSize.Width - 10, this.ClientSize.Height - 1 - y);
                        }
                        if ((y % 100) == 0) {
                            int mm = y/10;
                            string s = mm.ToString();

                            System.Drawing.SizeF stringSize = grfx.MeasureString(s, this.Font);
                            System.Drawing.PointF org = new System.Drawing.PointF(this.ClientSize.Width - 17 - stringSize.Width, this.ClientSize.Height - 1 - (y + stringSize.Height/2));
                            if (org.Y < 0) {
                                org.Y = 0;
                            }
                            if (org.Y > this.ClientSize.Height - stringSize.Height) {
                                org.Y = this.ClientSize.Height - stringSize.Height;
                            }

                            grfx.DrawString(s, this.Font, rulerBrush, org);
                        }
                    }
                } finally {
                    rulerBrush.Dispose();
                }
            } finally {
                rulerPen.Dispose();
            }
        } else if (this.GetDataSource() != null && this.GetDataSource().HasSeries() && this.GetContentWidth() > 0) {
            int rulerInterval, rulerRange, rulerLongIndicatorInterval;
            this.GetRulerMetrics(out rulerRange, out rulerInterval, out rulerLongIndicatorInterval);
            System.Drawing.PointF winOrg = ViewportHelper.GetOrigin();
            int start = ((int)winOrg.Y / rulerInterval)*rulerInterval;
            System.Drawing.Pen rulerPen = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            try {
                System.Drawing.Brush rulerBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                try {
                    for (int valueCoord = start;valueCoord < start + rulerRange*rulerInterval;valueCoord += rulerInterval) {
                        System.Drawing.PointF point = ViewportHelper.DataToCanvasPoint(new System.Drawing.PointF(0, valueCoord), this.ClientSize);
                        if ((valueCoord % rulerLongIndicatorInterval) != 0) {
                            DrawTick(grfx, rulerPen, point, 10);
                        } else {
                            DrawTick(grfx, rulerPen, point, 15);
                            string s = ViewportHelper.ToPlainString(valueCoord);
                            DrawLabel(grfx, rulerBrush, s, point);
                        }
                    }

                    System.Drawing.PointF winOrg2 = ViewportHelper.GetOrigin();
                    if (winOrg2.Y <= MarkerPosition) {
                        if (MarkerPosition < (ViewportHelper.GetOrigin().Y + ViewportHelper.GetViewSize().Height)) {
                            System.Drawing.PointF org = ViewportHelper.DataToCanvasPoint(new System.Drawing.PointF(0, MarkerPosition), this.ClientSize);
                            rulerPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                            grfx.DrawLine(rulerPen, 0, org.Y, this.ClientSize.Width, org.Y);
                        }
                    }
                } finally {
                    rulerBrush.Dispose();
                }
            } finally {
                rulerPen.Dispose();
            }
        }

        base.OnPaint(pe);
    }

    private void DrawTick (System.Drawing.Graphics grfx, System.Drawing.Pen pen, System.Drawing.PointF org, int len) {
        grfx.DrawLine(pen, this.ClientSize.Width - len, org.Y, this.ClientSize.Width, org.Y);
    }

    private void DrawLabel(System.Drawing.Graphics grfx, System.Drawing.Brush brs, string s, System.Drawing.PointF org) {
        System.Drawing.SizeF stringSize = grfx.MeasureString(s, Font);

        System.Drawing.PointF org2 = new System.Drawing.PointF(ClientSize.Width - 20 - stringSize.Width, org.Y - stringSize.Height/2);
        bool draw;
        if (org2.Y < 0) {
            draw = (org2.Y + stringSize.Height) > 0;
            org2.Y = 0;
        } else if ((org2.Y + stringSize.Height) > ClientSize.Height) {
            draw = org2.Y < ClientSize.Height;
            org2.Y = ClientRectangle.Height - stringSize.Height;
        } else {
            draw = true;
        }

        if (draw) {
            grfx.DrawString(s, Font, brs, org2);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected override float GetScale () {
        return ViewportHelper.GetZoomY();
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected override void SetScale (float value) {
        ViewportHelper.SetZoomY(value);
    }

    protected override int GetViewWidth () {
        return ClientSize.Height;
    }

    protected override float GetContentWidth () {
        return ViewportHelper.GetViewSize().Height;
    }

    protected override float CalculateZoomFactor (System.Drawing.PointF valueCoord) {
        if (valueCoord.Y > 0) {
            return valueCoord.Y/ReferencePoint.Y;
        } else {
            return 1;
        }
    }

    protected override void ResetScale () {
        ViewportHelper.SetZoomY(1);
    }

    protected override void Dispose (bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent () {
        components = new System.ComponentModel.Container();
    }
}
