using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    public class GraphTests
    {
        // Job "graphs": a graph set in the project is built by LoadGraphLogConfig, samples its
        // signal through frmMain.GetSignalValue while running, and draws only the last X_Num samples.
        [Fact]
        public void GraphDrawsTheLastSamplesOfItsSignal()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                w.Prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Speed", ID = 0x100, BitSize = 8,
                    Endian = 1, Scale = 1, Unit = "km/h", Min = "", Max = "" });
                w.Prj.GraphInfo.X_Num = 3;
                CanLineProj._GRAPH gr = w.Prj.GraphInfo.Graph[0];
                gr.Display = true; gr.Y_Min = 0; gr.Y_Max = 100; gr.Y_Tick = 10;
                gr.Signal.Add(new CanLineProj.GRAPH_SIGNAL { CH = 0, Name = "Speed", Color = Color.Red.ToArgb() });
                w.Call("LoadGraphLogConfig");

                ucGraph g = w.Get<ucGraph[]>("FucGraph")[0];
                object mon = w.Get<IList>("FlstMonSignal")[0];
                FieldInfo value = mon.GetType().GetField("Value", Any);
                MethodInfo tick = typeof(ucGraph).GetMethod("FTimer_Tick", Any);
                g.Start();
                // 90 first, then X_Num samples of 50: the 90 must have scrolled out.
                foreach (double v in new[] { 90.0, 50, 50, 50 })
                {
                    value.SetValue(mon, v);
                    tick.Invoke(g, new object[] { null, EventArgs.Empty });
                }
                g.Stop();

                Bitmap bmp = new Bitmap(g.Width, g.Height);
                g.DrawToBitmap(bmp, new Rectangle(0, 0, g.Width, g.Height));
                int top = int.MaxValue;
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width / 2; x++)     // left half: plot, not legend
                        if (bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) top = Math.Min(top, y);
                // The line is drawn at mid height (50 of 0..100), with nothing above it.
                Assert.InRange(top, bmp.Height / 3, bmp.Height * 2 / 3);
            }
        }
    }
}
