/*
 * Edits the receive-signal definitions of two CAN channels, one DataGridView per tab, where each
 * row describes a signal by name, ID, bit position, size, sign, byte order, scaling, unit, limits
 * and comment. The constructor keeps the project object and tags each grid and button with its
 * channel index, 0 or 1, so one handler serves both tabs. Load fills the grids from FPrj.Signals;
 * OK copies them back through SaveGrid, and Cancel leaves the project untouched. Rows can be
 * added, deleted, moved, edited in a dialog, pasted, or exchanged with Shift-JIS CSV files. Key
 * filters, validation and value-change handlers keep IDs, start bits and bit sizes within range
 * while editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace CanLine2Pc {
    /// <summary>受信シグナル設定フォーム</summary>
    public class frmSignalConfig : Form {
        /// <summary>列挙データ</summary>
        public class COLS {
            /// <summary>
            /// Column indexes in display order; they must match the order in which
            /// InitializeComponent adds the 14 columns to each grid, because every handler
            /// addresses cells by these numbers.
            /// </summary>
            public const int NUMBER = 0;
            public const int NAME = 1;
            public const int ID_TYPE = 2;
            public const int ID = 3;
            public const int START_BIT = 4;
            public const int BIT_SIZE = 5;
            public const int SIGNED = 6;
            public const int ENDIAN = 7;
            public const int SCALE = 8;
            public const int OFFSET = 9;
            public const int UNIT = 10;
            public const int MIN = 11;
            public const int MAX = 12;
            public const int COMMENT = 13;
        }

        /// <summary>CanLineプロジェクトへのポインター</summary>
        private CanLineProj FPrj;

        /// <summary>DataGridView配列</summary>
        private DataGridView[] dGrid = new DataGridView[2];
        /// <summary>Button配列</summary>
        private Button[] btnAdd = new Button[2];
        /// <summary>
        /// Delete, edit, import and export buttons of each channel, indexed like btnAdd; the up and
        /// down buttons are not kept in arrays and take their channel from the Tag set in the
        /// designer.
        /// </summary>
        private Button[] btnDel = new Button[2];
        private Button[] btnEdit = new Button[2];
        private Button[] btnImport = new Button[2];
        private Button[] btnExport = new Button[2];

        /// <summary>Channel名称</summary>
        private string[] ChName = { "CAN1", "CAN2" };
        /// <summary>ID種別 選択肢</summary>
        private string[] IdTypeItems = { "STD", "EXT" };
        /// <summary>エンディアン 選択肢</summary>
        private string[] EndianItems = { "Big", "Little" };

        /// <summary>DataGridView用  TextBoxイベントハンドル</summary>
        private DataGridViewTextBoxEditingControl FdGridTextBox1 = null;
        /// <summary>
        /// Together with the field above, each holds the editing control that currently carries one
        /// key filter: 1 for ID, 2 for start bit and bit size, 3 for scale, offset, min and max.
        /// </summary>
        private DataGridViewTextBoxEditingControl FdGridTextBox2 = null;
        private DataGridViewTextBoxEditingControl FdGridTextBox3 = null;

        /// <summary>ロード完了</summary>
        private bool FbLoadEnd = false;

        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;

        /// <summary>Constructor</summary>
        /// <param name="prj">CanLineプロジェクト</param>
        public frmSignalConfig(ref CanLineProj prj) {
            // InitializeComponent must run first, because the arrays below are filled from
            // designer-created controls that are null before it.
            InitializeComponent();

            // SaveGrid writes through FPrj.Signals, so grid edits reach the project only when OK
            // is pressed.
            FPrj = prj;
            //
            dGrid[0] = dGrid1;
            dGrid[1] = dGrid2;
            //
            btnAdd[0] = btnAdd1;
            btnAdd[1] = btnAdd2;
            //
            btnDel[0] = btnDel1;
            btnDel[1] = btnDel2;
            //
            btnEdit[0] = btnEdit1;
            btnEdit[1] = btnEdit2;
            //
            btnImport[0] = btnImport1;
            btnImport[1] = btnImport2;
            //
            btnExport[0] = btnExport1;
            btnExport[1] = btnExport2;
            //
            for (int i = 0; i < 2; i++) {
                // The Tag is the channel index that the shared click handlers read back with
                // int.Parse(btn.Tag.ToString()); 0 selects the CAN1 tab and 1 the CAN2 tab.
                dGrid[i].Tag = i;
                btnAdd[i].Tag = i;
                btnDel[i].Tag = i;
                btnImport[i].Tag = i;
                btnExport[i].Tag = i;
                btnEdit[i].Tag = i;
            }
        }

        private void frmSignalConfig_Load(object sender, EventArgs e) {
            // Layout of both grids is suspended while columns are set up and rows added, and it is
            // resumed in finally even if loading throws.
            Cursor.Current = Cursors.WaitCursor;
            //
            for (int i = 0; i < dGrid.Length; i++) {
                dGrid[i].SuspendLayout();  //データ表示停止
            }
            //
            try {
                // InitDataGrid must come before LoadGrid, because the combo columns need their
                // items before LoadGrid puts STD/EXT and Big/Little text into their cells.
                InitDataGrid(); //DataGridの初期化
                LoadGrid(); //グリッド表示(Prjメモリから)
            } finally {
                for (int i = 0; i < dGrid.Length; i++) {
                    // The load flag is raised after layout resumes; until then CellValueChanged,
                    // which fires for every cell LoadGrid writes, skips the bit-size limit so
                    // stored sizes are shown as saved.
                    dGrid[i].ResumeLayout();  //データ表示再開
                }
                //
                Cursor.Current = Cursors.Default;
                //
                FbLoadEnd = true;
            }
        }

        /// <summary>すべてのdGridを初期化する</summary>
        private void InitDataGrid() {
            //ID種別 選択肢
            foreach (string s in IdTypeItems) {
                // Both grids share the same choice lists: Column003 and Column103 are the ID Type
                // columns, and Column008 and Column108 the Endian columns, of CAN1 and CAN2.
                Column003.Items.Add(s);
                Column103.Items.Add(s);
            }

            //Endian 選択肢
            foreach (string s in EndianItems) {
                Column008.Items.Add(s);
                Column108.Items.Add(s);
            }

            for (int icn = 0; icn < 2; icn++) {
                //ちらつき防止
                Type dgvtype = typeof(DataGridView);
                // DoubleBuffered is protected on DataGridView, so it is set through reflection
                // with NonPublic binding to reduce flicker while rows are redrawn.
                System.Reflection.PropertyInfo dgvPropertyInfo = dgvtype.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                dgvPropertyInfo.SetValue(dGrid[icn], true, null);
                dGrid[icn].MultiSelect = true;  //複数行選択はFalseにしても、モーダレスダイアログのファンクションを使用中に選択が解除されてしまう。
                // CellSelect lets single cells be chosen; whole rows are selected by dGrid1_Click
                // when the No column is clicked.
                dGrid[icn].SelectionMode = DataGridViewSelectionMode.CellSelect;
                dGrid[icn].AllowUserToResizeColumns = false;
                dGrid[icn].AllowUserToResizeRows = false;
                dGrid[icn].ScrollBars = ScrollBars.Both;
                //
                dGrid[icn].Rows.Clear();
                //
                dGrid[icn].ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dGrid[icn].EnableHeadersVisualStyles = false;
                //
                dGrid[icn].AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dGrid[icn].AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                //
                for (int i = 0; i < dGrid[icn].ColumnCount; i++) {
                    dGrid[icn].Columns[i].Resizable = DataGridViewTriState.True;
                    // Sorting is turned off on every column, overriding the Automatic mode the
                    // designer gives Signed and Endian, so row order stays as the up/down buttons
                    // and the No column show it.
                    dGrid[icn].Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid[icn].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dGrid[icn].Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }

                //列毎のオプション設定
                dGrid[icn].Columns[COLS.NUMBER].ReadOnly = true;            //番号の初期化
                // The No column is read-only and grey because its text is rewritten as row index
                // plus one after each load, add and delete.
                dGrid[icn].Columns[COLS.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;
                dGrid[icn].Columns[COLS.NAME].DefaultCellStyle.Alignment =
                    dGrid[icn].Columns[COLS.COMMENT].DefaultCellStyle.Alignment =
                    dGrid[icn].Columns[COLS.UNIT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dGrid[icn].Columns[COLS.MAX].DefaultCellStyle.Alignment =
                    dGrid[icn].Columns[COLS.MIN].DefaultCellStyle.Alignment =
                    dGrid[icn].Columns[COLS.OFFSET].DefaultCellStyle.Alignment =
                    dGrid[icn].Columns[COLS.SCALE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>グリッド表示(Prjメモリから)</summary>
        private void LoadGrid() {
            // Fills both grids from the project lists in order, so grid row r shows the signal at
            // list index r and is numbered r+1.
            for (int icn = 0; icn < 2; icn++) {
                foreach (CanLineProj.SIGNAL_INFO item in FPrj.Signals[icn]) {
                    // Rows.Add returns the new row index, which is used for every cell of this
                    // signal.
                    int r = dGrid[icn].Rows.Add(); //初期化
                    dGrid[icn][COLS.NUMBER, r].Value = (r + 1).ToString();
                    //
                    dGrid[icn][COLS.NAME, r].Value = item.Name;
                    // The ID is then shown as fixed-width hex chosen by type: EXT 0x18FF becomes
                    // 000018FF and STD 0x123 becomes 123.
                    dGrid[icn][COLS.ID_TYPE, r].Value =
                      (item.IdType < IdTypeItems.Length ? IdTypeItems[item.IdType] : IdTypeItems[(int)IdType.ID_STD]);//範囲外はSTDとする
                    //
                    if (item.IdType == (int)IdType.ID_EXT)
                        dGrid[icn][COLS.ID, r].Value = item.ID.ToString("X8");
                    else
                        dGrid[icn][COLS.ID, r].Value = item.ID.ToString("X3");
                    // Numeric and boolean fields are stored as typed values here, while Add and
                    // CSV import put text into the same cells; SaveGrid, CsvExport and the edit
                    // dialog read both forms back as text through GFuncs.GridValue.
                    dGrid[icn][COLS.START_BIT, r].Value = item.StartBit;
                    dGrid[icn][COLS.BIT_SIZE, r].Value = item.BitSize;
                    dGrid[icn][COLS.SIGNED, r].Value = item.Signed;
                    //
                    dGrid[icn][COLS.ENDIAN, r].Value = (item.Endian < EndianItems.Length ? EndianItems[item.Endian] : EndianItems[(int)Endian.Big]); //範囲外はBigとする
                    dGrid[icn][COLS.SCALE, r].Value = item.Scale;
                    dGrid[icn][COLS.OFFSET, r].Value = item.Offset;
                    dGrid[icn][COLS.UNIT, r].Value = item.Unit;
                    dGrid[icn][COLS.MIN, r].Value = item.Min;
                    dGrid[icn][COLS.MAX, r].Value = item.Max;
                    dGrid[icn][COLS.COMMENT, r].Value = item.Comment;
                }
            }
        }


        /// <summary>
        /// Clicking a cell of the No column selects every cell of that row, which gives row
        /// selection on top of CellSelect mode; the move buttons call this too so the moved row
        /// stays selected.
        /// </summary>
        private void dGrid1_Click(object sender, EventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            //Cellを選択していない場合                
            if (dgv.CurrentCell == null) return;
            int r = dgv.CurrentCell.RowIndex;
            if (dgv.CurrentCell.ColumnIndex == COLS.NUMBER) {
                dgv.SuspendLayout();
                try {
                    for (int iCol = 0; iCol < dgv.Columns.Count; iCol++) {
                        dgv[iCol, r].Selected = true;
                    }
                } finally {
                    dgv.ResumeLayout();
                }
            }
        }

        /// <summary>追加ボタン</summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            // Inserts a blank signal just below the current row, or appends it when no cell is
            // current or the last row is current; with 10 rows and row 3 current, the new row goes
            // to index 4.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            //
            int r;
            if (dGrid[icn].CurrentCell == null) {
                r = dGrid[icn].Rows.Add();
            } else {
                //挿入先
                r = dGrid[icn].CurrentCell.RowIndex;
                if (r == dGrid[icn].Rows.Count - 1)
                    r = dGrid[icn].Rows.Add();
                else {
                    dGrid[icn].Rows.Insert(r + 1, new object[] { });
                    r++;
                }
            }
            // New rows get the defaults SaveGrid and CsvImport also fall back to: STD, start bit
            // 0, size 1, unsigned, Big, scale 1, offset 0; the ID is left empty to be typed.
            dGrid[icn][COLS.ID_TYPE, r].Value = IdTypeItems[(int)IdType.ID_STD];  //STD仕様
            dGrid[icn][COLS.ID, r].Value = "";
            dGrid[icn][COLS.START_BIT, r].Value = "0";
            dGrid[icn][COLS.BIT_SIZE, r].Value = "1";
            dGrid[icn][COLS.SIGNED, r].Value = false;
            dGrid[icn][COLS.ENDIAN, r].Value = EndianItems[(int)Endian.Big];   //
            dGrid[icn][COLS.SCALE, r].Value = "1";
            dGrid[icn][COLS.OFFSET, r].Value = "0";
            //
            for (int i = 0; i < dGrid[icn].Rows.Count; i++) {
                // Inserting shifts the later rows down, so all numbers are rewritten rather than
                // only the new one.
                dGrid[icn][COLS.NUMBER, i].Value = (i + 1).ToString();
            }
            //
            dGrid[icn].CurrentCell = dGrid[icn][COLS.NUMBER, r];
        }
        /// <summary>
        /// Deletes every row that has at least one selected cell, after a Yes/No question whose
        /// default button is No.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            if (dGrid[icn].CurrentCell == null)
                return;
            //
            List<int> lstIdx = new List<int>();
            //
            if (DialogResult.Yes == MessageBox.Show("選択行を削除しますか？", "確認メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                foreach (DataGridViewCell cell in dGrid[icn].SelectedCells) {
                    // A row index is collected once, however many of its cells are selected.
                    if (0 > lstIdx.IndexOf(cell.RowIndex))
                        lstIdx.Add(cell.RowIndex);
                }
                // Rows are removed from the highest index down, so earlier removals do not shift
                // indexes still to be removed; selected rows 2 and 5 are removed as 5, then 2.
                lstIdx.Sort(delegate (int a, int b) { return (b - a); });    //降順
                foreach (int iRow in lstIdx) {
                    dGrid[icn].Rows.RemoveAt(iRow);
                }
            }
            //
            for (int i = 0; i < dGrid[icn].Rows.Count; i++) {
                // Numbering is rewritten even when the user answers No, which then yields the same
                // numbers.
                dGrid[icn][COLS.NUMBER, i].Value = (i + 1).ToString();
            }
        }
        /// <summary>適用ボタン</summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Grid contents reach the project only here; setting DialogResult closes the modal
            // form with OK.
            SaveGrid(); //表示→Prj
            DialogResult = DialogResult.OK;
        }

        /// <summary>CSVインポート</summary>
        private void btnImport_Click(object sender, EventArgs e) {
            // The tab's existing rows are cleared before the file is read, so an import replaces
            // them rather than appending; cancelling the file dialog leaves the grid as it is.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            //
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Signal File(*.csv)|*.csv";
            if (ofd.ShowDialog() == DialogResult.OK) {
                dGrid[icn].Rows.Clear();
                CsvImport(icn, ofd.FileName);
            }
        }

        /// <summary>CSVインポート</summary>
        /// <param name="no">[ i] DataGridView番号</param>
        /// <param name="sFile">[ i] ファイル名</param>
        /// <returns>真:成功 偽:エラー発生</returns>
        private bool CsvImport(int no, string sFile) {
            // Reads a Shift-JIS CSV into grid no: the first line is the header, and each later
            // line is split with GFuncs.CsvSplit. Any exception is shown in a message box and
            // reported as false.
            try {
                // FileShare.ReadWrite lets the file be read while another program still has it
                // open for writing.
                using (FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("shift-jis"))) {
                        string sHeader = sr.ReadLine();
                        string[] sHead = sHeader.Split(',');
                        //
                        while (!sr.EndOfStream) {
                            string sLine = sr.ReadLine();
                            string[] cols = GFuncs.CsvSplit(sLine);
                            //
                            if (cols.Length >= dGrid[no].ColumnCount) {
                                // Only reached when the line has at least as many fields as the
                                // grid has columns (14), so shorter lines are dropped and fields
                                // past the 14th are ignored.
                                int r = dGrid[no].Rows.Add(); //行を追加
                                // Field 0 is not read; the No cell is numbered from the row index,
                                // so the file's own numbering does not matter.
                                dGrid[no][COLS.NUMBER, r].Value = (r + 1).ToString();
                                //
                                for (int i = 1; i < dGrid[no].ColumnCount; i++) {
                                    string s = cols[i].Trim();
                                    //
                                    if (COLS.ID_TYPE == i) {
                                        // ID type and endian are coded as 0/1 in the file,
                                        // matching CsvExport: "1" means EXT or Little, and any
                                        // other text means STD or Big.
                                        dGrid[no][i, r].Value = (s == "1" ? IdTypeItems[(int)IdType.ID_EXT] : IdTypeItems[(int)IdType.ID_STD]);
                                    } else if (COLS.ENDIAN == i) {
                                        dGrid[no][i, r].Value = (s == "1" ? EndianItems[(int)Endian.Little] : EndianItems[(int)Endian.Big]);
                                    } else if (COLS.SIGNED == i) {
                                        bool b;
                                        if (bool.TryParse(s, out b))
                                            dGrid[no][i, r].Value = b;
                                        else
                                            dGrid[no][i, r].Value = false;
                                    } else if (COLS.ID == i) {
                                        uint id;
                                        // The ID text is kept as written when it parses as hex;
                                        // CellValueChanged then masks and pads it, so STD "FFF"
                                        // becomes "7FF".
                                        if (GFuncs.UInt32TryParseHex(s, out id))
                                            dGrid[no][i, r].Value = s;
                                        else
                                            dGrid[no][i, r].Value = "";
                                    } else if (COLS.START_BIT == i) {
                                        int n;
                                        // CellValidating and the paste check use the same ranges:
                                        // start bit 0 to 511, which covers 512 bits or 64 bytes,
                                        // and bit size 1 to 64. Out-of-range values become 0 and
                                        // 1.
                                        if (int.TryParse(s, out n) && 0 <= n && n <= 511)
                                            dGrid[no][i, r].Value = s;
                                        else
                                            dGrid[no][i, r].Value = "0";
                                    } else if (COLS.BIT_SIZE == i) {
                                        int n;
                                        if (int.TryParse(s, out n) && 1 <= n && n <= 64)
                                            dGrid[no][i, r].Value = s;
                                        else
                                            dGrid[no][i, r].Value = "1";
                                    } else if (COLS.SCALE == i || COLS.OFFSET == i || COLS.MIN == i || COLS.MAX == i) {
                                        double d;
                                        // Numeric fields keep their text when it parses as double;
                                        // otherwise scale falls back to 1, offset to 0, and min
                                        // and max to empty.
                                        if (double.TryParse(s, out d)) {
                                            dGrid[no][i, r].Value = s;
                                        } else {
                                            if (COLS.SCALE == i)
                                                dGrid[no][i, r].Value = "1";
                                            else if (COLS.OFFSET == i)
                                                dGrid[no][i, r].Value = "0";
                                            else if (COLS.MIN == i || COLS.MAX == i)
                                                dGrid[no][i, r].Value = "";
                                        }
                                    } else {
                                        // Name, unit and comment are copied after trimming,
                                        // without further checks.
                                        dGrid[no][i, r].Value = s;
                                    }
                                }
                            }
                        }
                        // True is returned once the whole file has been read, even when some lines
                        // were skipped.
                        return (true);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show("CSVファイル読込みエラー\r\n" + ex.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return (false);
            }
        }

        /// <summary>シグナル設定をグリッドからプロジェクトへ保存する</summary>
        private void SaveGrid() {
            // Rebuilds both channels' signal lists from the grids in row order, replacing what the
            // project held before.
            Cursor.Current = Cursors.WaitCursor;

            try {
                for (int icn = 0; icn < 2; icn++) {
                    FPrj.Signals[icn].Clear();
                    //
                    for (int r = 0; r < dGrid[icn].Rows.Count; r++) {
                        uint id = 0;
                        // A row is stored only when its name is not empty and its ID parses as
                        // hex; other rows are left out without notice.
                        if (GFuncs.GridValue(ref dGrid[icn], COLS.NAME, r) != "" && GFuncs.UInt32TryParseHex(GFuncs.GridValue(ref dGrid[icn], COLS.ID, r), out id)) {
                            CanLineProj.SIGNAL_INFO item = new CanLineProj.SIGNAL_INFO();
                            item.Name = GFuncs.GridValue(ref dGrid[icn], COLS.NAME, r);
                            // Combo text is mapped back to numbers: anything other than EXT is
                            // stored as STD, and anything other than Big as Little.
                            if (GFuncs.GridValue(ref dGrid[icn], COLS.ID_TYPE, r) == IdTypeItems[(int)IdType.ID_EXT])
                                item.IdType = (int)IdType.ID_EXT;
                            else
                                item.IdType = (int)IdType.ID_STD;
                            item.ID = id;
                            // Text that does not convert falls back to the defaults Add uses:
                            // start bit 0, size 1, unsigned, scale 1, offset 0.
                            item.StartBit = GFuncs.ToIntDef(GFuncs.GridValue(ref dGrid[icn], COLS.START_BIT, r), 0);
                            item.BitSize = GFuncs.ToIntDef(GFuncs.GridValue(ref dGrid[icn], COLS.BIT_SIZE, r), 1);
                            item.Signed = GFuncs.ToBoolDef(GFuncs.GridValue(ref dGrid[icn], COLS.SIGNED, r), false);
                            if (GFuncs.GridValue(ref dGrid[icn], COLS.ENDIAN, r) == EndianItems[(int)Endian.Big])
                                item.Endian = (int)Endian.Big;
                            else
                                item.Endian = (int)Endian.Little;
                            //
                            item.Scale = GFuncs.ToDoubleDef(GFuncs.GridValue(ref dGrid[icn], COLS.SCALE, r), 1);
                            item.Offset = GFuncs.ToDoubleDef(GFuncs.GridValue(ref dGrid[icn], COLS.OFFSET, r), 0);
                            item.Unit = GFuncs.GridValue(ref dGrid[icn], COLS.UNIT, r);
                            // Min and max stay text, so an empty cell stays empty instead of
                            // becoming 0.
                            item.Min = GFuncs.GridValue(ref dGrid[icn], COLS.MIN, r);
                            item.Max = GFuncs.GridValue(ref dGrid[icn], COLS.MAX, r);
                            item.Comment = GFuncs.GridValue(ref dGrid[icn], COLS.COMMENT, r);
                            //
                            FPrj.Signals[icn].Add(item);
                        }
                    }
                }
                // The project is marked edited whenever OK is pressed, whether or not any row
                // changed.
                FPrj.Edited = true; //編集あり
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>CSVエクスポート</summary>
        private void btnExport_Click(object sender, EventArgs e) {
            // The suggested file name comes from the channel name, so the second tab proposes
            // CAN2_Signal.csv.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            //
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Signal File(*.csv)|*.csv";
            sfd.FileName = ChName[icn] + "_Signal.csv";
            if (sfd.ShowDialog() == DialogResult.OK) {
                // A confirmation is shown only on success; CsvExport reports its own errors.
                if (CsvExport(icn, sfd.FileName))
                    MessageBox.Show("[" + sfd.FileName + "]\r\nを作成しました。", "通知メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>CSVエクスポート</summary>
        /// <param name="no">[ i] DataGridView番号</param>
        /// <param name="sFile">[ i] ファイル名</param>
        /// <returns>真:成功 偽:エラー発生</returns>
        private bool CsvExport(int no, string sFile) {
            // Writes grid no as Shift-JIS CSV, header first and then one line per row; an existing
            // file is overwritten.
            try {
                using (StreamWriter sw = new StreamWriter(sFile, false, System.Text.Encoding.GetEncoding("shift-jis"))) {
                    //ヘッダー
                    string sHead = "";
                    for (int i = 0; i < dGrid[no].ColumnCount; i++) {
                        // Line breaks in header texts are removed so the header stays on one line.
                        sHead += dGrid[no].Columns[i].HeaderText.Replace("\r\n", "");
                        //行末はカンマなし
                        if (i != dGrid[no].ColumnCount - 1)
                            sHead += ",";
                    }
                    sw.WriteLine(sHead);
                    //データ
                    for (int r = 0; r < dGrid[no].RowCount; r++) {
                        string sLine = "";
                        for (int c = 0; c < dGrid[no].ColumnCount; c++) {
                            // ID type and endian are written as 0/1, the codes CsvImport reads
                            // back; other cells, the No column included, pass through
                            // GFuncs.CsvField.
                            if (COLS.ID_TYPE == c)
                                sLine += (GFuncs.GridValue(ref dGrid[no], c, r) == IdTypeItems[(int)IdType.ID_EXT] ? "1" : "0");
                            else if (COLS.ENDIAN == c)
                                sLine += (GFuncs.GridValue(ref dGrid[no], c, r) == EndianItems[(int)Endian.Little] ? "1" : "0");
                            else
                                sLine += GFuncs.CsvField(GFuncs.GridValue(ref dGrid[no], c, r));
                            //行末はカンマなし
                            if (c != dGrid[no].ColumnCount - 1)
                                sLine += ",";
                        }
                        sw.WriteLine(sLine);
                    }
                    // Every grid row is written, including rows SaveGrid would leave out for a
                    // missing name or ID.
                    return (true);
                }
            } catch (Exception ex) {
                MessageBox.Show("CSVファイル出力エラー\r\n" + ex.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return (false);
            }
        }

        /// <summary>グリッドの編集中イベント </summary>
        /// <remarks>編集中のセルを選択した時に1回だけ発生する</remarks>
        private void dGrid1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // Attaches a key filter to the text editing control according to the column being
            // edited: ID, start bit or bit size, or scale, offset, min or max. Other columns get
            // none.
            DataGridView dgv = (DataGridView)sender;
            //編集中のコントロールがTextBoxの場合
            if (e.Control is DataGridViewTextBoxEditingControl) {
                //ID
                if (COLS.ID == dgv.CurrentCell.ColumnIndex) {
                    // The control is stored so CellEndEdit can detach the same handler; the grid
                    // reuses its editing control, so a filter left attached would apply to the
                    // next column edited.
                    FdGridTextBox1 = (DataGridViewTextBoxEditingControl)e.Control;
                    FdGridTextBox1.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress1);
                    //開始ビット、ビットサイズ
                } else if (COLS.START_BIT == dgv.CurrentCell.ColumnIndex || COLS.BIT_SIZE == dgv.CurrentCell.ColumnIndex) {
                    FdGridTextBox2 = (DataGridViewTextBoxEditingControl)e.Control;
                    FdGridTextBox2.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress2);
                    //Scale/Offset,MIN/MAX
                } else if (COLS.SCALE == dgv.CurrentCell.ColumnIndex || COLS.OFFSET == dgv.CurrentCell.ColumnIndex || COLS.MIN == dgv.CurrentCell.ColumnIndex || COLS.MAX == dgv.CurrentCell.ColumnIndex) {
                    FdGridTextBox3 = (DataGridViewTextBoxEditingControl)e.Control;
                    FdGridTextBox3.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress3);
                }
            }
        }
        /// <summary>グリッドの編集終了イベント</summary>
        /// <remarks>編集モードを終了した時に１回だけ発生する</remarks>
        private void dGrid1_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            //イベントハンドルを外す
            if (FdGridTextBox1 != null) {
                // Each stored control loses its filter and is forgotten, which leaves the reused
                // editing control with no handler for the next edit.
                FdGridTextBox1.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress1);
                FdGridTextBox1 = null;
            }
            if (FdGridTextBox2 != null) {
                FdGridTextBox2.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress2);
                FdGridTextBox2 = null;
            }
            if (FdGridTextBox3 != null) {
                FdGridTextBox3.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress3);
                FdGridTextBox3 = null;
            }
        }

        /// <summary>IDの入力キー制限</summary>
        /// <remarks>[0-9A-Fa-f]のみ入力可とし(小文字は大文字に変換)、それ以外は不可とする</remarks>
        /// <param name="sender">[ i] TextBox</param>
        /// <param name="e">[ i] キーイベント</param>
        private void dataGridViewTextBox_KeyPress1(object sender, KeyPressEventArgs e) {
            // Keys accepted by GFuncs.IsKeyCharUInt, and A to F, pass as typed; a to f are raised
            // by rewriting KeyChar, and setting Handled drops every other key.
            if (GFuncs.IsKeyCharUInt(e) || 'A' <= e.KeyChar && e.KeyChar <= 'F') {
            } else if ('a' <= e.KeyChar && e.KeyChar <= 'f') {
                e.KeyChar = char.ToUpper(e.KeyChar);
            } else {
                e.Handled = true; //押されてなかったことにする
            }
        }

        /// <summary>開始ビット、ビットサイズの入力キー制限</summary>
        /// <remarks>[0-9]のみ入力可とし、それ以外は不可とする</remarks>
        /// <param name="sender">[ i] TextBox</param>
        /// <param name="e">[ i] キーイベント</param>
        private void dataGridViewTextBox_KeyPress2(object sender, KeyPressEventArgs e) {
            // Only keys accepted by GFuncs.IsKeyCharUInt pass; the numeric range is checked later
            // in CellValidating.
            if (GFuncs.IsKeyCharUInt(e)) {
            } else {
                e.Handled = true;
            }
        }

        /// <summary>Scale/Offset,Min/Maxの入力キー制限</summary>
        /// <remarks>[0-9-.]のみ入力可とし、それ以外は不可とする</remarks>
        /// <param name="sender">[ i] TextBox</param>
        /// <param name="e">[ i] キーイベント</param>
        private void dataGridViewTextBox_KeyPress3(object sender, KeyPressEventArgs e) {
            // Keys rejected by GFuncs.IsKeyCharFloat are dropped; whether the text as a whole
            // parses is checked in CellValidating.
            if (GFuncs.IsKeyCharFloat(e)) {
            } else {
                e.Handled = true; //押されてなかったことにする
            }
        }
        /// <summary>グリッドの編集内容検証イベント</summary>
        private void dGrid1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            // Runs when a cell is left; setting e.Cancel keeps the user in the cell until the
            // value is corrected.
            DataGridView dgv = (DataGridView)sender;
            //新規追加行、編集中でないセルは飛ばす
            if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentCellInEditMode) return;
            //
            if (COLS.ID == e.ColumnIndex) {
            } else if (COLS.START_BIT == e.ColumnIndex) {
                int n;
                // A start bit of 600 parses, fails the 0 to 511 test, shows the message and keeps
                // the cell in edit mode.
                if (int.TryParse(e.FormattedValue.ToString(), out n)) { //数値に変換出来たら
                    if ((0 <= n) && (n <= 511)) {
                    } else {
                        MessageBox.Show("範囲外のデータが入力されました。\r\n0～511の値を指定してください。", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                }
            } else if (COLS.BIT_SIZE == e.ColumnIndex) {
                int n;
                if (int.TryParse(e.FormattedValue.ToString(), out n)) { //数値に変換出来たら
                    if ((1 <= n) && (n <= 64)) {
                    } else {
                        MessageBox.Show("範囲外のデータが入力されました。\r\n1～64の値を指定してください。", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                }
            } else if (COLS.SCALE == e.ColumnIndex || COLS.OFFSET == e.ColumnIndex || COLS.MIN == e.ColumnIndex || COLS.MAX == e.ColumnIndex) {
                double d;
                // An empty value passes; otherwise the text must parse as double, so "1.5" passes
                // and "1..5" is refused.
                if (e.FormattedValue.ToString() != "") {  //空欄はOK
                    if (!double.TryParse(e.FormattedValue.ToString(), out d)) {
                        MessageBox.Show("適切な値が入力されていません!!", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>グリッドの編集終了後イベント</summary>
        /// <remarks>ロードの時にも全列のイベントが発生する</remarks>
        private void dGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // Keeps each row consistent after any cell value changes, whether the value was typed,
            // chosen, pasted, imported or set by code.
            DataGridView dgv = (DataGridView)sender;
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            // Header cells report index -1 and are ignored.
            if (col < 0 || row < 0) return;
            //
            if (col == COLS.ID_TYPE || col == COLS.ID) {
                // The ID is masked to the width of its type and zero-padded: STD keeps 11 bits as
                // 3 digits and EXT 29 bits as 8, so FFF as STD becomes 7FF and 123 as EXT becomes
                // 00000123. Changing ID Type re-runs this on the existing ID.
                uint id;
                if (GFuncs.UInt32TryParseHex(GFuncs.GridValue(ref dgv, COLS.ID, row), out id)) {
                    string sId;
                    if (dgv[COLS.ID_TYPE, row].Value.ToString() == IdTypeItems[(int)IdType.ID_STD])
                        sId = (id & 0x7ff).ToString("X3");
                    else
                        sId = (id & 0x1fffffff).ToString("X8");
                    // Written only when it differs: Mono raises CellValueChanged even for an
                    // equal value, which would call this handler again without end.
                    if (GFuncs.GridValue(ref dgv, COLS.ID, row) != sId)
                        dgv[COLS.ID, row].Value = sId;
                }
            } else if (COLS.START_BIT == col || COLS.BIT_SIZE == col || COLS.ENDIAN == col) {
                // The limit is skipped while loading so stored sizes appear as saved; after load
                // it applies to edits, imports, moves and dialog results.
                if (FbLoadEnd) {
                    //ビットサイズの制限値を計算する
                    int st, sz, lmt;
                    // lmt is the number of bits from the start bit to the end of a 512-bit frame.
                    // For Little it is 512 - st, so st 12 gives 500. For Big, the start byte st/8
                    // and the bits above st in that byte, 7 - st%8, are taken off, so st 12 gives
                    // (512 - 8) - 3 = 501.
                    if (int.TryParse(GFuncs.GridValue(ref dgv, COLS.START_BIT, e.RowIndex), out st)
                        && int.TryParse(GFuncs.GridValue(ref dgv, COLS.BIT_SIZE, e.RowIndex), out sz)) {
                        //エンディアンは選択状態?
                        if (GFuncs.GridValue(ref dgv, COLS.ENDIAN, e.RowIndex) != "") {
                            if (GFuncs.GridValue(ref dgv, COLS.ENDIAN, e.RowIndex) == EndianItems[(int)Endian.Little])
                                lmt = 512 - st;
                            else
                                lmt = (512 - (st / 8) * 8) - (7 - (st % 8));
                            //ビットサイズより小さい場合はビットサイズにあわせる
                            if (lmt < sz) {
                                // Writing the smaller size raises CellValueChanged again, but then
                                // lmt equals sz and nothing more is written; with Little, st 500
                                // and size 64, the size is cut to 12.
                                dgv[COLS.BIT_SIZE, e.RowIndex].Value = lmt;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>グリッドの入力値変更イベント </summary>
        /// <remarks>CellValueChangedの前に実行される</remarks>
        private void dGrid1_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            // A combo cell normally commits only when it is left; committing at once makes
            // CellValueChanged react as soon as ID Type or Endian is picked.
            DataGridView dgv = (DataGridView)sender;
            //選択セルの列が、”ID種別”か”エンディアン”の時のみ実行
            if (dgv.CurrentCellAddress.X == COLS.ID_TYPE || dgv.CurrentCellAddress.X == COLS.ENDIAN) {
                //選択セルが編集中の場合
                if (dgv.IsCurrentCellDirty) {
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>上へ移動ボタン</summary>
        private void btnUpp1_Click(object sender, EventArgs e) {
            // Swaps the current row's data with the row above, from column 1 onward; the No column
            // is not moved, so numbers stay in sequence. Row 0 has nothing above it and is left
            // alone.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            if (dGrid[icn].CurrentCell == null)
                return;
            dGrid[icn].SuspendLayout();
            //
            try {
                int r = dGrid[icn].CurrentRow.Index;
                if (r == 0)
                    return;
                //1行退避
                string[] work = new string[dGrid[icn].ColumnCount];
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    // The upper row's cells are saved as text before being overwritten; work[0]
                    // stays unused because column 0 is never moved.
                    work[i] = GFuncs.GridValue(ref dGrid[icn], i, r - 1);
                }
                //上の行を書き換える
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    // Each write raises CellValueChanged, so the ID mask and the bit-size limit
                    // also run on the swapped values.
                    dGrid[icn].Rows[r - 1].Cells[i].Value = GFuncs.GridValue(ref dGrid[icn], i, r);
                }
                //下の行を書き換える
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    dGrid[icn].Rows[r].Cells[i].Value = work[i];
                }
                //カレント位置
                dGrid[icn].CurrentCell = dGrid[icn][COLS.NUMBER, r - 1];
                //
                dGrid1_Click(dGrid[icn], e);
            } finally {
                dGrid[icn].ResumeLayout();
            }
        }
        /// <summary>下へ移動ボタン</summary>
        private void btnDow1_Click(object sender, EventArgs e) {
            // Mirror of the up button: swaps with the row below and does nothing on the last row.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            if (dGrid[icn].CurrentCell == null)
                return;
            dGrid[icn].SuspendLayout();
            //
            try {
                int r = dGrid[icn].CurrentRow.Index;
                if (r == (dGrid[icn].Rows.Count - 1)) //最下行
                    return;
                //1行退避
                string[] work = new string[dGrid[icn].ColumnCount];
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    work[i] = GFuncs.GridValue(ref dGrid[icn], i, r + 1);
                }
                //下の行を書き換える
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    dGrid[icn].Rows[r + 1].Cells[i].Value = GFuncs.GridValue(ref dGrid[icn], i, r);
                }
                //上の行を書き換える
                for (int i = 1; i < dGrid[icn].ColumnCount; i++) {
                    dGrid[icn].Rows[r].Cells[i].Value = work[i];
                }
                //カレント位置
                dGrid[icn].CurrentCell = dGrid[icn][COLS.NUMBER, r + 1];
                //
                dGrid1_Click(dGrid[icn], e);    //No列選択で行全体選択
            } finally {
                dGrid[icn].ResumeLayout();
            }
        }

        /// <summary>編集ボタン</summary>
        /// <remarks>編集ダイアログを表示する</remarks>
        private void btnEdit1_Click(object sender, EventArgs e) {
            // Copies the current row into frmEditSignal, converting text with the same defaults as
            // SaveGrid, and writes the dialog's values back only when it closes with OK.
            Button btn = (Button)sender;
            int icn = int.Parse(btn.Tag.ToString());
            if (dGrid[icn].CurrentCell == null)
                return;

            // Only the row of the current cell is edited, even when several rows are selected.
            int iRow = dGrid[icn].CurrentCell.RowIndex; //編集対象の行

            using frmEditSignal frm = new frmEditSignal();
            uint id = 0;

            frm.SigName = GFuncs.GridValue(ref dGrid[icn], COLS.NAME, iRow);
            if (GFuncs.GridValue(ref dGrid[icn], COLS.ID_TYPE, iRow) == IdTypeItems[(int)IdType.ID_EXT])
                frm.IdType = (int)IdType.ID_EXT;
            else
                frm.IdType = (int)IdType.ID_STD;
            // When the ID text does not parse, frm.ID is not assigned.
            if (GFuncs.UInt32TryParseHex(GFuncs.GridValue(ref dGrid[icn], COLS.ID, iRow), out id))
                frm.ID = id;
            frm.StartBit = GFuncs.ToIntDef(GFuncs.GridValue(ref dGrid[icn], COLS.START_BIT, iRow), 0);
            frm.BitSize = GFuncs.ToIntDef(GFuncs.GridValue(ref dGrid[icn], COLS.BIT_SIZE, iRow), 1);
            frm.Signed = GFuncs.ToBoolDef(GFuncs.GridValue(ref dGrid[icn], COLS.SIGNED, iRow), false);
            if (GFuncs.GridValue(ref dGrid[icn], COLS.ENDIAN, iRow) == EndianItems[(int)Endian.Big])
                frm.Endian = (int)Endian.Big;
            else
                frm.Endian = (int)Endian.Little;
            frm.BitScale = GFuncs.ToDoubleDef(GFuncs.GridValue(ref dGrid[icn], COLS.SCALE, iRow), 1);
            frm.Offset = GFuncs.ToDoubleDef(GFuncs.GridValue(ref dGrid[icn], COLS.OFFSET, iRow), 0);
            frm.Unit = GFuncs.GridValue(ref dGrid[icn], COLS.UNIT, iRow);
            frm.Min = GFuncs.GridValue(ref dGrid[icn], COLS.MIN, iRow);
            frm.Max = GFuncs.GridValue(ref dGrid[icn], COLS.MAX, iRow);
            frm.Comment = GFuncs.GridValue(ref dGrid[icn], COLS.COMMENT, iRow);
            //
            if (frm.ShowDialog() == DialogResult.OK) {
                // Values written back pass through CellValueChanged, which re-masks the ID and may
                // shorten the bit size.
                dGrid[icn][COLS.NAME, iRow].Value = frm.SigName;
                dGrid[icn][COLS.ID_TYPE, iRow].Value =
                  (frm.IdType < IdTypeItems.Length ? IdTypeItems[frm.IdType] : IdTypeItems[(int)IdType.ID_STD]);//範囲外はSTDとする
                //
                if (frm.IdType == (int)IdType.ID_EXT)
                    dGrid[icn][COLS.ID, iRow].Value = frm.ID.ToString("X8");
                else
                    dGrid[icn][COLS.ID, iRow].Value = frm.ID.ToString("X3");
                //
                dGrid[icn][COLS.START_BIT, iRow].Value = frm.StartBit;
                dGrid[icn][COLS.BIT_SIZE, iRow].Value = frm.BitSize;
                dGrid[icn][COLS.SIGNED, iRow].Value = frm.Signed;
                dGrid[icn][COLS.ENDIAN, iRow].Value = EndianItems[frm.Endian];
                dGrid[icn][COLS.SCALE, iRow].Value = frm.BitScale;
                dGrid[icn][COLS.OFFSET, iRow].Value = frm.Offset;
                dGrid[icn][COLS.UNIT, iRow].Value = frm.Unit;
                dGrid[icn][COLS.MIN, iRow].Value = frm.Min;
                dGrid[icn][COLS.MAX, iRow].Value = frm.Max;
                dGrid[icn][COLS.COMMENT, iRow].Value = frm.Comment;
            }
        }

        /// <summary>
        /// Keyboard actions on the selected cells: Enter flips Signed check boxes, Delete clears
        /// cells, and Ctrl+V pastes clipboard text through GFuncs.PasteText.
        /// </summary>
        private void dGrid1_KeyDown(object sender, KeyEventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            if (e.KeyData == Keys.Return) {
                foreach (DataGridViewCell cell in dgv.SelectedCells) {
                    if (cell.ColumnIndex == COLS.SIGNED) {  //Bool列
                        if (!dgv.Columns[cell.ColumnIndex].ReadOnly) { //編集不可列はスルー
                            bool isChecked;
                            // Only cells whose value reads as True or False are flipped.
                            if (bool.TryParse(cell.Value.ToString(), out isChecked))
                                cell.Value = !isChecked;
                        }
                    }
                }
            } else if (e.KeyData == Keys.Delete) {
                foreach (DataGridViewCell cell in dgv.SelectedCells) {
                    // Read-only cells such as No are skipped; combo cells keep their choice, check
                    // boxes are cleared to false, and text cells become empty.
                    if (!cell.ReadOnly) { //編集不可列はスルー
                        DataGridViewColumn column = cell.OwningColumn;
                        if (column is DataGridViewCheckBoxColumn) { //Bool列
                            cell.Value = false;
                        } else if (column is DataGridViewComboBoxColumn) { //選択列
                            continue;
                        } else {
                            cell.Value = "";
                        }
                    }
                }
            } else if (e.Control && e.KeyCode == Keys.V) {
                // The lambda tells GFuncs.PasteText whether a value fits column c, using the
                // ranges CellValidating and CsvImport use; columns without a rule accept any text.
                GFuncs.PasteText(dgv, Clipboard.GetText(), (c, value) => {
                    if (c == COLS.ID) { //ID
                        uint id;
                        return GFuncs.UInt32TryParseHex(value, out id);
                    } else if (c == COLS.START_BIT) {
                        int n;
                        return int.TryParse(value, out n) && 0 <= n && n <= 511;
                    } else if (c == COLS.BIT_SIZE) {
                        int n;
                        return int.TryParse(value, out n) && 1 <= n && n <= 64;
                    } else if (c == COLS.SCALE || c == COLS.OFFSET || c == COLS.MIN || c == COLS.MAX) {
                        double d;
                        return double.TryParse(value, out d);
                    }
                    return true;
                });
            }
        }

        /// <summary>リソースの解放</summary>
        /// <param name="disposing">真ならマネージリソースが破棄されます。</param>
        protected override void Dispose(bool disposing) {
            // The designer's components container is released with the form when managed resources
            // are disposed.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSignalConfig));
            this.btnOK = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dGrid1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column001 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column003 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column004 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column005 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column006 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column007 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column008 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column009 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column010 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column011 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEdit1 = new System.Windows.Forms.Button();
            this.btnDow1 = new System.Windows.Forms.Button();
            this.btnUpp1 = new System.Windows.Forms.Button();
            this.btnExport1 = new System.Windows.Forms.Button();
            this.btnImport1 = new System.Windows.Forms.Button();
            this.btnDel1 = new System.Windows.Forms.Button();
            this.btnAdd1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dGrid2 = new System.Windows.Forms.DataGridView();
            this.Column101 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column102 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column103 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column104 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column105 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column106 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column107 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column108 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column109 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column110 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column111 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column112 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEdit2 = new System.Windows.Forms.Button();
            this.btnDow2 = new System.Windows.Forms.Button();
            this.btnUpp2 = new System.Windows.Forms.Button();
            this.btnExport2 = new System.Windows.Forms.Button();
            this.btnImport2 = new System.Windows.Forms.Button();
            this.btnDel2 = new System.Windows.Forms.Button();
            this.btnAdd2 = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(896, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 40);
            this.btnOK.TabIndex = 88;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnExit);
            this.panel4.Controls.Add(this.btnOK);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1054, 48);
            this.panel4.TabIndex = 89;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(975, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 40);
            this.btnExit.TabIndex = 89;
            this.btnExit.Text = "Cancel";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 48);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1054, 454);
            this.tabControl1.TabIndex = 90;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.dGrid1);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1046, 425);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "CAN1";
            // 
            // dGrid1
            // 
            this.dGrid1.AllowUserToAddRows = false;
            this.dGrid1.AllowUserToDeleteRows = false;
            this.dGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column001,
            this.Column003,
            this.Column004,
            this.Column005,
            this.Column006,
            this.Column007,
            this.Column008,
            this.Column009,
            this.Column010,
            this.Column011,
            this.Column3,
            this.Column4,
            this.Column2});
            this.dGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid1.Location = new System.Drawing.Point(3, 56);
            this.dGrid1.Margin = new System.Windows.Forms.Padding(4);
            this.dGrid1.Name = "dGrid1";
            this.dGrid1.RowHeadersVisible = false;
            this.dGrid1.RowTemplate.Height = 21;
            this.dGrid1.Size = new System.Drawing.Size(1040, 366);
            this.dGrid1.TabIndex = 1;
            this.dGrid1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGrid1_CellEndEdit);
            this.dGrid1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dGrid1_CellValidating);
            this.dGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGrid1_CellValueChanged);
            this.dGrid1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dGrid1_CurrentCellDirtyStateChanged);
            this.dGrid1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dGrid1_EditingControlShowing);
            this.dGrid1.Click += new System.EventHandler(this.dGrid1_Click);
            this.dGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGrid1_KeyDown);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "No";
            this.Column1.Name = "Column1";
            this.Column1.Width = 40;
            // 
            // Column001
            // 
            this.Column001.HeaderText = "Signal Name";
            this.Column001.Name = "Column001";
            this.Column001.Width = 150;
            // 
            // Column003
            // 
            this.Column003.HeaderText = "ID Type";
            this.Column003.Name = "Column003";
            this.Column003.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column003.Width = 65;
            // 
            // Column004
            // 
            this.Column004.HeaderText = "ID";
            this.Column004.MaxInputLength = 8;
            this.Column004.Name = "Column004";
            this.Column004.Width = 90;
            // 
            // Column005
            // 
            this.Column005.HeaderText = "Start Bit";
            this.Column005.MaxInputLength = 3;
            this.Column005.Name = "Column005";
            this.Column005.Width = 45;
            // 
            // Column006
            // 
            this.Column006.HeaderText = "Bit Size";
            this.Column006.MaxInputLength = 2;
            this.Column006.Name = "Column006";
            this.Column006.Width = 45;
            // 
            // Column007
            // 
            this.Column007.HeaderText = "Signed";
            this.Column007.Name = "Column007";
            this.Column007.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column007.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column007.Width = 55;
            // 
            // Column008
            // 
            this.Column008.HeaderText = "Endian";
            this.Column008.Name = "Column008";
            this.Column008.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column008.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column008.Width = 60;
            // 
            // Column009
            // 
            this.Column009.HeaderText = "Scale";
            this.Column009.Name = "Column009";
            this.Column009.Width = 65;
            // 
            // Column010
            // 
            this.Column010.HeaderText = "Offset";
            this.Column010.Name = "Column010";
            this.Column010.Width = 65;
            // 
            // Column011
            // 
            this.Column011.HeaderText = "Unit";
            this.Column011.Name = "Column011";
            this.Column011.Width = 60;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Min Value";
            this.Column3.Name = "Column3";
            this.Column3.Width = 65;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Max Value";
            this.Column4.Name = "Column4";
            this.Column4.Width = 65;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Comment";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnEdit1);
            this.panel1.Controls.Add(this.btnDow1);
            this.panel1.Controls.Add(this.btnUpp1);
            this.panel1.Controls.Add(this.btnExport1);
            this.panel1.Controls.Add(this.btnImport1);
            this.panel1.Controls.Add(this.btnDel1);
            this.panel1.Controls.Add(this.btnAdd1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1040, 53);
            this.panel1.TabIndex = 0;
            // 
            // btnEdit1
            // 
            this.btnEdit1.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit1.Image")));
            this.btnEdit1.Location = new System.Drawing.Point(184, 8);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(80, 40);
            this.btnEdit1.TabIndex = 96;
            this.btnEdit1.Text = "Edit";
            this.btnEdit1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit1.UseVisualStyleBackColor = true;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnDow1
            // 
            this.btnDow1.Location = new System.Drawing.Point(352, 8);
            this.btnDow1.Name = "btnDow1";
            this.btnDow1.Size = new System.Drawing.Size(72, 40);
            this.btnDow1.TabIndex = 95;
            this.btnDow1.Tag = "0";
            this.btnDow1.Text = "▼";
            this.btnDow1.UseVisualStyleBackColor = true;
            this.btnDow1.Click += new System.EventHandler(this.btnDow1_Click);
            // 
            // btnUpp1
            // 
            this.btnUpp1.Location = new System.Drawing.Point(280, 8);
            this.btnUpp1.Name = "btnUpp1";
            this.btnUpp1.Size = new System.Drawing.Size(72, 40);
            this.btnUpp1.TabIndex = 94;
            this.btnUpp1.Tag = "0";
            this.btnUpp1.Text = "▲";
            this.btnUpp1.UseVisualStyleBackColor = true;
            this.btnUpp1.Click += new System.EventHandler(this.btnUpp1_Click);
            // 
            // btnExport1
            // 
            this.btnExport1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport1.Image = ((System.Drawing.Image)(resources.GetObject("btnExport1.Image")));
            this.btnExport1.Location = new System.Drawing.Point(950, 8);
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.Size = new System.Drawing.Size(80, 40);
            this.btnExport1.TabIndex = 93;
            this.btnExport1.Text = "CSV Export";
            this.btnExport1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport1.UseVisualStyleBackColor = true;
            this.btnExport1.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport1
            // 
            this.btnImport1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport1.Image = ((System.Drawing.Image)(resources.GetObject("btnImport1.Image")));
            this.btnImport1.Location = new System.Drawing.Point(862, 8);
            this.btnImport1.Name = "btnImport1";
            this.btnImport1.Size = new System.Drawing.Size(80, 40);
            this.btnImport1.TabIndex = 92;
            this.btnImport1.Text = "CSV Import";
            this.btnImport1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport1.UseVisualStyleBackColor = true;
            this.btnImport1.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDel1
            // 
            this.btnDel1.Image = ((System.Drawing.Image)(resources.GetObject("btnDel1.Image")));
            this.btnDel1.Location = new System.Drawing.Point(96, 8);
            this.btnDel1.Name = "btnDel1";
            this.btnDel1.Size = new System.Drawing.Size(80, 40);
            this.btnDel1.TabIndex = 91;
            this.btnDel1.Text = "Delete";
            this.btnDel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel1.UseVisualStyleBackColor = true;
            this.btnDel1.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd1
            // 
            this.btnAdd1.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd1.Image")));
            this.btnAdd1.Location = new System.Drawing.Point(8, 8);
            this.btnAdd1.Name = "btnAdd1";
            this.btnAdd1.Size = new System.Drawing.Size(80, 40);
            this.btnAdd1.TabIndex = 90;
            this.btnAdd1.Text = "Add";
            this.btnAdd1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd1.UseVisualStyleBackColor = true;
            this.btnAdd1.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.dGrid2);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1046, 425);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "CAN2";
            // 
            // dGrid2
            // 
            this.dGrid2.AllowUserToAddRows = false;
            this.dGrid2.AllowUserToDeleteRows = false;
            this.dGrid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column101,
            this.Column102,
            this.Column103,
            this.Column104,
            this.Column105,
            this.Column106,
            this.Column107,
            this.Column108,
            this.Column109,
            this.Column110,
            this.Column111,
            this.Column5,
            this.Column6,
            this.Column112});
            this.dGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid2.Location = new System.Drawing.Point(3, 56);
            this.dGrid2.Margin = new System.Windows.Forms.Padding(4);
            this.dGrid2.Name = "dGrid2";
            this.dGrid2.RowHeadersVisible = false;
            this.dGrid2.RowTemplate.Height = 21;
            this.dGrid2.Size = new System.Drawing.Size(1040, 366);
            this.dGrid2.TabIndex = 2;
            this.dGrid2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGrid1_CellEndEdit);
            this.dGrid2.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dGrid1_CellValidating);
            this.dGrid2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGrid1_CellValueChanged);
            this.dGrid2.CurrentCellDirtyStateChanged += new System.EventHandler(this.dGrid1_CurrentCellDirtyStateChanged);
            this.dGrid2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dGrid1_EditingControlShowing);
            this.dGrid2.Click += new System.EventHandler(this.dGrid1_Click);
            this.dGrid2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGrid1_KeyDown);
            // 
            // Column101
            // 
            this.Column101.HeaderText = "No";
            this.Column101.Name = "Column101";
            this.Column101.Width = 40;
            // 
            // Column102
            // 
            this.Column102.HeaderText = "Signal Name";
            this.Column102.Name = "Column102";
            this.Column102.Width = 150;
            // 
            // Column103
            // 
            this.Column103.HeaderText = "ID Type";
            this.Column103.Name = "Column103";
            this.Column103.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column103.Width = 65;
            // 
            // Column104
            // 
            this.Column104.HeaderText = "ID";
            this.Column104.MaxInputLength = 8;
            this.Column104.Name = "Column104";
            this.Column104.Width = 90;
            // 
            // Column105
            // 
            this.Column105.HeaderText = "Start Bit";
            this.Column105.MaxInputLength = 3;
            this.Column105.Name = "Column105";
            this.Column105.Width = 45;
            // 
            // Column106
            // 
            this.Column106.HeaderText = "Bit Size";
            this.Column106.MaxInputLength = 2;
            this.Column106.Name = "Column106";
            this.Column106.Width = 45;
            // 
            // Column107
            // 
            this.Column107.HeaderText = "Signed";
            this.Column107.Name = "Column107";
            this.Column107.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column107.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column107.Width = 55;
            // 
            // Column108
            // 
            this.Column108.HeaderText = "Endian";
            this.Column108.Name = "Column108";
            this.Column108.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column108.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column108.Width = 60;
            // 
            // Column109
            // 
            this.Column109.HeaderText = "Scale";
            this.Column109.Name = "Column109";
            this.Column109.Width = 65;
            // 
            // Column110
            // 
            this.Column110.HeaderText = "Offset";
            this.Column110.Name = "Column110";
            this.Column110.Width = 65;
            // 
            // Column111
            // 
            this.Column111.HeaderText = "Unit";
            this.Column111.Name = "Column111";
            this.Column111.Width = 60;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Min Value";
            this.Column5.Name = "Column5";
            this.Column5.Width = 65;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Max Value";
            this.Column6.Name = "Column6";
            this.Column6.Width = 65;
            // 
            // Column112
            // 
            this.Column112.HeaderText = "Comment";
            this.Column112.Name = "Column112";
            this.Column112.Width = 150;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnEdit2);
            this.panel2.Controls.Add(this.btnDow2);
            this.panel2.Controls.Add(this.btnUpp2);
            this.panel2.Controls.Add(this.btnExport2);
            this.panel2.Controls.Add(this.btnImport2);
            this.panel2.Controls.Add(this.btnDel2);
            this.panel2.Controls.Add(this.btnAdd2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1040, 53);
            this.panel2.TabIndex = 1;
            // 
            // btnEdit2
            // 
            this.btnEdit2.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit2.Image")));
            this.btnEdit2.Location = new System.Drawing.Point(184, 8);
            this.btnEdit2.Name = "btnEdit2";
            this.btnEdit2.Size = new System.Drawing.Size(80, 40);
            this.btnEdit2.TabIndex = 98;
            this.btnEdit2.Text = "Edit";
            this.btnEdit2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit2.UseVisualStyleBackColor = true;
            this.btnEdit2.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnDow2
            // 
            this.btnDow2.Location = new System.Drawing.Point(352, 8);
            this.btnDow2.Name = "btnDow2";
            this.btnDow2.Size = new System.Drawing.Size(72, 40);
            this.btnDow2.TabIndex = 97;
            this.btnDow2.Tag = "1";
            this.btnDow2.Text = "▼";
            this.btnDow2.UseVisualStyleBackColor = true;
            this.btnDow2.Click += new System.EventHandler(this.btnDow1_Click);
            // 
            // btnUpp2
            // 
            this.btnUpp2.Location = new System.Drawing.Point(280, 8);
            this.btnUpp2.Name = "btnUpp2";
            this.btnUpp2.Size = new System.Drawing.Size(72, 40);
            this.btnUpp2.TabIndex = 96;
            this.btnUpp2.Tag = "1";
            this.btnUpp2.Text = "▲";
            this.btnUpp2.UseVisualStyleBackColor = true;
            this.btnUpp2.Click += new System.EventHandler(this.btnUpp1_Click);
            // 
            // btnExport2
            // 
            this.btnExport2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport2.Image = ((System.Drawing.Image)(resources.GetObject("btnExport2.Image")));
            this.btnExport2.Location = new System.Drawing.Point(950, 8);
            this.btnExport2.Name = "btnExport2";
            this.btnExport2.Size = new System.Drawing.Size(80, 40);
            this.btnExport2.TabIndex = 95;
            this.btnExport2.Text = "CSV Export";
            this.btnExport2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport2.UseVisualStyleBackColor = true;
            this.btnExport2.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport2
            // 
            this.btnImport2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport2.Image = ((System.Drawing.Image)(resources.GetObject("btnImport2.Image")));
            this.btnImport2.Location = new System.Drawing.Point(862, 8);
            this.btnImport2.Name = "btnImport2";
            this.btnImport2.Size = new System.Drawing.Size(80, 40);
            this.btnImport2.TabIndex = 94;
            this.btnImport2.Text = "CSV Import";
            this.btnImport2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport2.UseVisualStyleBackColor = true;
            this.btnImport2.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDel2
            // 
            this.btnDel2.Image = ((System.Drawing.Image)(resources.GetObject("btnDel2.Image")));
            this.btnDel2.Location = new System.Drawing.Point(96, 8);
            this.btnDel2.Name = "btnDel2";
            this.btnDel2.Size = new System.Drawing.Size(80, 40);
            this.btnDel2.TabIndex = 91;
            this.btnDel2.Text = "Delete";
            this.btnDel2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel2.UseVisualStyleBackColor = true;
            this.btnDel2.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd2
            // 
            this.btnAdd2.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd2.Image")));
            this.btnAdd2.Location = new System.Drawing.Point(8, 8);
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(80, 40);
            this.btnAdd2.TabIndex = 90;
            this.btnAdd2.Text = "Add";
            this.btnAdd2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd2.UseVisualStyleBackColor = true;
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // frmSignalConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 502);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel4);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSignalConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "シグナル設定";
            this.Load += new System.EventHandler(this.frmSignalConfig_Load);
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Controls created by InitializeComponent; the constructor copies the per-channel grids
        /// and buttons into the arrays above.
        /// </summary>
        private Button btnOK;
        private Panel panel4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView dGrid1;
        private Panel panel1;
        private Button btnDel1;
        private Button btnAdd1;
        private TabPage tabPage2;
        private DataGridView dGrid2;
        private Panel panel2;
        private Button btnDel2;
        private Button btnAdd2;
        private Button btnExport1;
        private Button btnImport1;
        private Button btnExport2;
        private Button btnImport2;
        private Button btnDow1;
        private Button btnUpp1;
        private Button btnDow2;
        private Button btnUpp2;
        private PrintDialog printDialog1;
        private Button btnEdit1;
        private Button btnEdit2;
        private Button btnExit;
        /// <summary>
        /// Columns of dGrid1 in COLS order; Column003 and Column008 receive their combo items in
        /// InitDataGrid.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column001;
        private DataGridViewComboBoxColumn Column003;
        private DataGridViewTextBoxColumn Column004;
        private DataGridViewTextBoxColumn Column005;
        private DataGridViewTextBoxColumn Column006;
        private DataGridViewCheckBoxColumn Column007;
        private DataGridViewComboBoxColumn Column008;
        private DataGridViewTextBoxColumn Column009;
        private DataGridViewTextBoxColumn Column010;
        private DataGridViewTextBoxColumn Column011;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// Columns of dGrid2 in the same order, with Column103 and Column108 as its combo columns.
        /// </summary>
        private DataGridViewTextBoxColumn Column101;
        private DataGridViewTextBoxColumn Column102;
        private DataGridViewComboBoxColumn Column103;
        private DataGridViewTextBoxColumn Column104;
        private DataGridViewTextBoxColumn Column105;
        private DataGridViewTextBoxColumn Column106;
        private DataGridViewCheckBoxColumn Column107;
        private DataGridViewComboBoxColumn Column108;
        private DataGridViewTextBoxColumn Column109;
        private DataGridViewTextBoxColumn Column110;
        private DataGridViewTextBoxColumn Column111;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column112;
        #endregion
    }
}
