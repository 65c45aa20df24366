/*
 * Drives the main window's menus, pause buttons and data grids for two CAN channels. Received
 * frames sit in two memory streams: FMemStmPosi holds one 9-byte index record per frame (an 8-byte
 * offset, then a 1-byte length) and FMemStmMsg holds the raw frame bytes. ReadMemStrMsg decodes
 * one record, GetMsgBuf turns its bytes into a CAN_RX_MSG, and GetCallValue or GetMsgString format
 * that message. The virtual grid dGrid1 and the background export both move these stream positions
 * under FlockObject1. The send grids normalise each edited cell in CellValueChanged, and CanSend
 * later parses those cells into a CAN_TX_MSG.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using CanLine2_NET;

namespace CanLine2Pc
{
    public partial class frmMain : Form
    {
        #region backgroundWorker1

        /// <summary>
        /// Runs on the BackgroundWorker thread and writes every indexed frame to the file named in
        /// e.Argument, one text line per frame. It reads the index sequentially, and FfrmProgress
        /// carries both the cancel request and the progress counter.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            #region create csv File
            String sFile = (String)e.Argument;
            // Counts the frames once at the start, so frames appended while the export runs are
            // not written. For example, a 9000-byte index gives 1000 frames.
            int iCount = (int)(FMemStmPosi.Length / 9);

            using (StreamWriter sw = new StreamWriter(sFile, false, Encoding.GetEncoding("shift-jis"), 65536))
            {
                // Rewinds the index stream so the export starts at frame 0. Because of this the
                // position is left at the end of the export, not where it was before. The lock
                // keeps a grid read from putting back the position it saved over the rewind.
                lock (FlockObject1)
                {
                    FMemStmPosi.Position = 0;
                }

                // Make csv Title
                String sLine = "Time        CH Dir Protocol   ID       DLC D0 D1 D2 D3 D4 D5 D6 D7 D8 D9";
                // Payload column headers 10..63 (without the D prefix) are added here, so there are
                // 64 data columns to match the 64-byte CAN-FD payload.
                for (int i = 10; i < 64; i++)
                {
                    sLine += string.Format(" {0}", i);
                }
                sw.WriteLine(sLine);

                for (int c = 0; c < iCount; c++)
                {
                    // Checked before each frame, so a cancel stops the export after at most one
                    // more line. Leaving the method through the using block still closes the
                    // writer, which keeps the partial file.
                    if (FfrmProgress.CancelReq)
                    {
                        e.Cancel = true;
                        return;
                    }

                    byte[] bBuf;
                    // ReadMemStrMsg moves both stream positions, so it runs under the same lock
                    // the grid uses. The lock is taken per frame rather than for the whole loop,
                    // so the grid can still read between frames.
                    lock (FlockObject1)
                    {
                        ReadMemStrMsg(out bBuf);
                    }

                    // A new message is built for each frame, so fields from the previous frame
                    // cannot carry over into this one.
                    CLN2.CAN_RX_MSG rcv = new CLN2.CAN_RX_MSG();

                    GetMsgBuf(bBuf, ref rcv);

                    // create csv
                    sw.WriteLine(GetMsgString(rcv));

                    // Reports the zero-based index of the frame just written, so the last value
                    // reported is iCount - 1.
                    FfrmProgress.CurNum = c;
                }
            }

            // Only reached when the loop finishes without a cancel. Exceptions leave Result unset
            // and surface in RunWorkerCompleted as e.Error.
            e.Result = 0;
            #endregion
        }

        /// <summary>
        /// Maps the worker outcome to FfrmProgress.EndStatus: 2 for an exception, 1 for a cancel, 0
        /// for a completed export. It then closes the dialog, reports any error and turns the main
        /// window's controls back on.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 保存処理の終了
            #region save finish
            if (e.Error != null)
            {
                FfrmProgress.EndStatus = 2;
            }
            else if (e.Cancelled)
            {
                FfrmProgress.EndStatus = 1;
            }
            else
            {
                FfrmProgress.EndStatus = 0;
            }

            if (FfrmProgress != null)
            {
                FfrmProgress.Close();
                FfrmProgress.Dispose();
                FfrmProgress = null;
            }

            if (e.Error != null)
            {
                MessageBox.Show("Message Log Save Error\r\n" + e.Error.Message,
                "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // Turns the timer, toolbar, menu and message panes back on together so the window is
            // usable again after the export.
            timer1.Enabled = toolStrip1.Enabled = menuStrip1.Enabled = splitContainer2.Enabled = true;
            #endregion
        }

        /// <summary>
        /// Writes the messages held in FdicMsg rather than the frame index, in the dictionary's
        /// enumeration order, and does so synchronously on the UI thread under a wait cursor. It
        /// returns false after showing the error, and the finally block closes the file and
        /// restores the cursor on both paths.
        /// </summary>
        private bool SaveToMsgLogFile2(String sFile)
        {
            #region create csv
            Cursor.Current = Cursors.WaitCursor;

            StreamWriter sw = new StreamWriter(sFile, false, Encoding.Default);

            try
            {
                FMemStmMsg.Position = 0;

                // Make csv Title
                String sLine = "Time        CH Dir Protocol   ID       DLC D0 D1 D2 D3 D4 D5 D6 D7 D8 D9";
                for (int i = 10; i < 64; i++)
                {
                    sLine += String.Format(" {0}", i);
                }
                sw.WriteLine(sLine);

                foreach (CLN2.CAN_RX_MSG msg in FdicMsg.Values)
                {
                    sw.WriteLine(GetMsgString(msg));
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Message Log Save Error\r\n" + ex.Message,
                "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            finally
            {
                sw.Close();

                Cursor.Current = Cursors.Default;
            }
            #endregion
        }
        #endregion

        #region ボタン
        private void btnPause_Click(object sender, EventArgs e)
        {
            // Records how many frames were indexed at the moment of pausing, using the same
            // 9-bytes-per-record count as the grid.
            FPause1 = true;
            FPauseMsgCount = (int)(FMemStmPosi.Length / 9);

            // Pause and Resume share one place on the toolbar: only one of the pair is visible at
            // a time, and each handler swaps them back.
            btnPause1.Visible = false;
            btnResume1.Visible = true;
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            FPause1 = false;

            btnPause1.Visible = true;
            btnResume1.Visible = false;
        }

        private void btnPause2_Click(object sender, EventArgs e)
        {
            FPause2 = true;

            btnPause2.Visible = false;
            btnResume2.Visible = true;
        }

        private void btnResume2_Click(object sender, EventArgs e)
        {
            FPause2 = false;

            btnPause2.Visible = true;
            btnResume2.Visible = false;
        }
        #endregion

        #region Menu
        #region ツール
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            using frmAbout frm = new frmAbout();
            frm.Version = VERSION_STRING;
            frm.ShowDialog();
        }

        private void mnuFirmUpdate_Click(object sender, EventArgs e)
        {
            using frmFirmUpdate frm = new frmFirmUpdate();
            frm.ShowDialog();
        }
        #endregion

        #region ファイル
        /// <summary>
        /// Offers to save before clearing. Answering No, or cancelling the Save As dialog that
        /// mnuSaveProject_Click may open, still clears the project.
        /// </summary>
        private void mnuNewProject_Click(object sender, EventArgs e)
        {
            if (FPrj.Edited)
            {
                DialogResult dr = MessageBox.Show("プロジェクトが変更されました。\r\n変更を保存しますか？", "確認メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    mnuSaveProject_Click(sender, e);
                }
            }

            FPrj.Clear();

            // Reloads the UI from the cleared project. Edited is then reset, because LoadProject
            // may mark the project changed while filling the grids.
            LoadProject();

            FPrj.Edited = false;
        }

        private void mnuOpenProject_Click(object sender, EventArgs e)
        {
            //OpenFileDialogクラスのインスタンスを作成
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = String.Format("CanLine-2 Project File(*{0})|*{0}", ".cl2prj");

            // The file is chosen before the save prompt, so cancelling the dialog leaves the
            // current project and its edits untouched.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (FPrj.Edited)
                {
                    DialogResult dr = MessageBox.Show("プロジェクトが変更されました。\r\n変更を保存しますか？", "確認メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.Yes)
                    {
                        mnuSaveProject_Click(sender, e);
                    }
                }

                LoadProjectFile(ofd.FileName);
            }
        }

        /// <summary>
        /// Refreshes the UI and clears both received-message views only when LoadFromFile succeeds.
        /// On failure the current project and its views stay as they were.
        /// </summary>
        private void LoadProjectFile(String sFile)
        {
            if (FPrj.LoadFromFile(sFile))
            {
                LoadProject();

                ClearMsg1();
                ClearMsg2();

                FPrj.Edited = false;
            }
        }

        private void mnuSaveProject_Click(object sender, EventArgs e)
        {
            // Saves in place only when the project already has a name and that file still exists.
            // Otherwise it falls back to Save As, which suggests the old name.
            if (FPrj.FileName != "" && System.IO.File.Exists(FPrj.FileName))
            {
                SaveProject(FPrj.FileName);
            }
            else
            {
                mnuSaveProjectAs_Click(sender, e);
            }
        }

        private void mnuSaveProjectAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = String.Format("CanLine-2 Project Files|*{0}", ".cl2prj");

            sfd.FileName = FPrj.FileName;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                SaveProject(sfd.FileName);
            }
        }

        private void SaveProject(String sFile)
        {
            // Copies the two send grids into FPrj first, so the saved file matches what is on
            // screen rather than the last loaded state.
            SaveGridSendFrame();
            SaveGridSendSignal();

            FPrj.SaveToFile(sFile);
        }


        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #endregion

        #region MessageGrid1(受信メッセージ)
        /// <summary>
        /// Supplies cell values to the virtual-mode grid dGrid1. The scroll bar offset plus the
        /// visible row index gives the frame number; for example, a scroll value of 100 and row 3
        /// read frame 103 from index offset 103 * 9 = 927. Rows past the last frame show empty
        /// text.
        /// </summary>
        private void dGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int r = vScrollBar1.Value + e.RowIndex;
            int iCount = (int)(FMemStmPosi.Length / 9);

            if (iCount <= r) { e.Value = ""; return; }

            // Every column of a row asks for its value, so the decoded frame is cached in FTmpMsg
            // and the streams are read only when the row changes.
            if (FTmpRowIndex != r)
            {
                byte[] bReadBuf;

                lock (FlockObject1)
                {
                    // Both positions are saved and put back because ReadMemStrMsg moves them, and
                    // the export worker reads the index sequentially from wherever the positions
                    // are left.
                    long cpos = FMemStmPosi.Position;
                    long cpos2 = FMemStmMsg.Position;

                    FMemStmPosi.Position = r * 9L;
                    ReadMemStrMsg(out bReadBuf);

                    FMemStmPosi.Position = cpos;
                    FMemStmMsg.Position = cpos2;
                }

                GetMsgBuf(bReadBuf, ref FTmpMsg);

                FTmpRowIndex = r;
            }

            e.Value = GetCallValue(e.ColumnIndex, FTmpMsg);
        }

        /// <summary>
        /// Reads the 9-byte record at the index stream's current position, which advances that
        /// position by 9, so repeated calls walk through the frames in order. It then seeks the
        /// message stream to the stored offset and reads the stored number of bytes, at most 255.
        /// Callers hold FlockObject1 and set the index position beforehand.
        /// </summary>
        private void ReadMemStrMsg(out byte[] bReadBuf)
        {
            byte[] bReadPosBuf = new byte[9];
            FMemStmPosi.Read(bReadPosBuf, 0, 9);

            long lPosMsg = BitConverter.ToInt64(bReadPosBuf, 0);
            byte nMsgLen = (bReadPosBuf[8]);

            bReadBuf = new byte[nMsgLen];
            FMemStmMsg.Position = lPosMsg;
            FMemStmMsg.Read(bReadBuf, 0, nMsgLen);
        }
        #endregion

        #region MessageGrid2(受信メッセージ)
        /// <summary>
        /// Reads from the filtered list FViewIdList2 instead of the memory streams. Any exception
        /// while reading shows an empty cell instead of propagating out of the paint path.
        /// </summary>
        private void dGrid2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                int r = vScrollBar2.Value + e.RowIndex;

                if (FViewIdList2.Count <= r) { e.Value = ""; return; }

                CLN2.CAN_RX_MSG msg = FViewIdList2[r];

                e.Value = GetCallValue(e.ColumnIndex, msg);
            }
            catch
            {
                e.Value = "";
            }
        }
        #endregion

        #region dGridSignal
        /// <summary>
        /// Rows beyond the monitor index list are left without a value. Each lookup holds
        /// FlockObject3, so the signal list and its values are read together.
        /// </summary>
        private void dGridSignal_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= FlstSignalMonIdx.Count)
            {
                return;
            }

            lock (FlockObject3)
            {
                // A row shows the monitor signal FlstSignalMonIdx maps it to; graph signals come
                // first in FlstMonSignal.
                MON_LOG_SIGNAL mls = FlstMonSignal[FlstSignalMonIdx[e.RowIndex]];

                switch (e.ColumnIndex)
                {
                    // Channels are stored zero-based and shown one-based, so a CH of 0 is
                    // displayed as 1.
                    case COLS_MON.CH: e.Value = (mls.CH + 1); break;
                    case COLS_MON.NAME: e.Value = (mls.Sig.Name); break;
                    case COLS_MON.VALUE: e.Value = (mls.Value); break;
                    case COLS_MON.UNIT: e.Value = (mls.Sig.Unit); break;
                    default: e.Value = ""; break;
                }
            }
        }
        #endregion

        #region 各項目取得
        /// <summary>
        /// Formats one column of a message for the grids. Column numbers or enum values not handled
        /// in the switch give an empty string.
        /// </summary>
        private String GetCallValue(int c, CLN2.CAN_RX_MSG msg)
        {
            String sValue = "";

            switch (c)
            {
                case COLS1.TIME:
                    #region Time Stamp
                    // The timestamp is divided by 10000 and printed with four decimals, so 123456
                    // becomes "12.3456".
                    sValue = (msg.TimeStamp / 10000.0).ToString("f4");
                    break;
                #endregion

                case COLS1.CH:
                    #region Ch
                    switch (msg.Type)
                    {
                        case CLN2.CAN_RX_MSG_TYPE.CAN1_RECEIVED:
                        case CLN2.CAN_RX_MSG_TYPE.CAN1_SENT:
                            sValue = "1";
                            break;
                        case CLN2.CAN_RX_MSG_TYPE.CAN2_RECEIVED:
                        case CLN2.CAN_RX_MSG_TYPE.CAN2_SENT:
                            sValue = "2";
                            break;
                    }
                    break;
                #endregion

                case COLS1.DIR:
                    #region Dir
                    switch (msg.Type)
                    {
                        case CLN2.CAN_RX_MSG_TYPE.CAN1_RECEIVED:
                        case CLN2.CAN_RX_MSG_TYPE.CAN2_RECEIVED:
                            sValue = "RX";
                            break;
                        case CLN2.CAN_RX_MSG_TYPE.CAN1_SENT:
                        case CLN2.CAN_RX_MSG_TYPE.CAN2_SENT:
                            sValue = "TX";
                            break;
                    }
                    break;
                #endregion

                case COLS1.PROT:
                    #region Protocol
                    switch (msg.CanType)
                    {
                        case CLN2.CAN_TYPE.CLASSIC_CAN:
                            sValue = "CAN";
                            break;

                        case CLN2.CAN_TYPE.FD_CAN:
                            switch (msg.Brs)
                            {
                                case CLN2.CAN_BRS.ON: sValue = "CAN-FD-BRS"; break;
                                case CLN2.CAN_BRS.OFF: sValue = "CAN-FD"; break;
                            }
                            break;
                    }
                    break;
                #endregion

                case COLS1.ID:
                    #region ID
                    // Extended IDs print as eight hex digits (0x18DAF110 gives "18DAF110") and
                    // standard IDs as three (0x7DF gives "7DF").
                    if (msg.IdType == CLN2.CAN_ID_TYPE.EXT)
                    {
                        sValue = msg.Id.ToString("X8");
                    }
                    else
                    {
                        sValue = msg.Id.ToString("X3");
                    }
                    break;
                #endregion

                case COLS1.DLC:
                    #region DLC
                    sValue = string.Format("{0:d}", (int)msg.Dlc);
                    break;
                #endregion

                case COLS1.DATA:
                    #region Data String
                    sValue = GetMsgDataString(msg.Dlc, msg.Data);
                    break;
                    #endregion
            }

            return sValue;
        }
        #endregion
        #region メッセージウィンドウ表示
        private void frmMain_Resize(object sender, EventArgs e)
        {
            ResizeGraph();
        }

        /// <summary>
        /// Stacks the displayed graphs top to bottom, each taking an equal share of pnlChartBase.
        /// For example, a 600-pixel panel with two displayed graphs gives each graph 300 pixels, at
        /// Y 0 and 300. The early return avoids dividing by a total of zero.
        /// </summary>
        private void ResizeGraph()
        {
            int iGraphTotal = FPrj.GetGraphTotal();
            if (iGraphTotal == 0) return;

            Rectangle rcPos = new Rectangle();
            rcPos.X = 0;
            rcPos.Y = 0;

            rcPos.Width = pnlChartBase.Width;
            rcPos.Height = pnlChartBase.Height / iGraphTotal;

            // Looks at the three graph slots in order. Hidden slots are skipped without advancing
            // Y, so the displayed graphs have no gaps between them.
            for (int i = 0; i < 3; i++)
            {
                if (!FPrj.GraphInfo.Graph[i].Display)
                {
                    continue;
                }

                FucGraph[i].Left = rcPos.X;
                FucGraph[i].Top = rcPos.Y;
                FucGraph[i].Height = rcPos.Height;
                FucGraph[i].Width = rcPos.Width;
                rcPos.Y += rcPos.Height;
            }
        }

        /// <summary>
        /// Each window menu item toggles its own check, then the pane layout and the splitter
        /// positions are rebuilt from all three checks.
        /// </summary>
        private void mnuSendWindow_Click(object sender, EventArgs e)
        {
            mnuSendWindow.Checked = !mnuSendWindow.Checked;

            MsgWindowVisible();

            ResizeSplitter();
        }

        private void mnuMsgWindow1_Click(object sender, EventArgs e)
        {
            mnuMsgWindow1.Checked = !mnuMsgWindow1.Checked;

            MsgWindowVisible();

            ResizeSplitter();
        }

        private void mnuMsgWindow2_Click(object sender, EventArgs e)
        {
            mnuMsgWindow2.Checked = !mnuMsgWindow2.Checked;

            MsgWindowVisible();

            ResizeSplitter();
        }

        /// <summary>
        /// With both message windows unchecked, the whole upper pane is hidden and collapsed.
        /// Otherwise each message window's panel collapses to match its own check. The send
        /// window's panel follows its check in every case.
        /// </summary>
        private void MsgWindowVisible()
        {
            if (!mnuMsgWindow1.Checked && !mnuMsgWindow2.Checked)
            {
                splitContainer2.Visible = false;
                splitContainer1.Panel1Collapsed = true;
            }
            else
            {
                splitContainer2.Visible = true;
                splitContainer1.Panel1Collapsed = false;

                splitContainer2.Panel1Collapsed = !mnuMsgWindow1.Checked;
                splitContainer2.Panel2Collapsed = !mnuMsgWindow2.Checked;
            }

            splitContainer1.Panel2Collapsed = !mnuSendWindow.Checked;
        }

        /// <summary>
        /// Puts each splitter at half its container's height, but only where the second panel is
        /// shown. Setting SplitterDistance throws when the value doesn't fit the current size, for
        /// example in a very small window, so those exceptions are swallowed.
        /// </summary>
        private void ResizeSplitter()
        {
            try
            {
                if (!splitContainer1.Panel2Collapsed)
                {
                    splitContainer1.SplitterDistance = (int)(splitContainer1.Height * 0.5);
                }

                if (!splitContainer2.Panel2Collapsed)
                {
                    splitContainer2.SplitterDistance = (int)(splitContainer2.Height * 0.5);
                }
            }
            catch
            {
                // ignored
            }
        }
        #endregion

        #region タブコントローラー
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The frame grids run in virtual mode, so invalidating them makes them ask for their
            // values again when the tab becomes visible.
            if (tabControl1.SelectedTab == tabFrame)
            {
                dGrid1.Invalidate();
                dGrid2.Invalidate();
            }
            else if (tabControl1.SelectedTab == tabGraph)
            {
                // With no graphs configured, the user is told and sent back to the first tab. The
                // graphs are resized on every switch to the graph tab, so their size follows any
                // resize made while that tab was hidden.
                if (FPrj.GetGraphTotal() == 0)
                {
                    MessageBox.Show("グラフ設定を行って下さい。",
                    "通知メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    tabControl1.SelectedIndex = 0;
                }

                ResizeGraph();
            }
        }
        #endregion

        #region DrawString
        /// <summary>
        /// Paints a cell-like box in place of the default painting. The rectangle moves up-left one
        /// pixel for a light fill and a dark border, then down one pixel for the text, which is
        /// left-aligned, vertically centred and drawn in the named font at Size points.
        /// </summary>
        private void DrawString(DataGridView dgv, DataGridViewCellPaintingEventArgs e,
            Rectangle rect, string s, int Size = 13)
        {
            using StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;


            rect.X--;
            rect.Y--;
            using (SolidBrush brush = new SolidBrush(SystemColors.ControlLightLight))
                e.Graphics.FillRectangle(brush, rect);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, rect);

            rect.Y++;

            using (Font font = new Font("ＭＳ ゴシック", Size, FontStyle.Regular))
                e.Graphics.DrawString(s, font, System.Drawing.Brushes.Black, rect, sf);


        }
        #endregion

        #region システム
        /// <summary>
        /// The dialog gets the controller by reference. The product ID settings are copied back and
        /// saved to file only when the dialog closes with OK.
        /// </summary>
        private void mnuSystem_Click(object sender, EventArgs e)
        {
            using frmSystem frm = new frmSystem(ref FClctr);

            frm.PidOpen = SystemSetting.SysData.PidOpen;
            frm.ProductID = SystemSetting.SysData.ProductID;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                SystemSetting.SysData.PidOpen = frm.PidOpen;
                SystemSetting.SysData.ProductID = frm.ProductID;

                SystemSetting.SaveToFile();
            }
        }
        #endregion

        #region SendFrame Data Grid View

        private void dgvSendFrame1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Each send grid stores its zero-based channel number in Tag as text. That number
            // indexes dgvSendFrame and the status and mode arrays in CanSend.
            int ch = int.Parse(dgv.Tag.ToString());

            int c = e.ColumnIndex;
            int r = e.RowIndex;

            
            if (c == COLS_SEND_F.SEND)		// SendClick
            {
                CanSend(ch, r);
            }
        }

        /// <summary>
        /// Refuses to send while the channel is bus-off or in silent mode. Otherwise it builds a
        /// CAN_TX_MSG from row r of that channel's send grid: a single send when the Send cell does
        /// not read "Update", or, when it does, an update of send box r with the TIME value as its
        /// interval. It returns false after showing any error.
        /// </summary>
        private bool CanSend(int ch, int r)
        {
            CLN2.CAN_STATUS[] canStatus = { FClctr.Can1Status, FClctr.Can2Status };
            CLN2.CAN_MODE[] canMode = { FClctr.Can1Mode, FClctr.Can2Mode };

            #region オフバス
            if (canStatus[ch] == CLN2.CAN_STATUS.BUSOFF)
            {
                MessageBox.Show("オフバスでは送信できません。\r\n送信するにはRunを押してオンバスにしてください。",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            #endregion

            #region Silentモード
            if (canMode[ch] == CLN2.CAN_MODE.SILENT)
            {
                MessageBox.Show("サイレントモードでは送信できません。\r\n送信するには通信設定でノーマルモードにしてください",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            #endregion

            CLN2.CAN_TX_MSG msg = new CLN2.CAN_TX_MSG();

            // The text of the button cell picks the mode: "Update" registers row r as periodic
            // send box r, and any other text sends once.
            int reg = (dgvSendFrame[ch][COLS_SEND_F.SEND, r].Value.ToString() == "Update" ? 1 : 0);
            int idx = r;
            // TIME is parsed even for a single send, so the cell must hold an unsigned integer
            // either way. The cell handlers below keep it numeric.
            uint interval = uint.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.TIME, r));

            #region Set parameter
            msg.CanType = (bool.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.CAN_FD, r)))
                ? CLN2.CAN_TYPE.FD_CAN : CLN2.CAN_TYPE.CLASSIC_CAN;
            msg.Brs = (bool.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.BRS, r)))
                ? CLN2.CAN_BRS.ON : CLN2.CAN_BRS.OFF;
            msg.IdType = (bool.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.EXT_ID, r)))
                ? CLN2.CAN_ID_TYPE.EXT : CLN2.CAN_ID_TYPE.STD;
            msg.Id = Convert.ToUInt32(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.ID, r), 16);
            msg.Dlc = (CLN2.CAN_DLC)int.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.DLC, r));

            // All 64 data columns are parsed whatever the DLC, so every data cell must hold hex
            // text. CellValueChanged turns bad input into "00".
            for (int x = 0; x < 64; x++)
            {
                msg.Data[x] = Convert.ToByte(GFuncs.GridValue(ref dgvSendFrame[ch],
                    (COLS_SEND_F.D0 + x), r), 16);
            }
            #endregion

            #region send
            if (reg == 0)
            {
                if (FClctr.CanSingleSend((CLN2.CAN_CH)ch, msg) != CLN2.CL_RETURN.OK)
                {
                    MessageBox.Show("CANメッセージ送信エラー",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else
            {
                if (FClctr.CanSetSendBox((CLN2.CAN_CH)ch, idx, msg, interval) != CLN2.CL_RETURN.OK)
                {
                    MessageBox.Show("CAN送信BOX更新エラー",
                    "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Hooks key filtering onto the text box used for editing. DataGridView reuses this editing
        /// control from cell to cell, so the handlers added here are removed in CellEndEdit to keep
        /// them from piling up.
        /// </summary>
        private void dgvSendFrame1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // Data-byte columns (from D0 up to 73) and the ID column accept hex input; only
                // the data bytes are limited to two characters. The TIME column accepts only
                // unsigned digits.
                if ((COLS_SEND_F.D0 <= dgv.CurrentCell.ColumnIndex
                    && dgv.CurrentCell.ColumnIndex < 73)
                    || (dgv.CurrentCell.ColumnIndex == COLS_SEND_F.ID))
                {
                    FdGridTextBox1 = (DataGridViewTextBoxEditingControl)e.Control;

                    if (COLS_SEND_F.D0 <= dgv.CurrentCell.ColumnIndex
                        && dgv.CurrentCell.ColumnIndex < 73)
                    {
                        FdGridTextBox1.MaxLength = 2;
                    }

                    FdGridTextBox1.KeyPress += dataGridViewTextBox_KeyPress1;
                }
                else if (COLS_SEND_F.TIME == dgv.CurrentCell.ColumnIndex)
                {
                    FdGridTextBox2 = (DataGridViewTextBoxEditingControl)e.Control;
                    FdGridTextBox2.KeyPress += dataGridViewTextBox_KeyPress2;
                }
            }
        }
        private void dgvSendFrame1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (FdGridTextBox1 != null)
            {
                FdGridTextBox1.KeyPress -= dataGridViewTextBox_KeyPress1;
                FdGridTextBox1 = null;
            }

            if (FdGridTextBox2 != null)
            {
                FdGridTextBox2.KeyPress -= dataGridViewTextBox_KeyPress2;
                FdGridTextBox2 = null;
            }
        }

        /// <summary>
        /// Lets through the keys GFuncs.IsKeyCharUInt accepts and A-F, turns a-f into upper case,
        /// and drops every other key by marking it handled.
        /// </summary>
        private void dataGridViewTextBox_KeyPress1(object sender, KeyPressEventArgs e)
        {
            if (GFuncs.IsKeyCharUInt(e)) { }
            else if ('A' <= e.KeyChar && e.KeyChar <= 'F') { }
            else if ('a' <= e.KeyChar && e.KeyChar <= 'f') { e.KeyChar = Char.ToUpper(e.KeyChar); }
            else { e.Handled = true; }
        }

        private void dataGridViewTextBox_KeyPress2(object sender, KeyPressEventArgs e)
        {
            if (GFuncs.IsKeyCharUInt(e)) { }
            else { e.Handled = true; }
        }

        /// <summary>
        /// Commits edits in the DLC, CAN_FD, BRS, EXT_ID and INTERVAL columns as soon as they
        /// change. Their dependent cells are then updated by CellValueChanged right away instead of
        /// when the cell loses focus.
        /// </summary>
        private void dgvSendFrame1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (dgv.CurrentCellAddress.X == COLS_SEND_F.DLC
                || dgv.CurrentCellAddress.X == COLS_SEND_F.CAN_FD
                || dgv.CurrentCellAddress.X == COLS_SEND_F.BRS
                || dgv.CurrentCellAddress.X == COLS_SEND_F.EXT_ID
                || dgv.CurrentCellAddress.X == COLS_SEND_F.INTERVAL)
            {
                if (dgv.IsCurrentCellDirty)
                {
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Normalises the edited cell of a send row and keeps the related cells consistent. The
        /// project is then marked edited. Header events (negative indices) are ignored.
        /// </summary>
        private void dgvSendFrame1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int c = e.ColumnIndex;
            int r = e.RowIndex;

            if ((c < 0) || (r < 0)) return;

            if (c == COLS_SEND_F.ID || c == COLS_SEND_F.EXT_ID)
            {
                #region ID
                uint tmpid;

                // A valid hex ID is masked to the ID width. For example, a standard ID typed as
                // "FFF" gives 0xFFF & 0x7FF = "7FF", and an extended ID is kept to 29 bits. Text
                // that isn't hex becomes the largest ID of the current width.
                if (GFuncs.UInt32TryParseHex(GFuncs.GridValue(ref dgv, COLS_SEND_F.ID, r),
                    out tmpid))
                {
                    if (bool.Parse(GFuncs.GridValue(ref dgv, COLS_SEND_F.EXT_ID, r)))
                    {
                        dgv[COLS_SEND_F.ID, r].Value = (tmpid & 0x1FFFFFFF).ToString("X8");
                    }
                    else
                    {
                        dgv[COLS_SEND_F.ID, r].Value = (tmpid & 0x000007FF).ToString("X3");
                    }
                }
                else
                {
                    if (bool.Parse(GFuncs.GridValue(ref dgv, COLS_SEND_F.EXT_ID, r)))
                    {
                        dgv[COLS_SEND_F.ID, r].Value = "1FFFFFFF";
                    }
                    else
                    {
                        dgv[COLS_SEND_F.ID, r].Value = "7FF";
                    }

                }
                #endregion
            }
            else if (c == COLS_SEND_F.CAN_FD)
            {
                // Switching CAN-FD off caps DLC at 8. BRS then copies the CAN-FD value, so
                // switching FD on also turns BRS on.
                if (!bool.Parse(GFuncs.GridValue(ref dgv, c, r)))
                {
                    int tmpdlc = 0;

                    if (int.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_F.DLC, r), out tmpdlc))
                    {
                        if (8 < tmpdlc)
                        {
                            dgv[COLS_SEND_F.DLC, r].Value = "8";
                        }
                    }
                }

                dgv[COLS_SEND_F.BRS, r].Value = dgv[COLS_SEND_F.CAN_FD, r].Value;
            }
            else if (c == COLS_SEND_F.BRS)
            {
                // BRS only exists with CAN-FD, so checking BRS forces CAN-FD on. Unchecking BRS
                // leaves CAN-FD as it is.
                if (bool.Parse(GFuncs.GridValue(ref dgv, c, r)))
                {
                    dgv[COLS_SEND_F.CAN_FD, r].Value = true;
                }
            }
            else if (c == COLS_SEND_F.DLC)
            {
                int j;
                // The first intdlc data cells become editable and the rest are greyed and
                // read-only. For example, a DLC of 12 opens D0 to D11 and, since it is over 8,
                // also forces CAN-FD and BRS on.
                int intdlc = int.Parse(GFuncs.GridValue(ref dgv, c, r));

                for (j = 0; j < 64; j++)
                {
                    if (j < intdlc)
                    {
                        dgv[COLS_SEND_F.D0 + j, r].ReadOnly = false;
                        dgv[COLS_SEND_F.D0 + j, r].Style.ForeColor = Color.Black;
                        dgv[COLS_SEND_F.D0 + j, r].Style.BackColor = Color.White;
                    }
                    else
                    {
                        dgv[COLS_SEND_F.D0 + j, r].ReadOnly = true;
                        dgv[COLS_SEND_F.D0 + j, r].Style.ForeColor = Color.Silver;
                        dgv[COLS_SEND_F.D0 + j, r].Style.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                }

                if (8 < intdlc)
                {
                    dgv[COLS_SEND_F.CAN_FD, r].Value = true;
                    dgv[COLS_SEND_F.BRS, r].Value = true;
                }
            }
            else if (COLS_SEND_F.D0 <= c && c < 73)
            {
                uint tmp;

                // Each data cell ends up as exactly two upper-case hex digits: "5" becomes "05",
                // "1FF" is clamped to "FF", and anything not hex becomes "00".
                if (GFuncs.UInt32TryParseHex(GFuncs.GridValue(ref dgv, c, r), out tmp))
                {
                    if (0xFF < tmp) tmp = 0xFF;
                    dgv[c, r].Value = tmp.ToString("X2");
                }
                else
                {
                    dgv[c, r].Value = "00";
                }
            }
            else if (c == COLS_SEND_F.INTERVAL)
            {
                // The INTERVAL checkbox only changes colours: when it is unchecked, both it and
                // the TIME cell are drawn greyed, but they stay editable.
                if (bool.Parse(GFuncs.GridValue(ref dgv, COLS_SEND_F.INTERVAL, r)))
                {
                    dgv[COLS_SEND_F.INTERVAL, r].Style.ForeColor = Color.Black;
                    dgv[COLS_SEND_F.INTERVAL, r].Style.BackColor = Color.White;

                    dgv[COLS_SEND_F.TIME, r].Style.ForeColor = Color.Black;
                    dgv[COLS_SEND_F.TIME, r].Style.BackColor = Color.White;
                }
                else
                {
                    dgv[COLS_SEND_F.INTERVAL, r].Style.ForeColor = Color.Silver;
                    dgv[COLS_SEND_F.INTERVAL, r].Style.BackColor = Color.FromKnownColor(KnownColor.Control);

                    dgv[COLS_SEND_F.TIME, r].Style.ForeColor = Color.Silver;
                    dgv[COLS_SEND_F.TIME, r].Style.BackColor = Color.FromKnownColor(KnownColor.Control);

                }
            }
            else if (c == COLS_SEND_F.TIME)
            {
                uint tmp = 1000;

                // A valid unsigned value is written back in canonical form ("0500" becomes "500").
                // Anything else resets to 1000.
                if (uint.TryParse(GFuncs.GridValue(ref dgv, c, r), out tmp))
                {
                    dgv[c, r].Value = tmp.ToString();
                }
                else
                {
                    dgv[c, r].Value = "1000";
                }
            }

            FPrj.Edited = true;
        }

        /// <summary>
        /// Returns true at the first row whose cell in column ColNo is checked, and false if none
        /// is. Each cell visited must hold a value whose text is "True" or "False".
        /// </summary>
        private bool IsCheck(ref DataGridView dgv, int ColNo)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (bool.Parse(dgv[ColNo, i].Value.ToString()))
                    return true;
            }

            return false;
        }
        #endregion
    }
}
