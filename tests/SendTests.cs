using System.Linq;
using System.Windows.Forms;
using CanLine2_NET;
using CanLine2Pc;
using Xunit;

namespace CanLine2.Tests
{
    // Jobs "send one frame", "interval and schedule sending" and "send signals": frmMain's send
    // window against the stand-in, where CAN1 and CAN2 are on one bus.
    public class SendTests
    {
        static void Frame(CanLineProj prj, int ch, int row, uint id, bool enable, byte d0 = 0)
        {
            prj.CanSend[ch, row].ID = id;
            prj.CanSend[ch, row].Data[0] = d0;
            prj.CanSend[ch, row].Interval = enable;
            prj.CanSend[ch, row].Time = 10;
        }

        // Waits (at most 3 s) until no frame has come in for a while, and returns how many there are.
        static int Settled(MainWindow w)
        {
            int n = -1;
            for (int i = 0; i < 20 && n != w.Records; i++)
            {
                n = w.Records;
                w.Wait(() => false, 150);
            }
            return w.Records;
        }

        [Fact]
        public void SendButtonSendsOneFrameAndIsRefusedOffBusAndInSilentMode()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                w.Prj.CanConfig[0].Mode = CLN2.CAN_MODE.SILENT;
                Frame(w.Prj, 1, 0, 0x321, false, 0x5A);
                w.Call("LoadProject");

                Assert.Contains("オフバスでは送信できません", w.Click("dgvSendFrame2", 1, 0).Single());
                w.Run();
                Assert.Contains("サイレントモードでは送信できません", w.Click("dgvSendFrame1", 1, 0).Single());
                Assert.Empty(w.Click("dgvSendFrame2", 1, 0));

