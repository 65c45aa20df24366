/*
 * Drives frmFirmUpdate through loading the application and boot versions, sending a chosen file,
 * refusing a wrong password and an empty file, and reporting a product ID that is not connected.
 * The constructor sets CANLINE2_STUB_SERIALS to one serial and CANLINE2_STUB_FIRMWARE_OUT to a
 * temporary file where the sent bytes end up. It also swaps in a fresh SystemSetting.SysData.
 * Dispose closes the form, puts all three back and removes both files, so no test sees another's
 * leftovers.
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
    // frmFirmUpdate with CanLineCtrl against the stand-in device.
    public class FirmUpdateTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before the constructor body changes them, so
        /// Dispose can restore the values the environment and the shared settings had before.
        /// </summary>
        readonly string FSerials = Environment.GetEnvironmentVariable("CANLINE2_STUB_SERIALS");
        readonly string FFirmOut = Environment.GetEnvironmentVariable("CANLINE2_STUB_FIRMWARE_OUT");
        readonly SystemSetting.SystemData FSysData = SystemSetting.SysData;
        readonly string FOut = Path.Combine(Path.GetTempPath(), "cl2_firm_out.bin");
        readonly string FBin = Path.Combine(Path.GetTempPath(), "cl2_firm_test.cl2bin");
        frmFirmUpdate FFrm;

        public FirmUpdateTests()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2FW01");
            Environment.SetEnvironmentVariable("CANLINE2_STUB_FIRMWARE_OUT", FOut);
            SystemSetting.SysData = new SystemSetting.SystemData();
            // Both deletes matter because two tests judge by whether FOut exists. File.Delete does
            // nothing for a missing file.
            File.Delete(FOut);
            File.Delete(FBin);
        }

        public void Dispose()
        {
            // Null-conditional because a test can fail before Open has created the form.
            FFrm?.Close();
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", FSerials);
            Environment.SetEnvironmentVariable("CANLINE2_STUB_FIRMWARE_OUT", FFirmOut);
            SystemSetting.SysData = FSysData;
            File.Delete(FOut);
            File.Delete(FBin);
        }

        static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        // Opens the window; its Load reads the versions. Returns the messages shown meanwhile.
        List<string> Open()
        {
            FFrm = new frmFirmUpdate();
            return Modal.Run(() => FFrm.Show());
        }

        [Fact]
        public void UpdateSendsTheChosenFileAndTheDeviceHoldsIt()
        {
            byte[] data = new byte[1300];    // 512 + 512 + 276
            // A fixed seed gives the same data on every run, so a failure repeats.
            new Random(4).NextBytes(data);
            File.WriteAllBytes(FBin, data);
            Open();
            Label app = Field<Label>(FFrm, "lblAppVer"), boot = Field<Label>(FFrm, "lblBootVer");
            // Load has already filled both version labels.
            Assert.Equal("1.2.3 1.0.0", app.Text + " " + boot.Text);

            Modal.Run(() => Click(FFrm, "btnOpen_Click"), f => Modal.ChooseFile(f, FBin));
            string chosen = Field<TextBox>(FFrm, "txbFile").Text;
            Assert.Equal(FBin, chosen);
            // Cleared so the check after DownLoad proves the versions are read again once the
            // update is done.
            app.Text = boot.Text = "";
            // Behind the password check of btnStart_Click.
            FFrm.LoadFile(chosen);
            Assert.True(FFrm.DownLoad());

            // The written file must equal the input byte for byte, so no block may be dropped,
            // repeated or padded, including the short last one.
            Assert.Equal(data, File.ReadAllBytes(FOut));
            Assert.Equal("1.2.3 1.0.0", app.Text + " " + boot.Text);
            Assert.Contains("アップデート完了", Field<RichTextBox>(FFrm, "rtbInfo").Text);
        }

        // The password window answered with a wrong one stays open, and nothing reaches the device.
        // (Tests do not pass the password check.)
        [Fact]
        public void AWrongPasswordSendsNothing()
        {
            Open();
            Field<TextBox>(FFrm, "txbFile").Text = FBin;
            File.WriteAllBytes(FBin, new byte[] { 1, 2, 3 });
            bool stayedOpen = false;
            List<string> seen = Modal.Run(() => Click(FFrm, "btnStart_Click"), f =>
            {
                // Only the password prompt is answered here.
                if (!(f is frmInputPW pw)) return false;
                // Appending a digit to the expected PassWord always gives a different string, so
                // the check must fail.
                Field<TextBox>(pw, "txbPassWord").Text = pw.PassWord + "0";
                // Pressed from the message loop, so the message box it opens is answered too.
                pw.BeginInvoke((Action)(() =>
                {
                    Field<Button>(pw, "button1").PerformClick();
                    // Evaluated after the error box raised by the click has been answered. The
                    // prompt must still be visible with no result set.
                    stayedOpen = pw.Visible && pw.DialogResult == DialogResult.None;
                    if (stayedOpen) pw.Close();
                }));
                return true;
            });

            // The prompt itself is recorded with empty text, then the error box.
            Assert.Equal(new[] { "パスワード入力: ", "エラーメッセージ: パスワードが違います。" }, seen);
            Assert.True(stayedOpen);
            Assert.False(File.Exists(FOut));
        }

        [Fact]
        public void AnEmptyFileSendsNothing()
        {
            Open();
            File.WriteAllBytes(FBin, new byte[0]);
            FFrm.LoadFile(FBin);

            // DownLoad returns false and explains the refusal in rtbInfo, and no output file
            // appears.
            Assert.False(FFrm.DownLoad());
            Assert.Contains("選択されたファイルは空です。", Field<RichTextBox>(FFrm, "rtbInfo").Text);
            Assert.False(File.Exists(FOut));
        }

        [Fact]
        public void AProductIdThatIsNotConnectedGivesTheOpenError()
        {
            // With PidOpen set the form opens by ProductID, and CL2NONE is not among the serials
            // set in the constructor.
            SystemSetting.SysData.PidOpen = true;
            SystemSetting.SysData.ProductID = "CL2NONE";
            List<string> msgs = Open();

            // Exactly one message box appears, and the version label stays empty because the open
            // failed.
            Assert.Single(msgs);
            Assert.Contains("指定された製品ID(CL2NONE)は接続されていません", msgs[0]);
            Assert.Equal("", Field<Label>(FFrm, "lblAppVer").Text);
        }
    }
}
