/*
 * Tests frmGraphConfig, which edits the log, monitor and three graph settings of a project.
 * Project gives signals on both channels plus one graph signal and one log signal, so the dialog
 * starts with existing choices. The first test adds signals through btnLog_Click, whose target
 * follows the selected tab of tabControl_LG, and of tabControl_G for graphs. The theory checks the
 * validation in btnSave_Click, which must stop before anything is written back and must show the
 * tab of the refused entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    public class GraphConfigTests
    {
        static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        static CanLineProj Project()
        {
            CanLineProj prj = new CanLineProj();
            // IDs appear in the grid as hex without a prefix: 0x123 shows as 123 and 0x18FF0001 as
            // 18FF0001.
            prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "A", IdType = 0, ID = 0x123, Unit = "V", Comment = "a" });
            prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "B", IdType = 1, ID = 0x18FF0001, Unit = "", Comment = "" });
            prj.Signals[1].Add(new CanLineProj.SIGNAL_INFO { Name = "C", IdType = 0, ID = 0x7FF, Unit = "A", Comment = "c" });
            prj.GraphInfo.Graph[1].Display = true;
            // An explicit colour with full alpha, which must come back unchanged after save.
            prj.GraphInfo.Graph[1].Signal.Add(new CanLineProj.GRAPH_SIGNAL { CH = 0, Name = "A", Color = unchecked((int)0xFF102030) });
            prj.LogInfo.Signal.Add(new CanLineProj.LOG_SIGNAL { CH = 0, Name = "A" });
            // An existing folder, so saving with the log on passes the folder check.
            prj.LogInfo.LogDir = Path.GetTempPath();
            return prj;
        }

        /// <summary>
        /// Clears first so that only the listed rows are selected.
        /// </summary>
        static void SelectRows(DataGridView grid, params int[] rows)
        {
            grid.ClearSelection();
            foreach (int r in rows) grid.Rows[r].Selected = true;
        }

        [Fact]
        public void SignalsAddedFromTheListsAndOkWritesThemBack()
        {
            CanLineProj prj = Project();
            string shown = null;
            DialogResult result = DialogResult.None;

            // As the main window opens it, on the Graph tab.
            frmGraphConfig dlg = new frmGraphConfig(ref prj);
            // TabNo is reflected in tabControl_LG.SelectedIndex, which the first shown value
            // checks.
            dlg.TabNo = 2;
            Modal.Run(() => result = dlg.ShowDialog(), f =>
            {
                TabControl lg = Field<TabControl>(f, "tabControl_LG");
                TabControl s = Field<TabControl>(f, "tabControl_S");
                DataGridView s1 = Field<DataGridView>(f, "dGrid_S1");
                shown = lg.SelectedIndex + "," + s1[2, 0].Value + "," + s1[2, 1].Value + ","
                    + Field<DataGridView>(f, "dGrid_G2")[2, 0].Value + "," + Field<CheckBox>(f, "chkDisplay2").Checked;

                // A and B of CAN1 to the log (A is there already) and to the monitor.
                SelectRows(s1, 1, 0);
                // Rows were selected B first, yet both lists end A then B. A was already in the
                // log and is not added twice.
                lg.SelectedTab = Field<TabPage>(f, "tabPageLog");
                Call(f, "btnLog_Click");
                lg.SelectedTab = Field<TabPage>(f, "tabPageMon");
                // The same button adds to the monitor once its tab is selected.
                Call(f, "btnLog_Click");
                // C of CAN2 to graph 3.
                lg.SelectedTab = Field<TabPage>(f, "tabPageGraph1");
                // Graph index 2 is graph 3. CAN2's signals are on tab 1 of tabControl_S.
                Field<TabControl>(f, "tabControl_G").SelectedIndex = 2;
                s.SelectedIndex = 1;
                SelectRows(Field<DataGridView>(f, "dGrid_S2"), 0);
                Call(f, "btnLog_Click");

                Field<CheckBox>(f, "chkDisplay3").Checked = true;
                Field<TextBox>(f, "txbY_Min3").Text = "-5";
                Field<TextBox>(f, "txbX_Rate").Text = "250";
                Field<CheckBox>(f, "chkLog").Checked = true;
                Field<Button>(f, "btnSave").PerformClick();
                return true;
            });

            Assert.Equal("2,123,18FF0001,A,True", shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.True(prj.Edited);
            Assert.Equal(new[] { "0A", "0B" }, prj.LogInfo.Signal.Select(x => x.CH + x.Name));
            Assert.Equal(new[] { "0A", "0B" }, prj.MonInfo.Signal.Select(x => x.CH + x.Name));
            Assert.Equal(new[] { "1C" }, prj.GraphInfo.Graph[2].Signal.Select(x => x.CH + x.Name));
            // A newly added graph signal gets a colour whose top byte is 255.
            Assert.Equal(255, prj.GraphInfo.Graph[2].Signal[0].Color >> 24 & 0xFF);
            Assert.Equal(unchecked((int)0xFF102030), prj.GraphInfo.Graph[1].Signal[0].Color);
            Assert.True(prj.GraphInfo.Graph[2].Display);
            Assert.Equal(-5, prj.GraphInfo.Graph[2].Y_Min);
            Assert.Equal(250, prj.GraphInfo.X_Rate);
            Assert.True(prj.LogInfo.Enable);
            // The folder is stored trimmed. The theory's last row checks this with surrounding
            // spaces.
            Assert.Equal(Path.GetTempPath().Trim(), prj.LogInfo.LogDir);
        }

        // A refused entry shows its tab (for a Y range: the Graph tab and that graph's tab) and
        // leaves the project as it was; a hidden graph and a log that is off are not checked.
        [Theory]
        [InlineData(true, "", 0, true, "0", "100", "Log保存フォルダが指定されていません。", 0)]
        [InlineData(true, "/no/such/dir", 0, true, "0", "100", "指定したLog保存フォルダが存在しません。", 0)]
        [InlineData(false, "", 2, true, "x", "100", "Y軸最小値に適切な数値が入力されていません。", 2)]
        [InlineData(false, "", 0, true, "0", "", "Y軸最大値に適切な数値が入力されていません。", 2)]
        [InlineData(false, "", 1, true, "5", "5", "Y軸最大値がY軸最小値より大きくなるように入力して下さい。", 2)]
        [InlineData(false, " /no/such/dir ", 2, false, "x", "y", null, 0)]
        public void ChecksTheLogFolderAndTheYRanges(bool log, string dir, int g, bool display, string min, string max, string message, int tab)
        {
            // Each row gives the log switch, the folder text, graph index g, its display switch, Y
            // min, Y max, the expected message and the tab expected afterwards. Fifth row: graph
            // index 1 with min 5 and max 5 is refused because max must exceed min, so tab 2 and
            // graph tab 1 are shown.
            CanLineProj prj = Project();
            frmGraphConfig frm = new frmGraphConfig(ref prj);
            frm.Show();
            try
            {
                TabControl lg = Field<TabControl>(frm, "tabControl_LG");
                TabControl tg = Field<TabControl>(frm, "tabControl_G");
                // Starting on tab 1 makes a switch to tab 0 or tab 2 visible.
                lg.SelectedIndex = 1;
                // Picks a graph tab other than g, for example g = 2 gives 0, so a switch back to g
                // can be seen.
                tg.SelectedIndex = (g + 1) % 3;
                Field<CheckBox>(frm, "chkLog").Checked = log;
                Field<TextBox>(frm, "txbLogDir").Text = dir;
                Field<CheckBox>(frm, "chkDisplay" + (g + 1)).Checked = display;
                Field<TextBox>(frm, "txbY_Min" + (g + 1)).Text = min;
                Field<TextBox>(frm, "txbY_Max" + (g + 1)).Text = max;
                List<string> seen = Modal.Run(() => Call(frm, "btnSave_Click"));

                // Last row: the log is off and the graph is hidden, so a bad folder and bad Y text
                // pass. The folder is still stored trimmed, and the hidden graph keeps 0 to 100.
                if (message == null)
                {
                    Assert.Empty(seen);
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                    Assert.Equal("/no/such/dir", prj.LogInfo.LogDir);
                    Assert.Equal(new[] { 0.0, 100 }, new[] { prj.GraphInfo.Graph[g].Y_Min, prj.GraphInfo.Graph[g].Y_Max });
                    return;
                }
                Assert.Equal(new[] { "エラーメッセージ: " + message }, seen);
                Assert.Equal(tab, lg.SelectedIndex);
                if (tab == 2) Assert.Equal(g, tg.SelectedIndex);
                Assert.Equal(DialogResult.None, frm.DialogResult);
                // Graph 3 was off in Project. After a refusal it must still be off, even where
                // this row turned its display on.
                Assert.False(prj.Edited);
                Assert.False(prj.GraphInfo.Graph[2].Display);
            }
            finally
            {
                frm.Dispose();   // Close would validate the Y boxes left wrong (a message box)
            }
        }
    }
}
