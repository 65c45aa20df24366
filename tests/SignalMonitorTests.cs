using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;

namespace CanLine2.Tests
{
    // Jobs "signal monitor" and "signal log": CAN1 sends the frame of a signal that CAN2 receives.
    public class SignalMonitorTests
    {
        // Speed: 16 bits from bit 0 (Intel), 0.25 km/h a bit; 90 01 is 400, 100 km/h.
        internal static CanLineProj.SIGNAL_INFO Speed()
        {
            return new CanLineProj.SIGNAL_INFO { Name = "Speed", ID = 0x123, BitSize = 16, Endian = 1, Scale = 0.25,
                Unit = "km/h", Min = "", Max = "", Comment = "" };
        }

        // CAN1 row 0 sends the Speed frame (100 km/h) every 20 ms when enabled.
        internal static void SpeedFrame(CanLineProj prj, bool interval)
        {
            prj.CanSend[0, 0].ID = 0x123;
            prj.CanSend[0, 0].Data[0] = 0x90;
            prj.CanSend[0, 0].Data[1] = 0x01;
            prj.CanSend[0, 0].Interval = interval;
            prj.CanSend[0, 0].Time = 20;
        }

        [Fact]
        public void MonitorShowsTheDecodedValueOfTheSignalCan2Receives()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                // Rpm is only graphed, so it comes before Speed in the decoded signals: the monitor's
                // row must still show Speed.
                w.Prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Rpm", ID = 0x200, BitSize = 8, Endian = 1, Scale = 1,
                    Unit = "rpm", Min = "", Max = "", Comment = "" });
                w.Prj.Signals[1].Add(Speed());
                w.Prj.GraphInfo.Graph[0].Display = true;
                w.Prj.GraphInfo.Graph[0].Signal.Add(new CanLineProj.GRAPH_SIGNAL { CH = 0, Name = "Rpm", Color = Color.Red.ToArgb() });
                w.Prj.MonInfo.Enable = true;
                w.Prj.MonInfo.Signal.Add(new CanLineProj.LOG_SIGNAL { CH = 1, Name = "Speed" });
                SpeedFrame(w.Prj, false);
                w.Call("LoadProject");
                w.Run();

                w.Click("dgvSendFrame1", 1, 0);

                DataGridView mon = w.Get<DataGridView>("dGridSignal");
                Assert.True(w.Wait(() => Equals(mon[2, 0].Value, 100.0)));
                Assert.Equal(new object[] { 2, "Speed", 100.0, "km/h" }, Enumerable.Range(0, 4).Select(c => mon[c, 0].Value));
                Assert.Empty(w.Seen);
            }
        }

        [Fact]
        public void StopWritesTheSignalLogWithOneRowEveryLogRate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SignalMonitorTests_log");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            try
            {
                byte[] posi, msg;
                using (MainWindow w = new MainWindow())
                {
                    w.Open();
                    w.Prj.Signals[1].Add(Speed());
                    w.Prj.LogInfo.Enable = true;
                    w.Prj.LogInfo.LogRate = 100;
                    w.Prj.LogInfo.LogDir = dir;
                    w.Prj.LogInfo.Signal.Add(new CanLineProj.LOG_SIGNAL { CH = 1, Name = "Speed" });
                    SpeedFrame(w.Prj, true);
                    w.Call("LoadProject");
                    w.Run();
                    w.Call("btnIntevalStart1_Click", sender: w.Get<Button>("btnIntervalStart1"));
                    // About half a second: 25 frames sent by CAN1 and received by CAN2.
                    Assert.True(w.Wait(() => w.Records >= 50));

                    w.Call("tsbStop_Click");
                    Assert.True(w.Wait(() => w.Get<object>("FfrmProgress") == null));
                    Assert.Empty(w.Seen);
                    posi = w.Get<MemoryStream>("FMemStmPosi").ToArray();
                    msg = w.Get<MemoryStream>("FMemStmMsg").ToArray();
                }

                string[] lines = File.ReadAllLines(Directory.GetFiles(dir, "SignalLog_*.csv").Single());
                Assert.Equal("Time[ms],Speed[km/h]", lines[0]);
                // One row for every 100 ms (1000 time stamp units) from the first frame to the last.
                uint first = BitConverter.ToUInt32(msg, 1);
                uint last = BitConverter.ToUInt32(msg, (int)BitConverter.ToInt64(posi, posi.Length - 9) + 1);
                Assert.Equal((int)((last - first) / 1000), lines.Length - 1);
                Assert.True(lines.Length > 3);
                for (int i = 1; i < lines.Length; i++) Assert.Equal((i - 1) * 100 + ",100", lines[i]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // With logging on, Run needs the log folder: unset or missing, it says so and does not start.
        [Theory]
        [InlineData("", "Log保存フォルダが指定されていません。")]
        [InlineData("SignalMonitorTests_none", "指定したLog保存フォルダが存在しません。")]
        public void RunWithLoggingNeedsTheLogFolder(string dir, string message)
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                w.Prj.LogInfo.Enable = true;
                w.Prj.LogInfo.LogDir = dir == "" ? "" : Path.Combine(Path.GetTempPath(), dir);
                Assert.Contains(message, w.Call("tsbStart_Click").Single());
                Assert.Null(w.Get<Thread>("FThread"));
            }
        }
    }
}
