/*
 * Runs the measurement session of the main form: starting and stopping the CAN device, writing the
 * signal log, refreshing the screen and saving message logs. tsbStart_Click opens the device,
 * loads ID filters and channel settings, starts both channels, clears the views and then starts
 * the Execute thread and the graphs. tsbStop_Click reverses that order and, when logging is on,
 * hands the stored records to backgroundWorker2, which replays them into a CSV file of sampled
 * signal values. Records live in FMemStmMsg/FMemStmPosi under FlockObject1, and the latest message
 * per ID lives in FdicMsg under FlockObject2. timer1_Tick reads both to size the virtual grids and
 * to update status and button states.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Linq;
using CanLine2_NET;
using static CanLine2_NET.CLN2;
using System.Drawing;

namespace CanLine2Pc
{
	public partial class frmMain : Form
	{
		#region EventHandler

		//Start
		private void tsbStart_Click(object sender, EventArgs e)
		{
			// A device left open from an earlier run is closed first, with a short pause before it
			// is opened again.
			if (FClctr.IsOpen)
			{
				FClctr.Close();
				Thread.Sleep(50);
			}

			// The log folder is checked before the device is opened, so a bad setting stops the
			// start with nothing opened.
			if (FPrj.LogInfo.Enable)
			{
				if (FPrj.LogInfo.LogDir == "")
				{
					MessageBox.Show("Log保存フォルダが指定されていません。\r\nログ・グラフ設定を確認ください。", "エラーメッセージ", MessageBoxButtons.OK,
								MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
				if(!System.IO.Directory.Exists(FPrj.LogInfo.LogDir))
				{
					MessageBox.Show("指定したLog保存フォルダが存在しません。\r\nログ・グラフ設定を確認ください。", "エラーメッセージ", MessageBoxButtons.OK,
								MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			
			// A configured product ID selects one specific unit. Otherwise Open() takes whichever
			// unit the library chooses.
			if(SystemSetting.SysData.PidOpen && SystemSetting.SysData.ProductID != "")
			{
				if (FClctr.OpenEx(SystemSetting.SysData.ProductID) != CL_RETURN.OK)
				{
					MessageBox.Show(string.Format("USB Driver Open Error\r\n指定された製品ID({0})は接続されていません。\r\n又は既に他のアプリケーションで接続されています。\r\nシステム設定->本体を確認して下さい。", SystemSetting.SysData.ProductID),
								"エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			else
			{
				if (FClctr.Open() != CL_RETURN.OK)
				{
					MessageBox.Show("USB Driver Open Error", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			
			Thread.Sleep(50);	
			
			// Filter numbers are counted per channel and only for filters that are actually sent.
			// For example, with k=0 valid, k=1 holding bad hex and k=2 valid, the device gets
			// filter numbers 0 and 1, and the bad entry uses no number.
			for (int ch = 0; ch < 2; ch++)
			{
				byte no = 0;
				for (int k = 0; k < CAN_ID_FILTER_NUM; k++)
				{
					if (FPrj.FilterInfo[ch, k].Enable)
					{
						CAN_ID_FILTER info = new CAN_ID_FILTER();
						info.FilterNo = no;
						info.IdType = FPrj.FilterInfo[ch, k].ExtID ? CAN_ID_TYPE.EXT : CAN_ID_TYPE.STD;
						UInt32 wFromID, wToID;
						// Both bounds given: the parsed hex range is used as is. If both are
						// empty, none of these branches runs and FromID/ToID keep the values of
						// the newly constructed struct.
						if (FPrj.FilterInfo[ch, k].FromID != "" && FPrj.FilterInfo[ch, k].ToID != "")
						{
							if (GFuncs.UInt32TryParseHex(FPrj.FilterInfo[ch, k].FromID, out wFromID) && GFuncs.UInt32TryParseHex(FPrj.FilterInfo[ch, k].ToID, out wToID))
							{
								info.FromID = wFromID;
								info.ToID = wToID;
							}
							else
							{
								continue;
							}
						}
						else if (FPrj.FilterInfo[ch, k].FromID != "" && FPrj.FilterInfo[ch, k].ToID == "")
						{
							if (GFuncs.UInt32TryParseHex(FPrj.FilterInfo[ch, k].FromID, out wFromID))
							{
								info.FromID = wFromID;
								// With only a lower bound, the range runs up to the largest ID of
								// the chosen type: 0x1FFFFFFF for extended, 0x7FF for standard.
								info.ToID = (uint)(info.IdType == CAN_ID_TYPE.EXT ? 0x1FFFFFFF : 0x7FF);
							}
							else
							{
								continue;
							}
						}
						else if (FPrj.FilterInfo[ch, k].FromID == "" && FPrj.FilterInfo[ch, k].ToID != "")
						{
							if (GFuncs.UInt32TryParseHex(FPrj.FilterInfo[ch, k].ToID, out wToID))
							{
								// With only an upper bound, the range starts at ID 0.
								info.FromID = 0;
								info.ToID = wToID;
							}
							else
							{
								continue;
							}
						}
						no++;
						// A failure returns straight away and leaves the device open with only
						// some filters set.
						if (FClctr.CanSetIdFilter((CAN_CH)ch, info) != CL_RETURN.OK)
						{
							MessageBox.Show("Run Error\r\nSet ID Filetr Error", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							return;
						}
					}
				}
			}

			// Both channels get their terminator, mode, and the two baud rate and sample point
			// pairs from the project before CanStart. Any failure ends the start.
			for (int ch = 0; ch < 2; ch++)
			{
				CAN_CONFIG config = new CAN_CONFIG();
				config.Terminator = FPrj.CanConfig[ch].Terminator;
				config.Mode = FPrj.CanConfig[ch].Mode;
				config.BaudRate1 = FPrj.CanConfig[ch].BaudRate1;
				config.SamplePoint1 = FPrj.CanConfig[ch].SamplePoint1;
				config.BaudRate2 = FPrj.CanConfig[ch].BaudRate2;
				config.SamplePoint2 = FPrj.CanConfig[ch].SamplePoint2;
				if (FClctr.CanSetConfig((CAN_CH)ch, config) != CL_RETURN.OK)
				{
					MessageBox.Show("Run Error\r\nSet CAN Config Error", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;	
				}
			}

			if (FClctr.CanStart(CAN_CH_EX.ALL) != CL_RETURN.OK)
			{
				MessageBox.Show("Run Error\r\nCAN Start Error", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			else
			{
				// Views are resumed and cleared only after CanStart succeeds. This also runs
				// before FThread is created for this run, so btnClear_Click shows no confirmation
				// here.
				btnResume_Click(sender, e);
				btnResume2_Click(sender, e);
				btnClear_Click(sender, e);
				btnClear2_Click(sender, e);
				for (int i = 0; i < FlstMonSignal.Count; i++)
				{
					FlstMonSignal[i].Value = 0;
				}
				
				// FThread being non-null is what timer1_Tick takes as "measuring", to switch the
				// buttons and menus.
				FThread = new Thread(new ThreadStart(Execute));
				FThread.Start();
				
				for (int i = 0; i < 3; i++)
				{
					if (FucGraph[i] != null) FucGraph[i].Start();
				}
			}
		}

		//Stop
		private void tsbStop_Click(object sender, EventArgs e)
		{
			// The bus is stopped before the worker thread is joined. FbAbortReq asks Execute to
			// leave its loop, and Join waits for that before the device is closed.
			FClctr.CanStop(CAN_CH_EX.ALL);
			Thread.Sleep(50);

			if(null != FThread && FThread.IsAlive)
			{
				FbAbortReq = true;
				FThread.Join();
				FThread = null;
			}
			
			if (FClctr.IsOpen)
			{
				FClctr.Close();
			}

			for (int i = 0; i < 3; i++)
			{
				if (FucGraph[i] != null) FucGraph[i].Stop();
			}

			if (FPrj.LogInfo.Enable)
			{
				if(System.IO.Directory.Exists(FPrj.LogInfo.LogDir))
				{
					string fileName = FPrj.LogInfo.LogDir + "\\SignalLog_" + FTestStartTime.ToString("yyyyMMddHHmmss") + ".csv";
					// Each stored record takes nine bytes in FMemStmPosi, so its length divided by
					// 9 is the record count. With zero records no log file is written.
					int recCount = (int)(FMemStmPosi.Length / 9);
					if (0 < recCount)
					{
						// Only one save can run at a time. If a save is still running, the new one
						// is skipped.
						if (backgroundWorker2.IsBusy) return;	
						
						FfrmProgress = new frmProgress();
						FfrmProgress.Text = "Signal Log Saving...";
						FfrmProgress.MaxNum = recCount;
						FfrmProgress.Show();
						
						// These controls stay disabled until backgroundWorker2_RunWorkerCompleted
						// turns them back on.
						menuStrip1.Enabled = toolStrip1.Enabled = splitContainer2.Enabled = false;
						backgroundWorker2.WorkerSupportsCancellation = true;
						backgroundWorker2.RunWorkerAsync(fileName);
					}
				}
			}
		}
		
		//Write out the log.
		private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
		{
			string fileName = (string)e.Argument;
			// The header row is "Time[ms]" followed by each log signal's name, with "[unit]" added
			// when a unit is set.
			using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift-jis")))
			{
				string line = "Time[ms]";
				foreach (MON_LOG_SIGNAL sig in FlstLogSignal)
				{
					line += "," + sig.Sig.Name;
					if (sig.Sig.Unit != "")
					{
						line += string.Format("[{0:s}]" , sig.Sig.Unit);
					}
				}
				sw.WriteLine(line);
				
				// dicMsg holds the latest message for each ID key seen so far during the replay.
				// Each CSV row samples the signals from it.
				Dictionary<UInt32, CAN_RX_MSG> dicMsg = new Dictionary<uint, CAN_RX_MSG>();
				
				UInt32 nextW, firstTS;
				Int64 logTime;
				byte[] buf;
				CAN_RX_MSG cmsg;
				
				// Timestamps count in 0.1 ms units (GetMsgString divides by 10000 to get seconds),
				// so LogRate milliseconds equals LogRate*10 ticks. nextW is the elapsed tick count
				// at which the next row is due.
				nextW = (UInt32)(FPrj.LogInfo.LogRate * 10);
				firstTS = 0;
				logTime = 0;

				long recCount = FMemStmPosi.Length / 9;
					
				lock (FlockObject1)
				{
					// The read position is reset under the lock. Each record is then read under
					// the lock again, so clearing the streams cannot happen during a read.
					FMemStmPosi.Position = 0;
				}
				for (int i = 0; i < recCount; i++)
				{
					lock (FlockObject1)
					{
						ReadMemStrMsg(out buf);
					}
					
					cmsg = new CAN_RX_MSG();
					
					GetMsgBuf(buf, ref cmsg);
					
					// Elapsed time is measured from the first record's timestamp.
					if (i == 0) firstTS = cmsg.TimeStamp;

					if (cmsg.Type == CAN_RX_MSG_TYPE.CAN1_RECEIVED || cmsg.Type == CAN_RX_MSG_TYPE.CAN1_SENT 
						|| cmsg.Type == CAN_RX_MSG_TYPE.CAN2_RECEIVED || cmsg.Type == CAN_RX_MSG_TYPE.CAN2_SENT)
					{
						UInt32 iKey = cmsg.Id;
						// The dictionary key combines the ID with flag bits. Bit 29 marks an
						// extended ID and bit 30 marks CAN2_RECEIVED/CAN2_SENT records, so the same ID with
						// another ID type or source gets its own entry. For example, extended ID
						// 0x100 gives the key 0x20000100.
						if (cmsg.IdType == CAN_ID_TYPE.EXT) iKey |= 0x20000000;
						if (cmsg.Type == CAN_RX_MSG_TYPE.CAN2_RECEIVED || cmsg.Type == CAN_RX_MSG_TYPE.CAN2_SENT)  iKey |= 0x40000000;

						if (dicMsg.ContainsKey(iKey))
						{
							dicMsg[iKey] = cmsg;
						}
						else
						{
							// Once DIC_MSG_MAX keys are stored, new IDs are ignored, but IDs
							// already stored are still updated.
							if (dicMsg.Count < DIC_MSG_MAX)
							{
								dicMsg.Add(iKey, cmsg);
							}
						}
					}

					// One row is written for each LogRate step passed by this message's time. For
					// example, with LogRate 100 the threshold is 1000 ticks. A message 2500 ticks
					// after the first writes rows with times 0 and 100 before nextW reaches 3000.
					while (nextW <= cmsg.TimeStamp - firstTS)
					{
						// Cancelling from the progress form sets e.Cancel and returns. The using
						// block still closes the partly written file.
						if (FfrmProgress.CancelReq)
						{
							e.Cancel = true;
							return;
						}

						line = logTime.ToString();

						foreach (MON_LOG_SIGNAL sig in FlstLogSignal)
						{
							double value = 0;

							UInt32 iKey = sig.Sig.ID;
							if (sig.Sig.IdType == (int)CAN_ID_TYPE.EXT) iKey |= 0x20000000;
							// This key must be built the same way as the dicMsg key above, so that
							// a signal finds the latest message of its ID type and source. Here CH
							// == 1 selects the CAN2_RECEIVED/CAN2_SENT entries.
							if (sig.CH == 1) iKey |= 0x40000000;

							// A signal whose message has not been seen yet is written as 0.
							if (dicMsg.ContainsKey(iKey))
							{
								CAN_RX_MSG msg = dicMsg[iKey];
								// Only 64 data bytes are copied into a 128-byte zeroed buffer
								// before GetPhyValue decodes the signal.
								buf = new byte[128];
								Buffer.BlockCopy(msg.Data, 0, buf, 0, 64);
								value = GetPhyValue(buf, sig.Sig);
							}

							line += "," + value.ToString();
						}
						sw.WriteLine(line);

						logTime += FPrj.LogInfo.LogRate;
						nextW += (UInt32)(FPrj.LogInfo.LogRate * 10);
					}

					// The progress form shows how many records have been processed so far.
					FfrmProgress.CurNum = i;
				}
			}
			e.Result = 0;
		}

		//Writing finish.
		private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// EndStatus reports the outcome to the progress form: 2 for an exception, 1 for a
			// cancel, 0 for success.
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
				// An exception thrown in DoWork arrives here as e.Error and is shown after the
				// progress form is closed.
				MessageBox.Show("Signal Log Save Error\r\n" + e.Error.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}

			menuStrip1.Enabled = toolStrip1.Enabled = splitContainer2.Enabled = true;
		}

		//Update the screen.
		private void timer1_Tick(object sender, EventArgs e)
		{
			// FnTimeIntr keeps ticks from nesting. A tick that starts while another is still
			// inside the handler returns at once, and the finally block always lowers the counter
			// again.
			if (0 < FnTimeIntr) { return; }
			try
			{
				FnTimeIntr++;
				
				label1.Text = FClctr.UsbBufNum.ToString();
				label7.Text = FClctr.ErrCount.ToString();
				
				if (dGrid1.Visible)
				{
					//The number of rows follows the number of stored messages,
					//limited to the rows that fit in the table.
					int fittableRows = GetFittableRowCount(dGrid1);
					int wkMsgCount = (int)(FMemStmPosi.Length / 9);

					// While paused, the grid keeps showing the count taken at pause time
					// (FPauseMsgCount), while the label still shows the live count.
					int datagridInitCount = FPause1 ? FPauseMsgCount : wkMsgCount;
					
					lblMsgCnt1.Text = wkMsgCount.ToString();

					// The grid only has as many rows as fit on screen, and the scrollbar covers
					// the rest. For example, with 500 messages and 20 fitting rows, RowCount is 20
					// and Maximum is 480.
					int rowCount = fittableRows < datagridInitCount ? fittableRows : datagridInitCount;
					if (dGrid1.RowCount != rowCount)
						dGrid1.RowCount = rowCount;
					
					if (dGrid1.RowCount < datagridInitCount)
					{
						vScrollBar1.Maximum = datagridInitCount - dGrid1.RowCount;
						// When running and the count has changed since the last tick, the view
						// jumps to the bottom to follow new messages. Otherwise the user's scroll
						// position stays.
						if (!FPause1 && FTmpMsgCount != datagridInitCount)
						{
							vScrollBar1.Value = vScrollBar1.Maximum;
							
						}
						vScrollBar1.Visible = true;
					}
					else
					{
						vScrollBar1.Maximum = 0;
						vScrollBar1.Value =0;
						vScrollBar1.Visible = false;
					}
					
					FTmpMsgCount = datagridInitCount;
					dGrid1.Invalidate();
				}
				
				if (dGrid2.Visible)
				{
					if (!FPause2)
					{
					
						// FdicMsg is copied and sorted under the lock. FViewIdList2 is a separate
						// snapshot, so the grid can be drawn outside the lock, and while paused it
						// keeps the last snapshot.
						lock (FlockObject2)
						{
							//The data grid is sorted
							//by CAN ID in ascending order.
							List<KeyValuePair<UInt32, CAN_RX_MSG>> wlst = new List<KeyValuePair<UInt32, CAN_RX_MSG>>(FdicMsg);

							wlst.Sort((a, b) => (int)(a.Key - b.Key));
							FViewIdList2 = wlst.Select(p => p.Value).ToList();
						}
					}
					
					int fittableRows = GetFittableRowCount(dGrid2);
					
					int numOfRowForDataGrid = FViewIdList2.Count;
					int rowCount = fittableRows < numOfRowForDataGrid ? fittableRows : numOfRowForDataGrid;
					if (dGrid2.RowCount != rowCount)	dGrid2.RowCount = rowCount;
					 
					if (dGrid2.RowCount < numOfRowForDataGrid)
					{
						vScrollBar2.Maximum = numOfRowForDataGrid - dGrid2.RowCount;
						vScrollBar2.Visible = true;
					}
					else
					{
						vScrollBar2.Maximum = 0;
						vScrollBar2.Value =0;
						vScrollBar2.Visible = false;
					}
					dGrid2.Invalidate();
				}

				if (pnlSignal.Visible)
				{
					dGridSignal.Invalidate();
				}
				
				//Flashing.
				FlushCount++;
				// FlushOn flips every second tick, so error states alternate between red and white
				// over four ticks.
				if (2 <= FlushCount)
				{
					FlushCount = 0;
					FlushOn = !FlushOn;
				}
				
				CAN_STATUS[] canStatus = new CAN_STATUS[] { FClctr.Can1Status, FClctr.Can2Status };
				for (int ch = 0; ch < 2; ch++)
				{
					// Bus off shows white and bus on shows lime. Error passive and error bus off
					// blink red and white with the same text.
					if (canStatus[ch] == CAN_STATUS.BUSOFF) 
					{
						sslCanStatus[ch].BackColor = System.Drawing.Color.White;
						sslCanStatus[ch].Text = "OFF Bus";
					}
					else if (canStatus[ch] == CAN_STATUS.BUSON)
					{
						sslCanStatus[ch].BackColor = System.Drawing.Color.Lime;
						sslCanStatus[ch].Text = "ON Bus";
					}
					else if (canStatus[ch] == CAN_STATUS.ERR_PASIVE)
					{
						if (FlushOn)
						{
							sslCanStatus[ch].BackColor = System.Drawing.Color.Red;
							sslCanStatus[ch].Text = "Error Passive";
						}
						else
						{
							sslCanStatus[ch].BackColor = System.Drawing.Color.White;
							sslCanStatus[ch].Text = "Error Passive";
						}
					}
					else if (canStatus[ch] == CAN_STATUS.ERR_BUSOFF)
					{
						if (FlushOn)
						{
							sslCanStatus[ch].BackColor = System.Drawing.Color.Red;
							sslCanStatus[ch].Text = "Error";
						}
						else
						{
							sslCanStatus[ch].BackColor = System.Drawing.Color.White;
							sslCanStatus[ch].Text = "Error";
						}
					}
				}

				//When the measurement is stopped.
				if(FThread == null)
				{
					tsbStart.Enabled = true;
					tsbStop.Enabled = false;
					
					mnuSaveProject.Enabled = mnuNewProject.Enabled = mnuOpenProject.Enabled = mnuSaveProjectAs.Enabled =
					mnuSystem.Enabled = mnuComConfig.Enabled = mnuFilterConfig.Enabled = mnuSignalConfig.Enabled =
					mnuGraphConfig.Enabled = tsbComConfig.Enabled = tsbFilterConfig.Enabled = tsbSignalConfig.Enabled =
					tsbGraphConfig.Enabled = true;
					
					mnuFirmUpdate.Enabled = true;
					btnSave1.Enabled = 0 < FMemStmMsg.Length;
					btnSave2.Enabled = 0 < FdicMsg.Count;
				}
				//When starting the measurement.
				else
				{
					tsbStart.Enabled = false;
					tsbStop.Enabled = true;
					
					mnuNewProject.Enabled = mnuOpenProject.Enabled = mnuSaveProject.Enabled = mnuSaveProjectAs.Enabled =
					mnuSystem.Enabled = mnuComConfig.Enabled = mnuFilterConfig.Enabled = mnuSignalConfig.Enabled =
					mnuGraphConfig.Enabled = tsbComConfig.Enabled = tsbFilterConfig.Enabled = tsbSignalConfig.Enabled =
					tsbGraphConfig.Enabled = false;
					
					mnuFirmUpdate.Enabled = false;
					btnSave1.Enabled = false;
					btnSave2.Enabled = false;
				}
				
				//Title display.
				if (FPrj.FileName != "")
				{
					// The title shows the project file name, or "New Project", with "*" added
					// while unsaved edits exist.
					this.Text = Application.ProductName + " Version" + VERSION_STRING + " - [" + FPrj.FileName + (FPrj.Edited ? "*" : "") + "]";
				}
				else
				{
					this.Text = Application.ProductName + " Version" + VERSION_STRING + " - [New Project" + (FPrj.Edited ? "*" : "") + "]";
				}

				//Send
				bool[] wbEnd = new bool[] { FClctr.Can1ScheduleEnd, FClctr.Can2ScheduleEnd };
				for (int ch = 0; ch < 2; ch++)
				{
					// While a channel is bus off, any periodic sending is reset: every row's Send
					// cell goes back to "Send", the interval column becomes editable again and
					// IntervalF is cleared.
					if (canStatus[ch] == CAN_STATUS.BUSOFF)
					{
						btnIntervalStart[ch].Enabled = false;
						btnIntervalStop[ch].Enabled = false;
						if (IntervalF[ch])
						{
							for (int i = 0; i < dgvSendFrame[ch].Rows.Count; i++)
							{
								//Send
								dgvSendFrame[ch][COLS_SEND_F.SEND, i].Value = "Send";
							}
							
							dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].ReadOnly = false;
							IntervalF[ch] = false;
						}
					}
					else
					{
						btnIntervalStart[ch].Enabled = !IntervalF[ch];
						btnIntervalStop[ch].Enabled = IntervalF[ch];
						
						//When finished sending periodically.
						if (rdoSchedule[ch].Checked && IntervalF[ch] && wbEnd[ch])
						{
							for (int i = 0; i < dgvSendFrame[ch].Rows.Count; i++)
							{
								//Send
								dgvSendFrame[ch][COLS_SEND_F.SEND, i].Value = "Send";
							}
							
							dgvSendFrame[ch].Columns[COLS_SEND_F.INTERVAL].ReadOnly = false;
							IntervalF[ch] = false;
						}
					}
					
					// The repeat count and send type cannot be changed while periodic sending is
					// active.
					txbRepeCount[ch].Enabled = !IntervalF[ch];
					pnlSendType[ch].Enabled = !IntervalF[ch];
					
					//Signal tab
					if (tabSendType.SelectedTab == tagSignal)
					{
						dgvSendSignal.Invalidate();
					}
				}
			}
			finally
			{
				FnTimeIntr--;
			}
		}

		/// <summary>
		/// Returns the number of rows that fit within the client area of
		/// the specified DataGridView.
		/// </summary>
		private static int GetFittableRowCount(DataGridView dgv, bool countPartial = false)
		{
			// Client height available for rows (excluding the header)
			int viewHeight = dgv.ClientSize.Height - (dgv.ColumnHeadersVisible ? dgv.ColumnHeadersHeight : 0);

			//Subtract the visible height of the horizontal scrollbar if it is visible.
			var hsb = dgv.Controls.OfType<HScrollBar>().FirstOrDefault();
			if (hsb != null && hsb.Visible) viewHeight -= hsb.Height;

			if (viewHeight <= 0) return 0;

			// Row height: the first row if there is one, otherwise the row template
			int rowHeight = dgv.Rows.Count > 0 ? dgv.Rows[0].Height
											   : dgv.RowTemplate.Height;

			if (rowHeight <= 0) return 0;

			// Number of whole rows that fit
			int basic = viewHeight / rowHeight;

			return (countPartial && (viewHeight % rowHeight) != 0) ? basic + 1 : basic;
		}

		/// <summary>
		/// Decodes a stored message record.
		/// </summary>
		private void GetMsgBuf(byte[] buf, ref CAN_RX_MSG msg)
		{
			// Record layout: byte 0 is the type, bytes 1–4 the timestamp and 5–8 the ID (host byte
			// order via BitConverter). Byte 9 holds the flags (bit 7 extended ID, bit 6 CAN FD,
			// bit 5 BRS, low nibble DLC code), and the data starts at byte 10.
			msg.Type = (CAN_RX_MSG_TYPE)buf[0];

			msg.TimeStamp = BitConverter.ToUInt32(buf, 1);
			msg.Id = BitConverter.ToUInt32(buf, 5);
			msg.IdType = Convert.ToBoolean(buf[9] & 0x80) ? CAN_ID_TYPE.EXT : CAN_ID_TYPE.STD;
			msg.CanType = Convert.ToBoolean(buf[9] & 0x40) ? CAN_TYPE.FD_CAN : CAN_TYPE.CLASSIC_CAN;
			msg.Brs = Convert.ToBoolean(buf[9] & 0x20) ? CAN_BRS.ON : CAN_BRS.OFF;
			// The low nibble is a DLC code. DlcNo2Dlc turns it into the enum, and the enum's
			// integer value is used as the byte count below.
			msg.Dlc = DlcNo2Dlc((byte)(buf[9] & 0x0F));
			for (int i = 0; i < (int)msg.Dlc; i++)
			{
				msg.Data[i] = buf[10 + i];
			}
		}

		/// <summary>
		/// Generates sent and received message character strings.
		/// </summary>
		private string GetMsgString(CAN_RX_MSG msg)
		{
			StringBuilder wsb = new StringBuilder(256);
			
			// The timestamp is shown in seconds with four decimals, padded to 11 characters. For
			// example, 123456 ticks gives "    12.3456".
			wsb.Append((((double)msg.TimeStamp / 10000).ToString("f4")).PadLeft(11));
			// The channel column shows 1 for CAN1_RECEIVED/CAN1_SENT and 2 for all other types. The direction
			// column shows RX for CAN1_RECEIVED/CAN2_RECEIVED.
			wsb.Append(msg.Type == CAN_RX_MSG_TYPE.CAN1_RECEIVED || msg.Type == CAN_RX_MSG_TYPE.CAN1_SENT ? " 1 " : " 2 ");
			wsb.Append(msg.Type == CAN_RX_MSG_TYPE.CAN1_RECEIVED || msg.Type == CAN_RX_MSG_TYPE.CAN2_RECEIVED ? " RX " : " TX ");
			if (msg.CanType == CAN_TYPE.FD_CAN)
			{
				if (msg.Brs == CAN_BRS.ON)
				{
					wsb.Append(" CAN-FD-BRS ");
				}
				else
				{
					wsb.Append(" CAN-FD     ");
				}
			}
			else
			{
				wsb.Append(" CAN        ");
			}
			if (msg.IdType == CAN_ID_TYPE.EXT)
			{
				wsb.Append(msg.Id.ToString("X8"));
			}
			else
			{
				// Standard IDs are padded to eight characters so they line up with the eight hex
				// digits of extended IDs.
				wsb.Append(msg.Id.ToString("X3").PadLeft(8));
			}
			wsb.Append(((int)msg.Dlc).ToString().PadLeft(3));
			wsb.Append("  ");
			wsb.Append(GetMsgDataString(msg.Dlc, msg.Data));
			
			return wsb.ToString();
		}

		private string GetMsgDataString(CAN_DLC dlc, byte[] data)
		{
			if (data == null) return string.Empty;

			// Returns an empty string for null data, a zero length, or data shorter than the DLC.
			// Otherwise it gives bytes as "0A FF 12", len*3−1 characters long.
			int len = (int)dlc;
			if (len <= 0) return string.Empty;
			if (data.Length < len) return string.Empty;

			// len bytes → "XX XX XX ... XX"
			var sb = new StringBuilder(len * 3 - 1);
			for (int i = 0; i < len; i++)
			{
				if (i > 0) sb.Append(' ');
				sb.Append(data[i].ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Erase button pressed
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			// Clearing also removes the records that the signal log is built from at stop, so
			// confirmation is asked for only while measuring with logging on.
			if (FThread != null && FThread.IsAlive && FPrj.LogInfo.Enable)
			{
				if (DialogResult.Yes != MessageBox.Show("シグナルログも消去されます。\r\nよろしいですか？", "確認メッセージ",
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					return;
				}
			}
			
			ClearMsg1();
		}

		/// <summary>
		/// Erase button pressed
		/// </summary>
		private void btnClear2_Click(object sender, EventArgs e)
		{
			ClearMsg2();
		}

		/// <summary>
		/// Delete received message 1.
		/// </summary>
		private void ClearMsg1()
		{
			// Both streams are truncated together under FlockObject1, the lock the log writer uses
			// while reading, so records and their nine-byte entries stay in step.
			lock (FlockObject1)
			{
				FMemStmMsg.SetLength(0);
				FMemStmPosi.SetLength(0);
			}
			
			dGrid1.RowCount = 0;
			
			FPauseMsgCount = 0;

			FTmpRowIndex = -1;
		}

		/// <summary>
		/// Delete received message 2.
		/// </summary>
		private void ClearMsg2()
		{
			// FdicMsg is cleared under the lock used for the timer's snapshot. The snapshot list
			// itself is cleared after that, so the grid shows nothing until the next refresh.
			lock (FlockObject2)
			{
				FdicMsg.Clear();
			}

			dGrid2.RowCount = 0;
			FViewIdList2.Clear();
		}

		/// <summary>
		/// Communication settings.
		/// </summary>
		private void tsbComConfig_Click(object sender, EventArgs e)
		{
			using frmComConfig dlg = new frmComConfig(ref FPrj);

			// The dialog gets FPrj by reference. After OK, the communication settings are loaded
			// again from the project.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				LoadComConfig();
			}
		}

		/// <summary>
		/// ID filter settings.
		/// </summary>
		private void tsbFilterConfig_Click(object sender, EventArgs e)
		{
			using frmCanFilter dlg = new frmCanFilter(ref FPrj);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				LoadIDFilter();
			}
		}

		/// <summary>
		/// Monitor signal setting.
		/// </summary>
		private void tsbSignalConfig_Click(object sender, EventArgs e)
		{
			using frmSignalConfig dlg = new frmSignalConfig(ref FPrj);
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Graph and log settings are reloaded after signal changes. The send-signal grid
				// is rebuilt only if its tab is the one on show.
				LoadGraphLogConfig();

				//signal sendtab
				if (tabSendType.SelectedTab == tagSignal)
				{
					LoadGridSendSignal();
				}
			}
		}
		
		/// <summary>
		/// Graph settings.
		/// </summary>
		private void tsbGraphConfig_Click(object sender, EventArgs e)
		{
			GraphConfig(0);
		}

		/// <summary>
		/// Opens the graph settings dialog at tab no and reloads the graph and log settings after
		/// OK.
		/// </summary>
		public void GraphConfig(int no = 0)
		{
			using frmGraphConfig dlg = new frmGraphConfig(ref FPrj);
			
			dlg.TabNo = no;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				LoadGraphLogConfig();
			}
		}

		/// <summary>
		/// Save button in message log display area
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.FileName = "MsgLog_" + FTestStartTime.ToString("yyyyMMddHHmmss") + ".txt";
			dlgSave.Filter = "MsgLog(*.txt)|*.txt";
			if (dlgSave.ShowDialog() == DialogResult.OK)
			{
				// A save already running makes this click do nothing, even after the file name has
				// been chosen.
				if (backgroundWorker1.IsBusy) return;
				int recCount = (int)(FMemStmPosi.Length / 9);
				
				FfrmProgress = new frmProgress();
				FfrmProgress.Text = "Message Log Saving...";
				FfrmProgress.MaxNum = recCount;
				FfrmProgress.Show();

				// timer1 is stopped together with the menus so that the screen does not refresh
				// while the records are being written.
				timer1.Enabled = menuStrip1.Enabled = toolStrip1.Enabled = splitContainer2.Enabled = false;

				backgroundWorker1.WorkerSupportsCancellation = true;
				backgroundWorker1.RunWorkerAsync(dlgSave.FileName);
			}
		}
		
		/// <summary>
		/// Save button for message log display area (2)
		/// </summary>
		private void btnSave2_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.FileName = "MsgLog(ID_Fixed)_" + FTestStartTime.ToString("yyyyMMddHHmmss") + ".txt";
			dlgSave.Filter = "MsgLog(ID_Fixed)(*.txt)|*.txt";
			if (dlgSave.ShowDialog() == DialogResult.OK)
			{
				// This save runs on the UI thread, and the notice is shown only when
				// SaveToMsgLogFile2 returns true.
				if (SaveToMsgLogFile2(dlgSave.FileName))
				{
					MessageBox.Show("[" + dlgSave.FileName + "]\r\nを作成しました。", "通知メッセージ", MessageBoxButtons.OK,
															MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
			}
		}

		#endregion
		
	}

}
