using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static CanLine2.Tests.Helpers;

namespace CanLine2.Tests
{
    // Answers the modal windows (message boxes, file dialogs, the program's own dialogs) that a
    // handler opens on the test's thread, and records what they said.
    static class Modal
    {
        // Runs action; each modal window that opens meanwhile goes to answer (none: it is closed).
        // Returns "caption: text" of each, in order.
        public static List<string> Run(Action action, Func<Form, bool> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || done.Contains(f)) continue;
                    done.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(f.Text + ": " + (text != null ? text.GetValue(f) : ""));
                    if (answer == null || !answer(f)) f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        // Closes a message box as if its button for result was pressed.
        public static bool Press(Form f, DialogResult result)
        {
            f.DialogResult = result;
            return true;
        }

        // Types path into an open or save file dialog and accepts it.
        public static bool ChooseFile(Form f, string path)
        {
            FileDialog dlg = f.GetType().GetField("owner", Any)?.GetValue(f) as FileDialog;
            if (dlg == null) return false;
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dlg)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dlg)).PerformClick();
            return true;
        }
    }
}
