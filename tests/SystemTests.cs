/*
 * Checks system settings: one test opens the settings dialog through the main window with no
 * serial devices and checks that OK leaves the stored product ID unchanged, the other checks that
 * an unreadable settings file gives default values. xUnit makes a new instance, and so a new FWin,
 * for each test and disposes it afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    // System settings (frmSystem + SystemSetting). Settings -> System with a device is in
    // MainWindowTests' menus test.
    public class SystemTests : IDisposable
    {
        // The main window's setup, which puts the settings file back.
        readonly MainWindow FWin = new MainWindow();

        public void Dispose()
        {
            FWin.Dispose();
        }

        [Fact]
        public void WithNoDeviceTheListIsEmptyAndOkKeepsTheStoredId()
        {
            // A lone comma as the stub serial list must give no devices, since the test expects an
            // empty combo box.
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", ",");
            FWin.Open(new SystemSetting.SystemData { PidOpen = true, ProductID = "CL2OLD" });
            int count = -1;
            FWin.Call("mnuSystem_Click", d =>
            {
                count = Field<ComboBox>(d, "cmbProductID").Items.Count;
                Field<Button>(d, "button1").PerformClick();
                return true;
            });

            Assert.Equal(0, count);
            // Reloading from disk makes the assertion check what was saved, not what is in memory.
            SystemSetting.LoadFromFile();
            Assert.Equal("CL2OLD", SystemSetting.SysData.ProductID);
        }

        // A missing file lands in the same catch as this one.
        [Fact]
        public void AnUnreadableFileGivesTheDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(MainWindow.SettingsFile));
            File.WriteAllText(MainWindow.SettingsFile, "not a settings file");
            // Each preset value differs from the expected one, so the assertion proves that
            // LoadFromFile replaced them all.
            SystemSetting.SysData = new SystemSetting.SystemData { MsgWindow1 = false, MsgWindow2 = false, MainWinMax = true, PidOpen = true, ProductID = "X" };
            SystemSetting.LoadFromFile();

            SystemSetting.SystemData d = SystemSetting.SysData;
            Assert.Equal("True,True,False,False,", string.Join(",", d.MsgWindow1, d.MsgWindow2, d.MainWinMax, d.PidOpen, d.ProductID));
        }
    }
}
