/*
 * Plots live values of the chosen signals as a scrolling line chart. Start clears one sample list
 * per series and runs a UI-thread timer. Each tick asks the hosting frmMain for every series'
 * value, keeps only the newest X_Num samples and repaints. OnPaint maps samples into a frame that
 * leaves a left margin for the Y labels and a right strip for the legend. It draws the dotted
 * grid, the legend and then the clipped lines. Series and the axis properties should be set before
 * Start, since the sample lists are sized from Series there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>
    /// Trend graph of monitor signals, drawn with GDI+. Between Start and Stop each series is
    /// sampled every X_Rate ms through frmMain.GetSignalValue and the last X_Num samples are drawn
    /// as lines over Y_Min to Y_Max.
    /// </summary>
    public class ucGraph : UserControl
    {
        // シリーズ情報
        public class SERIES_INFO
        {
            public int CH;
            public string Name;
            public int Color;       // ARGB
            public string Unit;
            /// <summary>
            /// Passed unchanged to frmMain.GetSignalValue on every tick.
            /// </summary>
            public int Index;       // frmMain.FlstMonSignal のインデックス
        }

        // グラフ番号 (0-2)
        public int Num { get; set; }

        // X軸: 更新周期[ms], 目盛[ポイント], ポイント数
        public int X_Rate { get; set; }
        public int X_Tick { get; set; }
        /// <summary>
        /// The number of samples kept per series, which is also the span of the X axis.
        /// </summary>
        public int X_Num { get; set; }

        // Y軸
        public double Y_Min { get; set; }
        public double Y_Max { get; set; }
        public double Y_Tick { get; set; }

        public List<SERIES_INFO> Series = new List<SERIES_INFO>();

        // シリーズ毎のサンプル (古い順)
        private List<double>[] FData = new List<double>[0];
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread, the same thread as OnPaint; FData
        /// needs no lock.
        /// </summary>
        private Timer FTimer = new Timer();

        private const int MARGIN_L = 60;
        private const int MARGIN_T = 10;
        private const int MARGIN_B = 10;
        private const int LEGEND_W = 160;

        public ucGraph()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            FTimer.Tick += new EventHandler(FTimer_Tick);
        }

        /// <summary>
        /// Clears the samples, one list per entry of Series.
        /// </summary>
        public void Init()
        {
            FData = new List<double>[Series.Count];
            for (int i = 0; i < Series.Count; i++)
            {
                FData[i] = new List<double>();
            }
            Invalidate();
        }

        public void Start()
        {
            Init();
            // X_Rate must be at least 1; Timer.Interval throws for smaller values.
            FTimer.Interval = X_Rate;
            FTimer.Start();
        }

        public void Stop()
        {
            FTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FTimer_Tick(object sender, EventArgs e)
        {
            // Sampling happens only while the control sits on a frmMain; on any other form the
            // ticks do nothing.
            frmMain frm = FindForm() as frmMain;
            if (frm == null) return;

            for (int i = 0; i < Series.Count; i++)
            {
                FData[i].Add(frm.GetSignalValue(Series[i].Index));
                // 古いサンプルを捨てて最新 X_Num 個を残す
                while (FData[i].Count > X_Num)
                {
                    FData[i].RemoveAt(0);
                }
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // Leaves 60 px at the left for the Y labels and 160 px at the right for the legend: a
            // 620×200 control gives a 400×180 plot starting at (60,10).
            Rectangle rc = new Rectangle(MARGIN_L, MARGIN_T,
                Width - MARGIN_L - LEGEND_W, Height - MARGIN_T - MARGIN_B);
            if (rc.Width <= 0 || rc.Height <= 0) return;

            // X_Num samples span the width, so X_Num 101 on a 400 px plot gives 4 px per sample.
            // The Max guard avoids dividing by zero when X_Num is 1.
            double xStep = (double)rc.Width / Math.Max(X_Num - 1, 1);
            double yRange = Y_Max - Y_Min;

            // 目盛 (Tick が 0 以下なら目盛線なし)
            using (Pen penGrid = new Pen(Color.LightGray))
            {
                penGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                if (X_Tick > 0)
                {
                    // The lines are placed at sample positions: X_Tick 10 with X_Num 101 puts them
                    // at 40, 80, … 400 px, the last one on the right border.
                    for (int x = X_Tick; x < X_Num; x += X_Tick)
                    {
                        float px = rc.Left + (float)(x * xStep);
                        g.DrawLine(penGrid, px, rc.Top, px, rc.Bottom);
                    }
                }
                if (Y_Tick > 0)
                {
                    // Lines run from Y_Min in steps of Y_Tick while they stay within Y_Max. For 0
                    // to 100 in steps of 25 that is five lines, both borders included, each
                    // labelled at the left.
                    for (int k = 0; Y_Min + k * Y_Tick <= Y_Max; k++)
                    {
                        double v = Y_Min + k * Y_Tick;
                        float py = rc.Bottom - (float)((v - Y_Min) / yRange * rc.Height);
                        g.DrawLine(penGrid, rc.Left, py, rc.Right, py);
                        string s = v.ToString();
                        SizeF sz = g.MeasureString(s, Font);
                        g.DrawString(s, Font, Brushes.Black, rc.Left - sz.Width - 2, py - sz.Height / 2);
                    }
                }
            }
            g.DrawRectangle(Pens.Black, rc);

            // 凡例
            int ly = rc.Top;
            // Each entry takes one text line plus 4 px, with a 20 px stroke in the series colour
            // just right of the plot.
            for (int i = 0; i < Series.Count; i++)
            {
                using (Pen pen = new Pen(Color.FromArgb(Series[i].Color), 2))
                {
                    g.DrawLine(pen, rc.Right + 8, ly + Font.Height / 2, rc.Right + 28, ly + Font.Height / 2);
                }
                string s = Series[i].Name;
                if (!string.IsNullOrEmpty(Series[i].Unit)) s += " [" + Series[i].Unit + "]";
                g.DrawString(s, Font, Brushes.Black, rc.Right + 32, ly);
                ly += Font.Height + 4;
            }

            // 系列
            g.SetClip(rc);
            for (int i = 0; i < Series.Count && i < FData.Length; i++)
            {
                // DrawLines needs at least two points. The FData.Length bound covers painting
                // before Init has sized the lists.
                if (FData[i].Count < 2) continue;
                PointF[] pts = new PointF[FData[i].Count];
                for (int n = 0; n < pts.Length; n++)
                {
                    double y = (FData[i][n] - Y_Min) / yRange * rc.Height;
                    // 範囲外は枠の少し外で切る
                    y = Math.Max(-1, Math.Min(rc.Height + 1, y));
                    // Sample n always sits at n·xStep from the left, so before X_Num samples have
                    // arrived the line grows from the left edge.
                    pts[n] = new PointF(rc.Left + (float)(n * xStep), rc.Bottom - (float)y);
                }
                using (Pen pen = new Pen(Color.FromArgb(Series[i].Color), 2))
                {
                    g.DrawLines(pen, pts);
                }
            }
        }
    }
}
