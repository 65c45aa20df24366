/*
 * Tests the signal table form and its edit dialog by calling their private click handlers through
 * reflection, while Modal answers any window those handlers open. The form loads each channel's
 * signal list into its own grid. The tests add, move, edit and delete rows, export and import CSV,
 * and check that OK writes the grids back into the project, marks it edited and drops rows without
 * a name or a hex ID. Other tests check the range and format checks on a Start Bit typed into the
 * grid and on each field of frmEditSignal, which must show an error, stay open and keep its
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CanLine2Pc;
using Xunit;
using static CanLine2.Tests.Helpers;
using COLS = CanLine2Pc.frmSignalConfig.COLS;

namespace CanLine2.Tests
{
    public class SignalConfigTests
    {
        /// <summary>
        /// Invokes the handler with the named button as sender; handlers shared by both channels,
        /// such as btnImport_Click with btnImport1 or btnImport2, pick the channel from the sender.
        /// </summary>
        static void Click(object form, string handler, string button)
        {
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { Field<Button>(form, button), EventArgs.Empty });
        }

        /// <summary>
        /// Fills every field with a fixed value other than the default, so that a round trip which
        /// loses a field fails the comparison.
        /// </summary>
        static CanLineProj.SIGNAL_INFO Sig(string name, int idType, uint id, int start, int size, int endian)
        {
            return new CanLineProj.SIGNAL_INFO
            {
                Name = name, IdType = idType, ID = id, StartBit = start, BitSize = size, Signed = true, Endian = endian,
                Scale = 0.5, Offset = -40, Unit = "degC", Min = "-40", Max = "215", Comment = name + " comment",
            };
        }

        // Opens frmSignalConfig on prj as the main window does; shown modeless so that the test
        // can drive its handlers while Modal answers the windows they open.
        static frmSignalConfig Open(CanLineProj prj)
        {
            // The project is passed by ref, and OK writes the grids back into it; the tests then
            // read the results from their own prj.
            frmSignalConfig frm = new frmSignalConfig(ref prj);
            frm.Show();
            return frm;
        }

        static string[] Names(DataGridView grid)
        {
            // A new row has a null name cell, which is read as "" so it can be compared.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[COLS.NAME].Value ?? "").ToString()).ToArray();
        }

        [Fact]
        public void AddMoveEditDeleteThenOkWritesSignals()
        {
            CanLineProj prj = new CanLineProj();
            prj.Signals[0].Add(Sig("A", (int)IdType.ID_STD, 0x123, 0, 8, (int)Endian.Little));
            prj.Signals[0].Add(Sig("B", (int)IdType.ID_EXT, 0x18FF0001, 8, 16, (int)Endian.Big));
            frmSignalConfig frm = Open(prj);
            try
            {
                DataGridView grid = Field<DataGridView[]>(frm, "dGrid")[0];
                // A 29-bit ID is shown with 8 hex digits.
                Assert.Equal("18FF0001", grid[COLS.ID, 1].Value);

                // Add below A (named), then after the last row (left without name).
                grid.CurrentCell = grid[COLS.NUMBER, 0];
                // Add inserts a row below the current one, here at index 1, which the test then
                // names C.
                Click(frm, "btnAdd_Click", "btnAdd1");
                grid[COLS.NAME, 1].Value = "C";
                grid[COLS.ID, 1].Value = "7FF";
                // Row 2 is the last row, so the new row lands at the end and is left without a
                // name.
                grid.CurrentCell = grid[COLS.NUMBER, 2];
                Click(frm, "btnAdd_Click", "btnAdd1");
                Assert.Equal(new[] { "A", "C", "B", "" }, Names(grid));
                // Row numbers are 1-based and follow the insertions: the fourth row shows "4".
                Assert.Equal("4", grid[COLS.NUMBER, 3].Value);

                // Traced: A,C,B,"" becomes C,A,B,"" when C moves up, then C,A,"",B when B moves
                // down.
                grid.CurrentCell = grid[COLS.NUMBER, 1];
                Click(frm, "btnUpp1_Click", "btnUpp1");
                grid.CurrentCell = grid[COLS.NUMBER, 2];
                Click(frm, "btnDow1_Click", "btnDow1");
                Assert.Equal(new[] { "C", "A", "", "B" }, Names(grid));

                // Edit A through frmEditSignal: OK takes the fields, Cancel leaves the row.
                grid.CurrentCell = grid[COLS.NUMBER, 1];
                List<string> seen = Modal.Run(() => Click(frm, "btnEdit1_Click", "btnEdit1"), f =>
                {
                    Field<TextBox>(f, "txtName").Text = "A2";
                    Field<ComboBox>(f, "cmbIdType").SelectedIndex = (int)IdType.ID_EXT;
                    Field<TextBox>(f, "txtStartBit").Text = "4";
                    Field<TextBox>(f, "txtMax").Text = "";
                    // btnOK_Click is called with a null sender, so it must not depend on its
                    // sender.
                    f.GetType().GetMethod("btnOK_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
                    return true;
                });
                // Only the edit dialog opened; OK raised no error.
                Assert.Single(seen);
                Modal.Run(() => Click(frm, "btnEdit1_Click", "btnEdit1"), f =>
                {
                    Field<TextBox>(f, "txtName").Text = "X";
                    Field<Button>(f, "btnCancel").PerformClick();
                    return true;
                });
                Assert.Equal("A2", grid[COLS.NAME, 1].Value);
                // The edit made row 1 extended, so the same ID 0x123 is now shown with 8 digits.
                Assert.Equal("00000123", grid[COLS.ID, 1].Value);

                grid.CurrentCell = grid[COLS.NUMBER, 0];
                // Deleting asks for confirmation first, and only Yes removes row 0 (C).
                seen = Modal.Run(() => Click(frm, "btnDelete_Click", "btnDel1"), f => Modal.Press(f, DialogResult.Yes));
                Assert.Equal(new[] { "確認メッセージ: 選択行を削除しますか？" }, seen);
                Assert.Equal(new[] { "A2", "", "B" }, Names(grid));

                // OK drops the unnamed row and writes the rest in grid order; channel 2's list
                // stays empty.
                Click(frm, "btnOK_Click", "btnOK");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.True(prj.Edited);
                // The row without a name is dropped.
                Assert.Equal(new[] { "A2", "B" }, prj.Signals[0].Select(s => s.Name));
                CanLineProj.SIGNAL_INFO a = prj.Signals[0][0];
                Assert.Equal((int)IdType.ID_EXT, a.IdType);
                Assert.Equal(0x123u, a.ID);
                Assert.Equal(4, a.StartBit);
                Assert.Equal(8, a.BitSize);
                Assert.True(a.Signed);
                // Fields the edit dialog did not change keep the values from Sig, and the emptied
                // Max stays "".
                Assert.Equal((int)Endian.Little, a.Endian);
                Assert.Equal(0.5, a.Scale);
                Assert.Equal(-40, a.Offset);
                Assert.Equal("-40", a.Min);
                Assert.Equal("", a.Max);
                Assert.Equal("A comment", a.Comment);
                Assert.Equal(0x18FF0001u, prj.Signals[0][1].ID);
                Assert.Empty(prj.Signals[1]);
            }
            finally
            {
                frm.Close();
            }
        }

        [Fact]
        public void CsvExportThenImportGivesTheSameSignals()
        {
            string path = Path.Combine(Path.GetTempPath(), "sigcfg_" + Guid.NewGuid().ToString("N") + ".csv");
            CanLineProj prj = new CanLineProj();
            // The name holds a comma and quotes, so export must quote it for import to split the
            // line correctly.
            prj.Signals[0].Add(Sig("A, \"front\"", (int)IdType.ID_STD, 0x123, 0, 8, (int)Endian.Little));
            prj.Signals[0].Add(Sig("B", (int)IdType.ID_EXT, 0x18FF0001, 8, 16, (int)Endian.Big));
            prj.Signals[1].Add(Sig("Z", (int)IdType.ID_STD, 0x7FF, 0, 1, (int)Endian.Big));
            frmSignalConfig frm = Open(prj);
            try
            {
                // Exports channel 1 and then imports that file into channel 2, whose single signal
                // Z is replaced by the two rows.
                List<string> seen = Modal.Run(() => Click(frm, "btnExport_Click", "btnExport1"), f => Modal.ChooseFile(f, path));
                Assert.Contains("通知メッセージ: [" + path + "]\r\nを作成しました。", seen);

                Modal.Run(() => Click(frm, "btnImport_Click", "btnImport2"), f => Modal.ChooseFile(f, path));
                Click(frm, "btnOK_Click", "btnOK");

                Assert.Equal(2, prj.Signals[1].Count);
                for (int i = 0; i < 2; i++)
                {
                    CanLineProj.SIGNAL_INFO x = prj.Signals[0][i], y = prj.Signals[1][i];
                    Assert.Equal(
                        new object[] { x.Name, x.IdType, x.ID, x.StartBit, x.BitSize, x.Signed, x.Endian, x.Scale, x.Offset, x.Unit, x.Min, x.Max, x.Comment },
                        new object[] { y.Name, y.IdType, y.ID, y.StartBit, y.BitSize, y.Signed, y.Endian, y.Scale, y.Offset, y.Unit, y.Min, y.Max, y.Comment });
                }
            }
            finally
            {
                frm.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void CsvImportReplacesBadFieldsWithDefaultsAndOkDropsRowsWithoutHexId()
        {
            string path = Path.Combine(Path.GetTempPath(), "sigcfg_" + Guid.NewGuid().ToString("N") + ".csv");
            // Row S has bad or out-of-range values in most fields, NoId has a non-hex ID, and
            // Short has too few columns.
            File.WriteAllLines(path, new[]
            {
                "No,Name,IdType,ID,Start,Size,Signed,Endian,Scale,Offset,Unit,Min,Max,Comment",
                "9,S,EXT,1A,600,0,yes,1,x,y,u,q,,c",
                "1,NoId,0,zz,0,8,True,0,1,0,,,,",
                "1,Short,0,10,0,8",
            });
            CanLineProj prj = new CanLineProj();
            frmSignalConfig frm = Open(prj);
            try
            {
                Modal.Run(() => Click(frm, "btnImport_Click", "btnImport1"), f => Modal.ChooseFile(f, path));
                DataGridView grid = Field<DataGridView[]>(frm, "dGrid")[0];
                // The short row is not loaded, but NoId is kept in the grid until OK.
                Assert.Equal(new[] { "S", "NoId" }, Names(grid));
                // Imported rows are renumbered from 1; the file's "9" is ignored.
                Assert.Equal("1", grid[COLS.NUMBER, 0].Value);
                Click(frm, "btnOK_Click", "btnOK");

                CanLineProj.SIGNAL_INFO s = Assert.Single(prj.Signals[0]);
                // Only "1" selects EXT / Little; the rest fall back to the new-row defaults.
                Assert.Equal(
                    new object[] { "S", (int)IdType.ID_STD, 0x1Au, 0, 1, false, (int)Endian.Little, 1.0, 0.0, "u", "", "", "c" },
                    new object[] { s.Name, s.IdType, s.ID, s.StartBit, s.BitSize, s.Signed, s.Endian, s.Scale, s.Offset, s.Unit, s.Min, s.Max, s.Comment });
            }
            finally
            {
                frm.Close();
                File.Delete(path);
            }
        }

        // A Start Bit typed in the grid outside 0 to 511 is refused with its message.
        [Fact]
        public void TheGridRefusesATypedStartBitOutOfRange()
        {
            CanLineProj prj = new CanLineProj();
            prj.Signals[0].Add(Sig("A", (int)IdType.ID_STD, 0x123, 0, 8, (int)Endian.Little));
            frmSignalConfig frm = Open(prj);
            try
            {
                DataGridView grid = Field<DataGridView[]>(frm, "dGrid")[0];
                grid.CurrentCell = grid[COLS.START_BIT, 0];
                // The edit goes through the grid's editing control, so the check runs when the
                // edit ends, not when the value is set.
                grid.BeginEdit(true);
                grid.EditingControl.Text = "600";
                List<string> seen = Modal.Run(() => Assert.False(grid.EndEdit()));
                Assert.Equal(new[] { "エラーメッセージ: 範囲外のデータが入力されました。\r\n0～511の値を指定してください。" }, seen);
                // EndEdit returns false after the error box, and the cell keeps its old value 0.
                Assert.Equal(0, grid[COLS.START_BIT, 0].Value);
            }
            finally
            {
                frm.Close();
            }
        }

        [Theory]
        [InlineData("txtID", "", "適切な値が入力されていません!!")]
        [InlineData("txtStartBit", "512", "範囲外のデータが入力されました。\r\n0～511の値を指定してください。")]
        [InlineData("txtBitSize", "0", "範囲外のデータが入力されました。\r\n1～64の値を指定してください。")]
        [InlineData("txtBitSize", "", "適切な値が入力されていません!!")]
        [InlineData("txtScale", "", "適切な値が入力されていません!!")]
        [InlineData("txtOffset", "1..2", "適切な値が入力されていません!!")]
        [InlineData("txtMax", "-", "適切な値が入力されていません!!")]
        public void EditSignalRefusesABadFieldAndStaysOpen(string field, string text, string message)
        {
            // Shown modeless with known values, so that a refused field can be checked against
            // them afterwards.
            frmEditSignal frm = new frmEditSignal { SigName = "S", ID = 0x10, StartBit = 3, BitSize = 8, BitScale = 1, Offset = 0, Min = "", Max = "" };
            frm.Show();
            try
            {
                // The name is changed too, so SigName still being "S" shows that nothing was taken
                // from the form when OK failed.
                Field<TextBox>(frm, "txtName").Text = "T";
                Field<TextBox>(frm, field).Text = text;
                List<string> seen = Modal.Run(() => frm.GetType().GetMethod("btnOK_Click", Any).Invoke(frm, new object[] { null, EventArgs.Empty }));
                Assert.Equal(new[] { "エラーメッセージ: " + message }, seen);
                // After the error the dialog stays open with no OK result, ready for the user to
                // fix the field.
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.True(frm.Visible);
                Assert.Equal("S", frm.SigName);
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
