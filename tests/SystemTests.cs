using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.MainWindowTests;

namespace CanLine2.Tests
{
    // System settings (frmSystem + SystemSetting). Settings -> System with a device is in
    // MainWindowTests' menus test.
    public class SystemTests : IDisposable
    {
        // The main window's setup: settings file, the stand-in's serials, the window.
        readonly MainWindowTests FSetup = new MainWindowTests();
        readonly string FFile = (string)typeof(SystemSetting).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public void Dispose()
        {
            FSetup.Dispose();
        }

        [Fact]
        public void WithNoDeviceTheListIsEmptyAndOkKeepsTheStoredId()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", ",");
            frmMain f = FSetup.Open(new SystemSetting.SystemData { PidOpen = true, ProductID = "CL2OLD" });
            int count = -1;
            Call(f, "mnuSystem_Click", d =>
            {
                count = Field<ComboBox>(d, "cmbProductID").Items.Count;
                Field<Button>(d, "button1").PerformClick();
                return true;
            });

            Assert.Equal(0, count);
            SystemSetting.LoadFromFile();
            Assert.Equal("CL2OLD", SystemSetting.SysData.ProductID);
        }

        // A missing file lands in the same catch as this one.
        [Fact]
        public void AnUnreadableFileGivesTheDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FFile));
            File.WriteAllText(FFile, "not a settings file");
            SystemSetting.SysData = new SystemSetting.SystemData { MsgWindow1 = false, MsgWindow2 = false, MainWinMax = true, PidOpen = true, ProductID = "X" };
            SystemSetting.LoadFromFile();

            SystemSetting.SystemData d = SystemSetting.SysData;
            Assert.Equal("True,True,False,False,", string.Join(",", d.MsgWindow1, d.MsgWindow2, d.MainWinMax, d.PidOpen, d.ProductID));
        }
    }
}
