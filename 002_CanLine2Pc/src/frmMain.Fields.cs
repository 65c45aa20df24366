/*
 * Holds the main window's shared state: the device and project objects, the received-message
 * streams, the latest message per ID, the monitor and log signal lists, and three locks that each
 * guard one of these. The constructor collects the designer's per-channel controls into
 * two-element arrays indexed by channel and tags them with that index. It then routes the send
 * grids' CellValueChanged events through CellValueChangedOnce, which stops a handler from
 * re-entering itself when it writes back the value its cell already holds. Load initialises the
 * grids, applies the saved settings and the last project, and finally starts the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using CanLine2_NET;

namespace CanLine2Pc
{
    public partial class frmMain : Form
    {
        // バージョン
        private const string VERSION_STRING = "1.0.0";
        // モニタ信号の更新周期[ms]
        private const int SAMP_RATE = 10;
        // ID別メッセージの最大数
        private const int DIC_MSG_MAX = 1000;

        // デバイス、プロジェクト
        private CLN2 FClctr = new CLN2();
        /// <summary>
        /// Starts as an empty project. Load either loads the last project file into it or passes it
        /// to LoadProject unchanged, then clears Edited.
        /// </summary>
        private CanLineProj FPrj = new CanLineProj();

        // 受信スレッド
        private Thread FThread = null;
        private bool FbAbortReq = false;
        private DateTime FTestStartTime = DateTime.Now;

        // 受信メッセージ（レコード）とその位置（9byte/レコード）
        private MemoryStream FMemStmMsg = new MemoryStream();
        private MemoryStream FMemStmPosi = new MemoryStream();
        private object FlockObject1 = new object();     // FMemStmMsg / FMemStmPosi
        private object FlockObject2 = new object();     // FdicMsg
        private object FlockObject3 = new object();     // FlstMonSignal[].Value

        // ID別の最新メッセージ（bit29:拡張ID、bit30:CH2）
        private Dictionary<UInt32, CLN2.CAN_RX_MSG> FdicMsg = new Dictionary<UInt32, CLN2.CAN_RX_MSG>();

        // モニタ・ログ信号
        private List<MON_LOG_SIGNAL> FlstMonSignal = new List<MON_LOG_SIGNAL>();
        private List<MON_LOG_SIGNAL> FlstLogSignal = new List<MON_LOG_SIGNAL>();
        private List<int> FlstSignalMonIdx = new List<int>();

        // グラフ
        private ucGraph[] FucGraph = new ucGraph[CanLineProj.MAX_GRAPH_NUM];

        // 子画面
        private frmEditSignal FfrmEditSignal = null;
        private frmProgress FfrmProgress = null;

        // メッセージウィンドウ表示
        private bool FPause1 = false;
        private bool FPause2 = false;
        private int FPauseMsgCount = 0;
        private int FTmpMsgCount = 0;
        private int FTmpRowIndex = -1;
        private CLN2.CAN_RX_MSG FTmpMsg = new CLN2.CAN_RX_MSG();
        private List<CLN2.CAN_RX_MSG> FViewIdList2 = new List<CLN2.CAN_RX_MSG>();

        // タイマー
        private int FnTimeIntr = 0;
        private int FlushCount = 0;
        private bool FlushOn = false;

        // 送信
        private bool[] IntervalF = new bool[2];
        private int TmpTabIndex = 0;
        private bool bLoad = false;
        private DataGridViewTextBoxEditingControl FdGridTextBox1 = null;
        private DataGridViewTextBoxEditingControl FdGridTextBox2 = null;
        private DataGridViewTextBoxEditingControl FdGridTextBox3 = null;

        // チャネル別コントロール
        private DataGridView[] dgvSendFrame = new DataGridView[2];
        /// <summary>
        /// Each of these arrays has one slot per CAN channel, where index 0 is channel 1 and index
        /// 1 is channel 2. The slots stay null until the constructor fills them, so nothing may
        /// index them before that.
        /// </summary>
        private Button[] btnIntervalStart = new Button[2];
        private Button[] btnIntervalStop = new Button[2];
        private RadioButton[] rdoInterval = new RadioButton[2];
        private RadioButton[] rdoSchedule = new RadioButton[2];
        private Panel[] pnlSendType = new Panel[2];
        private Panel[] pnlStep = new Panel[2];
        private TextBox[] txbRepeCount = new TextBox[2];
        /// <summary>
        /// The status-bar label arrays take the designer's sslCan1* and sslCan2* labels, so
        /// per-channel status code can write through one index instead of naming each label.
        /// </summary>
        private ToolStripStatusLabel[] sslCanStatus = new ToolStripStatusLabel[2];
        private ToolStripStatusLabel[] sslCanTerm = new ToolStripStatusLabel[2];
        private ToolStripStatusLabel[] sslCanRate1 = new ToolStripStatusLabel[2];
        private ToolStripStatusLabel[] sslCanRate2 = new ToolStripStatusLabel[2];
        private ToolStripStatusLabel[] sslCanMode = new ToolStripStatusLabel[2];
        private ToolStripStatusLabel[] sslCanFilter = new ToolStripStatusLabel[2];

        // コンポーネントデザイナで使用
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuNewProject;
        private ToolStripMenuItem mnuOpenProject;
        private ToolStripMenuItem mnuSaveProject;
        private ToolStripMenuItem mnuSaveProjectAs;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem 設定ToolStripMenuItem;
        private ToolStripMenuItem mnuSystem;
        private ToolStripMenuItem mnuComConfig;
        private ToolStripMenuItem mnuFilterConfig;
        private ToolStripMenuItem mnuSignalConfig;
        private ToolStripMenuItem mnuGraphConfig;
        private ToolStripMenuItem ウィンドウToolStripMenuItem;
        private ToolStripMenuItem mnuMsgWindow1;
        private ToolStripMenuItem mnuMsgWindow2;
        private ToolStripMenuItem mnuSendWindow;
        private ToolStripMenuItem ヘルプToolStripMenuItem;
        private ToolStripMenuItem mnuAbout;
        private ToolStripMenuItem mnuFirmUpdate;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbStart;
        private ToolStripButton tsbStop;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbComConfig;
        private ToolStripButton tsbFilterConfig;
        private ToolStripButton tsbSignalConfig;
        private ToolStripButton tsbGraphConfig;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbSendWindow;
        private ToolStripSeparator toolStripSeparator5;
        private Panel panel2;
        private Label label7;
        private Button btnClose1;
        private Button btnClear1;
        private Button btnSave1;
        private Button btnPause1;
        private Button btnResume1;
        private Label label1;
        private Label lblMsgCnt1;
        private Label lblMsgCntT1;
        private Panel panel4;
        private Button btnClose2;
        private Label label6;
        private Button btnClear2;
        private Button btnSave2;
        private Button btnPause2;
        private Button btnResume2;
        private System.Windows.Forms.Timer timer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel sslCan1;
        private ToolStripStatusLabel sslCan1Status;
        private ToolStripStatusLabel sslCan1Term;
        private ToolStripStatusLabel sslCan1Rate1;
        private ToolStripStatusLabel sslCan1Rate2;
        private ToolStripStatusLabel sslCan1Mode;
        private ToolStripStatusLabel sslCan1Filter;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel sslCan2;
        private ToolStripStatusLabel sslCan2Status;
        private ToolStripStatusLabel sslCan2Term;
        private ToolStripStatusLabel sslCan2Rate1;
        private ToolStripStatusLabel sslCan2Rate2;
        private ToolStripStatusLabel sslCan2Mode;
        private ToolStripStatusLabel sslCan2Filter;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel sslLOG;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private TabControl tabControl1;
        private TabPage tabFrame;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private DataGridView dGrid1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column6;
        private VScrollBar vScrollBar1;
        private DataGridView dGrid2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn Column7;
        private VScrollBar vScrollBar2;
        private GroupBox groupBox1;
        private TabControl tabSendType;
        private TabPage tabPage1;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private DataGridView dgvSendFrame1;
        private DataGridViewTextBoxColumn Column001;
        private DataGridViewButtonColumn Column005;
        private DataGridViewCheckBoxColumn Column006;
        private DataGridViewTextBoxColumn Column007;
        private DataGridViewCheckBoxColumn Column008;
        private DataGridViewCheckBoxColumn Column009;
        private DataGridViewCheckBoxColumn Column002;
        private DataGridViewTextBoxColumn Column003;
        private DataGridViewComboBoxColumn Column004;
        private Panel panel1;
        private Panel pnlStep1;
        private Label label2;
        private TextBox txbRepeCount1;
        private Label label3;
        private Panel pnlSendType1;
        private RadioButton rdoInterval1;
        private RadioButton rdoSchedule1;
        private Button button2;
        private Button button1;
        private Button btnIntervalStop1;
        private Button btnIntervalStart1;
        private TabPage tabPage4;
        private DataGridView dgvSendFrame2;
        private DataGridViewTextBoxColumn Column101;
        private DataGridViewButtonColumn Column105;
        private DataGridViewCheckBoxColumn Column106;
        private DataGridViewTextBoxColumn Column107;
        private DataGridViewCheckBoxColumn Column108;
        private DataGridViewCheckBoxColumn Column109;
        private DataGridViewCheckBoxColumn Column102;
        private DataGridViewTextBoxColumn Column103;
        private DataGridViewComboBoxColumn Column104;
        private Panel panel3;
        private Panel pnlStep2;
        private Label label4;
        private TextBox txbRepeCount2;
        private Label label5;
        private Panel pnlSendType2;
        private RadioButton rdoInterval2;
        private RadioButton rdoSchedule2;
        private Button btnIntevalStop2;
        private Button btnIntevalStart2;
        private TabPage tagSignal;
        private DataGridView dgvSendSignal;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn Column201;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn Column202;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private Panel panel5;
        private Button btnUpdateRows;
        private Button btnSignalDetails;
        private Panel pnlSignal;
        private DataGridView dGridSignal;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private TabPage tabGraph;
        private Panel pnlChartBase;
        private PrintDialog printDialog1;

        // コンストラクタ
        public frmMain()
        {
            // This call must come first because the assignments below copy control references out
            // of designer fields, and before InitializeComponent those fields are null.
            InitializeComponent();

            // Slot 0 receives every channel-1 control.
            dgvSendFrame[0] = dgvSendFrame1;
            btnIntervalStart[0] = btnIntervalStart1;
            btnIntervalStop[0] = btnIntervalStop1;
            rdoInterval[0] = rdoInterval1;
            rdoSchedule[0] = rdoSchedule1;
            pnlSendType[0] = pnlSendType1;
            pnlStep[0] = pnlStep1;
            txbRepeCount[0] = txbRepeCount1;
            sslCanStatus[0] = sslCan1Status;
            sslCanTerm[0] = sslCan1Term;
            sslCanRate1[0] = sslCan1Rate1;
            sslCanRate2[0] = sslCan1Rate2;
            sslCanMode[0] = sslCan1Mode;
            sslCanFilter[0] = sslCan1Filter;
            // The shared handlers read the channel from the Tag.
            dgvSendFrame[0].Tag = 0;
            btnIntervalStart[0].Tag = 0;
            btnIntervalStop[0].Tag = 0;
            // Only the grid, the two interval buttons and the interval radio button get a Tag. The
            // other per-channel arrays are reached only by index.
            rdoInterval[0].Tag = 0;

            // Slot 1 receives the channel-2 controls, including btnIntevalStart2 and
            // btnIntevalStop2 under their own names.
            dgvSendFrame[1] = dgvSendFrame2;
            btnIntervalStart[1] = btnIntevalStart2;
            btnIntervalStop[1] = btnIntevalStop2;
            rdoInterval[1] = rdoInterval2;
            rdoSchedule[1] = rdoSchedule2;
            pnlSendType[1] = pnlSendType2;
            pnlStep[1] = pnlStep2;
            txbRepeCount[1] = txbRepeCount2;
            sslCanStatus[1] = sslCan2Status;
            sslCanTerm[1] = sslCan2Term;
            sslCanRate1[1] = sslCan2Rate1;
            sslCanRate2[1] = sslCan2Rate2;
            sslCanMode[1] = sslCan2Mode;
            sslCanFilter[1] = sslCan2Filter;
            dgvSendFrame[1].Tag = 1;
            btnIntervalStart[1].Tag = 1;
            btnIntervalStop[1].Tag = 1;
            rdoInterval[1].Tag = 1;

            // Mono raises CellValueChanged on every write, also when the value written equals
            // the one the cell holds (.NET raises it only on a change). The handlers that write
            // their own cell back (ID and data masks, the signal value clamp) would then call
            // themselves without end, so a write of the same value inside the cell's own handler
            // is passed over, as .NET does.
            dgvSendFrame1.CellValueChanged -= dgvSendFrame1_CellValueChanged;
            // The -= removes any direct subscription to this handler; removing a handler that was
            // never attached does nothing in C#. The handler then runs only through the wrapper
            // and never twice for one event.
            dgvSendFrame1.CellValueChanged += (s, e) => CellValueChangedOnce(dgvSendFrame1_CellValueChanged, s, e);
            // Both frame grids share one handler. The wrapper passes sender through unchanged, so
            // the handler can still tell the grids apart by their Tag.
            dgvSendFrame2.CellValueChanged -= dgvSendFrame1_CellValueChanged;
            dgvSendFrame2.CellValueChanged += (s, e) => CellValueChangedOnce(dgvSendFrame1_CellValueChanged, s, e);
            // The signal grid gets the same wrapping around its own handler.
            dgvSendSignal.CellValueChanged -= dgvSendSignal_CellValueChanged;
            dgvSendSignal.CellValueChanged += (s, e) => CellValueChangedOnce(dgvSendSignal_CellValueChanged, s, e);
        }

        // セルと、そのハンドラに入った時の値
        private List<KeyValuePair<DataGridViewCell, object>> FlstCellChanged = new List<KeyValuePair<DataGridViewCell, object>>();

        /// <summary>
        /// Keeps a stack of the cells whose handlers are running, each paired with the value the
        /// cell held on entry. A nested event for the same cell is dropped when the cell still
        /// holds that entry value. Example: a cell holds 300 and its handler writes 255; the nested
        /// event sees 255, not 300, so it runs and pushes 255. That nested run's own write of 255
        /// then matches and is dropped, so recursion stops after one real change.
        /// </summary>
        private void CellValueChangedOnce(DataGridViewCellEventHandler handler, object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Header events carry index -1, which gives a null cell. A null cell is never
            // suppressed, but it is still pushed so the stack stays balanced.
            DataGridViewCell cell = (e.ColumnIndex < 0 || e.RowIndex < 0) ? null : dgv[e.ColumnIndex, e.RowIndex];
            // The search runs from the end, so the value compared is the one recorded by the
            // innermost active call for this same cell. Entries for other cells are ignored.
            int i = FlstCellChanged.FindLastIndex(m => m.Key == cell);
            // The static object.Equals handles null on either side and compares boxed values by
            // content, so two boxed 255s count as equal.
            if (cell != null && 0 <= i && Equals(FlstCellChanged[i].Value, cell.Value)) return;

            // The entry value is read now, before the handler can change the cell.
            FlstCellChanged.Add(new KeyValuePair<DataGridViewCell, object>(cell, cell?.Value));
            try
            {
                // Writes made inside the handler raise CellValueChanged synchronously, so nested
                // calls run and finish within this call.
                handler(sender, e);
            }
            finally
            {
                // The last entry is always this call's own, because every nested call has already
                // removed its entry. The finally block keeps the stack balanced even when the
                // handler throws.
                FlstCellChanged.RemoveAt(FlstCellChanged.Count - 1);
            }
        }

        // ロード
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The grids are set up before the project is applied, because LoadProject writes into
            // them.
            InitDataGridSendFrame();
            InitDataGridSendSignal();

            // システム設定
            SystemSetting.LoadFromFile();
            // The message-window menu checks are restored from the saved settings before the
            // layout calls below run.
            mnuMsgWindow1.Checked = SystemSetting.SysData.MsgWindow1;
            mnuMsgWindow2.Checked = SystemSetting.SysData.MsgWindow2;
            // The send window is always shown at start, whatever the settings hold.
            mnuSendWindow.Checked = true;
            if (SystemSetting.SysData.MainWinMax)
            {
                WindowState = FormWindowState.Maximized;
            }
            MsgWindowVisible();
            ResizeSplitter();

            // 前回のプロジェクト
            if (File.Exists(SystemSetting.SysData.ProjectFile))
            {
                // The saved path is used only while the file still exists. A missing or moved file
                // falls through to LoadProject with the empty project.
                LoadProjectFile(SystemSetting.SysData.ProjectFile);
            }
            else
            {
                // The project is still the one built by the field initialiser here.
                LoadProject();
                // LoadProject marks the grids' writes as edits.
                FPrj.Edited = false;
            }

            // The timer starts last, so its first tick happens only after the grids, the settings
            // and the project are in place. A Windows Forms timer ticks on the UI thread, so a
            // tick never overlaps this method.
            timer1.Interval = 100;
            timer1.Start();
        }
    }
}
