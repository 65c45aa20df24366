/*
 * Sets up the main window's send grids, loads a project's settings into the status bar, graphs and
 * signal lists, and runs the receive loop on a worker thread. Execute drains frames from FClctr
 * into a dictionary that keeps the latest frame per channel and ID, and appends each frame to a
 * pair of memory streams under FlockObject1. At each SAMP_RATE interval it decodes the monitored
 * signals from their latest frames with GetPhyValue and stores the values under FlockObject3,
 * where GetSignalValue reads them. LoadGraphLogConfig must run before Execute, because it fills
 * the masks and shifts that GetPhyValue relies on. On close, sending and the worker thread are
 * stopped before the device is closed and the streams are disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using FTD2XX_NET;
using CanLine2_NET;

namespace CanLine2Pc
{
    public partial class frmMain : Form
    {
        /****************   Send Frame   ****************/
        private void InitDataGridSendFrame()
        {
            // Lengths 0 to 8 fill the list first, so an item's position matches the 4-bit DLC code
            // that Dlc2DlcNo produces. For example, item 9 is "12".
            for (int i = 0; i <= 8; i++)
            {
                Column004.Items.Add(i.ToString());
                Column104.Items.Add(i.ToString());
            }

            // The longer lengths that follow are the only payload sizes above 8 that the CAN_DLC
            // enum offers.
            Column004.Items.Add("12");
            Column104.Items.Add("12");
            Column004.Items.Add("16");
            Column104.Items.Add("16");
            Column004.Items.Add("20");
            Column104.Items.Add("20");
            Column004.Items.Add("24");
            Column104.Items.Add("24");
            Column004.Items.Add("32");
            Column104.Items.Add("32");
            Column004.Items.Add("48");
            Column104.Items.Add("48");
            Column004.Items.Add("64");
            Column104.Items.Add("64");

            for (int ch = 0; ch < 2; ch++)
            {
                // DoubleBuffered is not public on DataGridView, so reflection is the only way to
                // switch it on and cut flicker on a grid this wide.
                Type dgvType = typeof(DataGridView);
                PropertyInfo dgvPropertyInfo = dgvType.GetProperty(
                    "DoubleBuffered",
                    BindingFlags.Instance | BindingFlags.NonPublic);
                dgvPropertyInfo.SetValue(dgvSendFrame[ch], true, null);

                dgvSendFrame[ch].MultiSelect = true;
                dgvSendFrame[ch].SelectionMode = DataGridViewSelectionMode.CellSelect;

                dgvSendFrame[ch].AllowUserToResizeColumns = false;
                dgvSendFrame[ch].AllowUserToResizeRows = false;
                dgvSendFrame[ch].ScrollBars = ScrollBars.Both;
                dgvSendFrame[ch].Rows.Clear();
                dgvSendFrame[ch].ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgvSendFrame[ch].EnableHeadersVisualStyles = false;
                dgvSendFrame[ch].RowTemplate.Height = 28;
                dgvSendFrame[ch].AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgvSendFrame[ch].AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                // This loop styles only the designer columns, because the 64 data columns do not
                // exist yet. The loop below gives those columns the same settings itself.
                for (int i = 0; i < dgvSendFrame[ch].ColumnCount; i++)
                {
                    dgvSendFrame[ch].Columns[i].Resizable = DataGridViewTriState.False;
                    dgvSendFrame[ch].Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvSendFrame[ch].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvSendFrame[ch].Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }

                dgvSendFrame[ch].Columns[COLS_SEND_F.NUMBER].ReadOnly = true;
                dgvSendFrame[ch].Columns[COLS_SEND_F.NUMBER].DefaultCellStyle.BackColor = SystemColors.Control;
                dgvSendFrame[ch].Columns[COLS_SEND_F.ID].DefaultCellStyle.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, FontStyle.Regular);
                dgvSendFrame[ch].Columns[COLS_SEND_F.SEND].ReadOnly = true;

                // Adds data columns D0 to D63, one per payload byte of the largest frame. With
                // 35-pixel columns, the grid needs both scroll bars.
                for (int i = 0; i < 64; i++)
                {
                    int lnLastCol = dgvSendFrame[ch].Columns.Add(string.Format("Column_D{0}", i), string.Format("D{0}", i));
                    dgvSendFrame[ch].Columns[lnLastCol].DefaultCellStyle.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, FontStyle.Regular);
                    dgvSendFrame[ch].Columns[lnLastCol].Width = 35;
                    dgvSendFrame[ch].Columns[lnLastCol].Resizable = DataGridViewTriState.False;
                    dgvSendFrame[ch].Columns[lnLastCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvSendFrame[ch].Columns[lnLastCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvSendFrame[ch].Columns[lnLastCol].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                }

                dgvSendFrame[ch].Columns[COLS_SEND_F.BRS].ToolTipText = "Bit Rate Switch"; //Set the text to be displayed in the tooltip.
                dgvSendFrame[ch].Columns[COLS_SEND_F.EXT_ID].ToolTipText = "Extended ID";
                // Freezing DLC also keeps every column to its left in place, so the row settings
                // stay visible while the user scrolls across the data bytes.
                dgvSendFrame[ch].Columns[COLS_SEND_F.DLC].Frozen = true;

                // Fills the grid up to CLN2.CAN_SEND_BOX_NUM rows. Each row gets a 1-based number
                // and unchecked flag cells, so the cells hold false and not null.
                while (dgvSendFrame[ch].RowCount < CLN2.CAN_SEND_BOX_NUM)
                {
                    int lnLastRow = dgvSendFrame[ch].Rows.Add();
                    dgvSendFrame[ch][COLS_SEND_F.NUMBER, lnLastRow].Value = (lnLastRow + 1).ToString();
                    dgvSendFrame[ch][COLS_SEND_F.INTERVAL, lnLastRow].Value = false;
                    dgvSendFrame[ch][COLS_SEND_F.CAN_FD, lnLastRow].Value = false;
                    dgvSendFrame[ch][COLS_SEND_F.BRS, lnLastRow].Value = false;
                    dgvSendFrame[ch][COLS_SEND_F.EXT_ID, lnLastRow].Value = false;
                }
            }
        }

        /****************   Send Signal   ****************/
        private void InitDataGridSendSignal()
        {
            Type dgvType = typeof(DataGridView);
            PropertyInfo dgvPropertyInfo = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            dgvPropertyInfo.SetValue(dgvSendSignal, true, null);

            dgvSendSignal.MultiSelect = true;
            dgvSendSignal.SelectionMode = DataGridViewSelectionMode.CellSelect;

            dgvSendSignal.AllowUserToResizeColumns = false;
            dgvSendSignal.AllowUserToResizeRows = false;
            dgvSendSignal.ScrollBars = ScrollBars.Both;
            dgvSendSignal.Rows.Clear();
            dgvSendSignal.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvSendSignal.EnableHeadersVisualStyles = false;
            dgvSendSignal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvSendSignal.ColumnHeadersHeight = 36;
            dgvSendSignal.RowTemplate.Height = 28;
            dgvSendSignal.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvSendSignal.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Every column starts read-only with a grey background. After the loop, only VALUE and
            // STEP are turned back into editable white cells.
            for (int i = 0; i != dgvSendSignal.ColumnCount; i++)
            {
                dgvSendSignal.Columns[i].ReadOnly = true;
                dgvSendSignal.Columns[i].Resizable = DataGridViewTriState.True;
                dgvSendSignal.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvSendSignal.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvSendSignal.Columns[i].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                dgvSendSignal.Columns[i].DefaultCellStyle.BackColor = SystemColors.ButtonFace;
            }

            dgvSendSignal.Columns[COLS_SEND_S.VALUE].ReadOnly = false;
            dgvSendSignal.Columns[COLS_SEND_S.VALUE].DefaultCellStyle.BackColor = Color.White;
            dgvSendSignal.Columns[COLS_SEND_S.VALUE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvSendSignal.Columns[COLS_SEND_S.STEP].ReadOnly = false;
            dgvSendSignal.Columns[COLS_SEND_S.STEP].DefaultCellStyle.BackColor = Color.White;
            dgvSendSignal.Columns[COLS_SEND_S.STEP].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The chained assignment gives the same left alignment to both UNIT and NAME.
            dgvSendSignal.Columns[COLS_SEND_S.UNIT].DefaultCellStyle.Alignment = dgvSendSignal.Columns[COLS_SEND_S.NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // MIN, MAX and STEP are right-aligned with one chained assignment. STEP was already
            // right-aligned above, so setting it again changes nothing.
            dgvSendSignal.Columns[COLS_SEND_S.MIN].DefaultCellStyle.Alignment = dgvSendSignal.Columns[COLS_SEND_S.MAX].DefaultCellStyle.Alignment =
                dgvSendSignal.Columns[COLS_SEND_S.STEP].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question is asked only while the worker thread is still alive. Any answer other
            // than Yes cancels the close and skips the save prompt below.
            if (FThread != null && FThread.IsAlive)
            {
                if (DialogResult.Yes != MessageBox.Show("RUN中ですが、ｱﾌﾟﾘｹｰｼｮﾝを終了しますか？", "確認メッセージ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // A Yes answer saves and then lets the form close. Cancel keeps the form open. No
            // closes without saving.
            if (FPrj.Edited)
            {
                DialogResult ret = MessageBox.Show("プロジェクトが変更されました。\r\n変更を保存しますか？", "確認メッセージ",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (ret == DialogResult.Yes)
                {
                    mnuSaveProject_Click(sender, e);
                }
                else if (ret == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Graph controls are stopped first, so they stop reading values while the worker
            // thread and device are being shut down.
            for (int i = 0; i < CanLineProj.MAX_GRAPH_NUM; i++)
            {
                if (FucGraph[i] != null)
                {
                    FucGraph[i].Stop();
                }
            }

            if (FfrmEditSignal != null)
            {
                FfrmEditSignal.Close();
            }

            // Periodic sending is stopped only on channels whose IntervalF flag is set.
            for (int ch = 0; ch < 2; ch++)
            {
                if (IntervalF[ch]) FClctr.CanStopSend((CLN2.CAN_CH)ch);
            }

            // The abort flag ends Execute's loop, and Join waits for it, so the device is closed
            // only after the loop has stopped calling FClctr.
            if (FThread != null && FThread.IsAlive)
            {
                FbAbortReq = true;
                FThread.Join();
            }

            if (FClctr.IsOpen)
            {
                FClctr.Close();
            }

            /*********   System Setting  *********/
            SystemSetting.SysData.ProjectFile = FPrj.FileName;
            SystemSetting.SysData.MsgWindow1 = mnuMsgWindow1.Checked;
            SystemSetting.SysData.MsgWindow2 = mnuMsgWindow2.Checked;
            SystemSetting.SysData.MainWinMax = WindowState == FormWindowState.Maximized;
            SystemSetting.SaveToFile();

            // Taking the same lock that Execute uses to append records means no write can be
            // half-finished when the streams are truncated and disposed.
            lock (FlockObject1)
            {
                FMemStmMsg.SetLength(0);
                FMemStmPosi.SetLength(0);

                try
                {
                    FMemStmMsg.Flush();
                    FMemStmMsg.Dispose();
                }
                catch { }

                try
                {
                    FMemStmPosi.Flush();
                    FMemStmPosi.Dispose();
                }
                catch { }
            }

            // The timer is disabled only after the streams are disposed.
            timer1.Enabled = false;
        }

        /// <summary>
        /// The order follows the status bar sections: communication settings, then filters, then
        /// graph, log and monitor setup, then the send grid. LoadGraphLogConfig also prepares the
        /// decoding fields that Execute needs.
        /// </summary>
        private void LoadProject()
        {
            LoadComConfig();
            LoadIDFilter();
            LoadGraphLogConfig();
            LoadGridSendFrame();
        }

        private void LoadComConfig()
        {
            // From Project
            for (int ch = 0; ch < 2; ch++)   // Channel number
            {
                // Any Terminator value other than OFF shows "Term On".
                sslCanTerm[ch].Text = FPrj.CanConfig[ch].Terminator == CLN2.CAN_TERM.OFF ? "Term Off" : "Term On";

                // A rate that matches none of the listed values leaves the label's previous text
                // unchanged. The same is true for BaudRate2 below.
                if (FPrj.CanConfig[ch].BaudRate1 == CLN2.CAN_RATE1._125K)
                {
                    sslCanRate1[ch].Text = "125kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate1 == CLN2.CAN_RATE1._250K)
                {
                    sslCanRate1[ch].Text = "250kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate1 == CLN2.CAN_RATE1._500K)
                {
                    sslCanRate1[ch].Text = "500kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate1 == CLN2.CAN_RATE1._1M)
                {
                    sslCanRate1[ch].Text = "1Mbps";
                }

                if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._125K)
                {
                    sslCanRate2[ch].Text = "125kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._250K)
                {
                    sslCanRate2[ch].Text = "250kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._500K)
                {
                    sslCanRate2[ch].Text = "500kbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._1M)
                {
                    sslCanRate2[ch].Text = "1Mbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._2M)
                {
                    sslCanRate2[ch].Text = "2Mbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._4M)
                {
                    sslCanRate2[ch].Text = "4Mbps";
                }
                else if (FPrj.CanConfig[ch].BaudRate2 == CLN2.CAN_RATE2._5M)
                {
                    sslCanRate2[ch].Text = "5Mbps";
                }

                // Only SILENT shows "Silent". Every other mode shows "Normal".
                sslCanMode[ch].Text = FPrj.CanConfig[ch].Mode == CLN2.CAN_MODE.SILENT ? "Silent" : "Normal";
            }
        }

        private void LoadIDFilter()
        {
            // From Project
            for (int ch = 0; ch < 2; ch++)
            {
                bool filterOn = false;
                // The label reads "Filter On" as soon as one enabled filter is found on the
                // channel. It reads "Filter Off" only when none of the CLN2.CAN_ID_FILTER_NUM
                // filters is enabled.
                for (int fno = 0; fno < CLN2.CAN_ID_FILTER_NUM; fno++)
                {
                    if (FPrj.FilterInfo[ch, fno].Enable)
                    {
                        filterOn = true;
                        break;
                    }
                }
                sslCanFilter[ch].Text = filterOn ? "Filter On" : "Filter Off";
            }
        }

        private void LoadGraphLogConfig()
        {
            // From Project
            sslLOG.Text = FPrj.LogInfo.Enable ? "Log On" : "Log Off";

            // Monitor & Log Signal
            FlstMonSignal.Clear();
            // All three lists are rebuilt from scratch, because graph series and monitor rows hold
            // indexes into FlstMonSignal.
            FlstLogSignal.Clear();
            FlstSignalMonIdx.Clear();

            // Graphs from the previous project are removed from the panel and disposed before new
            // ones are created.
            for (int g = 0; g < CanLineProj.MAX_GRAPH_NUM; g++)
            {
                if (FucGraph[g] != null)
                {
                    pnlChartBase.Controls.Remove(FucGraph[g]);
                    FucGraph[g].Dispose();
                    FucGraph[g] = null;
                }
            }

            for (int ch = 0; ch < 2; ch++)
            {
                foreach (CanLineProj.SIGNAL_INFO sig in FPrj.Signals[ch])
                {
                    // Sizes below 64 use a shift. For example, a BitSize of 12 gives a Mask of
                    // 0xFFF and a SignedBit of 0x800. A size of 64 needs its own case, because C#
                    // uses only the low 6 bits of a ulong shift count, so 1UL << 64 would give 1.
                    sig.Mask = sig.BitSize == 64 ? ulong.MaxValue : (1UL << sig.BitSize) - 1UL;
                    sig.SignedBit = sig.BitSize == 64 ? 1UL << 63 : (1UL << (sig.BitSize - 1));

                    // Endian 0 is the order that GetPhyValue decodes after reversing the 64-byte
                    // buffer. BigShift is the bit offset of the signal's least significant bit in
                    // that reversed buffer.
                    if (sig.Endian == 0)
                    {
                        // Example: a StartBit of 7 with a BitSize of 16 gives 512 - 0 - 0 - 16 =
                        // 496. That is byte 62, bit 0 after the reversal, so the value reads as
                        // original byte 0 shifted left by 8, ORed with byte 1.
                        sig.BigShift = 64 * 8 - sig.StartBit / 8 * 8 - (7 - (sig.StartBit % 8)) - sig.BitSize;
                    }

                    double vl = 0;
                    // Text that does not parse is cleared to an empty string, and GetPhyValue
                    // skips clamping when the limit string is empty.
                    if (double.TryParse(sig.Min, out vl))
                    {
                        sig.dbMin = vl;
                    }
                    else
                    {
                        sig.Min = "";
                    }

                    if (double.TryParse(sig.Max, out vl))
                    {
                        sig.dbMax = vl;
                    }
                    else
                    {
                        sig.Max = "";
                    }
                }
            }

            // Graphs are built only when the project defines at least one. Otherwise the graph tab
            // is left for the frame tab.
            if (FPrj.GetGraphTotal() > 0)
            {
                for (int g = 0; g < CanLineProj.MAX_GRAPH_NUM; g++)
                {
                    if (FPrj.GraphInfo.Graph[g].Display)
                    {
                        FucGraph[g] = new ucGraph();
                        pnlChartBase.Controls.Add(FucGraph[g]);

                        FucGraph[g].Num = g;
                        FucGraph[g].Top = 0;
                        FucGraph[g].Left = 0;

                        FucGraph[g].X_Rate = FPrj.GraphInfo.X_Rate;
                        FucGraph[g].X_Tick = FPrj.GraphInfo.X_Tick;
                        FucGraph[g].X_Num = FPrj.GraphInfo.X_Num;
                        FucGraph[g].Y_Min = FPrj.GraphInfo.Graph[g].Y_Min;
                        FucGraph[g].Y_Max = FPrj.GraphInfo.Graph[g].Y_Max;
                        FucGraph[g].Y_Tick = FPrj.GraphInfo.Graph[g].Y_Tick;

                        FucGraph[g].Series.Clear();
                        foreach (CanLineProj.GRAPH_SIGNAL sig in FPrj.GraphInfo.Graph[g].Signal)
                        {
                            // A graph signal whose name is not found on its channel gets no
                            // series.
                            int sigNo = FPrj.Signals[sig.CH].FindIndex(m => m.Name == sig.Name);
                            if (0 <= sigNo)
                            {
                                CanLineProj.SIGNAL_INFO sigInfo = FPrj.Signals[sig.CH][sigNo];

                                // Monitored signals are shared, so a signal shown in several
                                // graphs is decoded only once per sample.
                                sigNo = FlstMonSignal.FindIndex(m => m.CH == sig.CH && m.Sig.Name == sig.Name);
                                if (0 > sigNo)
                                {
                                    MON_LOG_SIGNAL monsig = new MON_LOG_SIGNAL();
                                    monsig.Sig = sigInfo;
                                    monsig.CH = sig.CH;

                                    FlstMonSignal.Add(monsig);
                                }

                                ucGraph.SERIES_INFO series = new ucGraph.SERIES_INFO();

                                series.CH = sig.CH;
                                series.Name = sig.Name;
                                series.Color = sig.Color;
                                series.Unit = sigInfo.Unit;
                                // When the signal was just added, it sits at Count - 1. Otherwise
                                // the index found above is used. Either way, Index points into
                                // FlstMonSignal for GetSignalValue.
                                series.Index = 0 > sigNo ? FlstMonSignal.Count - 1 : sigNo;

                                FucGraph[g].Series.Add(series);
                            }
                        }
                        // Init runs only after every property and series has been set.
                        FucGraph[g].Init();
                    }
                }
                ResizeGraph();
            }
            else
            {
                if (tabControl1.SelectedTab == tabGraph)
                {
                    tabControl1.SelectedTab = tabFrame;
                }
            }

            // The log list keeps its own entries and does not share the monitor list. Signal names
            // not found on their channel are skipped.
            foreach (CanLineProj.LOG_SIGNAL sig in FPrj.LogInfo.Signal)
            {
                int sigNo = FPrj.Signals[sig.CH].FindIndex(m => m.Name == sig.Name);
                if (0 <= sigNo)
                {
                    MON_LOG_SIGNAL log = new MON_LOG_SIGNAL();
                    log.Sig = FPrj.Signals[sig.CH][sigNo];
                    log.CH = sig.CH;

                    FlstLogSignal.Add(log);
                }
            }

            if (FPrj.MonInfo.Enable)
            {
                // Monitor signals reuse entries the graphs already created. FlstSignalMonIdx maps
                // each monitor grid row to its entry in FlstMonSignal, so the same entry can back
                // both a row and a series.
                foreach (CanLineProj.LOG_SIGNAL sig in FPrj.MonInfo.Signal)
                {
                    int sigNo = FPrj.Signals[sig.CH].FindIndex(m => m.Name == sig.Name);
                    if (0 <= sigNo)
                    {
                        CanLineProj.SIGNAL_INFO sigInfo = FPrj.Signals[sig.CH][sigNo];

                        sigNo = FlstMonSignal.FindIndex(m => m.CH == sig.CH && m.Sig.Name == sig.Name);
                        if (0 > sigNo)
                        {
                            MON_LOG_SIGNAL monsig = new MON_LOG_SIGNAL();
                            monsig.Sig = sigInfo;
                            monsig.CH = sig.CH;

                            FlstMonSignal.Add(monsig);
                        }
                        FlstSignalMonIdx.Add(0 > sigNo ? FlstMonSignal.Count - 1 : sigNo);
                    }
                }
            }

            pnlSignal.Visible = FPrj.MonInfo.Enable;
            // The grid gets one row per matched monitor signal, and none when monitoring is
            // disabled.
            dGridSignal.RowCount = !FPrj.MonInfo.Enable ? 0 : FlstSignalMonIdx.Count;
        }

        /// <summary>
        /// Runs until FbAbortReq is set. It polls the device without blocking and sleeps 1 ms per
        /// pass.
        /// </summary>
        private void Execute()
        {
            FbAbortReq = false;

            // Truncating the streams starts each run with an empty frame record.
            FMemStmMsg.SetLength(0);
            FMemStmPosi.SetLength(0);

            Stopwatch sw = new Stopwatch();
            sw.Restart();
            FTestStartTime = DateTime.Now;

            while (!FbAbortReq)
            {
                // Only as many messages as the device reports waiting are fetched. Only sent and
                // received frames on either channel are recorded.
                if (0 < FClctr.CanRxMsgCount)
                {
                    List<CLN2.CAN_RX_MSG> lstRxMsg = new List<CLN2.CAN_RX_MSG>();
                    FClctr.CanGetMessage(ref lstRxMsg, FClctr.CanRxMsgCount);

                    foreach (CLN2.CAN_RX_MSG item in lstRxMsg)
                    {
                        if (item.Type == CLN2.CAN_RX_MSG_TYPE.CAN1_RECEIVED ||
                            item.Type == CLN2.CAN_RX_MSG_TYPE.CAN1_SENT || item.Type == CLN2.CAN_RX_MSG_TYPE.CAN2_RECEIVED ||
                            item.Type == CLN2.CAN_RX_MSG_TYPE.CAN2_SENT)
                        {
                            UInt32 id = item.Id;
                            // A CAN ID uses at most 29 bits, so bits 29 and 30 are free to tell
                            // extended IDs and channel 2 frames apart in the dictionary key.
                            if (item.IdType == CLN2.CAN_ID_TYPE.EXT) id |= 1u << 29;
                            // Example: extended ID 0x18FF0001 on channel 2 gives the key
                            // 0x78FF0001.
                            if (item.Type == CLN2.CAN_RX_MSG_TYPE.CAN2_RECEIVED || item.Type == CLN2.CAN_RX_MSG_TYPE.CAN2_SENT)
                                id |= 1u << 30;

                            // Key
                            lock (FlockObject2)
                            {
                                // Add or Replace
                                if (FdicMsg.ContainsKey(id))
                                {
                                    FdicMsg[id] = item;
                                }
                                else
                                {
                                    // Once DIC_MSG_MAX keys exist, frames with new keys are no
                                    // longer kept as the latest. They are still recorded in the
                                    // stream below, and keys already present are still replaced.
                                    if (FdicMsg.Count < DIC_MSG_MAX)
                                    {
                                        FdicMsg.Add(id, item);
                                    }
                                }
                            }

                            // Each record is laid out as follows: byte 0 is the message type,
                            // bytes 1 to 4 the timestamp, bytes 5 to 8 the raw ID, byte 9 the DLC
                            // code, then the payload. For example, an 8-byte frame gives an
                            // 18-byte record.
                            byte[] bData = new byte[10 + (int)item.Dlc];
                            bData[0] = (byte)item.Type;
                            GFuncs.UInt32ToByte(item.TimeStamp, bData, 1);
                            GFuncs.UInt32ToByte(item.Id, bData, 5);
                            // The DLC code fits in the low 4 bits, which leaves bits 7, 6 and 5
                            // free for the extended, FD and BRS flags. For example, a 48-byte FD
                            // frame with BRS gives 14 | 0x40 | 0x20 = 0x6E.
                            bData[9] = Dlc2DlcNo(item.Dlc);
                            if (item.IdType == CLN2.CAN_ID_TYPE.EXT) bData[9] |= 1 << 7;
                            if (item.CanType == CLN2.CAN_TYPE.FD_CAN) bData[9] |= 1 << 6;
                            if (item.Brs == CLN2.CAN_BRS.ON) bData[9] |= 1 << 5;
                            Buffer.BlockCopy(item.Data, 0, bData, 10, (int)item.Dlc);
                            lock (FlockObject1)
                            {
                                // Each index entry is 9 bytes: the record's 8-byte start offset in
                                // FMemStmMsg, then its length. The entry and the record are
                                // written under one lock, so a reader always sees them as matching
                                // pairs.
                                byte[] posEntry = new byte[9];
                                GFuncs.longToByte(FMemStmMsg.Position, posEntry, 0);
                                posEntry[8] = (byte)bData.Length; // record length
                                FMemStmPosi.Write(posEntry, 0, 9);
                                FMemStmMsg.Write(bData, 0, bData.Length);
                            }
                        }
                    }
                }

                // Monitored values are refreshed only once per SAMP_RATE milliseconds, however
                // many frames arrive in between.
                if (SAMP_RATE <= sw.ElapsedMilliseconds)
                {
                    sw.Restart();

                    for (int i = 0; i < FlstMonSignal.Count; i++)
                    {
                        CLN2.CAN_RX_MSG msg;
                        // Builds the lookup key with bit 29 for extended IDs and bit 30 for
                        // channel 2 (CH == 1).
                        UInt32 id = FlstMonSignal[i].Sig.ID;
                        // The key must be built the same way as in the receive path above, or no
                        // lookup would ever match.
                        if (FlstMonSignal[i].Sig.IdType == (int)CLN2.CAN_ID_TYPE.EXT) id |= 1u << 29;
                        if (FlstMonSignal[i].CH == 1) id |= 1u << 30;

                        lock (FlockObject2)
                        {
                            // A signal whose frame has not arrived yet keeps its previous Value.
                            if (FdicMsg.ContainsKey(id))
                            {
                                msg = FdicMsg[id];
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // A fresh 128-byte buffer is used because GetPhyValue reverses it in place
                        // and may read 8 bytes at offset byteNo + 8. Only the first 64 bytes hold
                        // data, and msg.Data must hold at least 64 bytes for this copy.
                        byte[] bData = new byte[8 * 16];
                        Buffer.BlockCopy(msg.Data, 0, bData, 0, 8 * 8);
                        double val = GetPhyValue(bData, FlstMonSignal[i].Sig);

                        // Value is written under the same lock that GetSignalValue reads it with.
                        lock (FlockObject3)
                        {
                            FlstMonSignal[i].Value = val;
                        }
                    }
                }
                Thread.Sleep(1);
            }

            FThread.Abort();
        }

        /// <summary>
        /// Turns a 4-bit DLC code into a length. Codes 0 to 8 map to the same number of bytes, and
        /// 9 to 15 map to 12, 16, 20, 24, 32, 48 and 64. Any other code falls through to 0.
        /// </summary>
        private static CLN2.CAN_DLC DlcNo2Dlc(byte dlcNo)
        {
            CLN2.CAN_DLC ret = 0;

            switch (dlcNo)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    ret = (CLN2.CAN_DLC)dlcNo;
                    break;
                case 9:
                    ret = CLN2.CAN_DLC.byte12;
                    break;
                case 10:
                    ret = CLN2.CAN_DLC.byte16;
                    break;
                case 11:
                    ret = CLN2.CAN_DLC.byte20;
                    break;
                case 12:
                    ret = CLN2.CAN_DLC.byte24;
                    break;
                case 13:
                    ret = CLN2.CAN_DLC.byte32;
                    break;
                case 14:
                    ret = CLN2.CAN_DLC.byte48;
                    break;
                case 15:
                    ret = CLN2.CAN_DLC.byte64;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Does the reverse of DlcNo2Dlc, for example byte32 gives 13. A value outside the listed
        /// cases gives 0.
        /// </summary>
        private static byte Dlc2DlcNo(CLN2.CAN_DLC dlc)
        {
            byte ret = 0;

            switch (dlc)
            {
                case CLN2.CAN_DLC.byte0:
                case CLN2.CAN_DLC.byte1:
                case CLN2.CAN_DLC.byte2:
                case CLN2.CAN_DLC.byte3:
                case CLN2.CAN_DLC.byte4:
                case CLN2.CAN_DLC.byte5:
                case CLN2.CAN_DLC.byte6:
                case CLN2.CAN_DLC.byte7:
                case CLN2.CAN_DLC.byte8:
                    ret = (byte)dlc;
                    break;
                case CLN2.CAN_DLC.byte12:
                    ret = 9;
                    break;
                case CLN2.CAN_DLC.byte16:
                    ret = 10;
                    break;
                case CLN2.CAN_DLC.byte20:
                    ret = 11;
                    break;
                case CLN2.CAN_DLC.byte24:
                    ret = 12;
                    break;
                case CLN2.CAN_DLC.byte32:
                    ret = 13;
                    break;
                case CLN2.CAN_DLC.byte48:
                    ret = 14;
                    break;
                case CLN2.CAN_DLC.byte64:
                    ret = 15;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get the physical value
        /// </summary>
        /// <param name="bDat">Data</param>
        /// <param name="sigInfo">signal infomation</param>
        /// <returns>Physical value</returns>
        public double GetPhyValue(byte[] bDat, CanLineProj.SIGNAL_INFO sigInfo)
        {
            // Intel signals (Endian 1) are located directly by StartBit. All others use BigShift,
            // so LoadGraphLogConfig must have set it first.
            UInt64 iv;
            bool intel = sigInfo.Endian == 1;
            int byteNo = intel ? sigInfo.StartBit / 8 : sigInfo.BigShift / 8;
            int bitNo = intel ? sigInfo.StartBit % 8 : sigInfo.BigShift % 8;

            // Reversing the first 64 bytes in place lets the Motorola layout be read with the same
            // little-endian word reads. The caller's array is changed, so a scratch copy must be
            // passed.
            if (!intel)
            {
                Array.Reverse(bDat, 0, 8 * 8);
            }

            // This reads 8 bytes starting at byteNo, so bDat needs at least byteNo + 8 bytes, or
            // byteNo + 16 when the second read below runs.
            iv = BitConverter.ToUInt64(bDat, byteNo);

            // Only a signal longer than 57 bits can reach past the first word, since bitNo is at
            // most 7. For example, with a bitNo of 5 and a BitSize of 60, the low 59 bits come
            // from iv >> 5 and the rest from v2 << 59.
            if (64 < bitNo + sigInfo.BitSize)
            {
                ulong v2 = BitConverter.ToUInt64(bDat, byteNo + 8);
                iv = (v2 << (64 - bitNo)) | (iv >> bitNo);
            }
            else
            {
                iv >>= bitNo;
            }

            // Example (Intel): a StartBit of 12 with a BitSize of 8 gives byteNo 1 and bitNo 4.
            // The word from byte 1 is shifted right by 4 and then masked with 0xFF.
            iv &= sigInfo.Mask;

            double ret;

            if (sigInfo.Signed)
            {
                long vl;
                if (sigInfo.BitSize == 64)
                {
                    vl = (long)iv;
                }
                else
                {
                    // Sign extension: for a 12-bit value of 0xFFF, SignedBit 0x800 is set, so all
                    // bits above the mask are set, giving -1 as a long.
                    if ((iv & sigInfo.SignedBit) != 0)
                        iv |= ~sigInfo.Mask;
                    vl = (long)iv;
                }

                // The value is scaled as physical = raw * Scale + Offset. For example, a raw -1
                // with a Scale of 0.5 and an Offset of 10 gives 9.5.
                ret = vl * sigInfo.Scale + sigInfo.Offset;
            }
            else
            {
                ret = (iv * sigInfo.Scale) + sigInfo.Offset;
            }

            // Limits apply only when their text parsed in LoadGraphLogConfig. Otherwise the string
            // is empty and the value passes through unclamped.
            if (!string.IsNullOrEmpty(sigInfo.Max) && ret > sigInfo.dbMax)
                ret = sigInfo.dbMax;
            if (!string.IsNullOrEmpty(sigInfo.Min) && ret < sigInfo.dbMin)
                ret = sigInfo.dbMin;

            return ret;
        }

        /// <summary>
        /// Get monitor signal physical value
        /// </summary>
        /// <param name="idx">index</param>
        /// <returns>physical value</returns>
        public double GetSignalValue(int idx)
        {
            double ret = 0;

            // idx is an index into FlstMonSignal, such as a series Index or an entry of
            // FlstSignalMonIdx. The lock matches the one Execute holds when it writes the value.
            lock (FlockObject3)
            {
                ret = FlstMonSignal[idx].Value;
            }

            return ret;
        }
    }
}
