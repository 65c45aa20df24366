/*
 * Drives the send tab of the main form for two CAN channels. Each channel's frame grid
 * (dgvSendFrame[ch]) is parsed row by row into TX messages and written to the device send boxes,
 * and then interval or schedule sending is started. The frame grids are also copied to and from
 * the project object FPrj. A second grid (dgvSendSignal) lists the project signals whose ID and ID
 * type match a frame row. Edits to those signals are clamped to the signal range and encoded back
 * into that row's data bytes, and the frame is sent again while that channel is sending.
 * IntervalF[ch], bLoad, TmpTabIndex and FfrmEditSignal are shared between these handlers. The
 * signal grid reads the frame grids, so the frame grids must be filled first; leaving the signal
 * tab saves its values back to FPrj.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Security;
using System.Windows.Forms;

using CanLine2_NET;
using System.Drawing.Drawing2D;


namespace CanLine2Pc
{
    /// <summary>
    /// 送信画面.
    /// </summary>
    public partial class frmMain : Form
    {
        #region "イベント処理"
        /// <summary>
        /// 送信開始ボタン.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIntevalStart1_Click(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            // The button Tag holds the zero-based channel, so Tag "0" selects dgvSendFrame[0],
            // Can1Mode and CAN_CH value 0; any other tag text makes int.Parse throw.
            var ch = int.Parse(btn.Tag.ToString());                         // チャンネル
            var mode = new CLN2.CAN_MODE[] { FClctr.Can1Mode, FClctr.Can2Mode };

            // The check comes before any send box is written, so a channel in silent mode leaves
            // the device untouched.
            if (mode[ch] == CLN2.CAN_MODE.SILENT)
            {
                MessageBox.Show("サイレントモードでは送信できません。\r\n送信するには通信設定でノーマルモードにしてください", "エラーメッセージ",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                return;
            }

            // Tx 有効設定チェック
            if (!IsCheck(ref dgvSendFrame[ch], COLS_SEND_F.INTERVAL))
            {
                // The error text follows the selected send type, because
                // rdoInterval1_CheckedChanged renames the INTERVAL column header to Schedule or
                // Interval Enable.
                if (rdoSchedule[ch].Checked)
                {
                    MessageBox.Show("Schedule Enableにチェックが入っていません。", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("Interval Enableにチェックが入っていません。", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                }
                return;
            }

            // One flag per send box; the frame grid holds 30 rows per channel, as
            // InitDataGridSendFrame adds them.
            var intervalFlags = new bool[CLN2.CAN_SEND_BOX_NUM];

            // Txデータ送信BOXに設定
            for (int i = 0; i < dgvSendFrame[ch].Rows.Count; i++)
            {
                // One message is built per grid row, and the row index i is used as the send box
                // number passed to CanSetSendBox.
                CLN2.CAN_TX_MSG TxMsg = new CLN2.CAN_TX_MSG();
                // Cells are parsed with Parse rather than TryParse here, so a TIME cell holding
                // non-numeric text throws out of this handler instead of showing a message.
                uint time = uint.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.TIME, i));
                // Tx Tx送信データ指定のためにテーブルを作成する
                TxMsg.CanType = bool.Parse(dgvSendFrame[ch][COLS_SEND_F.CAN_FD, i].Value.ToString()) ? CLN2.CAN_TYPE.FD_CAN : CLN2.CAN_TYPE.CLASSIC_CAN;
                TxMsg.Brs = bool.Parse(dgvSendFrame[ch][COLS_SEND_F.BRS, i].Value.ToString()) ? CLN2.CAN_BRS.ON : CLN2.CAN_BRS.OFF;
                TxMsg.IdType = bool.Parse(dgvSendFrame[ch][COLS_SEND_F.EXT_ID, i].Value.ToString()) ? CLN2.CAN_ID_TYPE.EXT : CLN2.CAN_ID_TYPE.STD;
                // The ID cell holds hex text, for example "7DF" gives 0x7DF = 2015 and "18DAF110"
                // gives 0x18DAF110.
                TxMsg.Id = Convert.ToUInt32(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.ID, i), 16);
                // The DLC cell holds decimal text that is cast directly to the CAN_DLC enum, with
                // no range check in this method.
                TxMsg.Dlc = (CLN2.CAN_DLC)int.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.DLC, i));
                // All 64 data cells are copied whatever the DLC is; each cell is hex text, for
                // example "FF" gives 255.
                for (var di = 0; di < 64; di++)
                {
                    TxMsg.Data[di] = Convert.ToByte(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.D0 + di, i), 16);
                }
                // The enable flag is kept by row number, so the flag array must have at least as
                // many entries as the grid has rows.
                intervalFlags[i] = bool.Parse(dgvSendFrame[ch][COLS_SEND_F.INTERVAL, i].Value.ToString());
                // If any box fails, the handler stops before sending starts; boxes already written
                // for earlier rows are not rolled back.
                if (FClctr.CanSetSendBox((CLN2.CAN_CH)ch, i, TxMsg, time) != CLN2.CL_RETURN.OK)
                {
                    MessageBox.Show("送信データ更新エラー", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // The radio buttons choose the start call: schedule mode passes the flags plus a
            // repeat count, interval mode passes only the flags.
            if (rdoSchedule[ch].Checked)
            {
                // The repeat count is cast to ushort without a check, so a value above 65535
                // wraps, for example 70000 becomes 4464.
                var repeCount = (ushort)GFuncs.ToIntDef(txbRepeCount[ch].Text, 0);
                if (FClctr.CanStartScheduleSend((CLN2.CAN_CH)ch, intervalFlags, repeCount) != CLN2.CL_RETURN.OK)
                {
                    MessageBox.Show("スケジュール送信スタートエラー", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            else
            {
                if (FClctr.CanStartIntervalSend((CLN2.CAN_CH)ch, intervalFlags) != CLN2.CL_RETURN.OK)
                {
                    MessageBox.Show("定期送信スタートエラー", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Only rows whose enable flag was sent to the device change their button text from
            // "Send" to "Update"; the stop handler sets every row back to "Send".
            for (var i = 0; i < dgvSendFrame[ch].Rows.Count; i++)
            {
                if (intervalFlags[i])
                {
                    dgvSendFrame[ch][COLS_SEND_F.SEND, i].Value = "Update";
                }
            }
            // The INTERVAL column is locked while sending, so the flags shown match the ones
            // handed to the device; the Enter-key toggle also respects this lock.
            dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].ReadOnly = true;
            // IntervalF[ch] is read by UpdateSignal to decide whether to resend a frame and by
            // dgvSendSignal_CellPainting to highlight the signal cells.
            IntervalF[ch] = true;
        }

        /// <summary>
        /// 送信停止ボタン.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIntevalStop1_Click(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            // Like the start button, the Tag gives the zero-based channel index.
            var ch = int.Parse(btn.Tag.ToString());         // チャンネル

            // When the stop call fails, the grid stays locked and IntervalF[ch] stays true, so the
            // UI keeps treating the channel as sending.
            if (FClctr.CanStopSend((CLN2.CAN_CH)ch) != CLN2.CL_RETURN.OK)
            {
                MessageBox.Show("定期送信ストップエラー", "エラーメッセージ",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
            }
            else
            {
                for (int i = 0; i < dgvSendFrame[ch].Rows.Count; i++)
                {
                    // Every row is set back to "Send", including rows that were not enabled for
                    // sending.
                    dgvSendFrame[ch][COLS_SEND_F.SEND, i].Value = "Send";
                }
                dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].ReadOnly = false;
                IntervalF[ch] = false;
            }
        }
        #endregion

        /// <summary>
        /// 送信データグリッドにプロジェクト値を反映.
        /// </summary>
        private void LoadGridSendFrame()
        {
            // Both channels are loaded, and the grid is expected to have at least CAN_SEND_BOX_NUM
            // rows, because rows are indexed directly.
            for (int ch = 0; ch < 2; ch++)
            {
                for (int i = 0; i < CLN2.CAN_SEND_BOX_NUM; i++)
                {
                    dgvSendFrame[ch][COLS_SEND_F.CAN_FD, i].Value = FPrj.CanSend[ch, i].CanFD;
                    dgvSendFrame[ch][COLS_SEND_F.BRS, i].Value = FPrj.CanSend[ch, i].BRS;
                    dgvSendFrame[ch][COLS_SEND_F.EXT_ID, i].Value = FPrj.CanSend[ch, i].ExtID;
                    // The ID is formatted by its type: an extended ID such as 0x18DAF110 becomes
                    // "18DAF110", and a standard ID such as 0x7DF becomes "7DF". X3 only pads to
                    // three digits, so a larger value keeps all its digits.
                    if (FPrj.CanSend[ch, i].ExtID)
                    {
                        // 拡張ID
                        dgvSendFrame[ch][COLS_SEND_F.ID, i].Value = FPrj.CanSend[ch, i].ID.ToString("X8");
                    }
                    else
                    {
                        // 標準ID
                        dgvSendFrame[ch][COLS_SEND_F.ID, i].Value = FPrj.CanSend[ch, i].ID.ToString("X3");
                    }
                    // The DLC is written as decimal text, which the start handler reads back with
                    // int.Parse.
                    dgvSendFrame[ch][COLS_SEND_F.DLC, i].Value = FPrj.CanSend[ch, i].Dlc.ToString();
                    for (int j = 0; j < 64; j++)
                    {
                        // Each byte is written as two-digit upper-case hex, for example 10 gives
                        // "0A", which Convert.ToByte(..., 16) reads back.
                        dgvSendFrame[ch][COLS_SEND_F.D0 + j, i].Value = FPrj.CanSend[ch, i].Data[j].ToString("X2");
                    }
                    dgvSendFrame[ch][COLS_SEND_F.INTERVAL, i].Value = FPrj.CanSend[ch, i].Interval;
                    dgvSendFrame[ch][COLS_SEND_F.TIME, i].Value = FPrj.CanSend[ch, i].Time;
                    // Loading resets every row's button text to "Send".
                    dgvSendFrame[ch][COLS_SEND_F.SEND, i].Value = "Send";
                }

                // A stored send type of 0 selects interval mode; any other value selects schedule
                // mode, which mirrors SaveGridSendFrame.
                if (FPrj.CanSendType[ch] == 0)
                {
                    rdoInterval[ch].Checked = true;
                }
                else
                {
                    rdoSchedule[ch].Checked = true;
                }

                // The repeat count is restored as plain decimal text, which is the form the start
                // handler and the Validating handler expect.
                txbRepeCount[ch].Text = FPrj.CanRepeCount[ch].ToString();
            }
        }

        /// <summary>
        /// 送信データグリッドをプロジェクトに保存.
        /// </summary>
        private void SaveGridSendFrame()
        {
            // This is the inverse of LoadGridSendFrame for both channels. Each cell goes through a
            // ...Def helper with an explicit fallback argument, so an unreadable cell is stored as
            // that fallback instead of throwing.
            for (int ch = 0; ch < 2; ch++)
            {
                for (int i = 0; i < CLN2.CAN_SEND_BOX_NUM; i++)
                {
                    FPrj.CanSend[ch, i].CanFD = GFuncs.ToBoolDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.CAN_FD, i), false);
                    FPrj.CanSend[ch, i].BRS = GFuncs.ToBoolDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.BRS, i), false);
                    FPrj.CanSend[ch, i].ExtID = GFuncs.ToBoolDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.EXT_ID, i), false);
                    FPrj.CanSend[ch, i].ID = GFuncs.HexStrToUInt32Def(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.ID, i), 0);
                    // The fallbacks are 8 for the DLC, 0 for the ID and data bytes, 1000 for the
                    // time and false for the flags.
                    FPrj.CanSend[ch, i].Dlc = GFuncs.ToByteDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.DLC, i), 8);
                    for (int j = 0; j < 64; j++)
                    {
                        FPrj.CanSend[ch, i].Data[j] = GFuncs.HexStrToByteDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.D0 + j, i), 0);
                    }
                    FPrj.CanSend[ch, i].Time = GFuncs.ToUInt32Def(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.TIME, i), 1000);
                    FPrj.CanSend[ch, i].Interval = GFuncs.ToBoolDef(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.INTERVAL, i), false);
                }

                // Interval mode is stored as 0 and schedule mode as 1, matching the check in
                // LoadGridSendFrame.
                FPrj.CanSendType[ch] = (rdoInterval[ch].Checked ? 0 : 1);           // 送信タイプ

                // The repeat count is passed with 0 as its fallback, the same fallback the start
                // handler uses.
                FPrj.CanRepeCount[ch] = GFuncs.ToIntDef(txbRepeCount[ch].Text, 0);          // リピート回数
            }
        }

        /// <summary>
        /// デバッグ用送信開始.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Calls the collector's debug send start directly, with no channel or mode check.
            FClctr.CanDebugSendStart();
        }

        /// <summary>
        /// デバッグ用送信停止.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Calls the matching debug stop, again with no checks.
            FClctr.CanDebugSendStop();
        }

        /// <summary>
        /// イベントチェック変更.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoInterval1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            // The radio button Tag gives the zero-based channel, just as the send buttons do.
            var ch = int.Parse(rdo.Tag.ToString());         // チャンネル

            // The step panel pnlStep[ch] is enabled only in schedule mode. The header text set
            // here is also what the start handler's error message refers to.
            if (rdoSchedule[ch].Checked)
            {
                pnlStep[ch].Enabled = true;
                dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].HeaderText = "Schedule\r\nEnable";
            }
            else
            {
                pnlStep[ch].Enabled = false;
                dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].HeaderText = "Interval\r\nEnable";
            }
            // Any change of send type marks the project as edited.
            FPrj.Edited = true;
        }

        /// <summary>
        /// KeyPress uint.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbRepeCount1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys that IsKeyCharUInt does not accept are swallowed by marking the event handled,
            // so they never reach the text box.
            if (!GFuncs.IsKeyCharUInt(e))
                e.Handled = true;
        }

        /// <summary>
        /// 編集変更.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbRepeCount1_TextChanged(object sender, EventArgs e)
        {
            // Any text change, including one made from code such as in LoadGridSendFrame, marks
            // the project as edited.
            FPrj.Edited = true;
        }
        #region "KeyDown combination"
        /// <summary>
        /// KeyDown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendFrame1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter flips the value of every selected cell in the four check columns (INTERVAL,
            // CAN_FD, BRS, EXT_ID). Cells in other columns are ignored.
            var dgv = (DataGridView)sender;
            switch (e.KeyData)
            {
                case Keys.Return:       // ENTERキーで切り替え
                    foreach (DataGridViewCell cell in dgv.SelectedCells)
                    {
                        if (cell.ColumnIndex == COLS_SEND_F.INTERVAL || cell.ColumnIndex == COLS_SEND_F.CAN_FD ||
                            cell.ColumnIndex == COLS_SEND_F.BRS || cell.ColumnIndex == COLS_SEND_F.EXT_ID)
                        {
                            // A column set to read-only is skipped, so INTERVAL cannot be toggled
                            // by Enter while the channel is sending.
                            if (!dgv.Columns[cell.ColumnIndex].ReadOnly)
                            {
                                bool b = false;
                                // Only cells whose text parses as "True" or "False" are flipped;
                                // any other value is left as it is.
                                if (bool.TryParse(cell.Value.ToString(), out b))
                                {
                                    cell.Value = !b;
                                }
                            }
                        }
                    }
                    break;
                default:
                    // Ctrl+V hands the clipboard text to PasteText together with a validator. The
                    // validator receives a column index and the text for that cell and decides
                    // whether the text is accepted.
                    if (e.Control && e.KeyCode == Keys.V)   // Ctrl + V が押された
                    {
                        GFuncs.PasteText(dgv, Clipboard.GetText(), (c, value) => {
                            var colId = COLS_SEND_F.ID;
                            var colData0 = COLS_SEND_F.D0;
                            // The data columns run from D0 to D0 + 63, the 64 bytes of a CAN FD
                            // frame.
                            var colData63 = COLS_SEND_F.D0 + 63;
                            var colTime = COLS_SEND_F.TIME;
                            // The ID and data columns accept text that UInt32TryParseHex accepts,
                            // TIME accepts decimal unsigned integers, and every other column
                            // rejects pasted text.
                            if ((c == colId) ||
                                (colData0 <= c && c <= colData63)) {
                                uint i;
                                return GFuncs.UInt32TryParseHex(value, out i);
                            }
                            else if (c == colTime) {
                                uint i;
                                return uint.TryParse(value, out i);
                            }
                            return false;
                        });
                    }
                    break;
            }
        }

        /// <summary>
        /// validating uint.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbRepeCount1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the focus leaves the repeat-count box, text that is not an integer is replaced
            // by "0", for example an empty box becomes "0". The event is not cancelled, so the
            // focus still moves.
            var txb = (TextBox)sender;
            int i;
            if (!int.TryParse(txb.Text, out i))
            {
                txb.Text = "0";
            }
        }
        #endregion

        /// <summary>
        /// タブ切替え.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSendType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TmpTabIndex holds the tab shown before this change. Going from tab 1 back to tab 0
            // saves the signal values, and selecting tab 1 rebuilds the signal list from the frame
            // grids. Any other change only records the new index.
            if (TmpTabIndex == 1 && tabSendType.SelectedIndex == 0)
            {
                SaveGridSendSignal();
            }
            else if(tabSendType.SelectedIndex == 1)
            {
                LoadGridSendSignal();
            }

            TmpTabIndex = tabSendType.SelectedIndex;
        }

        /// <summary>
        /// 送信信号処理
        /// </summary>
        private void LoadGridSendSignal()
        {
            // bLoad stops dgvSendSignal_SelectionChanged from refreshing the detail form while
            // rows are cleared and added. The finally block resets it even if building the list
            // throws.
            bLoad = true;
            GFuncs.SuspendRedraw(dgvSendSignal);
            try
            {
                int i, j, valueIdx;
                // The scroll row and current row are saved by index, not by signal, so after the
                // rebuild the same index can point at a different signal if the list changed.
                var displayIndex = dgvSendSignal.FirstDisplayedScrollingRowIndex;   // スクロールポジションを退避
                var currentRowIdx = dgvSendSignal.CurrentCell != null ? dgvSendSignal.CurrentCell.RowIndex : 0;
                dgvSendSignal.Rows.Clear();
                for (var ch = 0; ch < 2; ch++)
                {
                    for (var x = 0; x < dgvSendFrame[ch].Rows.Count; x++)
                    {
                        // Frame rows with an empty ID cell add no signals.
                        if (GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.ID, x) != "")
                        {
                            // 送信フレームのIDとIDタイプに一致する信号を一覧に追加する
                            uint CanId = Convert.ToUInt32(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.ID, x), 16);    // ID
                            // The extended flag is turned into 1 for extended and 0 for standard,
                            // the same coding as SIGNAL_INFO.IdType, so both the ID and its type
                            // must match.
                            byte idType = bool.Parse(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.EXT_ID, x)) ? (byte)1 : (byte)0;          // IDタイプ

                            // Every matching signal adds its own row, so a frame with three
                            // signals gives three adjacent rows with the same CH and NUMBER, which
                            // dgvSendSignal_CellPainting draws as merged cells.
                            for (i = 0; i < FPrj.Signals[ch].Count; i++)
                            {
                                CanLineProj.SIGNAL_INFO s = FPrj.Signals[ch][i];
                                if (CanId == s.ID && idType == s.IdType)
                                {
                                    j = dgvSendSignal.Rows.Add();
                                    // CH and NUMBER are shown one-based; SaveGridSendSignal,
                                    // UpdateSignal and the painting code subtract 1 to get the
                                    // channel and frame row.
                                    dgvSendSignal[COLS_SEND_S.CH, j].Value = (ch + 1).ToString();
                                    dgvSendSignal[COLS_SEND_S.NUMBER, j].Value = (x + 1).ToString();
                                    if (s.IdType == 0)
                                    {
                                        dgvSendSignal[COLS_SEND_S.ID, j].Value = s.ID.ToString("X3");
                                    }
                                    else
                                    {
                                        dgvSendSignal[COLS_SEND_S.ID, j].Value = s.ID.ToString("X8");
                                    }
                                    dgvSendSignal[COLS_SEND_S.NAME, j].Value = s.Name;
                                    // A saved value is found by channel, zero-based box number and
                                    // signal name. FindIndex returns the first match, or -1 when
                                    // the project has no saved value.
                                    valueIdx = FPrj.CanSignalValues.FindIndex(m =>
                                        m.Ch == ch && m.BoxNo == x && m.SignalName == s.Name);

                                    // 値域取得
                                    decimal minValue = 0;
                                    decimal maxValue = 0;
                                    // GetValueRange fills the MIN and MAX cells, which the
                                    // value-change and Up/Down handlers later use to clamp.
                                    FPrj.GetValueRange(s, ref minValue, ref maxValue);
                                    dgvSendSignal[COLS_SEND_S.MIN, j].Value = minValue;
                                    dgvSendSignal[COLS_SEND_S.MAX, j].Value = maxValue;

                                    if (0 <= valueIdx)
                                    {
                                        // decimal型に変換できるか
                                        decimal d;
                                        // A saved value is used only if it parses as a decimal;
                                        // otherwise the cell shows "0" and the saved step is still
                                        // used.
                                        if (decimal.TryParse(FPrj.CanSignalValues[valueIdx].Value, out d))
                                        {
                                            dgvSendSignal[COLS_SEND_S.VALUE, j].Value = FPrj.CanSignalValues[valueIdx].Value;
                                        }
                                        else
                                        {
                                            dgvSendSignal[COLS_SEND_S.VALUE, j].Value = "0";
                                        }
                                        dgvSendSignal[COLS_SEND_S.STEP, j].Value = FPrj.CanSignalValues[valueIdx].Step;
                                    }
                                    else
                                    {
                                        // Signals with no saved entry start with value 0 and step
                                        // 1.
                                        dgvSendSignal[COLS_SEND_S.VALUE, j].Value = "0";
                                        dgvSendSignal[COLS_SEND_S.STEP, j].Value = "1";
                                    }
                                    dgvSendSignal[COLS_SEND_S.UPDATE, j].Value = "Update";
                                    dgvSendSignal[COLS_SEND_S.UNIT, j].Value = s.Unit;
                                    dgvSendSignal[COLS_SEND_S.DOWN, j].Value = "Down";
                                    dgvSendSignal[COLS_SEND_S.UP, j].Value = "Up";
                                    // INDEX holds the signal's position in FPrj.Signals[ch].
                                    // UpdateSignal and the details button use it, so it is only
                                    // valid while that list keeps its order.
                                    dgvSendSignal[COLS_SEND_S.INDEX, j].Value = i;
                                }
                            }
                        }
                    }
                }
                // スクロールポジションを戻す
                if (0 <= displayIndex && displayIndex < dgvSendSignal.Rows.Count)
                {
                    dgvSendSignal.FirstDisplayedScrollingRowIndex = displayIndex;
                }
                if (0 <= currentRowIdx && currentRowIdx < dgvSendSignal.Rows.Count)
                {
                    dgvSendSignal.CurrentCell = dgvSendSignal[COLS_SEND_S.VALUE, currentRowIdx];
                }
            }
            finally
            {
                GFuncs.ResumeRedraw(dgvSendSignal);
                bLoad = false;
            }
        }

        /// <summary>
        /// 送信信号保存.
        /// </summary>
        private void SaveGridSendSignal()
        {
            // 送信信号保存
            FPrj.CanSignalValues.Clear();
            // The list was cleared first, so after saving the project holds values only for the
            // rows now shown; values for signals no longer listed are dropped.
            for (int i = 0; i < dgvSendSignal.Rows.Count; i++)
            {
                CanLineProj.CAN_SIGNAL_VALUE s = new CanLineProj.CAN_SIGNAL_VALUE();
                // The one-based CH and NUMBER are converted back to zero-based, to match the
                // lookup in LoadGridSendSignal.
                s.Ch = int.Parse(dgvSendSignal[COLS_SEND_S.CH, i].Value.ToString()) - 1;
                s.BoxNo = int.Parse(dgvSendSignal[COLS_SEND_S.NUMBER, i].Value.ToString()) - 1;
                // The signal name is part of the lookup key used when the list is rebuilt.
                s.SignalName = dgvSendSignal[COLS_SEND_S.NAME, i].Value.ToString();
                s.Value = GFuncs.GridValue(ref dgvSendSignal, COLS_SEND_S.VALUE, i);
                s.Step = GFuncs.GridValue(ref dgvSendSignal, COLS_SEND_S.STEP, i);
                FPrj.CanSignalValues.Add(s);
            }
        }

        /// <summary>
        /// EditingControlShowing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // The numeric key filter is attached only to the text editors of the VALUE and STEP
            // columns.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                if (COLS_SEND_S.VALUE == dgv.CurrentCell.ColumnIndex || COLS_SEND_S.STEP == dgv.CurrentCell.ColumnIndex)
                {
                    // DataGridView reuses its editing control between cells, so the control is
                    // kept in a field and the handler is removed in dgvSendSignal_CellEndEdit;
                    // otherwise the filter would stay on for later edits in other columns.
                    this.FdGridTextBox3 = (DataGridViewTextBoxEditingControl)e.Control;
                    this.FdGridTextBox3.KeyPress += new KeyPressEventHandler(this.dataGridViewTextBox_KeyPress3);
                }
            }
        }

        /// <summary>
        /// KeyPress.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewTextBox_KeyPress3(object sender, KeyPressEventArgs e)
        {
            //数値入力以外の時は入力を無効にする
            if (!GFuncs.IsKeyCharFloat(e))
            {
                // Keys rejected by IsKeyCharFloat are marked handled, so they are not typed into
                // the cell.
                e.Handled = true;
            }
        }

        /// <summary>
        /// セル編集終了.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The filter is removed only if it was attached in
            // dgvSendSignal_EditingControlShowing; the field is cleared so the next edit starts
            // fresh.
            if (this.FdGridTextBox3 != null)
            {
                this.FdGridTextBox3.KeyPress -= new KeyPressEventHandler(this.dataGridViewTextBox_KeyPress3);
                this.FdGridTextBox3 = null;
            }
        }

        /// <summary>
        /// セル値変更.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (index -1) are ignored.
            if (0 > e.ColumnIndex || 0 > e.RowIndex)
                return;

            var dgv = (DataGridView)sender;
            var c = e.ColumnIndex;
            var r = e.RowIndex;
            // The new-row placeholder holds no signal, so changes to it are ignored.
            if (e.RowIndex == dgv.NewRowIndex)
            {
                return;
            }
            if (c == COLS_SEND_S.VALUE)
            {
                decimal d;
                // Clamping runs only for the VALUE column, and only when the value, MIN and MAX
                // cells all parse as decimals; any other text is left as it is.
                if (decimal.TryParse(GFuncs.GridValue(ref dgv, c, r), out d))
                {
                    // 値域チェック
                    decimal minValue;
                    if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.MIN, r), out minValue))
                    {
                        decimal maxValue;
                        if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.MAX, r), out maxValue))
                        {
                            // With MIN 0 and MAX 100, an entered 120 becomes 100 and an entered -5
                            // becomes 0; a value in range is unchanged.
                            if (d < minValue)
                            {
                                d = minValue;
                                // The cell is in edit mode only while a user edit is being
                                // committed, so values set from code are clamped without a
                                // message.
                                if (dgv.IsCurrentCellInEditMode)
                                {
                                    // Both placeholders are given the lower limit, so the message
                                    // shows the limit twice.
                                    MessageBox.Show(string.Format("下限値 {0} 未満だったため {1} に修正しました。",
                                                                  minValue, minValue), "エラーメッセージ",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                    MessageBoxDefaultButton.Button1);
                                }
                            }
                            else if (d > maxValue)
                            {
                                d = maxValue;
                                if (dgv.IsCurrentCellInEditMode)
                                {
                                    MessageBox.Show(string.Format("上限値 {0} を超えたため {1} に修正しました。",
                                                                  maxValue, maxValue), "エラーメッセージ",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                    MessageBoxDefaultButton.Button1);
                                }
                            }
                            // The checked value is written back as a decimal, whether or not it
                            // was clamped, so the cell holds a decimal instead of the edited text.
                            dgv[c, r].Value = d;
                        }
                    }
                }
            }
            // 値に変化がなかった場合の誤検出を防ぐため
            if (dgv.IsCurrentCellInEditMode)
            {
                // Only a change made during a user edit marks the project as edited.
                FPrj.Edited = true;
            }
        }

        /// <summary>
        /// セルコンテンツクリック.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var c = e.ColumnIndex;
            var r = e.RowIndex;
            // Clicking Update in a row encodes that row's value into its frame and sends it when
            // the channel is sending.
            if (c == COLS_SEND_S.UPDATE)     // Update
            {
                UpdateSignal(dgv, r);
            }
            else if ((c == COLS_SEND_S.DOWN) || (c == COLS_SEND_S.UP))
            {
                decimal d;
                // Down and Up work only when the value, step, MIN and MAX cells all parse as
                // decimals; otherwise the click does nothing.
                if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.VALUE, r), out d))
                {
                    decimal step;
                    if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.STEP, r), out step))
                    {
                        decimal minValue;
                        if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.MIN, r), out minValue))
                        {
                            decimal maxValue;
                            if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.MAX, r), out maxValue))
                            {
                                if (c == COLS_SEND_S.DOWN) // Down
                                {
                                    d -= step;
                                }
                                else        // Up
                                {
                                    d += step;
                                }
                                // With value 10, step 3, MIN 0 and MAX 12, Up gives 13, which is
                                // clamped to 12; with value 1, Down gives -2, which is clamped to
                                // 0.
                                if (minValue > d) d = minValue;             // 下限値以下に修正
                                if (maxValue < d) d = maxValue;             // 上限値を超えた場合に修正
                                dgv[COLS_SEND_S.VALUE, r].Value = d;
                                // The stepped value is at once written into the frame data and
                                // possibly sent, unlike typing a value, which needs an Update
                                // click.
                                UpdateSignal(dgv, r);
                                FPrj.Edited = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 信号値更新.
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private bool UpdateSignal(DataGridView dgv, int r)
        {
            // 値を更新
            var ch = int.Parse(dgv[COLS_SEND_S.CH, r].Value.ToString()) - 1;
            // CH and NUMBER minus one give the channel and the row of dgvSendFrame[ch] that this
            // signal belongs to.
            var index = int.Parse(dgv[COLS_SEND_S.NUMBER, r].Value.ToString()) - 1;

            // 値
            decimal d;
            // When the value does not parse, the frame bytes are left unchanged, but the send
            // check below still runs and may resend the frame as it is.
            if (decimal.TryParse(GFuncs.GridValue(ref dgv, COLS_SEND_S.VALUE, r), out d))
            {
                var Data = new byte[64];                                           // 送信するデータ

                // INDEX selects the signal definition that SetPhyValue uses to place the value in
                // the bytes.
                var signalIdx = int.Parse(dgv[COLS_SEND_S.INDEX, r].Value.ToString());                     // 信号配置のローカルインデックス
                for (var i = 0; i < 64; i++)                                        // 送信データテーブルより値を取り出していく
                {
                    // All 64 current bytes of the frame row are read first, so SetPhyValue works
                    // on the frame's present contents.
                    Data[i] = Convert.ToByte(GFuncs.GridValue(ref dgvSendFrame[ch], COLS_SEND_F.D0 + i, index), 16);
                }
                FPrj.SetPhyValue(Data, FPrj.Signals[ch][signalIdx], d);                    // 信号値設定
                for (var i = 0; i < 64; i++)                                        // 送信データテーブルに値を格納
                {
                    // All 64 bytes are written back as two-digit hex, the same form that the start
                    // handler and SaveGridSendFrame read.
                    dgvSendFrame[ch][COLS_SEND_F.D0 + i, index].Value = Data[i].ToString("X2");
                }
            }

            // 送信中の場合は送信する
            CLN2.CAN_STATUS status = ch == 0 ? FClctr.Can1Status : FClctr.Can2Status;
            // A frame is resent only when the channel is bus-on, IntervalF[ch] is set, and that
            // frame row has its enable flag on. The result of CanSend is returned, and any other
            // case returns true.
            if (status == CLN2.CAN_STATUS.BUSON)
            {
                if (IntervalF[ch])
                {
                    if (bool.Parse(dgvSendFrame[ch][COLS_SEND_F.INTERVAL, index].Value.ToString()))
                    {
                        return CanSend(ch, index);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// セル描画.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var c = e.ColumnIndex;
            var r = e.RowIndex;

            // Header row painting is left to the grid.
            if (r == -1)
                return;

            // 設定値列が更新対象かを判定
            if (c == COLS_SEND_S.VALUE || c == COLS_SEND_S.STEP)
            {
                // VALUE and STEP cells turn yellow only when their frame row is being sent now
                // (bus-on, IntervalF set, row flag on), the same condition under which
                // UpdateSignal resends; otherwise they are white.
                var ch = int.Parse(dgv[COLS_SEND_S.CH, r].Value.ToString()) - 1;
                var index = int.Parse(dgv[COLS_SEND_S.NUMBER, r].Value.ToString()) - 1;
                CLN2.CAN_STATUS canstat = ch == 0 ? FClctr.Can1Status : FClctr.Can2Status;
                if (canstat == CLN2.CAN_STATUS.BUSON)
                {
                    if (IntervalF[ch])
                    {
                        dgv[c, r].Style.BackColor = bool.Parse(dgvSendFrame[ch][COLS_SEND_F.INTERVAL, index].Value.ToString())
                                                        ? Color.Yellow : Color.White;
                    }
                    else
                    {
                        dgv[c, r].Style.BackColor = Color.White;
                    }
                }
                else
                {
                    dgv[c, r].Style.BackColor = Color.White;
                }
            }

            // 値と送信行の設定を色付きで連結表示
            if (c == COLS_SEND_S.NUMBER || c == COLS_SEND_S.ID || c == COLS_SEND_S.CH)             // 行番号 or ID or Ch
            {
                // looUp and lowDn grow from the painted row to the first and last rows of its
                // group. NUMBER and ID group rows with the same NUMBER and CH, while CH groups
                // rows with the same CH only.
                var looUp = r;
                var lowDn = r;
                if (c == COLS_SEND_S.NUMBER || c == COLS_SEND_S.ID)                   // 行番号 or ID
                {
                    var num = dgv[COLS_SEND_S.NUMBER, r].Value.ToString();
                    var ch = dgv[COLS_SEND_S.CH, r].Value.ToString();
                    // Rows from different channels can share a box number, so the CH comparison is
                    // also needed to stop a group at the channel boundary.
                    while (looUp > 0)                   // 行番号、ID比較して差異が出るまで遡る
                    {
                        var p = dgv[COLS_SEND_S.NUMBER, looUp - 1].Value.ToString();
                        if (p != num)
                        {
                            break;
                        }

                        var m = dgv[COLS_SEND_S.CH, looUp - 1].Value.ToString();
                        if (m != ch)
                        {
                            break;
                        }
                        looUp--;
                    }

                    var max = dgv.Rows.Count - 1;       // 1行追加分
                    while (lowDn < max)                 // 行番号、ID比較して差異が出るまで進める
                    {
                        var p = dgv[COLS_SEND_S.NUMBER, lowDn + 1].Value.ToString();
                        if (p != num)
                        {
                            break;
                        }

                        var m = dgv[COLS_SEND_S.CH, lowDn + 1].Value.ToString();
                        if (m != ch)
                        {
                            break;
                        }
                        lowDn++;
                    }
                }
                else                                    // Ch
                {
                    var Ch = dgv[COLS_SEND_S.CH, r].Value.ToString();
                    while (looUp > 0)                   // Ch比較して差異が出るまで遡る
                    {
                        var m = dgv[COLS_SEND_S.CH, looUp - 1].Value.ToString();
                        if (m != Ch)
                        {
                            break;
                        }
                        looUp--;
                    }

                    var max = dgv.Rows.Count - 1;       // 1行追加分
                    while (lowDn < max)                 // Ch比較して差異が出るまで進める
                    {
                        var m = dgv[COLS_SEND_S.CH, lowDn + 1].Value.ToString();
                        if (m != Ch)
                        {
                            break;
                        }
                        lowDn++;
                    }
                }
                // For example, if rows 3 to 5 belong to channel 1, box 2, painting any of them
                // gives looUp 3, lowDn 5 and cellCnt 3, and the text is taken from row 3.
                var cellCnt = lowDn - looUp + 1;        // 結合するセルの数
                // GetCellDisplayRectangle returns an empty rectangle for a row that is not on
                // screen. When the group starts above the visible area, gRect starts at zero and
                // X, Y and Width are taken from the first visible row after it, while the height
                // keeps adding each row.
                var gRect = dgv.GetCellDisplayRectangle(c, looUp, true);    // 結合前サイズ
                for (int j = 1; j < cellCnt; j++)       // 結合サイズを合わせる
                {
                    var rect = dgv.GetCellDisplayRectangle(c, looUp + j, true);
                    gRect.Height += rect.Height;                // 高さ加算

                    if (gRect.X == 0)
                        gRect.X = rect.X;
                    if (gRect.Y == 0)
                        gRect.Y = rect.Y;
                    if (gRect.Width == 0)
                        gRect.Width = rect.Width;
                }

                // The block is moved one pixel up and left, so its border is drawn over the grid
                // line of the cell above and to the left.
                gRect.X -= 1;
                gRect.Y -= 1;
                //描画領域を少し大きくする

                // BackGroundを塗りつぶす
                using (SolidBrush brush = new SolidBrush(e.CellStyle.BackColor))
                    e.Graphics.FillRectangle(brush, gRect);
                // 矩形を描画する
                using (Pen pen = new Pen(dgv.GridColor))
                    e.Graphics.DrawRectangle(pen, gRect);
                // 文字を描画する
                TextRenderer.DrawText(e.Graphics, dgv[c, looUp].Value.ToString(), e.CellStyle.Font,
                    gRect, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                // Setting Handled suppresses the grid's own painting of this cell. Each visible
                // cell of a group paints the same whole block.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 信号詳細ボタンクリック.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSignalDetails_Click(object sender, EventArgs e)
        {
            // With no current cell there is no signal to show.
            if (dgvSendSignal.CurrentCell == null)
                return;

            var r = dgvSendSignal.CurrentCell.RowIndex;                                         // 送信信号設定での行
            // INDEX and CH locate the signal definition in FPrj.Signals, the same way UpdateSignal
            // does.
            var signalIdx = int.Parse(dgvSendSignal[COLS_SEND_S.INDEX, r].Value.ToString());                   // 信号情報のインデックス値（信号No）
            var ch = int.Parse(dgvSendSignal[COLS_SEND_S.CH, r].Value.ToString()) - 1;                       // CH
            var sig = FPrj.Signals[ch][signalIdx];                                             // 信号情報

            // A single detail form is kept in FfrmEditSignal. It is created, set read-only and
            // positioned only on first use, and later calls reuse it and refresh it with LoadData.
            bool created = false;
            if (FfrmEditSignal == null)
            {
                created = true;
                FfrmEditSignal = new frmEditSignal();
                FfrmEditSignal.FormClosed += frmEditSignal_FormClosed;
                FfrmEditSignal.ReadOnly = true;
                FfrmEditSignal.StartPosition = FormStartPosition.Manual;
            }
            FfrmEditSignal.SigName = sig.Name;
            FfrmEditSignal.IdType = sig.IdType;
            FfrmEditSignal.ID = sig.ID;
            FfrmEditSignal.StartBit = sig.StartBit;
            FfrmEditSignal.BitSize = sig.BitSize;
            FfrmEditSignal.Signed = sig.Signed;
            FfrmEditSignal.Endian = sig.Endian;
            FfrmEditSignal.BitScale = sig.Scale;
            FfrmEditSignal.Offset = sig.Offset;
            FfrmEditSignal.Unit = sig.Unit;
            FfrmEditSignal.Min = sig.Min;
            FfrmEditSignal.Max = sig.Max;
            FfrmEditSignal.Comment = sig.Comment;
            if (created)
            {
                // 親フォームの実効エリアの中央に配置
                var parentCenter = this.PointToScreen(new Point(this.ClientSize.Width / 2, this.ClientSize.Height / 2));
                // The form is centred on this form's client area and then kept inside the screen's
                // working area; for example, a parent centre at x = 100 with a 400-wide form gives
                // -100, which is raised to workingArea.Left.
                var childLoc = new Point(parentCenter.X - FfrmEditSignal.Width / 2,
                                         parentCenter.Y - FfrmEditSignal.Height / 2);

                var workingArea = Screen.FromControl(this).WorkingArea;
                childLoc.X = Math.Max(workingArea.Left, Math.Min(childLoc.X, workingArea.Right - FfrmEditSignal.Width));
                childLoc.Y = Math.Max(workingArea.Top, Math.Min(childLoc.Y, workingArea.Bottom - FfrmEditSignal.Height));

                FfrmEditSignal.Location = childLoc;
                // Show(this) opens the form modelessly with this form as owner, so the signal grid
                // can still be used while it is open.
                FfrmEditSignal.Show(this);
                FfrmEditSignal.BringToFront();
            }
            else
            {
                FfrmEditSignal.LoadData();
            }
        }

        /// <summary>
        /// 信号詳細フォームクローズ.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmEditSignal_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing unhooks the handler, disposes the form and clears the field, so the next
            // details click creates and positions a new form.
            FfrmEditSignal.FormClosed -= frmEditSignal_FormClosed;
            FfrmEditSignal.Dispose();
            FfrmEditSignal = null;
        }

        /// <summary>
        /// セル位置
        /// ※信号詳細フォームが開いていたら合わせて開く.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_SelectionChanged(object sender, EventArgs e)
        {
            // While the detail form is open, a selection change refreshes it by clicking the
            // details button from code; this is skipped while LoadGridSendSignal is rebuilding
            // rows.
            if (this.FfrmEditSignal == null || this.bLoad) return;
            btnSignalDetails.PerformClick();
        }

        /// <summary>
        /// KeyDown control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSendSignal_KeyDown(object sender, KeyEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // Pasted text is accepted only in VALUE and STEP, and only when it parses as a
            // decimal. The project is marked edited after any Ctrl+V, even if nothing was
            // accepted.
            if (e.Control && e.KeyCode == Keys.V)   // Ctrl + V が押された
            {
                GFuncs.PasteText(dgv, Clipboard.GetText(), (c, value) => {
                    var colSignalValue = COLS_SEND_S.VALUE;
                    var colSignalStep = COLS_SEND_S.STEP;
                    if (c == colSignalValue || c == colSignalStep) {
                        decimal d;
                        return decimal.TryParse(value, out d);
                    }
                    return false;
                });
                FPrj.Edited = true;
            }
        }

        /// <summary>
        /// 信号Update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateRows_Click(object sender, EventArgs e)
        {
            // Without a current cell there is no selection to update.
            if (dgvSendSignal.CurrentCell == null)
                return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Selected cells are reduced to distinct row numbers, because several selected
                // cells in one row must update it only once.
                var lstIdx = new List<int>();                           // 行リスト
                foreach (DataGridViewCell cell in dgvSendSignal.SelectedCells)
                {
                    if (0 > lstIdx.IndexOf(cell.RowIndex))
                    {
                        lstIdx.Add(cell.RowIndex);
                    }
                }

                if (lstIdx.Count == 0)
                {
                    MessageBox.Show("行が選択されていません。", "エラーメッセージ",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                    MessageBoxDefaultButton.Button1);
                    return;
                }

                // Sorting makes the rows update from top to bottom, whatever order the cells were
                // selected in.
                lstIdx.Sort();

                // 行を更新
                foreach (var r in lstIdx)
                {
                    // The loop stops at the first row whose UpdateSignal returns false, so rows
                    // below it are not updated or sent.
                    if (!UpdateSignal(dgvSendSignal, r))
                    {
                        break;
                    }
                }
            }
            finally
            {
                // The cursor is restored in finally, which also covers the early return when no
                // row is selected.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the form's components container when disposing is true, then lets the base Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
