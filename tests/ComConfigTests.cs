/*
 * Tests frmComConfig, the dialog that edits the two CAN channel configurations of a project. The
 * first test checks what the checkboxes and combo boxes show from CanConfig and what OK writes
 * back. The theory checks that choosing a first rate (Rate1) or second rate (Rate2) outside the
 * window the other allows moves the other combo to the nearest bound and reports this in one
 * message box. Private handlers are reached by reflection through Call. Message boxes that open
 * meanwhile are collected by Modal.Run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;
using static CanLine2_NET.CLN2;

namespace CanLine2.Tests
{
    public class ComConfigTests
    {
        /// <summary>
        /// Passes the given sender, so a shared handler can tell which combo fired.
        /// </summary>
        static void Call(object o, string handler, object sender)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void ShowsTheSettingsAndOkWritesThemBack()
        {
            CanLineProj prj = new CanLineProj();
            prj.CanConfig[0].Terminator = CAN_TERM.ON;
            prj.CanConfig[0].Mode = CAN_MODE.SILENT;
            prj.CanConfig[0].BaudRate1 = CAN_RATE1._250K;
            prj.CanConfig[0].SamplePoint1 = CAN_SP._60Per;
            prj.CanConfig[0].BaudRate2 = CAN_RATE2._2M;
            prj.CanConfig[0].SamplePoint2 = CAN_SP._70Per;
            string shown = null;
            bool sp2Visible = true;
            DialogResult result = DialogResult.None;

            // As the main window opens it.
            frmComConfig dlg = new frmComConfig(ref prj);
            Modal.Run(() => result = dlg.ShowDialog(), f =>
            {
                shown = string.Join(",", Field<CheckBox>(f, "chkCan1Term").Checked, Field<CheckBox>(f, "chkCan2Term").Checked,
                    Field<ComboBox>(f, "cmbCan1Rate1").Text, Field<ComboBox>(f, "cmbCan1SP1").Text, Field<ComboBox>(f, "cmbCan1Rate2").Text,
                    Field<ComboBox>(f, "cmbCan1SP2").Text, Field<ComboBox>(f, "cmbCan1SP2_2").Text, Field<ComboBox>(f, "cmbCan1Mode").Text,
                    Field<ComboBox>(f, "cmbCan2Rate1").Text, Field<ComboBox>(f, "cmbCan2Rate2").Text, Field<ComboBox>(f, "cmbCan2Mode").Text);
                // CAN2 at 5M: its sample point is picked from the 5M list, which stands in for the other.
                Field<CheckBox>(f, "chkCan1Term").Checked = false;
                // Selecting by the enum value assumes the combo items follow the CAN_RATE2 order.
                Field<ComboBox>(f, "cmbCan2Rate2").SelectedIndex = (int)CAN_RATE2._5M;
                // Read right after the rate change, so it captures the effect of that selection
                // alone.
                sp2Visible = Field<ComboBox>(f, "cmbCan2SP2").Visible;
                Field<ComboBox>(f, "cmbCan2SP2_2").SelectedIndex = 0;
                Field<ComboBox>(f, "cmbCan2Mode").SelectedIndex = 0;
                Field<Button>(f, "button1").PerformClick();
                return true;
            });

            // Channel 1 shows the values set above: _250K as 250k, _60Per as 60%, _2M with _70Per,
            // and SILENT as Silent. Its second sample-point list shows 68.8%. Channel 2 shows its
            // defaults: terminator off, 1M, 4M and Normal.
            Assert.Equal("True,False,250k,60%,2M,70%,68.8%,Silent,1M,4M,Normal", shown);
            Assert.False(sp2Visible);
            Assert.Equal(DialogResult.OK, result);
            Assert.True(prj.Edited);
            CAN_CONFIG c0 = prj.CanConfig[0], c1 = prj.CanConfig[1];
            // On channel 1 only the terminator changed, so everything else must come back
            // unchanged.
            Assert.Equal(new object[] { CAN_TERM.OFF, CAN_MODE.SILENT, CAN_RATE1._250K, CAN_SP._60Per, CAN_RATE2._2M, CAN_SP._70Per },
                new object[] { c0.Terminator, c0.Mode, c0.BaudRate1, c0.SamplePoint1, c0.BaudRate2, c0.SamplePoint2 });
            // Index 0 of channel 2's mode list gives SILENT, and index 0 of its 5M sample-point
            // list gives _60Per. BaudRate1 _1M and SamplePoint1 _80Per are untouched defaults.
            Assert.Equal(new object[] { CAN_TERM.OFF, CAN_MODE.SILENT, CAN_RATE1._1M, CAN_SP._80Per, CAN_RATE2._5M, CAN_SP._60Per },
                new object[] { c1.Terminator, c1.Mode, c1.BaudRate1, c1.SamplePoint1, c1.BaudRate2, c1.SamplePoint2 });
        }

        // A pick outside the allowed window moves the other rate to the nearest bound and says so.
        [Theory]
        [InlineData(0, "Rate1", 3, 2, 3, "調停フィールド1Mbps選択時のデータフィールド下限速度は1Mbpsです。\r\nデータフィールド通信速度を下限値に自動調整します。")]
        [InlineData(1, "Rate1", 0, 5, 4, "調停フィールド125kbps選択時のデータフィールド上限速度は2Mbpsです。\r\nデータフィールド通信速度を上限値に自動調整します。")]
        [InlineData(0, "Rate2", 6, 1, 2, "データフィールド5Mbps選択時の調停フィールド下限速度は500kbpsです。\r\n調停フィールド通信速度を下限値に自動調整します。")]
        [InlineData(1, "Rate2", 0, 3, 0, "データフィールド125kbps選択時の調停フィールド上限速度は125kbpsです。\r\n調停フィールド通信速度を上限値に自動調整します。")]
        [InlineData(0, "Rate1", 2, 4, 4, null)]
        public void PickOutsideTheWindowAdjustsTheOtherRate(int ch, string picked, int pick, int other, int expected, string message)
        {
            // Each row gives the channel, the combo picked, its new index, the other combo's
            // starting index, the index the other combo must end at, and the expected message.
            // First row: channel 1 picks Rate1 index 3 while Rate2 is at 2, so Rate2 is raised to
            // its lower bound, index 3. Last row: the pick stays inside the window, so nothing
            // moves and no message appears.
            CanLineProj prj = new CanLineProj();
            frmComConfig frm = new frmComConfig(ref prj);
            // Shown modelessly, so the handler runs on a live form without a modal loop. Closed in
            // finally.
            frm.Show();
            try
            {
                string otherName = picked == "Rate1" ? "Rate2" : "Rate1";
                ComboBox cmbPicked = Field<ComboBox>(frm, "cmbCan" + (ch + 1) + picked);
                ComboBox cmbOther = Field<ComboBox>(frm, "cmbCan" + (ch + 1) + otherName);
                // Set first, so the picked rate is judged against a known starting rate.
                cmbOther.SelectedIndex = other;
                // SelectionChangeCommitted is not raised when SelectedIndex is set in code, so the
                // handler is invoked explicitly below.
                cmbPicked.SelectedIndex = pick;
                // The CAN1 handler is called even for channel 2. The expected results show that it
                // finds the channel from the sender.
                List<string> seen = Modal.Run(() => Call(frm, "cmbCan1" + picked + "_SelectionChangeCommitted", cmbPicked));

                Assert.Equal(expected, cmbOther.SelectedIndex);
                // The expected entry is the message-box title followed by the text. A pick that
                // stays in range must give an empty list.
                Assert.Equal(message == null ? new string[0] : new[] { "通信速度の自動調整: " + message }, seen);
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