                // Only CAN2's frame: sent by CAN2, received by CAN1 (silent, but listening).
                Assert.True(w.Wait(() => w.Latest(0x321, 0) != null));
                Assert.Equal(2, Settled(w));
                Assert.Equal(CLN2.CAN_RX_MSG_TYPE.CAN1_RECEIVED, w.Latest(0x321, 0).Type);
                Assert.Equal(0x5A, w.Latest(0x321, 0).Data[0]);
            }
        }

        [Fact]
        public void IntervalSendsTheEnabledRowsUntilStopAndAScheduleUnlocksTheGridWhenItEnds()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                Frame(w.Prj, 0, 0, 0x100, true);
                Frame(w.Prj, 0, 1, 0x101, false);
                Frame(w.Prj, 0, 2, 0x102, true);
                w.Call("LoadProject");
                w.Run();
                DataGridView g = w.Get<DataGridView>("dgvSendFrame1");
                Button start = w.Get<Button>("btnIntervalStart1");

                w.Call("btnIntevalStart1_Click", sender: start);
                Assert.Equal(new object[] { "Update", "Send", "Update" }, Enumerable.Range(0, 3).Select(r => g[1, r].Value));
                Assert.True(g.Columns[2].ReadOnly);
                Assert.True(w.Wait(() => w.Records >= 20));
                w.Call("btnIntevalStop1_Click", sender: w.Get<Button>("btnIntervalStop1"));
                Assert.Equal("Send", g[1, 0].Value);
                Assert.False(g.Columns[2].ReadOnly);
                Assert.NotNull(w.Latest(0x102, 1));
                Assert.Null(w.Latest(0x101, 1));
                int stopped = Settled(w);

                // Schedule: rows 0 and 2, three times; the window's timer unlocks the grid at the end.
                w.Get<RadioButton>("rdoSchedule1").Checked = true;
                w.Get<TextBox>("txbRepeCount1").Text = "3";
                w.Call("btnIntevalStart1_Click", sender: start);
                Assert.Equal("Update", g[1, 0].Value);
                Assert.True(w.Wait(() => "Send".Equals(g[1, 0].Value)));
                Assert.False(g.Columns[2].ReadOnly);
                Assert.True(w.Wait(() => start.Enabled));
                // 6 frames, each sent by CAN1 and received by CAN2.
                Assert.Equal(stopped + 12, Settled(w));
                Assert.Empty(w.Seen);
            }
        }

        [Fact]
        public void SignalValuesWriteTheFrameDataAndGoOutWhileTheChannelSends()
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                w.Prj.Signals[0].Add(SignalMonitorTests.Speed());
                w.Prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Temp", ID = 0x124, BitSize = 8, Endian = 1, Scale = 1,
                    Offset = -40, Unit = "degC", Min = "", Max = "", Comment = "" });
                Frame(w.Prj, 0, 0, 0x123, true);
                Frame(w.Prj, 0, 1, 0x124, false);
                w.Call("LoadProject");
                w.Get<TabControl>("tabSendType").SelectedIndex = 1;
                DataGridView s = w.Get<DataGridView>("dgvSendSignal");
                DataGridView g = w.Get<DataGridView>("dgvSendFrame1");
                Assert.Equal(new object[] { "Speed", "Temp" }, new[] { s[3, 0].Value, s[3, 1].Value });

                // Off bus, Update only writes the frame's data: 100 km/h is 400 (90 01).
                s[4, 0].Value = "100";
                w.Click("dgvSendSignal", 6, 0);
                Assert.Equal(new object[] { "90", "01" }, new[] { g[9, 0].Value, g[10, 0].Value });

                // While CAN1 sends row 0, Down (step 5) changes what CAN2 receives: 95 km/h is 380 (7C 01).
                w.Run();
                w.Call("btnIntevalStart1_Click", sender: w.Get<Button>("btnIntervalStart1"));
                s[9, 0].Value = "5";
                w.Click("dgvSendSignal", 7, 0);
                Assert.Equal(95m, s[4, 0].Value);
                Assert.True(w.Wait(() => w.Latest(0x123, 1)?.Data[0] == 0x7C));

                // Update Rows writes every selected row: 110 km/h is 440 (B8 01), Temp 60 is 100 (64);
                // row 1 is not enabled, so only row 0 goes out.
                s[4, 0].Value = "110";
                s[4, 1].Value = "60";
                s.CurrentCell = s[4, 1];
                s[4, 0].Selected = true;
                w.Call("btnUpdateRows_Click");
                Assert.Equal(new object[] { "B8", "64" }, new[] { g[9, 0].Value, g[9, 1].Value });
                Assert.True(w.Wait(() => w.Latest(0x123, 1)?.Data[0] == 0xB8));
                Assert.Null(w.Latest(0x124, 1));

                // Signal Details shows the current row's signal, read-only.
                w.Call("btnSignalDetails_Click");
                frmEditSignal details = w.Get<frmEditSignal>("FfrmEditSignal");
                Assert.True(details.Visible && details.ReadOnly);
                Assert.Equal("Temp", details.Controls.OfType<TextBox>().First(t => t.Name == "txtName").Text);
                Assert.True(details.Controls.OfType<TextBox>().All(t => t.ReadOnly));
                Assert.Empty(w.Seen);
            }
        }

        // The interval Start refuses without an enabled row (the message names the send type) and
        // on a silent channel; nothing is sent then.
        [Theory]
        [InlineData(false, false, "Interval Enableにチェックが入っていません。")]
        [InlineData(false, true, "Schedule Enableにチェックが入っていません。")]
        [InlineData(true, false, "サイレントモードでは送信できません")]
        public void IntervalStartIsRefusedWithoutAnEnabledRowAndInSilentMode(bool silent, bool schedule, string message)
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                if (silent) w.Prj.CanConfig[0].Mode = CLN2.CAN_MODE.SILENT;
                w.Prj.CanSendType[0] = schedule ? 1 : 0;
                Frame(w.Prj, 0, 0, 0x100, silent);
                w.Call("LoadProject");
                w.Run();
                Assert.Contains(message, w.Call("btnIntevalStart1_Click", sender: w.Get<Button>("btnIntervalStart1")).Single());
                Assert.Equal("Send", w.Get<DataGridView>("dgvSendFrame1")[1, 0].Value);
                Assert.Equal(0, Settled(w));
            }
        }

        // Up and Down keep the value within the signal's range: Speed is 0 .. 16383.75 (FF FF).
        [Theory]
        [InlineData(8, "16383", 16383.75, "FF")]
        [InlineData(7, "0.5", 0, "00")]
        public void StepsStayWithinTheSignalsRange(int button, string value, double expected, string data)
        {
            using (MainWindow w = new MainWindow())
            {
                w.Open();
                w.Prj.Signals[0].Add(SignalMonitorTests.Speed());
                Frame(w.Prj, 0, 0, 0x123, false);
                w.Call("LoadProject");
                w.Get<TabControl>("tabSendType").SelectedIndex = 1;
                DataGridView s = w.Get<DataGridView>("dgvSendSignal");
                s[4, 0].Value = value;
                w.Click("dgvSendSignal", button, 0);
                Assert.Equal((decimal)expected, s[4, 0].Value);
                DataGridView g = w.Get<DataGridView>("dgvSendFrame1");
                Assert.Equal(new object[] { data, data }, new[] { g[9, 0].Value, g[10, 0].Value });
            }
        }
    }
}
