/*
 * Drives the main form through its own event handlers, called by name, and checks what they leave
 * behind. The areas covered are the reopening of the last project at start, the File menu and the
 * title marker, the save prompt at close, the settings dialogs and the status bar, Run and Stop
 * against the device serials set in an environment variable, the Window menu, and the System,
 * Firmware update and About menus. Each test opens a fresh form through the MainWindow helper. Its
 * Call returns the texts of the windows a handler showed, and the delegate passed with it answers
 * those windows. The tests call timer1_Tick before reading the title or status labels, because
 * they expect those to be current only after a tick. The temp project files are deleted before and
 * after every test, so a leftover file from an earlier run cannot be opened by a later one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CanLine2_NET;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    // The main window (frmMain), shown under Xvfb and driven through its own handlers.
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test gets its own
        /// form, and Dispose disposes it.
        /// </summary>
        readonly MainWindow FWin = new MainWindow();
        readonly string FPrjFile = Path.Combine(Path.GetTempPath(), "MainWindowTests.cl2prj");
        readonly string FPrjFile2 = Path.Combine(Path.GetTempPath(), "MainWindowTests2.cl2prj");
        /// <summary>
        /// A project copied under a different extension, used only to check that Open refuses it.
        /// </summary>
        readonly string FTxtFile = Path.Combine(Path.GetTempPath(), "MainWindowTests.txt");

        public MainWindowTests()
        {
            // Clears both project files so that Save starts from no file; File.Delete does not
            // throw when the file is missing.
            File.Delete(FPrjFile);
            File.Delete(FPrjFile2);
        }

        public void Dispose()
        {
            FWin.Dispose();
            File.Delete(FPrjFile);
            File.Delete(FPrjFile2);
            // Only one test writes the text file, but deleting it here covers that test whether it
            // passes or fails.
            File.Delete(FTxtFile);
        }

        /// <summary>
        /// Joins the texts of the named status labels with commas, in the order given: two labels
        /// showing "Term Off" give "Term Off,Term Off".
        /// </summary>
        static string Status(frmMain f, params string[] labels)
        {
            return string.Join(",", labels.Select(l => Field<ToolStripStatusLabel>(f, l).Text));
        }

        [Fact]
        public void StartRestoresTheWindowSettingsAndReopensTheLastProject()
        {
            // A project with one signal and send frame 0x123, saved to disk so that the start-up
            // code has a file to reopen.
            CanLineProj prj = new CanLineProj();
            prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Speed", ID = 0x123, BitSize = 16, Endian = 1, Scale = 0.1, Unit = "km/h", Min = "", Max = "", Comment = "" });
            prj.CanSend[0, 0].ID = 0x123;
            Assert.True(prj.SaveToFile(FPrjFile));

            // Without a window manager (Xvfb) Mono drops the maximized state once the window is
            // shown, so it is read right after frmMain_Load.
            FormWindowState atLoad = FormWindowState.Normal;
            // ProjectFile makes the form reopen that project, MsgWindow2 false hides the second
            // message window, and MainWinMax asks for a maximized window.
            frmMain f = FWin.Open(new SystemSetting.SystemData { ProjectFile = FPrjFile, MsgWindow2 = false, MainWinMax = true },
                (s, e) => atLoad = ((Form)s).WindowState);
            FWin.Call("timer1_Tick");

            Assert.Equal(FormWindowState.Maximized, atLoad);
            Assert.True(Field<ToolStripMenuItem>(f, "mnuMsgWindow1").Checked);
            Assert.False(Field<ToolStripMenuItem>(f, "mnuMsgWindow2").Checked);
            // splitContainer2's Panel2 is message window 2, the same mapping the Window menu test
            // uses.
            Assert.True(Field<SplitContainer>(f, "splitContainer2").Panel2Collapsed);
            Assert.False(Field<SplitContainer>(f, "splitContainer1").Panel2Collapsed);

            CanLineProj open = Field<CanLineProj>(f, "FPrj");
            Assert.Equal("Speed", open.Signals[0][0].Name);
            // A project that was just loaded counts as unedited, so the title has no '*'.
            Assert.False(open.Edited);
            Assert.EndsWith("[" + FPrjFile + "]", f.Text);
            // Column 7 of the send grid shows the frame ID in hex with no prefix: 0x123 is shown
            // as "123".
            Assert.Equal("123", Field<DataGridView>(f, "dgvSendFrame1")[7, 0].Value);
            Assert.True(Field<System.Windows.Forms.Timer>(f, "timer1").Enabled);
        }

        // The File menu; the title names the file and marks an edit with '*'.
        [Fact]
        public void ProjectNewOpenSaveAndSaveAsAndTheTitleShowsTheFileAndEdits()
        {
            frmMain f = FWin.Open();
            DataGridView grid = Field<DataGridView>(f, "dgvSendFrame1");
            // Keeps only the text from the last '[' onward, i.e. the file name or "New Project"
            // plus the '*' edit mark.
            Func<string> title = () => { FWin.Call("timer1_Tick"); return f.Text.Substring(f.Text.LastIndexOf('[')); };
            Assert.Equal("[New Project]", title());

            // Typing into the grid marks the project edited, and the next tick adds '*' to the
            // title.
            grid[7, 0].Value = "456";
            Assert.Equal("[New Project*]", title());
            // No file yet: Save goes to Save As.
            FWin.Call("mnuSaveProject_Click", d => Modal.ChooseFile(d, FPrjFile));
            Assert.Equal("[" + FPrjFile + "]", title());
            grid[7, 0].Value = "789";
            Assert.Equal("[" + FPrjFile + "*]", title());
            // The project now has a file, so Save writes to it without opening any window.
            Assert.Empty(FWin.Call("mnuSaveProject_Click"));
            Assert.Equal("[" + FPrjFile + "]", title());

            // The project is unedited here, so New asks nothing and resets the send grid to its
            // default ID 7FF.
            Assert.Empty(FWin.Call("mnuNewProject_Click"));
            Assert.Equal("[New Project]", title());
            Assert.Equal("7FF", grid[7, 0].Value);
            FWin.Call("mnuOpenProject_Click", d => Modal.ChooseFile(d, FPrjFile));
            Assert.Equal("[" + FPrjFile + "]", title());
            Assert.Equal("789", grid[7, 0].Value);
            // A file of another extension is refused and the open project stays as it was.
            File.Copy(FPrjFile, FTxtFile, true);
            FWin.Call("mnuOpenProject_Click", d => Modal.ChooseFile(d, FTxtFile));
            Assert.Equal("[" + FPrjFile + "]", title());
            // The refused .txt file left the loaded project alone, and it still holds the ID typed
            // before the save.
            Assert.Equal(0x789u, FWin.Prj.CanSend[0, 0].ID);

            grid[7, 0].Value = "7AB";
            // Save As writes to the second file and the title switches to it; reloading that file
            // proves 7AB was written.
            FWin.Call("mnuSaveProjectAs_Click", d => Modal.ChooseFile(d, FPrjFile2));
            Assert.Equal("[" + FPrjFile2 + "]", title());
            CanLineProj saved = new CanLineProj();
            Assert.True(saved.LoadFromFile(FPrjFile2));
            Assert.Equal(0x7ABu, saved.CanSend[0, 0].ID);
        }

        // The save prompt at close: Yes saves, No drops the edit, Cancel keeps the window open.
        [Theory]
        [InlineData(DialogResult.Yes, 0x456u, true)]
        [InlineData(DialogResult.No, 0x123u, true)]
        [InlineData(DialogResult.Cancel, 0x123u, false)]
        public void TheSavePromptAtClose(DialogResult answer, uint id, bool closed)
        {
            // Saves ID 0x123 to disk, then opens the file and edits the grid to 456 without
            // saving, so the close prompt appears.
            CanLineProj prj = new CanLineProj();
            prj.CanSend[0, 0].ID = 0x123;
            Assert.True(prj.SaveToFile(FPrjFile));
            frmMain f = FWin.Open(new SystemSetting.SystemData { ProjectFile = FPrjFile });
            Field<DataGridView>(f, "dgvSendFrame1")[7, 0].Value = "456";

            // Close answers the single confirmation box with the given button, and Call reports
            // only that one window.
            Assert.Equal(new[] { "確認メッセージ: プロジェクトが変更されました。\r\n変更を保存しますか？" }, FWin.Close(answer));
            Assert.Equal(closed, f.IsDisposed);
            // Reads the file back: only Yes saved 456; No and Cancel leave 0x123 on disk, and only
            // Cancel leaves the form alive.
            Assert.True(prj.LoadFromFile(FPrjFile));
            Assert.Equal(id, prj.CanSend[0, 0].ID);
        }

        // The settings buttons open their dialogs; the status bar shows what they set.
        [Fact]
        public void SettingsButtonsOpenTheirDialogsAndTheStatusBarShowsTheirSettings()
        {
            frmMain f = FWin.Open();
            // The status bar shows the defaults of a new project.
            Assert.Equal("Term Off,Term Off,1Mbps,4Mbps,Normal,Normal,Filter Off,Filter Off,Log Off",
                Status(f, "sslCan1Term", "sslCan2Term", "sslCan1Rate1", "sslCan2Rate2", "sslCan1Mode", "sslCan2Mode", "sslCan1Filter", "sslCan2Filter", "sslLOG"));

            List<string> seen = FWin.Call("tsbComConfig_Click", d =>
            {
                Field<CheckBox>(d, "chkCan1Term").Checked = true;
                // Each combo is set by casting an enum value to an index, so the combo order must
                // follow the enum order.
                Field<ComboBox>(d, "cmbCan1Rate1").SelectedIndex = (int)CLN2.CAN_RATE1._250K;
                Field<ComboBox>(d, "cmbCan2Rate2").SelectedIndex = (int)CLN2.CAN_RATE2._2M;
                Field<ComboBox>(d, "cmbCan2Mode").SelectedIndex = (int)CLN2.CAN_MODE.SILENT;
                Field<Button>(d, "button1").PerformClick();
                return true;
            });
            seen.AddRange(FWin.Call("tsbFilterConfig_Click", d =>
            {
                // The first index is the channel: [1, 2] enables a filter on CAN2, which turns
                // sslCan2Filter to "Filter On" while CAN1 stays off.
                Field<CheckBox[,]>(d, "chkEnable")[1, 2].Checked = true;
                Field<TextBox[,]>(d, "txtFromID")[1, 2].Text = "100";
                Field<Button>(d, "button1").PerformClick();
                return true;
            }));
            seen.AddRange(FWin.Call("tsbGraphConfig_Click", d =>
            {
                Field<CheckBox>(d, "chkLog").Checked = true;
                Field<TextBox>(d, "txbLogDir").Text = Path.GetTempPath();
                Field<Button>(d, "btnSave").PerformClick();
                return true;
            }));
            seen.AddRange(FWin.Call("tsbSignalConfig_Click", d => { Field<Button>(d, "btnOK").PerformClick(); return true; }));

            // Each dialog is reported once, by its title with empty text, in the order the buttons
            // were clicked.
            Assert.Equal(new[] { "通信設定: ", "IDフィルター設定: ", "ログ・モニター設定: ", "シグナル設定: " }, seen);
            Assert.Equal("Term On,Term Off,250kbps,2Mbps,Normal,Silent,Filter Off,Filter On,Log On",
                Status(f, "sslCan1Term", "sslCan2Term", "sslCan1Rate1", "sslCan2Rate2", "sslCan1Mode", "sslCan2Mode", "sslCan1Filter", "sslCan2Filter", "sslLOG"));
        }

        // Run opens the device of the product ID set in the system settings, sends the ID
        // filters and the settings and starts both channels; Stop closes the device.
        [Fact]
        public void RunOpensTheChosenDeviceWithTheFiltersAndSettingsAndStopClosesIt()
        {
            // The CLN2 library reports these serials as connected devices for the rest of the
            // test.
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2MAIN1,CL2MAIN2");
            // PidOpen together with ProductID makes Run open the second serial rather than the
            // first.
            frmMain f = FWin.Open(new SystemSetting.SystemData { PidOpen = true, ProductID = "CL2MAIN2" });
            CanLineProj prj = Field<CanLineProj>(f, "FPrj");
            // Enables a standard-ID filter on CAN2 for IDs 100 through 1FF, with the mode set to
            // silent before Run sends the settings.
            prj.FilterInfo[1, 4] = new CanLineProj.FILTER_INFO { Enable = true, ExtID = false, FromID = "100", ToID = "1FF" };
            prj.CanConfig[1].Mode = CLN2.CAN_MODE.SILENT;
            // other is a second library instance, used only to see whether the device is held by
            // the form.
            CLN2 lib = Field<CLN2>(f, "FClctr"), other = new CLN2();

            Assert.Empty(FWin.Call("tsbStart_Click"));
            FWin.Call("timer1_Tick");
            Assert.Equal("ON Bus,ON Bus", Status(f, "sslCan1Status", "sslCan2Status"));
            // While Run holds CL2MAIN2, a second open of the same serial fails.
            Assert.NotEqual(CLN2.CL_RETURN.OK, other.OpenEx("CL2MAIN2"));
            Assert.Equal(CLN2.CAN_MODE.SILENT, lib.Can2Mode);
            // CAN2 takes only 100..1FF.
            FWin.Send(0x345, 1);
            FWin.Send(0x123, 2);
            // Waits until three records have been received before reading the messages collected
            // by ID.
            FWin.Wait(() => FWin.Records == 3);
            Dictionary<uint, CLN2.CAN_RX_MSG> byId = Field<Dictionary<uint, CLN2.CAN_RX_MSG>>(f, "FdicMsg");
            Assert.Equal(new uint[] { 0x123, 0x345, 0x40000123 }, byId.Keys.OrderBy(k => k));

            // After Stop the device is closed and the second instance can open it; it is closed
            // again so that no handle outlives the test.
            FWin.Call("tsbStop_Click");
            FWin.Call("timer1_Tick");
            Assert.False(lib.IsOpen);
            Assert.Equal("OFF Bus,OFF Bus", Status(f, "sslCan1Status", "sslCan2Status"));
            Assert.Equal(CLN2.CL_RETURN.OK, other.OpenEx("CL2MAIN2"));
            other.Close();
        }

        // A device that cannot be opened gives its message and Run ends there.
        [Theory]
        [InlineData(true, "CL2MAIN1", "USB Driver Open Error\r\n指定された製品ID(CL2GONE)は接続されていません。\r\n又は既に他のアプリケーションで接続されています。\r\nシステム設定->本体を確認して下さい。")]
        [InlineData(false, ",", "USB Driver Open Error")]
        public void RunWithoutItsDeviceSaysSo(bool pidOpen, string serials, string message)
        {
            // With PidOpen the message names the missing product ID; without it only the short
            // driver error is shown.
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", serials);
            frmMain f = FWin.Open(new SystemSetting.SystemData { PidOpen = pidOpen, ProductID = "CL2GONE" });

            Assert.Equal(new[] { "エラーメッセージ: " + message }, FWin.Call("tsbStart_Click"));
            FWin.Call("timer1_Tick");
            Assert.False(Field<CLN2>(f, "FClctr").IsOpen);
            // A failed Run leaves the device closed and the Start button enabled, so Run can be
            // tried again.
            Assert.True(Field<ToolStripButton>(f, "tsbStart").Enabled);
        }

        // The Window menu shows and hides the windows; the message windows are kept at close.
        [Fact]
        public void WindowMenuShowsAndHidesTheWindowsAndKeepsTheMessageWindowsAtClose()
        {
            frmMain f = FWin.Open();
            SplitContainer outer = Field<SplitContainer>(f, "splitContainer1"), msg = Field<SplitContainer>(f, "splitContainer2");
            // Three flags: message window 1 is shown when the outer Panel1 and the inner Panel1
            // are both shown, window 2 likewise with the inner Panel2, and the send window is the
            // outer Panel2.
            Func<string> shown = () => string.Join(",", !outer.Panel1Collapsed && !msg.Panel1Collapsed,
                !outer.Panel1Collapsed && !msg.Panel2Collapsed, !outer.Panel2Collapsed);
            Assert.Equal("True,True,True", shown());

            FWin.Call("mnuMsgWindow1_Click");
            Assert.Equal("False,True,True", shown());
            FWin.Call("mnuMsgWindow2_Click");
            Assert.Equal("False,False,True", shown());
            FWin.Call("mnuSendWindow_Click");
            // Once all three windows are hidden, showing message window 2 again must also bring
            // back the outer panel that holds it.
            Assert.Equal("False,False,False", shown());
            FWin.Call("mnuMsgWindow2_Click");
            Assert.Equal("False,True,False", shown());

            FWin.Close();
            // Close writes the message window flags to the system settings, and reloading them
            // from the file shows they were kept.
            SystemSetting.LoadFromFile();
            Assert.False(SystemSetting.SysData.MsgWindow1);
            Assert.True(SystemSetting.SysData.MsgWindow2);
        }

        // The menus open System settings (kept after OK), Firmware update (which reads the
        // device's version) and About.
        [Fact]
        public void MenusOpenSystemSettingsFirmwareUpdateAndAbout()
        {
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2MAIN1,CL2MAIN2");
            frmMain f = FWin.Open();
            string[] offered = null;
            string version = null, about = null;
            List<string> seen = FWin.Call("mnuSystem_Click", d =>
            {
                ComboBox cmb = Field<ComboBox>(d, "cmbProductID");
                // Captures the product IDs offered, before choosing the second one, CL2MAIN2.
                offered = cmb.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Field<CheckBox>(d, "chkPidOpen").Checked = true;
                cmb.SelectedIndex = 1;
                Field<Button>(d, "button1").PerformClick();
                return true;
            });
            seen.AddRange(FWin.Call("mnuFirmUpdate_Click", d => { version = Field<Label>(d, "lblAppVer").Text; return false; }));
            seen.AddRange(FWin.Call("mnuAbout_Click", d => { about = Field<Label>(d, "lblVersion").Text; return false; }));

            Assert.Equal(new[] { "システム設定: ", "ファームウェアアップデート: ", "バージョン情報: " }, seen);
            Assert.Equal(new[] { "CL2MAIN1", "CL2MAIN2" }, offered);
            Assert.Equal("1.2.3", version);
            Assert.Equal("Version 1.0.0", about);
            // OK in the System dialog saved PidOpen and the chosen ID to the settings file.
            SystemSetting.LoadFromFile();
            Assert.True(SystemSetting.SysData.PidOpen);
            Assert.Equal("CL2MAIN2", SystemSetting.SysData.ProductID);
        }
    }
}
