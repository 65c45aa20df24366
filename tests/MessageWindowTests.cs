using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    // The main window's two message windows, with CAN run through the window's Run and Stop
    // against the stand-in; frames go out on CAN1 through the library the window holds and come
    // back as sent on CAN1 and received on CAN2.
    public class MessageWindowTests : IDisposable
    {
        readonly MainWindow FWin = new MainWindow();
        readonly string FLog = Path.Combine(Path.GetTempPath(), "MessageWindowTests.txt");

        public MessageWindowTests()
        {
            File.Delete(FLog);
        }

        public void Dispose()
        {
            FWin.Dispose();
            File.Delete(FLog);
        }

        // The window shown with only the message window of this grid, and running.
        frmMain Run(string grid)
        {
            frmMain f = FWin.Open(new SystemSetting.SystemData { MsgWindow1 = grid == "dGrid1", MsgWindow2 = grid == "dGrid2" });
            Assert.Empty(FWin.Call("tsbStart_Click"));
            return f;
        }

        // The rows a message window shows: CH, RX/TX, protocol, ID, DLC, data.
        string[] Rows(frmMain f, string grid)
        {
            FWin.Call("timer1_Tick");
            DataGridView g = Field<DataGridView>(f, grid);
            return Enumerable.Range(0, g.RowCount)
                .Select(r => string.Join("|", Enumerable.Range(1, 6).Select(c => g[c, r].Value))).ToArray();
        }

        // The saved lines after the header, without the time.
        string[] Saved()
        {
            string[] lines = File.ReadAllLines(FLog);
            Assert.StartsWith("Time        CH Dir Protocol   ID       DLC D0", lines[0]);
            return lines.Skip(1).Select(l => l.Substring(11)).ToArray();
        }

        // Message window 1 lists every frame in order, and Save writes them as text through
        // the progress window.
        [Fact]
        public void MessageWindow1ListsEveryFrameInOrderAndSavesThemAsText()
        {
            frmMain f = Run("dGrid1");
            FWin.Send(0x123, 0x11, 0x22);
            FWin.Send(0x18FF0001, Enumerable.Range(1, 12).Select(i => (byte)i).ToArray());
            FWin.Wait(() => FWin.Records == 4);
            FWin.Call("tsbStop_Click");

            string fd = "CAN-FD-BRS|18FF0001|12|01 02 03 04 05 06 07 08 09 0A 0B 0C";
            Assert.Equal(new[] { "1|TX|CAN|123|2|11 22", "2|RX|CAN|123|2|11 22", "1|TX|" + fd, "2|RX|" + fd }, Rows(f, "dGrid1"));
            DataGridView g = Field<DataGridView>(f, "dGrid1");
            double[] times = Enumerable.Range(0, 4).Select(r => double.Parse((string)g[0, r].Value)).ToArray();
            Assert.Equal(times.OrderBy(t => t), times);

            FWin.Call("btnSave_Click", d => Modal.ChooseFile(d, FLog));
            Assert.NotNull(Field<frmProgress>(f, "FfrmProgress"));
            FWin.Wait(() => Field<frmProgress>(f, "FfrmProgress") == null);
            Assert.True(Field<Timer>(f, "timer1").Enabled);
            fd = "CAN-FD-BRS 18FF0001 12  01 02 03 04 05 06 07 08 09 0A 0B 0C";
            Assert.Equal(new[] { " 1  TX  CAN             123  2  11 22", " 2  RX  CAN             123  2  11 22",
                " 1  TX  " + fd, " 2  RX  " + fd }, Saved());
        }

        // Message window 2 shows the latest frame of each ID and channel, and saves them.
        [Fact]
        public void MessageWindow2ShowsTheLatestFramePerIdAndChannelAndSavesThem()
        {
            frmMain f = Run("dGrid2");
            FWin.Send(0x200, 0xAA);
            FWin.Send(0x123, 0x01);
            FWin.Send(0x123, 0x02);
            FWin.Wait(() => FWin.Records == 6);
            FWin.Call("tsbStop_Click");

            string[] rows = { "1|TX|CAN|123|1|02", "1|TX|CAN|200|1|AA", "2|RX|CAN|123|1|02", "2|RX|CAN|200|1|AA" };
            Assert.Equal(rows, Rows(f, "dGrid2"));

            Assert.Equal(new[] { "通知メッセージ: [" + FLog + "]\r\nを作成しました。" },
                FWin.Call("btnSave2_Click", d => Modal.ChooseFile(d, FLog)).Skip(1));
            Assert.Equal(new[] { " 1  TX  CAN             123  1  02", " 1  TX  CAN             200  1  AA",
                " 2  RX  CAN             123  1  02", " 2  RX  CAN             200  1  AA" }, Saved().OrderBy(l => l));
        }

        // The highest value a user can scroll to shows the last row.
        [Theory]
        [InlineData("dGrid1", "vScrollBar1")]
        [InlineData("dGrid2", "vScrollBar2")]
        public void TheScrollBarReachesTheLastRow(string grid, string bar)
        {
            frmMain f = Run(grid);
            for (uint id = 0x100; id < 0x10A; id++) FWin.Send(id, 1);
            FWin.Wait(() => FWin.Records == 20);
            FWin.Call("tsbStop_Click");
            Rows(f, grid);

            VScrollBar sb = Field<VScrollBar>(f, bar);
            sb.Value = sb.Maximum - sb.LargeChange + 1;
            Assert.Equal("2|RX|CAN|109|1|01", Rows(f, grid).Last());
        }

        // Pause holds the rows shown while frames come in, Resume shows them, Clear empties the window.
        [Theory]
        [InlineData("dGrid1", "btnPause_Click", "btnResume_Click", "btnClear_Click")]
        [InlineData("dGrid2", "btnPause2_Click", "btnResume2_Click", "btnClear2_Click")]
        public void PauseHoldsTheRowsResumeShowsThemAndClearEmpties(string grid, string pause, string resume, string clear)
        {
            frmMain f = Run(grid);
            FWin.Send(0x100, 1);
            FWin.Wait(() => FWin.Records == 2);
            string[] before = Rows(f, grid);
            Assert.Equal(2, before.Length);

            FWin.Call(pause);
            FWin.Send(0x101, 2);
            FWin.Wait(() => FWin.Records == 4);
            Assert.Equal(before, Rows(f, grid));
            FWin.Call(resume);
            Assert.Equal(4, Rows(f, grid).Length);
            Assert.Empty(FWin.Call(clear));
            Assert.Empty(Rows(f, grid));
        }
    }
}
