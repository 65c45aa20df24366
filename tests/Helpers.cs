using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CanLine2_NET;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    // The windows' private fields, as every test file reads them.
    static class Helpers
    {
        public const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }
    }

    // frmMain shown under Xvfb as the program opens it, against the stand-in device, driven through
    // its own handlers. The settings file is the real one: it is saved here and put back in Dispose,
    // with the stand-in's serials.
    sealed class MainWindow : IDisposable
    {
        public static readonly string SettingsFile = (string)typeof(SystemSetting).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        readonly string FSerials = Environment.GetEnvironmentVariable("CANLINE2_STUB_SERIALS");
        readonly SystemSetting.SystemData FSysData = SystemSetting.SysData;
        readonly byte[] FSaved;

        public frmMain Form;
        public CanLineProj Prj;
        // "caption: text" of every modal window the handlers opened.
        public List<string> Seen = new List<string>();

        public MainWindow()
        {
            FSaved = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2MAIN1");
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                if (Get<Thread>("FThread") != null) Call("tsbStop_Click");
                Close();
                Form.Dispose();
            }
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", FSerials);
            SystemSetting.SysData = FSysData;
            if (FSaved != null) File.WriteAllBytes(SettingsFile, FSaved);
            else if (File.Exists(SettingsFile)) File.Delete(SettingsFile);
        }

        // Shows the main window as the program starts it, with these system settings in the file.
        public frmMain Open(SystemSetting.SystemData data = null, EventHandler load = null)
        {
            SystemSetting.SysData = data ?? new SystemSetting.SystemData();
            SystemSetting.SaveToFile();
            SystemSetting.SysData = new SystemSetting.SystemData();
            Form = new frmMain();
            if (load != null) Form.Load += load;
            Modal.Run(() => { Form.Show(); Application.DoEvents(); });
            Prj = Get<CanLineProj>("FPrj");
            return Form;
        }

        public T Get<T>(string field)
        {
            return Field<T>(Form, field);
        }

        // Runs one of frmMain's methods, a handler as its control would (from sender, else the
        // window); each modal window it opens goes to answer (none: it is closed). Returns them.
        public List<string> Call(string method, Func<Form, bool> answer = null, object sender = null)
        {
            MethodInfo m = typeof(frmMain).GetMethod(method, Any);
            return Record(() => m.Invoke(Form, m.GetParameters().Length == 0 ? null : new[] { sender ?? Form, EventArgs.Empty }), answer);
        }

        // A click on a button cell of one of frmMain's grids.
        public List<string> Click(string grid, int col, int row)
        {
            MethodInfo m = typeof(frmMain).GetMethod(grid == "dgvSendSignal" ? "dgvSendSignal_CellContentClick" : "dgvSendFrame1_CellContentClick", Any);
            return Record(() => m.Invoke(Form, new object[] { Get<DataGridView>(grid), new DataGridViewCellEventArgs(col, row) }));
        }

        // Closes the window, answering its save prompt.
        public List<string> Close(DialogResult save = DialogResult.No)
        {
            return Record(() => Form.Close(), m => Modal.Press(m, save));
        }

        // The toolbar's Run.
        public void Run()
        {
            Call("tsbStart_Click");
            Assert.NotNull(Get<Thread>("FThread"));
        }

        // Waits for cond (at most ms) while the window's message loop (its timer, the workers'
        // completions) runs.
        public bool Wait(Func<bool> cond, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            Record(() =>
            {
                while (!cond() && sw.ElapsedMilliseconds < ms)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            });
            return cond();
        }

        // Runs action; the modal windows it opens go to answer and are kept in Seen.
        List<string> Record(Action action, Func<Form, bool> answer = null)
        {
            List<string> seen = Modal.Run(action, answer);
            Seen.AddRange(seen);
            return seen;
        }

        // Sends a frame on CAN1 through the library the window holds (CAN FD with BRS above 8 bytes).
        public void Send(uint id, params byte[] data)
        {
            CLN2.CAN_TX_MSG msg = new CLN2.CAN_TX_MSG
            {
                CanType = data.Length > 8 ? CLN2.CAN_TYPE.FD_CAN : CLN2.CAN_TYPE.CLASSIC_CAN,
                Brs = data.Length > 8 ? CLN2.CAN_BRS.ON : CLN2.CAN_BRS.OFF,
                IdType = id > 0x7FF ? CLN2.CAN_ID_TYPE.EXT : CLN2.CAN_ID_TYPE.STD,
                Id = id,
                Dlc = (CLN2.CAN_DLC)data.Length
            };
            data.CopyTo(msg.Data, 0);
            Assert.Equal(CLN2.CL_RETURN.OK, Get<CLN2>("FClctr").CanSingleSend(CLN2.CAN_CH.CH1, msg));
        }

        // The frames stored since Run (9 index bytes each).
        public int Records
        {
            get { return (int)(Get<MemoryStream>("FMemStmPosi").Length / 9); }
        }

        // The latest frame of an ID on a channel (0: CAN1), as message window 2 keeps it.
        public CLN2.CAN_RX_MSG Latest(uint id, int ch)
        {
            lock (Get<object>("FlockObject2"))
            {
                CLN2.CAN_RX_MSG msg;
                Get<Dictionary<uint, CLN2.CAN_RX_MSG>>("FdicMsg").TryGetValue(id | (ch == 1 ? 1u << 30 : 0), out msg);
                return msg;
            }
        }
    }
}
