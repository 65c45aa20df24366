using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CanLine2_NET;
using CanLine2Pc;
using Xunit;

namespace CanLine2.Tests
{
    // System settings (frmSystem + SystemSetting), About and the progress window.
    public class SystemTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        readonly string FSerials = Environment.GetEnvironmentVariable("CANLINE2_STUB_SERIALS");
        readonly SystemSetting.SystemData FSysData = SystemSetting.SysData;
        // The settings file is the real one: it is saved here and put back in Dispose.
        readonly string FFile = (string)typeof(SystemSetting).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        readonly byte[] FSaved;

        public SystemTests()
        {
            FSaved = File.Exists(FFile) ? File.ReadAllBytes(FFile) : null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", FSerials);
            SystemSetting.SysData = FSysData;
            if (FSaved != null) File.WriteAllBytes(FFile, FSaved);
            else if (File.Exists(FFile)) File.Delete(FFile);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        // Settings -> System as the main window runs it: the dialog gets the stored values, and after
        // OK they are stored and saved.
        static DialogResult MenuSystem(Func<Form, bool> answer)
        {
            CLN2 clctr = new CLN2();
            frmSystem frm = new frmSystem(ref clctr);
            frm.PidOpen = SystemSetting.SysData.PidOpen;
            frm.ProductID = SystemSetting.SysData.ProductID;
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = frm.ShowDialog(), answer);
            if (result == DialogResult.OK)
            {
                SystemSetting.SysData.PidOpen = frm.PidOpen;
                SystemSetting.SysData.ProductID = frm.ProductID;
                SystemSetting.SaveToFile();
            }
            return result;
        }

        [Fact]
        public void BothProductIdsAreOfferedAndTheChoiceIsReadBackAtTheNextLoad()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2SYS1,CL2SYS2");
            SystemSetting.SysData = new SystemSetting.SystemData();
            string[] offered = null;
            DialogResult result = MenuSystem(f =>
            {
                ComboBox cmb = Field<ComboBox>(f, "cmbProductID");
                offered = cmb.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Field<CheckBox>(f, "chkPidOpen").Checked = true;
                cmb.SelectedIndex = 1;
                Field<Button>(f, "button1").PerformClick();
                return true;
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "CL2SYS1", "CL2SYS2" }, offered);
            SystemSetting.SysData = new SystemSetting.SystemData();
            SystemSetting.LoadFromFile();
            Assert.True(SystemSetting.SysData.PidOpen);
            Assert.Equal("CL2SYS2", SystemSetting.SysData.ProductID);
        }

        [Fact]
        public void WithNoDeviceTheListIsEmptyAndOkKeepsTheStoredId()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", ",");
            SystemSetting.SysData = new SystemSetting.SystemData { PidOpen = true, ProductID = "CL2OLD" };
            int count = -1;
            MenuSystem(f =>
            {
                count = Field<ComboBox>(f, "cmbProductID").Items.Count;
                Field<Button>(f, "button1").PerformClick();
                return true;
            });

            Assert.Equal(0, count);
            Assert.Equal("CL2OLD", SystemSetting.SysData.ProductID);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not a settings file")]
        public void AMissingOrUnreadableFileGivesTheDefaults(string content)
        {
            if (content == null) File.Delete(FFile);
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FFile));
                File.WriteAllText(FFile, content);
            }
            SystemSetting.SysData = new SystemSetting.SystemData { MsgWindow1 = false, MsgWindow2 = false, MainWinMax = true, PidOpen = true, ProductID = "X" };
            SystemSetting.LoadFromFile();

            SystemSetting.SystemData d = SystemSetting.SysData;
            Assert.Equal("True,True,False,False,", string.Join(",", d.MsgWindow1, d.MsgWindow2, d.MainWinMax, d.PidOpen, d.ProductID));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            frmAbout frm = new frmAbout();
            frm.Version = "9.8.7";
            string shown = null;
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = frm.ShowDialog(), f =>
            {
                shown = Field<Label>(f, "lblVersion").Text;
                Field<Button>(f, "button1").PerformClick();
                return true;
            });

            Assert.Contains("9.8.7", shown);
            Assert.Equal(DialogResult.OK, result);
        }

        static void Pump(Func<bool> until)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < 3000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The window as the main window's saves use it: shown, then driven by a BackgroundWorker
        // that sets CurNum and stops on CancelReq.
        [Fact]
        public void ProgressShowsTheWorkersCountAndReportsCancel()
        {
            frmProgress prg = new frmProgress();
            prg.Text = "Message Log Saving...";
            prg.MaxNum = 10;
            prg.Show();
            BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            bool done = false, cancelled = false;
            worker.DoWork += (s, e) =>
            {
                prg.CurNum = 4;
                Stopwatch sw = Stopwatch.StartNew();
                while (!prg.CancelReq && sw.ElapsedMilliseconds < 3000) Thread.Sleep(5);
                e.Cancel = prg.CancelReq;
            };
            worker.RunWorkerCompleted += (s, e) => { cancelled = e.Cancelled; done = true; };
            worker.RunWorkerAsync();

            ProgressBar bar = Field<ProgressBar>(prg, "progressBar1");
            Pump(() => bar.Value == 4);
            Assert.Equal(4, bar.Value);
            Assert.Equal("4 / 10", Field<Label>(prg, "lblCount").Text);
            Field<Button>(prg, "btnCancel").PerformClick();
            Pump(() => done);
            prg.EndStatus = cancelled ? 1 : 0;
            prg.Close();
            prg.Dispose();

            Assert.True(cancelled);
        }
    }
}
