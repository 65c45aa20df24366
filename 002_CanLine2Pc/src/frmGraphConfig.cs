/*
 * Edits the graph, log and monitor settings of a CanLineProj in a modal dialog. The constructor
 * gathers the designer controls into indexed arrays and gives each control its index as Tag, so
 * that one shared handler serves all copies of a panel and finds its grid through sender.Tag. Load
 * builds the grids, lists each channel's signals from FPrj.Signals, and fills the graph, log and
 * monitor grids and text boxes from the project. The user copies selected signals into the grid of
 * the open tab with the Add button, then reorders or deletes them. Only the OK handler writes back
 * to FPrj; it checks the input first, then rebuilds every signal list from the grid rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CanLine2Pc
{
    //============================================================
    //  [frmGraphConfig] グラフ設定フォーム
    //------------------------------------------------------------
    public partial class frmGraphConfig : Form
    {
        /// <summary>
        /// Number of CAN channels. It sizes the signal-list arrays and bounds the loops over them,
        /// and it has to match the two CAN tabs and the two entries in ChName.
        /// </summary>
        public const int    MAX_SIG_CH_NUM = 2; //---- チャンネル数

        /// <summary>
        /// Index into tabControl_LG that Load selects: 0 Log, 1 Monitor, 2 Graph. The constructor
        /// resets it to 0, so a caller has to set it after construction and before the form loads.
        /// </summary>
        public int TabNo { get; set; }

        /// <summary>
        /// Project shown by this dialog. The constructor stores the caller's object here, and
        /// btnSave_Click writes into that same object, so a cancelled dialog leaves it as it was.
        /// </summary>
        CanLineProj FPrj = null;

        //---- コントロール配列
        private DataGridView[] dGrid_S = new DataGridView[MAX_SIG_CH_NUM];
        /// <summary>
        /// Search boxes for the two signal lists; index 0 is CAN1 and index 1 is CAN2, the same as
        /// dGrid_S.
        /// </summary>
        private TextBox[] txbSerch = new TextBox[MAX_SIG_CH_NUM];
        private Button[] btnFindDown = new Button[MAX_SIG_CH_NUM];
        private Button[] btnFindUpp = new Button[MAX_SIG_CH_NUM];
        /// <summary>
        /// The three graph grids. Index k matches the Tag "k" of the designer page Graph(k+1),
        /// which btnLog_Click reads to find the target grid.
        /// </summary>
        private DataGridView[] dGrid_G = new DataGridView[3];
        /// <summary>
        /// Y-axis text boxes per graph. Each one's Tag holds the graph index, and the Validating
        /// handlers are attached in the constructor, not in the designer.
        /// </summary>
        private TextBox[] txbY_Min = new TextBox[3];
        private TextBox[] txbY_Max = new TextBox[3];
        private TextBox[] txbY_Tick = new TextBox[3];
        /// <summary>
        /// Delete, up and down buttons per graph. The designer wires all three sets to
        /// btnDel1_Click, btnUpp1_Click and btnDow1_Click, which read Tag to choose the grid.
        /// </summary>
        private Button[] btnDel = new Button[3];
        private Button[] btnUpp = new Button[3];
        private Button[] btnDow = new Button[3];
        private CheckBox[] chkDisplay = new CheckBox[3];
        /// <summary>
        /// Index 0 is the log grid and index 1 the monitor grid. The designer wires both button
        /// sets to the btnDel6, btnUpp6 and btnDow6 handlers, and Tag picks the grid.
        /// </summary>
        private DataGridView[] dGrid_LM = new DataGridView[2];
        private Button[] btnDel_LM = new Button[2];
        private Button[] btnUpp_LM = new Button[2];
        private Button[] btnDow_LM = new Button[2];

        //-------------
        public frmGraphConfig(ref CanLineProj prj)
        {
            // Has to run first, because the arrays below are filled from designer fields that are
            // null until InitializeComponent creates them.
            InitializeComponent();

            FPrj = prj;

            //---- コントロール
            dGrid_G[0] = dGrid_G1;
            dGrid_G[1] = dGrid_G2;
            dGrid_G[2] = dGrid_G3;
            // Each line maps graph 1..3 to array indexes 0..2 for one kind of Y-axis control.
            txbY_Min[0] = txbY_Min1; txbY_Min[1] = txbY_Min2; txbY_Min[2] = txbY_Min3;
            txbY_Max[0] = txbY_Max1; txbY_Max[1] = txbY_Max2; txbY_Max[2] = txbY_Max3;
            txbY_Tick[0] = txbY_Tick1; txbY_Tick[1] = txbY_Tick2; txbY_Tick[2] = txbY_Tick3;
            btnDel[0] = btnDel1; btnDel[1] = btnDel2; btnDel[2] = btnDel3;
            btnUpp[0] = btnUpp1; btnUpp[1] = btnUpp2; btnUpp[2] = btnUpp3;
            btnDow[0] = btnDow1; btnDow[1] = btnDow2; btnDow[2] = btnDow3;
            chkDisplay[0] = chkDisplay1; chkDisplay[1] = chkDisplay2; chkDisplay[2] = chkDisplay3;

            // Gives every graph control its array index as Tag. Shared handlers parse Tag back to
            // an int, so a Tag that doesn't match the array position would make them edit the
            // wrong grid.
            for (int i = 0; i < 3; i++)
            {
                dGrid_G[i].Tag = i;
                txbY_Min[i].Tag = i;
                txbY_Max[i].Tag = i;
                txbY_Tick[i].Tag = i;
                btnDel[i].Tag = i;
                btnUpp[i].Tag = i;
                btnDow[i].Tag = i;
                
                // Every Y-axis box shares one Validating handler per field kind. Setting e.Cancel
                // there keeps focus in the box until it holds a number.
                txbY_Min[i].Validating += new CancelEventHandler(txbY_Min_Validating);
                txbY_Max[i].Validating += new CancelEventHandler(txbY_Max_Validating);
                txbY_Tick[i].Validating += new CancelEventHandler(txbY_Tick_Validating);
            }

            dGrid_S[0] = dGrid_S1; dGrid_S[1] = dGrid_S2;
            btnFindDown[0] = btnFindDown1; btnFindDown[1] = btnFindDown2;
            txbSerch[0] = txbSerch1; txbSerch[1] = txbSerch2;
            btnFindUpp[0] = btnFindUpp1; btnFindUpp[1] = btnFindUpp2;
            // Signal-list controls get channel indexes 0 and 1. The find handlers use them to
            // choose both the grid and its search box.
            for (int i = 0; i < MAX_SIG_CH_NUM; i++)
            {
                dGrid_S[i].Tag = i;
                txbSerch[i].Tag = i;
                btnFindDown[i].Tag = i;
                btnFindUpp[i].Tag = i;
            }

            // The CR/LF breaks the Add button's caption onto two lines, which the designer's
            // single-line text can't do.
            btnLog.Text = "<<\r\nAdd";

            //------
            TabNo = 0;

            //---- ログ・モニター
            dGrid_LM[0] = dGrid_L; dGrid_LM[1] = dGrid_M;
            btnDel_LM[0] = btnDel6; btnDel_LM[1] = btnDel7;
            btnUpp_LM[0] = btnUpp6; btnUpp_LM[1] = btnUpp7;
            btnDow_LM[0] = btnDow6; btnDow_LM[1] = btnDow7;
            // The log and monitor controls take Tag 0 or 1 so that one set of handlers serves both
            // tabs.
            for (int i = 0; i < 2; i++)
            {
                dGrid_LM[i].Tag = i;
                btnDel_LM[i].Tag = i;
                btnUpp_LM[i].Tag = i;
                btnDow_LM[i].Tag = i;
            }
        }
        //-------------
        private void frmGraphConfig_Load(object sender, EventArgs e)
        {
            // Layout of every grid is suspended while rows are filled. The finally block below
            // resumes them in the same order.
            Cursor.Current = Cursors.WaitCursor;
            for(int i = 0; i < dGrid_G.Length; i++)
            {
                dGrid_G[i].SuspendLayout();
            }
            dGrid_L.SuspendLayout();
            dGrid_M.SuspendLayout();
            for (int i = 0; i < dGrid_S.Length; i++)
            {
                dGrid_S[i].SuspendLayout();
            }

            // The try/finally resets layout and cursor even if filling fails, for example when a
            // saved channel index falls outside ChName.
            try
            {
                //---
                tabControl_LG.SelectedIndex = TabNo;

                //------
                txbX_Rate.MaxLength = 5; txbX_Num.MaxLength = 5; txbX_Tick.MaxLength=5;
                // Limits typing to 5 characters for X rate, X points, X tick and log rate. The
                // designer's limit of 4 on txbX_Num is replaced here.
                txbLogRate.MaxLength = 5;
                for (int i = 0; i < 3; i++)
                {
                    // Y min, max and tick can hold signed decimals, so they are allowed up to 10
                    // characters.
                    txbY_Min[i].MaxLength = 10; txbY_Max[i].MaxLength = 10; txbY_Tick[i].MaxLength = 10;
                }

                //---- グリッド初期化
                InitDataGrid_G();
                // Each Init method clears its grid's rows, so all of them must run before any rows
                // are added.
                InitDataGrid_L();
                InitDataGrid_M();
                InitDataGrid_S();

                //------
                for (int i = 0; i < MAX_SIG_CH_NUM; i++)
                {
                    // One row per project signal, in the order of FPrj.Signals[i]. This is the
                    // order a No. sort brings back.
                    foreach (CanLineProj.SIGNAL_INFO si in FPrj.Signals[i])
                    {
                        int r = dGrid_S[i].Rows.Add();
                        // Row numbers are stored as text; dGrid_S1's SortCompare parses them back for
                        // numeric sorting.
                        dGrid_S[i][COLS3.NUMBER, r].Value = (r + 1).ToString();
                        dGrid_S[i][COLS3.NAME, r].Value = si.Name;
                        // IDs are shown in fixed-width hex. An extended ID of 26 is shown as
                        // "0000001A", and a standard one as "01A".
                        if (si.IdType == (int)IdType.ID_EXT)
                        {
                            dGrid_S[i][COLS3.ID, r].Value = si.ID.ToString("X8");
                        }
                        else
                        {
                            dGrid_S[i][COLS3.ID, r].Value = si.ID.ToString("X3");
                        }
                        dGrid_S[i][COLS3.UNIT, r].Value = si.Unit;
                        dGrid_S[i][COLS3.COMMENT, r].Value = si.Comment;
                    }
                }

                //------
                txbX_Rate.Text = FPrj.GraphInfo.X_Rate.ToString();
                txbX_Num.Text = FPrj.GraphInfo.X_Num.ToString();
                txbX_Tick.Text = FPrj.GraphInfo.X_Tick.ToString();
                for (int i = 0; i < 3; i++)
                {
                    // chkDisplay decides in btnSave_Click whether this graph's Y range is checked.
                    chkDisplay[i].Checked = FPrj.GraphInfo.Graph[i].Display;
                    txbY_Min[i].Text = FPrj.GraphInfo.Graph[i].Y_Min.ToString();
                    txbY_Max[i].Text = FPrj.GraphInfo.Graph[i].Y_Max.ToString();
                    txbY_Tick[i].Text = FPrj.GraphInfo.Graph[i].Y_Tick.ToString();

                    foreach (CanLineProj.GRAPH_SIGNAL gs in FPrj.GraphInfo.Graph[i].Signal)
                    {
                        int r = dGrid_G[i].Rows.Add();
                        dGrid_G[i][COLS1.NUMBER, r].Value = (r + 1).ToString();
                        // The stored channel index selects its display name: 0 gives "CAN1" and 1
                        // gives "CAN2". GetChNameIdx turns the name back into the index on save.
                        dGrid_G[i][COLS1.CH, r].Value = ChName[gs.CH];
                        dGrid_G[i][COLS1.NAME, r].Value = gs.Name;
                        // The color is kept as an ARGB int and shown only as the cell's back
                        // color. The cell has no value, and btnSave_Click reads the color back
                        // with ToArgb.
                        dGrid_G[i][COLS1.COLOR, r].Style.BackColor = Color.FromArgb(gs.Color);
                    }
                }

                //---- ログ
                chkLog.Checked = FPrj.LogInfo.Enable;
                txbLogRate.Text = FPrj.LogInfo.LogRate.ToString();
                // Trimmed on load and again on save, so spaces at either end never reach the
                // project.
                txbLogDir.Text = FPrj.LogInfo.LogDir.Trim();
                foreach (CanLineProj.LOG_SIGNAL ls in FPrj.LogInfo.Signal)
                {
                    int r = dGrid_L.Rows.Add();
                    dGrid_L[COLS2.NUMBER, r].Value = (r + 1).ToString();
                    dGrid_L[COLS2.CH, r].Value = ChName[ls.CH];
                    dGrid_L[COLS2.NAME, r].Value = ls.Name;
                }

                //---- モニター
                chkMon.Checked = FPrj.MonInfo.Enable;
                foreach (CanLineProj.LOG_SIGNAL ls in FPrj.MonInfo.Signal)
                {
                    int r = dGrid_M.Rows.Add();
                    dGrid_M[COLS2.NUMBER, r].Value = (r + 1).ToString();
                    dGrid_M[COLS2.CH, r].Value = ChName[ls.CH];
                    dGrid_M[COLS2.NAME, r].Value = ls.Name;
                }
            }
            finally
            {
                // Resumes every grid suspended at the top of Load, even when filling stopped
                // early.
                for (int i = 0; i < dGrid_G.Length; i++)
                {
                    dGrid_G[i].ResumeLayout();
                }
                dGrid_L.ResumeLayout();
                dGrid_M.ResumeLayout();
                for (int i = 0; i < dGrid_S.Length; i++)
                {
                    dGrid_S[i].ResumeLayout();
                }
                Cursor.Current = Cursors.Default;
            }
        }
        //-------------
        private void InitDataGrid_G()
        {
            // Gives all three graph grids the same look and behaviour. COLS1 supplies the column
            // positions.
            for (int k = 0; k < 3; k++)
            {
                //---- ｺﾝﾄﾛｰﾙのﾀﾞﾌﾞﾙﾊﾞｯﾌｧを有効化する
                Type dgvType = typeof(DataGridView);
                // DoubleBuffered is a non-public property of Control, so reflection is used to
                // switch it on for each grid.
                PropertyInfo propertyInfo = dgvType.GetProperty("DoubleBuffered",
                        BindingFlags.Instance | BindingFlags.NonPublic);
                propertyInfo.SetValue(this.dGrid_G[k], true, null);

                // Full-row multi-select lets the Delete button collect several rows at once
                // through SelectedCells.
                dGrid_G[k].MultiSelect = true;
                dGrid_G[k].SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dGrid_G[k].AllowUserToResizeColumns = false;
                dGrid_G[k].AllowUserToResizeRows = false;
                dGrid_G[k].ScrollBars = ScrollBars.Both;

                //---- ｸﾞﾘｯﾄﾞ初期化
                dGrid_G[k].Rows.Clear();

                dGrid_G[k].ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //---- 自動ｻｲｽﾞ調整機能
                dGrid_G[k].AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dGrid_G[k].AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                //---- 各列のﾃﾞﾌｫﾙﾄｽﾀｲﾙ
                for (int i = 0; i < dGrid_G[k].ColumnCount; i++)
                {
                    dGrid_G[k].Columns[i].Resizable = DataGridViewTriState.True;
                    // Graph rows can't be sorted by clicking a header. Their order on screen is
                    // the order btnSave_Click stores, and only the up and down buttons change it.
                    dGrid_G[k].Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid_G[k].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dGrid_G[k].Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                //---- No.列
                dGrid_G[k].Columns[COLS1.NUMBER].ReadOnly = true;
                // The No. column is read-only and drawn in the control color. Delete renumbers it,
                // and the move handlers leave it out of the swap.
                dGrid_G[k].Columns[COLS1.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;

                //---- 信号名列
                dGrid_G[k].Columns[COLS1.NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
        }
        //-------------
        private void InitDataGrid_L()
        {
                //---- ｺﾝﾄﾛｰﾙのﾀﾞﾌﾞﾙﾊﾞｯﾌｧを有効化する
                Type dgvType = typeof(DataGridView);
                // The log grid uses the same setup as the graph grids, with COLS2 positions
                // because it has no color column.
                PropertyInfo propertyInfo = dgvType.GetProperty("DoubleBuffered",
                        BindingFlags.Instance | BindingFlags.NonPublic);
                propertyInfo.SetValue(this.dGrid_L, true, null);

                dGrid_L.MultiSelect = true;
                dGrid_L.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dGrid_L.AllowUserToResizeColumns = false;
                dGrid_L.AllowUserToResizeRows = false;
                dGrid_L.ScrollBars = ScrollBars.Both;

                //---- ｸﾞﾘｯﾄﾞ初期化
                dGrid_L.Rows.Clear();

                dGrid_L.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //---- 自動ｻｲｽﾞ調整機能
                dGrid_L.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dGrid_L.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                //---- 各列のﾃﾞﾌｫﾙﾄｽﾀｲﾙ
                for (int i = 0; i < dGrid_L.ColumnCount; i++)
                {
                    dGrid_L.Columns[i].Resizable = DataGridViewTriState.True;
                    dGrid_L.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid_L.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dGrid_L.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                //---- No.列
                dGrid_L.Columns[COLS2.NUMBER].ReadOnly = true;
                dGrid_L.Columns[COLS2.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;

                //---- 信号名列
                dGrid_L.Columns[COLS2.NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }
        //-------------
        private void InitDataGrid_M()
        {
                //---- ｺﾝﾄﾛｰﾙのﾀﾞﾌﾞﾙﾊﾞｯﾌｧを有効化する
                Type dgvType = typeof(DataGridView);
                // The monitor grid uses the same setup as the log grid; both use COLS2.
                PropertyInfo propertyInfo = dgvType.GetProperty("DoubleBuffered",
                        BindingFlags.Instance | BindingFlags.NonPublic);
                propertyInfo.SetValue(this.dGrid_M, true, null);

                dGrid_M.MultiSelect = true;
                dGrid_M.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dGrid_M.AllowUserToResizeColumns = false;
                dGrid_M.AllowUserToResizeRows = false;
                dGrid_M.ScrollBars = ScrollBars.Both;

                //---- ｸﾞﾘｯﾄﾞ初期化
                dGrid_M.Rows.Clear();

                dGrid_M.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //---- 自動ｻｲｽﾞ調整機能
                dGrid_M.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dGrid_M.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                //---- 各列のﾃﾞﾌｫﾙﾄｽﾀｲﾙ
                for (int i = 0; i < dGrid_M.ColumnCount; i++)
                {
                    dGrid_M.Columns[i].Resizable = DataGridViewTriState.True;
                    dGrid_M.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid_M.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dGrid_M.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                //---- No.列
                dGrid_M.Columns[COLS2.NUMBER].ReadOnly = true;
                dGrid_M.Columns[COLS2.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;

                //---- 信号名列
                dGrid_M.Columns[COLS2.NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            
        }
        //-------------
        private void InitDataGrid_S()
        {
            // Sets up both channel signal lists the same way. Unlike the target grids, some
            // columns here can be sorted.
            for (int k = 0; k < MAX_SIG_CH_NUM; k++)
            {
                //---- ｺﾝﾄﾛｰﾙのﾀﾞﾌﾞﾙﾊﾞｯﾌｧを有効化する
                Type dgvType = typeof(DataGridView);
                PropertyInfo propertyInfo = dgvType.GetProperty("DoubleBuffered",
                        BindingFlags.Instance | BindingFlags.NonPublic);
                propertyInfo.SetValue(this.dGrid_S[k], true, null);

                dGrid_S[k].MultiSelect = true;
                dGrid_S[k].SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dGrid_S[k].AllowUserToResizeColumns = false;
                dGrid_S[k].AllowUserToResizeRows = false;
                dGrid_S[k].ScrollBars = ScrollBars.Both;

                //---- ｸﾞﾘｯﾄﾞ初期化
                dGrid_S[k].Rows.Clear();

                dGrid_S[k].ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //---- 自動ｻｲｽﾞ調整機能
                dGrid_S[k].AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dGrid_S[k].AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                //---- 各列のﾃﾞﾌｫﾙﾄｽﾀｲﾙ
                for (int i = 0; i < dGrid_S[k].ColumnCount; i++)
                {
                    dGrid_S[k].Columns[i].Resizable = DataGridViewTriState.True;
                    dGrid_S[k].Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dGrid_S[k].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dGrid_S[k].Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }
                //---- No.列
                dGrid_S[k].Columns[COLS3.NUMBER].ReadOnly = true;
                dGrid_S[k].Columns[COLS3.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;
                // No., name and ID are the only sortable columns in the signal lists. In dGrid_S1,
                // No. relies on SortCompare for numeric order (dGrid_S2 has no SortCompare handler).
                // Search and Add both work on row positions as currently shown.
                dGrid_S[k].Columns[COLS3.NUMBER].SortMode = DataGridViewColumnSortMode.Automatic;

                //---- 信号名列
                dGrid_S[k].Columns[COLS3.NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The name column sorts as plain text. Find Up and Find Down then step through
                // rows in that shown order.
                dGrid_S[k].Columns[COLS3.NAME].SortMode = DataGridViewColumnSortMode.Automatic;

                //---- 単位列
                dGrid_S[k].Columns[COLS3.UNIT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                //----ｺﾒﾝﾄ列
                dGrid_S[k].Columns[COLS3.COMMENT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                //---- ID
                dGrid_S[k].Columns[COLS3.ID].SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
        //-------------
        public class COLS1
        {
            /// <summary>
            /// Column positions in the graph grids: No, channel, signal name, color swatch.
            /// </summary>
            public const int NUMBER = 0;
            public const int CH = 1;
            public const int NAME = 2;
            public const int COLOR = 3;

        }
        //-------------
        public class COLS2
        {
            /// <summary>
            /// Column positions in the log and monitor grids. CH and NAME match COLS1, which is why
            /// SerchName can use COLS1 on these grids.
            /// </summary>
            public const int NUMBER = 0;
            public const int CH = 1;
            public const int NAME = 2;
        }
        //-------------
        public class COLS3
        {
            /// <summary>
            /// These are the column indexes for the two signal lists, in designer order: No, Signal
            /// Name, ID, Unit, Comment.
            /// </summary>
            public const int NUMBER = 0;
            public const int NAME = 1;
            public const int ID = 2;
            public const int UNIT = 3;
            public const int COMMENT = 4;
        }
        //-------------
        private void btnSave_Click(object sender, EventArgs e)
        {
            //---- 入力チェック
            if (chkLog.Checked)
            {
                // Checks run in order, and the first failure switches to the offending tab, shows
                // a message and returns before anything is written. The log folder is checked only
                // when logging is enabled.
                if (txbLogDir.Text == "")
                {
                    // Index 0 of tabControl_LG is the Log tab.
                    tabControl_LG.SelectedIndex = 0;
                    MessageBox.Show("Log保存フォルダが指定されていません。",
                        "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!Directory.Exists(txbLogDir.Text))
                {
                    tabControl_LG.SelectedIndex = 0;
                    MessageBox.Show("指定したLog保存フォルダが存在しません。",
                        "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Only graphs marked for display must have valid Y limits. Hidden graphs may hold any
            // text and still pass.
            for (int i = 0; i < 3; i++)
            {
                if (chkDisplay[i].Checked)
                {
                    double dMin = 0;
                    double dMax = 0;
                    // This check runs again here, even though the boxes have Validating handlers,
                    // because it also covers boxes the user never focused.
                    if (!double.TryParse(txbY_Min[i].Text, out dMin))
                    {
                        tabControl_LG.SelectedTab = tabPageGraph1; tabControl_G.SelectedIndex = i;
                        MessageBox.Show("Y軸最小値に適切な数値が入力されていません。",
                            "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!double.TryParse(txbY_Max[i].Text, out dMax))
                    {
                        tabControl_LG.SelectedTab = tabPageGraph1; tabControl_G.SelectedIndex = i;
                        MessageBox.Show("Y軸最大値に適切な数値が入力されていません。",
                            "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Max must be strictly greater than min. A min of 10 with a max of 10 is
                    // rejected.
                    if (dMin >= dMax)
                    {
                        tabControl_LG.SelectedTab = tabPageGraph1; tabControl_G.SelectedIndex = i;
                        MessageBox.Show("Y軸最大値がY軸最小値より大きくなるように入力して下さい。",
                            "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            //----
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                FPrj.GraphInfo.X_Rate = GFuncs.ToIntDef(txbX_Rate.Text, 100);
                FPrj.GraphInfo.X_Num = GFuncs.ToIntDef(txbX_Num.Text, 100);
                FPrj.GraphInfo.X_Tick = GFuncs.ToIntDef(txbX_Tick.Text, 10);

                for (int i = 0; i < 3; i++)
                {
                    FPrj.GraphInfo.Graph[i].Display = chkDisplay[i].Checked;
                    FPrj.GraphInfo.Graph[i].Y_Min = GFuncs.ToDoubleDef(txbY_Min[i].Text, 0);
                    FPrj.GraphInfo.Graph[i].Y_Max = GFuncs.ToDoubleDef(txbY_Max[i].Text, 100);
                    FPrj.GraphInfo.Graph[i].Y_Tick = GFuncs.ToDoubleDef(txbY_Tick[i].Text, 10);

                    // Each graph's signal list is cleared and rebuilt from the grid rows from top
                    // to bottom. Moving rows with the arrow buttons therefore sets the saved
                    // order.
                    FPrj.GraphInfo.Graph[i].Signal.Clear();
                    for (int j = 0; j < dGrid_G[i].Rows.Count; j++)
                    {
                        CanLineProj.GRAPH_SIGNAL gs = new CanLineProj.GRAPH_SIGNAL();
                        // Turns the shown name "CAN1" or "CAN2" back into channel index 0 or 1.
                        gs.CH = GetChNameIdx(dGrid_G[i][COLS1.CH, j].Value.ToString());
                        gs.Name = dGrid_G[i][COLS1.NAME, j].Value.ToString();
                        // Saves the swatch color as an ARGB int, the same form Load reads with
                        // Color.FromArgb.
                        gs.Color = dGrid_G[i][COLS1.COLOR, j].Style.BackColor.ToArgb();
                        FPrj.GraphInfo.Graph[i].Signal.Add(gs);
                    }
                }

                //---- ログ
                FPrj.LogInfo.Enable = chkLog.Checked;
                FPrj.LogInfo.LogRate = GFuncs.ToIntDef(txbLogRate.Text, 100);
                FPrj.LogInfo.LogDir = txbLogDir.Text.Trim();
                // The log signal list is rebuilt the same way, through GFuncs.GridValue.
                FPrj.LogInfo.Signal.Clear();
                for (int j = 0; j < dGrid_L.Rows.Count; j++)
                {
                    CanLineProj.LOG_SIGNAL ls = new CanLineProj.LOG_SIGNAL();
                    ls.CH = GetChNameIdx(GFuncs.GridValue(ref dGrid_L, COLS2.CH, j));
                    ls.Name = GFuncs.GridValue(ref dGrid_L, COLS2.NAME, j);
                    FPrj.LogInfo.Signal.Add(ls);
                }

                //---- モニター
                FPrj.MonInfo.Enable = chkMon.Checked;
                // The monitor list is also rebuilt from its grid, reading cell values directly.
                FPrj.MonInfo.Signal.Clear();
                for (int j = 0; j < dGrid_M.Rows.Count; j++)
                {
                    CanLineProj.LOG_SIGNAL ls = new CanLineProj.LOG_SIGNAL();
                    ls.CH = GetChNameIdx(dGrid_M[COLS2.CH, j].Value.ToString());
                    ls.Name = dGrid_M[COLS2.NAME, j].Value.ToString();
                    FPrj.MonInfo.Signal.Add(ls);
                }

                // Marks the project as changed. Setting DialogResult to OK closes the modal dialog
                // with that result.
                FPrj.Edited = true;
                DialogResult = DialogResult.OK;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        //-------------
        private int GetChNameIdx(string s)
        {
            // A linear search of ChName. It returns the channel index, or -1 when the text matches
            // no channel name.
            for (int i = 0; i < ChName.Length; i++)
            {
                if (ChName[i] == s)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Random source for the starting color of each signal added to a graph.
        /// </summary>
        private Random rnd = new Random();
        /// <summary>
        /// Display names of the channels, where the array index is the channel number. Load, Add,
        /// Save and SerchName all rely on this mapping.
        /// </summary>
        private string[] ChName = new string[] { "CAN1", "CAN2" };
        //-------------
        private void btnLog_Click(object sender, EventArgs e)
        {
            // The channel comes from the selected signal tab's Tag: "0" means CAN1 and "1" means
            // CAN2.
            int nNo = int.Parse(tabControl_S.SelectedTab.Tag.ToString());

            //---- 複数選択されている場合、上から順に選択する為、
            //     ここで一度選択した行のNoを取出して置く。
            //     理由：下から追加を行うのならばここで取出さなくても良いのだが
            //     上から追加を行うと上から順番に追加していくのため、追加後に選択
            //     した行が改めて選択された行となる為。
            List<int> lstSelRow = new List<int>();
            // The target grid depends on the open left-hand tab: the Log or Monitor grid, or else
            // the grid of the selected graph sub-tab.
            if (tabControl_LG.SelectedTab == tabPageLog 
                || tabControl_LG.SelectedTab == tabPageMon)
            {
                DataGridView dgrid = (tabControl_LG.SelectedTab == tabPageLog) ? dGrid_L : dGrid_M;
                foreach(DataGridViewRow dr in dGrid_S[nNo].SelectedRows)
                {
                    lstSelRow.Add(dr.Index);
                }
                // Ascending sort, so signals are added in the order the list shows. Selected rows
                // 7, 2 and 5 are added as 2, 5, 7.
                lstSelRow.Sort((a, b) => a - b);

                foreach (int nRow in lstSelRow)
                {
                    // Only the signal name and the channel are copied. The ID, unit and comment
                    // stay in the signal list.
                    string sSelName = GFuncs.GridValue(ref dGrid_S[nNo], COLS3.NAME, nRow);

                    //---- 同一名称がまだ登録されていないかチェック
                    if (-1 == SerchName(ref dgrid, sSelName, ChName[nNo]))
                    {
                        // New rows go at the bottom, and No. becomes the new row count, since rows
                        // are never sorted here.
                        int r = dgrid.Rows.Add();
                        dgrid[COLS2.NUMBER, r].Value = (r + 1).ToString();
                        dgrid[COLS2.CH, r].Value = ChName[nNo];
                        dgrid[COLS2.NAME, r].Value = sSelName;
                    }
                }
            }
            else
            {
                // The graph sub-tab's Tag, "0" to "2", selects the graph grid.
                int nDataGrid = int.Parse(tabControl_G.SelectedTab.Tag.ToString());
                foreach (DataGridViewRow dr in dGrid_S[nNo].SelectedRows)
                {
                    lstSelRow.Add(dr.Index);
                }
                lstSelRow.Sort((a, b) => a - b);

                foreach (int nRow in lstSelRow)
                {
                    // The name is read by row position in the signal list as it is currently
                    // shown, so sorting the list doesn't change which name is picked.
                    string sSelName = GFuncs.GridValue(ref dGrid_S[nNo], COLS3.NAME, nRow);

                    //---- 同一名称がまだ登録されていないかチェック
                    if (-1 == SerchName(ref dGrid_G[nDataGrid], sSelName, ChName[nNo]))
                    {
                        // Same append as the log and monitor path, plus a color cell.
                        int r = dGrid_G[nDataGrid].Rows.Add();
                        dGrid_G[nDataGrid][COLS1.NUMBER, r].Value = (r + 1).ToString();
                        dGrid_G[nDataGrid][COLS1.CH, r].Value = ChName[nNo];
                        dGrid_G[nDataGrid][COLS1.NAME, r].Value = sSelName;
                        // Each RGB part is drawn from 0 to 255 and alpha stays opaque. The user
                        // can change the color later by clicking the cell.
                        dGrid_G[nDataGrid][COLS1.COLOR, r].Style.BackColor
                            = Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                    }
                }
            }
        }
        //-------------
        private int SerchName(ref DataGridView grd, string sName, string sCh)
        {
            // Returns the first row whose name and channel both match, or -1. The same name on
            // CAN1 and CAN2 counts as two signals, so both can be added.
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                if (sName == GFuncs.GridValue(ref grd, COLS1.NAME, i)
                    && sCh == GFuncs.GridValue(ref grd, COLS1.CH, i))
                {
                    return i;
                }
            }
            return -1;
        }
        //-------------
        private void btnDel1_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // The button's Tag, from the constructor, tells which graph grid to act on.
            int nNo = int.Parse(btn.Tag.ToString());

            // With no current cell there is nothing selected to delete, so the method returns.
            if (dGrid_G[nNo].CurrentCell == null) return;

            List<int> lst = new List<int>();
            // Selected cells are turned into distinct row indexes, so a fully selected row with
            // four cells is removed only once.
            foreach (DataGridViewCell gc in dGrid_G[nNo].SelectedCells)
            {
                if (0 > lst.IndexOf(gc.RowIndex))
                {
                    lst.Add(gc.RowIndex);
                }
            }
            // Rows are deleted from the highest index down, because each removal shifts later rows
            // up. For rows 1 and 3, deleting 1 first would leave the old row 3 at index 2.
            lst.Sort((a, b) => b - a);
            foreach (int nRow in lst)
            {
                dGrid_G[nNo].Rows.RemoveAt(nRow);
            }

            // Renumbers every remaining row from 1, so No. always equals row position + 1.
            for (int r = 0; r < dGrid_G[nNo].Rows.Count; r++)
            {
                dGrid_G[nNo][COLS1.NUMBER, r].Value = (r + 1).ToString();
            }
        }
        //-------------
        private void btnUpp1_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Serves all three graph grids; the button's Tag selects the grid.
            int nNo = int.Parse(btn.Tag.ToString());

            if (dGrid_G[nNo].CurrentRow == null) return;

            dGrid_G[nNo].SuspendLayout();
            try
            {
                // Moves only the current row, however many rows are selected. The return on the
                // first row still runs the finally block.
                int nRow = dGrid_G[nNo].CurrentRow.Index;
                if (nRow == 0) return;

                //---- 元の行を退避
                string[] sSvTxt = new string[dGrid_G[nNo].ColumnCount];
                Color[] cSvColor = new Color[dGrid_G[nNo].ColumnCount];
                // Column 0 (No.) is left out, so numbers stay with their positions and only
                // channel, name and color change places.
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    sSvTxt[i] = GFuncs.GridValue(ref dGrid_G[nNo], i, nRow - 1);
                    // Back colors are swapped along with the text, so the color swatch moves with
                    // its signal.
                    cSvColor[i] = dGrid_G[nNo].Rows[nRow - 1].Cells[i].Style.BackColor;
                }

                //---- 上の行に下の行を上書き
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    dGrid_G[nNo].Rows[nRow - 1].Cells[i].Value = GFuncs.GridValue(ref dGrid_G[nNo], i, nRow);
                    dGrid_G[nNo].Rows[nRow - 1].Cells[i].Style.BackColor = dGrid_G[nNo].Rows[nRow].Cells[i].Style.BackColor;
                }
                //---- 下の行に退避を上書き
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    dGrid_G[nNo].Rows[nRow].Cells[i].Value = sSvTxt[i];
                    dGrid_G[nNo].Rows[nRow].Cells[i].Style.BackColor = cSvColor[i];
                }

                // The current cell follows the moved row, so pressing the button again keeps
                // moving the same signal.
                dGrid_G[nNo].CurrentCell = dGrid_G[nNo][COLS1.NUMBER, nRow - 1];
            }
            finally
            {
                dGrid_G[nNo].ResumeLayout();
            }
        }
        //-------------
        private void btnDow1_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            int nNo = int.Parse(btn.Tag.ToString());

            if (dGrid_G[nNo].CurrentRow == null) return;

            dGrid_G[nNo].SuspendLayout();
            try
            {
                int nRow = dGrid_G[nNo].CurrentRow.Index;
                // The last row can't move down any further, so the method returns.
                if (dGrid_G[nNo].Rows.Count - 1 == nRow) return;

                //---- 元の行を退避
                string[] sSvTxt = new string[dGrid_G[nNo].ColumnCount];
                Color[] cSvColor = new Color[dGrid_G[nNo].ColumnCount];
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    // This is the upward swap mirrored: the row below is saved, then the two rows
                    // trade channel, name and color.
                    sSvTxt[i] = GFuncs.GridValue(ref dGrid_G[nNo], i, nRow + 1);
                    cSvColor[i] = dGrid_G[nNo].Rows[nRow + 1].Cells[i].Style.BackColor;
                }

                //---- 上の行に下の行を上書き
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    dGrid_G[nNo].Rows[nRow + 1].Cells[i].Value = GFuncs.GridValue(ref dGrid_G[nNo], i, nRow);
                    dGrid_G[nNo].Rows[nRow + 1].Cells[i].Style.BackColor = dGrid_G[nNo].Rows[nRow].Cells[i].Style.BackColor;
                }
                //---- 下の行に退避を上書き
                for (int i = 1; i < dGrid_G[nNo].ColumnCount; i++)
                {
                    dGrid_G[nNo].Rows[nRow].Cells[i].Value = sSvTxt[i];
                    dGrid_G[nNo].Rows[nRow].Cells[i].Style.BackColor = cSvColor[i];
                }

                // The current cell follows the moved row down.
                dGrid_G[nNo].CurrentCell = dGrid_G[nNo][COLS1.NUMBER, nRow + 1];
            }
            finally
            {
                dGrid_G[nNo].ResumeLayout();
            }
        }
        //-------------
        private void btnDel6_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Tag 0 selects the log grid and Tag 1 the monitor grid.
            int nNo = int.Parse(btn.Tag.ToString());

            if (dGrid_LM[nNo].CurrentCell == null) return;

            List<int> lst = new List<int>();
            // Same distinct-row collection and descending removal as btnDel1_Click, so later
            // indexes stay valid during deletion.
            foreach (DataGridViewCell gc in dGrid_LM[nNo].SelectedCells)
            {
                if (0 > lst.IndexOf(gc.RowIndex))
                {
                    lst.Add(gc.RowIndex);
                }
            }
            lst.Sort((a, b) => b - a);
            foreach (int nRow in lst)
            {
                dGrid_LM[nNo].Rows.RemoveAt(nRow);
            }

            for (int r = 0; r < dGrid_LM[nNo].Rows.Count; r++)
            {
                // Renumbers the remaining rows from 1.
                dGrid_LM[nNo][COLS2.NUMBER, r].Value = (r + 1).ToString();
            }
        }
        //-------------
        private void btnUpp6_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Swaps the current log or monitor row with the one above it. These grids have no
            // color column, so only cell values are exchanged.
            int nNo = int.Parse(btn.Tag.ToString());
            if (dGrid_LM[nNo].CurrentRow == null) return;

            dGrid_LM[nNo].SuspendLayout();
            try
            {
                int nRow = dGrid_LM[nNo].CurrentRow.Index;
                if (nRow == 0) return;

                //---- 元の行を退避
                string[] sSvTxt = new string[dGrid_LM[nNo].ColumnCount];
                // Column 0 is left out so the No. values stay in place.
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    sSvTxt[i] = GFuncs.GridValue(ref dGrid_LM[nNo], i, nRow - 1);
                }

                //---- 上の行に下の行を上書き
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    dGrid_LM[nNo].Rows[nRow - 1].Cells[i].Value = GFuncs.GridValue(ref dGrid_LM[nNo], i, nRow);
                }
                //---- 下の行に退避を上書き
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    dGrid_LM[nNo].Rows[nRow].Cells[i].Value = sSvTxt[i];
                }

                // The current cell follows the moved row up.
                dGrid_LM[nNo].CurrentCell = dGrid_LM[nNo][COLS2.NUMBER, nRow - 1];
            }
            finally
            {
                dGrid_LM[nNo].ResumeLayout();
            }
        }
        //-------------
        private void btnDow6_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // This is the upward move mirrored for the row below. The last row returns early.
            int nNo = int.Parse(btn.Tag.ToString());
            if (dGrid_LM[nNo].CurrentRow == null) return;

            dGrid_LM[nNo].SuspendLayout();
            try
            {
                int nRow = dGrid_LM[nNo].CurrentRow.Index;
                if (dGrid_LM[nNo].Rows.Count - 1 == nRow) return;

                //---- 元の行を退避
                string[] sSvTxt = new string[dGrid_LM[nNo].ColumnCount];
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    sSvTxt[i] = GFuncs.GridValue(ref dGrid_LM[nNo], i, nRow + 1);
                }

                //---- 上の行に下の行を上書き
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    dGrid_LM[nNo].Rows[nRow + 1].Cells[i].Value = GFuncs.GridValue(ref dGrid_LM[nNo], i, nRow);
                }
                //---- 下の行に退避を上書き
                for (int i = 1; i < dGrid_LM[nNo].ColumnCount; i++)
                {
                    dGrid_LM[nNo].Rows[nRow].Cells[i].Value = sSvTxt[i];
                }

                // The current cell follows the moved row down.
                dGrid_LM[nNo].CurrentCell = dGrid_LM[nNo][COLS2.NUMBER, nRow + 1];
            }
            finally
            {
                dGrid_LM[nNo].ResumeLayout();
            }
        }
        //-------------
        private void dGrid_G1_Click(object sender, EventArgs e)
        {
            DataGridView dgrid = (DataGridView)sender;
            // The grid's own Tag, set in the constructor, gives the graph index. All three graph
            // grids share this handler.
            int nNo = int.Parse(dgrid.Tag.ToString());

            if (dGrid_G[nNo].CurrentCell == null) return;

            int r = dGrid_G[nNo].CurrentCell.RowIndex;

            // Only a click in the Color column opens the color picker; clicks in other columns
            // just select rows.
            if (dGrid_G[nNo].CurrentCell.ColumnIndex == COLS1.COLOR)
            {
                ColorDialog cd = new ColorDialog();
                if (cd.ShowDialog() == DialogResult.OK)
                {
                    dGrid_G[nNo][COLS1.COLOR, r].Style.BackColor = cd.Color;
                    // The cell is deselected so its new back color shows instead of the selection
                    // highlight.
                    dGrid_G[nNo][COLS1.COLOR, r].Selected = false;
                }
            }
        }
        //-------------
        private void btnSerch1_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Tag selects the channel, both for the grid and for its search box.
            int nNo = int.Parse(btn.Tag.ToString());

            // A current cell is needed as the starting point; without one the method returns
            // silently.
            if (dGrid_S[nNo].CurrentCell == null) return;

            // Both the search text and the names are upper-cased, so matching is a
            // case-insensitive substring test. Spaces at either end of the search text are
            // ignored.
            string sSerchTxt = txbSerch[nNo].Text.Trim().ToUpper();
            if (sSerchTxt != "")
            {
                // The search starts one row below the current row and doesn't wrap. From row 4 it
                // checks rows 5 to the end, and it beeps if nothing matches.
                int nStart = dGrid_S[nNo].CurrentCell.RowIndex + 1;
                for (int i = nStart; i < dGrid_S[nNo].Rows.Count; i++)
                {
                    string sStr = GFuncs.GridValue(ref dGrid_S[nNo], COLS3.NAME, i).ToUpper();
                    if (sStr.Contains(sSerchTxt))
                    {
                        // A match becomes the current cell, which makes it the starting point for
                        // the next search.
                        dGrid_S[nNo].CurrentCell = dGrid_S[nNo][COLS3.NAME, i];
                        return;
                    }
                }
            }
            // Reached when the search text is empty or no later row matches.
            System.Media.SystemSounds.Beep.Play();
        }
        //-------------
        private void btnFindPrev3_Click(object sender, System.EventArgs e)
        {
            Button btn = (Button)sender;
            int nNo = int.Parse(btn.Tag.ToString());

            if (dGrid_S[nNo].CurrentCell == null) return;

            string sSerchTxt = txbSerch[nNo].Text.Trim().ToUpper();
            if (sSerchTxt != "")
            {
                // Searches backwards from the row above the current one down to row 0, using the
                // same case-insensitive test. It beeps when nothing is found.
                int nStart = dGrid_S[nNo].CurrentCell.RowIndex - 1;
                for (int i = nStart; 0 <= i; i--)
                {
                    string sStr = GFuncs.GridValue(ref dGrid_S[nNo], COLS3.NAME, i).ToUpper();
                    if (sStr.Contains(sSerchTxt))
                    {
                        dGrid_S[nNo].CurrentCell = dGrid_S[nNo][COLS3.NAME, i];
                        return;
                    }
                }
            }
            System.Media.SystemSounds.Beep.Play();
        }
        //-------------
        private void btnLogDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog svDg = new FolderBrowserDialog();
            svDg.Description = "Log保存フォルダ選択";

            // Opens the dialog at the folder already typed in, but only if that folder exists.
            if (Directory.Exists(txbLogDir.Text))
            {
                svDg.SelectedPath = txbLogDir.Text;
            }
            svDg.ShowNewFolderButton = true;

            if (svDg.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed choice replaces the text; cancelling keeps what was typed.
                txbLogDir.Text = svDg.SelectedPath;
            }
        }
        //-------------
        private void txbLogRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by the log rate and the three X-axis boxes. Setting Handled when
            // GFuncs.IsKeyCharUInt returns false keeps the key's character out of the box.
            if (!GFuncs.IsKeyCharUInt(e)) e.Handled = true;
        }
        //-------------
        private void txbY_Min1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Used by the Y min and max boxes. Keys that GFuncs.IsKeyCharFloat rejects are kept
            // out of the box the same way.
            if (!GFuncs.IsKeyCharFloat(e)) e.Handled = true;
        }
        //-------------
        private void txbY_Tick1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Used by the Y tick boxes. Keys that GFuncs.IsKeyCharUFloat rejects are kept out of
            // the box.
            if (!GFuncs.IsKeyCharUFloat(e)) e.Handled = true;
        }
        //-------------
        private void dGrid_S1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Index == COLS3.NUMBER)
            {
                // Comparing "9" and "10" gives 9 - 10 = -1, so 9 sorts first. A plain text sort
                // would put "10" first.
                e.SortResult = int.Parse(e.CellValue1.ToString()) - int.Parse(e.CellValue2.ToString());
                e.Handled = true;
            }
        }

        private void txbX_Rate_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            int nRate = 0;
            // Setting e.Cancel keeps focus in the box until the value passes.
            if (!int.TryParse(txb.Text, out nRate))
            {
                MessageBox.Show("更新周期[ms]に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            else if (100 > nRate)
            {
                // The update rate must be at least 100 ms, so 50 is rejected even though it is a
                // valid integer.
                MessageBox.Show("更新周期[ms]は100ms以上を入力して下さい。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbX_Num_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            int nNum = 0;
            // Only checks that the text is an integer; Load limits its length to 5 characters.
            if (!int.TryParse(txb.Text, out nNum))
            {
                MessageBox.Show("X軸ﾎﾟｲﾝﾄ数に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbX_Tick_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            int nNum = 0;
            // Integer check only. btnSave_Click reads the value later with a fallback of 10.
            if (!int.TryParse(txb.Text, out nNum))
            {             
                MessageBox.Show("X軸目盛に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbY_Min_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            double dVal = 0;
            // Parses as double, so signed and decimal values such as -2.5 pass. The min-below-max
            // rule is checked only in btnSave_Click.
            if (!double.TryParse(txb.Text, out dVal))
            {
                MessageBox.Show("Y軸最小値に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbY_Max_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            double dVal = 0;
            // Same parse check as Y min. The check against the minimum is done on OK.
            if (!double.TryParse(txb.Text, out dVal))
            {
                MessageBox.Show("Y軸最大値に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbY_Tick_Validating(object sender, CancelEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            double dVal = 0;
            // Same double parse check for the tick spacing.
            if (!double.TryParse(txb.Text, out dVal))
            {
                MessageBox.Show("Y軸目盛に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbLogRate_Validating(object sender, CancelEventArgs e)
        {
            int nRate = 0;
            // Reads txbLogRate directly rather than the sender, and only requires an integer.
            if (!int.TryParse(txbLogRate.Text, out nRate))
            {
                MessageBox.Show("ｻﾝﾌﾟﾙ周期[ms]に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
        //-------------
        private void txbMonRate_Validating(object sender, CancelEventArgs e)
        {
            int nRate = 0;
            if (!int.TryParse(txbLogRate.Text, out nRate))
            {
                MessageBox.Show("更新周期[ms]に適切な数値が入力されていません。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }
    }
}
