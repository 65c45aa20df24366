using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;

namespace CanLine2.Tests
{
    // The main window (frmMain), shown under Xvfb and driven through its own handlers.
    public class MainWindowTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        readonly SystemSetting.SystemData FSysData = SystemSetting.SysData;
        // The settings file is the real one: it is saved here and put back in Dispose.
        readonly string FFile = (string)typeof(SystemSetting).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        readonly byte[] FSaved;
        readonly string FPrjFile = Path.Combine(Path.GetTempPath(), "MainWindowTests.cl2prj");

        public MainWindowTests()
        {
            FSaved = File.Exists(FFile) ? File.ReadAllBytes(FFile) : null;
        }

        public void Dispose()
        {
            SystemSetting.SysData = FSysData;
            if (FSaved != null) File.WriteAllBytes(FFile, FSaved);
            else if (File.Exists(FFile)) File.Delete(FFile);
            File.Delete(FPrjFile);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void StartRestoresTheWindowSettingsAndReopensTheLastProject()
        {
            CanLineProj prj = new CanLineProj();
            prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Speed", ID = 0x123, BitSize = 16, Endian = 1, Scale = 0.1, Unit = "km/h", Min = "", Max = "", Comment = "" });
            prj.CanSend[0, 0].ID = 0x123;
            Assert.True(prj.SaveToFile(FPrjFile));
            SystemSetting.SysData = new SystemSetting.SystemData { ProjectFile = FPrjFile, MsgWindow2 = false, MainWinMax = true };
            SystemSetting.SaveToFile();
            SystemSetting.SysData = new SystemSetting.SystemData();

            frmMain f = new frmMain();
            // Without a window manager (Xvfb) Mono drops the maximized state once the window is
            // shown, so it is read right after frmMain_Load.
            FormWindowState atLoad = FormWindowState.Normal;
            f.Load += (s, e) => atLoad = f.WindowState;
            try
            {
                Modal.Run(() => { f.Show(); Application.DoEvents(); });
                f.GetType().GetMethod("timer1_Tick", Any).Invoke(f, new object[] { f, EventArgs.Empty });

                Assert.Equal(FormWindowState.Maximized, atLoad);
                Assert.True(Field<ToolStripMenuItem>(f, "mnuMsgWindow1").Checked);
                Assert.False(Field<ToolStripMenuItem>(f, "mnuMsgWindow2").Checked);
                Assert.True(Field<SplitContainer>(f, "splitContainer2").Panel2Collapsed);
                Assert.False(Field<SplitContainer>(f, "splitContainer1").Panel2Collapsed);

                CanLineProj open = Field<CanLineProj>(f, "FPrj");
                Assert.Equal("Speed", open.Signals[0][0].Name);
                Assert.False(open.Edited);
                Assert.EndsWith("[" + FPrjFile + "]", f.Text);
                Assert.Equal("123", Field<DataGridView>(f, "dgvSendFrame1")[7, 0].Value);
                Assert.True(Field<Timer>(f, "timer1").Enabled);
            }
            finally
            {
                Modal.Run(() => f.Close());
                f.Dispose();
            }
        }
    }
}
