/*
 * Holds the settings of a two-channel CAN project and stores them in a comma-separated text file
 * that is split into bracketed sections. These settings are the communication parameters, the
 * receive signal definitions, ID filters, send boxes, send signal values and the graph, log and
 * monitor selections. The constructor creates every nested object once and then calls Clear. After
 * that, Clear and LoadFromFile only reset or fill those same objects and never replace them.
 * SaveToFile writes the sections in a fixed order. LoadFromFile reads the file one line at a time:
 * a one-cell header line switches the current section, and each following row is parsed by that
 * section's rules. GetValueRange and SetPhyValue convert between physical values and raw signal
 * bits using Scale and Offset with saturating decimal arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using CanLine2_NET;
using static CanLine2_NET.CLN2;

namespace CanLine2Pc
{
    /// <summary>
    /// Every array with a first dimension of 2 is indexed by channel, 0 or 1, and the file names
    /// these channels CAN1 and CAN2.
    /// </summary>
    public class CanLineProj
    {
        // プロジェクトファイルの拡張子
        public const string EXTENSION = ".cl2prj";

        // プロジェクトファイル名
        public string FileName { get; set; }

        // 編集フラグ
        public bool Edited { get; set; }

        // 通信パラメータ
        public CAN_CONFIG[] CanConfig = new CAN_CONFIG[2];

        // フィルタ情報
        public FILTER_INFO[,] FilterInfo = new FILTER_INFO[2, CAN_ID_FILTER_NUM];
        /// <summary>
        /// FromID and ToID are kept as text exactly as they were read or entered, and SaveToFile
        /// writes them without CsvField quoting.
        /// </summary>
        public class FILTER_INFO
        {
            public bool Enable;
            public bool ExtID;
            public string FromID;
            public string ToID;
        }

        // 受信シグナル情報
        public List<SIGNAL_INFO>[] Signals = new List<SIGNAL_INFO>[2];
        /// <summary>
        /// Name through Comment go to and from the project file. dbMin, dbMax, BigShift, Mask and
        /// SignedBit are neither saved nor loaded here. Of these, only BigShift is read in this
        /// class, by SetPhyValue.
        /// </summary>
        public class SIGNAL_INFO
        {
            public string Name;
            public int IdType;
            /// <summary>
            /// Saved as uppercase hex with no prefix, for example 0x1A3 becomes "1A3". The loader
            /// strips an optional "0x" and parses the text as base 16.
            /// </summary>
            public uint ID;
            public int StartBit;
            public int BitSize;
            public bool Signed;
            /// <summary>
            /// SetPhyValue takes the plain bit-offset path only for 1. Any other value reverses the
            /// frame bytes and uses BigShift instead of StartBit.
            /// </summary>
            public int Endian;
            public double Scale;
            public double Offset;
            public string Unit;
            /// <summary>
            /// Min and Max are kept as text. GetValueRange and SetPhyValue parse them as
            /// invariant-culture decimals, and text that is blank or cannot be parsed means no
            /// limit.
            /// </summary>
            public string Min;
            public string Max;
            public string Comment;
            public double dbMin;
            public double dbMax;
            /// <summary>
            /// The bit position of the signal inside the byte-reversed 64-byte frame, used when
            /// Endian is not 1. It is not assigned anywhere in this class.
            /// </summary>
            public int BigShift;
            public UInt64 Mask;
            public UInt64 SignedBit;
        }

        // グラフ情報
        public GRAPH_INFO GraphInfo = new GRAPH_INFO();
        /// <summary>
        /// Clear sets the defaults X_Rate 100, X_Tick 10 and X_Num 100. These three values are
        /// saved in the [GRAPH_COMMON] section.
        /// </summary>
        public class GRAPH_INFO
        {
            public int X_Rate;
            public int X_Tick;
            public int X_Num;
            /// <summary>
            /// The slots start as null and the constructor fills each one. MAX_GRAPH_NUM is a
            /// const, so it can size this array even though it is declared further down.
            /// </summary>
            public _GRAPH[] Graph = new _GRAPH[MAX_GRAPH_NUM];
        }
        public class _GRAPH
        {
            public bool Display;
            public double Y_Min;
            public double Y_Tick;
            public double Y_Max;
            public List<GRAPH_SIGNAL> Signal = new List<GRAPH_SIGNAL>();
        }
        public class GRAPH_SIGNAL
        {
            /// <summary>
            /// The channel number of the signal, saved and loaded as a plain integer. The loader
            /// does not check its range.
            /// </summary>
            public int CH;
            public string Name;
            public int Color;
        }

        // ログ情報
        public LOG_INFO LogInfo = new LOG_INFO();
        public class LOG_INFO
        {
            public bool Enable;
            public int LogRate;
            public string LogDir;
            public List<LOG_SIGNAL> Signal = new List<LOG_SIGNAL>();
        }

        // モニター情報
        public MON_INFO MonInfo = new MON_INFO();
        public class MON_INFO
        {
            public bool Enable;
            public List<LOG_SIGNAL> Signal = new List<LOG_SIGNAL>();
        }

        /// <summary>
        /// Shared by the log list and the monitor list. Both are saved as "No,CH,Signal Name" rows.
        /// </summary>
        public class LOG_SIGNAL
        {
            public int CH;
            public string Name;
        }

        // CAN送信
        public CAN_SEND[,] CanSend = new CAN_SEND[2, CAN_SEND_BOX_NUM];
        /// <summary>
        /// One send box. Data always holds 64 bytes whatever Dlc says, and the file stores all 64
        /// of them.
        /// </summary>
        public class CAN_SEND
        {
            public bool CanFD;
            public bool BRS;
            public bool ExtID;
            /// <summary>
            /// Saved as 8 hex digits when ExtID is set and 3 digits otherwise. For example, 0x123
            /// becomes "00000123" or "123".
            /// </summary>
            public UInt32 ID;
            public Byte Dlc;
            public Byte[] Data = new Byte[64];
            public bool Interval;
            public UInt32 Time;
        }
        /// <summary>
        /// The per-channel values of CanSendType and CanRepeCount are written after the box rows of
        /// that channel as "Can1SendType" and the like.
        /// </summary>
        public int[] CanSendType = new int[2];
        public int[] CanRepeCount = new int[2];
        /// <summary>
        /// Value and Step are text. Saving normalises them to invariant decimals, and text that
        /// cannot be parsed becomes 0 for Value and 1 for Step.
        /// </summary>
        public class CAN_SIGNAL_VALUE
        {
            /// <summary>
            /// Ch and BoxNo are stored exactly as read, and the loader does not check that they
            /// match an existing box.
            /// </summary>
            public int Ch;
            public int BoxNo;
            public string SignalName;
            public string Value;
            public string Step;
        }
        public List<CAN_SIGNAL_VALUE> CanSignalValues = new List<CAN_SIGNAL_VALUE>();






        // 最大グラフ数
        public const int MAX_GRAPH_NUM = 3;




        
        /// <summary>
        /// Allocates every nested object once. Clear only assigns fields and empties lists, so it
        /// depends on this allocation having already run.
        /// </summary>
        public CanLineProj()
        {
            FileName = "";
            Edited = false;
		    for( int i=0; i<2; i++) {
			    CanConfig[i] = new CAN_CONFIG();
		    }
		    for( int ch=0; ch<2; ch++) {
			    Signals[ch] = new List<SIGNAL_INFO>();
		    }
		    for( int i=0; i<MAX_GRAPH_NUM; i++) {
			    GraphInfo.Graph[i] = new _GRAPH();
		    }
		    for( int ch=0; ch<2; ch++) {
			    for( int f=0; f<CAN_ID_FILTER_NUM; f++) {
				    FilterInfo[ch,f] = new FILTER_INFO();
			    }
		    }
		    for( int ch=0; ch<2; ch++) {
			    for( int box=0; box<CAN_SEND_BOX_NUM; box++) {
				    CanSend[ch,box] = new CAN_SEND();
			    }
			    CanSendType[ch] = 0;
                CanRepeCount[ch] = 0;
		    }
            // Runs after allocation so the defaults are set in a single place.
            Clear();
        }




        /// <summary>
        /// Resets every setting to its default in place. LoadFromFile calls it before parsing, so
        /// any section missing from a file keeps these values.
        /// </summary>
        public void Clear()
        {
            FileName = "";
            Edited = false;
			//  通信パラメータ
			for( int i=0; i<2; i++) {
				// Both channels get the same defaults: terminator off, normal mode, rate _1M and
				// rate _4M, each with sample point _80Per.
				CanConfig[i].Terminator = CAN_TERM.OFF;
                CanConfig[i].Mode = CAN_MODE.NORMAL;
				CanConfig[i].BaudRate1 = CAN_RATE1._1M;
				CanConfig[i].SamplePoint1 = CAN_SP._80Per;
				CanConfig[i].BaudRate2 = CAN_RATE2._4M;
				CanConfig[i].SamplePoint2 = CAN_SP._80Per;
			}
			for( int ch=0; ch<2; ch++) {
				Signals[ch].Clear();
			}

			//  グラフ情報
			GraphInfo.X_Rate = 100;
			GraphInfo.X_Tick = 10;
			GraphInfo.X_Num = 100;
			for( int i=0; i<MAX_GRAPH_NUM; i++) {
				GraphInfo.Graph[i].Display = false;
				GraphInfo.Graph[i].Y_Min = 0;
				GraphInfo.Graph[i].Y_Tick = 10;
				GraphInfo.Graph[i].Y_Max = 100;
				GraphInfo.Graph[i].Signal.Clear();
			}

			//  ログ情報
			LogInfo.Enable = false;
			LogInfo.LogRate = 100;
			LogInfo.LogDir = "";
			LogInfo.Signal.Clear();

            // モニター情報
			MonInfo.Enable = false;
			MonInfo.Signal.Clear();

			//  フィルタ情報
			for( int ch=0; ch<2; ch++) {
				for( int f=0; f<CAN_ID_FILTER_NUM; f++) {
					FilterInfo[ch,f].Enable = false;
					FilterInfo[ch,f].ExtID = false;
					FilterInfo[ch,f].FromID = "";
					FilterInfo[ch,f].ToID = "";
				}
			}
		    //  送信情報
		    for( int ch=0; ch<2; ch++) {
			    for( int box=0; box<CAN_SEND_BOX_NUM; box++) {
                    CanSend[ch,box].CanFD = false;
				    CanSend[ch,box].BRS = false;
				    CanSend[ch,box].ExtID = false;
                    // The default box uses a standard ID of 0x7FF with a DLC of 8.
                    CanSend[ch,box].ID = 0x7FF;
				    CanSend[ch,box].Dlc = 8;
				    // Clears all 64 data bytes, not just the first Dlc bytes.
				    for( int x=0; x<64; x++) {
					    CanSend[ch,box].Data[x] = 0;
				    }
				    CanSend[ch,box].Interval = false;
				    CanSend[ch,box].Time = 1000;
			    }
			    CanSendType[ch] = 0;
                CanRepeCount[ch] = 0;
		    }
		    CanSignalValues.Clear();
        }



        // 表示グラフ数を取得
        public int GetGraphTotal()
        {
            // Counts the graphs that have Display set. For example, Display values of true, false,
            // true give 2.
            int total = 0;

            for (int i = 0; i < MAX_GRAPH_NUM; i++) {
                if (GraphInfo.Graph[i].Display) {
                    total += 1;
                }
            }

            return total;
        }




        // プロジェクトファイルを保存
        public bool SaveToFile(string sFile)
        {
			// Gives the section header names for channel 0 and channel 1, for example
			// "[CAN1_SIGNAL]" and "[CAN2_FILTER]".
			string[] strCh = { "CAN1", "CAN2" };

			// Any exception while opening or writing shows a message box and returns false. Edited
			// and FileName change only when the whole body succeeds.
			try {
				// Replaces the whole file (append is false) and uses the same Encoding.Default
				// that LoadFromFile reads with.
				using (var sw = new StreamWriter(sFile, false, Encoding.Default)) {
					//---------------------------------------
					// 信号情報
					//---------------------------------------
					for( int ch=0; ch<2; ch++) {
						// Each header is a single cell, which is how LoadFromFile recognises it as
						// a section switch.
						sw.WriteLine( "[" + strCh[ch] + "_SIGNAL]");
						for( int no=0; no<Signals[ch].Count; no++) {
							// The row number is 1-based. The loader ignores it for signal rows and
							// appends the signals in file order.
							string sData = (no+1).ToString() + ",";
							sData += GFuncs.CsvField(Signals[ch][no].Name) + ",";
							sData += Signals[ch][no].IdType.ToString() + ",";
							// Uppercase hex with no prefix. The loader parses it back with base
							// 16.
							sData += Signals[ch][no].ID.ToString("X") + ",";
							sData += Signals[ch][no].StartBit.ToString() + ",";
							sData += Signals[ch][no].BitSize.ToString() + ",";
							// bool.ToString writes "True" or "False", which GFuncs.ToBoolDef reads
							// back.
							sData += Signals[ch][no].Signed.ToString() + ",";
							sData += Signals[ch][no].Endian.ToString() + ",";
							// Doubles are written with the invariant culture, as LoadFromFile reads
							// them, so a comma decimal culture does not split them into two fields.
							sData += Signals[ch][no].Scale.ToString(CultureInfo.InvariantCulture) + ",";
							sData += Signals[ch][no].Offset.ToString(CultureInfo.InvariantCulture) + ",";
							sData += GFuncs.CsvField(Signals[ch][no].Unit) + ",";
							sData += GFuncs.CsvField(Signals[ch][no].Min) + ",";
							sData += GFuncs.CsvField(Signals[ch][no].Max) + ",";
							sData += GFuncs.CsvField(Signals[ch][no].Comment);
							sw.WriteLine( sData);
						}
					}

					//---------------------------------------
					// グラフ情報
					//---------------------------------------
					sw.WriteLine( "[" + "GRAPH_COMMON" + "]");
					sw.WriteLine( "X_Rate," + GraphInfo.X_Rate.ToString());
					sw.WriteLine( "X_Tick," + GraphInfo.X_Tick.ToString());
					sw.WriteLine( "X_Num," + GraphInfo.X_Num.ToString());
					for( int g=0; g<MAX_GRAPH_NUM; g++) {
						// Writes "[GRAPH1]" up to "[GRAPH3]". The loader takes the single digit at
						// index 6 of the header as the graph number.
						sw.WriteLine( string.Format( "[GRAPH{0}]", g+1));
						sw.WriteLine( "Display," + GraphInfo.Graph[g].Display.ToString());
						sw.WriteLine( "Y_Min," + GraphInfo.Graph[g].Y_Min.ToString(CultureInfo.InvariantCulture));
						sw.WriteLine( "Y_Max," + GraphInfo.Graph[g].Y_Max.ToString(CultureInfo.InvariantCulture));
						sw.WriteLine( "Y_Tick," + GraphInfo.Graph[g].Y_Tick.ToString(CultureInfo.InvariantCulture));
						// The header row names the columns, and the loader finds CH, Signal Name
						// and Color by name rather than by position.
						sw.WriteLine( "No,CH,Signal Name,Color");
						for( int no=0; no<GraphInfo.Graph[g].Signal.Count; no++) {
							sw.WriteLine( (no+1).ToString() + "," + GraphInfo.Graph[g].Signal[no].CH.ToString() + "," + GFuncs.CsvField(GraphInfo.Graph[g].Signal[no].Name) + "," + GraphInfo.Graph[g].Signal[no].Color.ToString());
						}
					}
					
					//---------------------------------------
					// ログ情報
					//---------------------------------------
					sw.WriteLine( "[LOG]");
					sw.WriteLine( "Enable," + LogInfo.Enable.ToString());
					sw.WriteLine( "LogRate," + LogInfo.LogRate.ToString());
					// The directory is passed through CsvField, so a path that contains a comma
					// survives the split on load.
					sw.WriteLine( "LogDir," + GFuncs.CsvField(LogInfo.LogDir));
					sw.WriteLine( "No,CH,Signal Name");
					for( int no=0; no<LogInfo.Signal.Count; no++) {
						sw.WriteLine( (no+1).ToString() + "," + LogInfo.Signal[no].CH.ToString() + "," + GFuncs.CsvField(LogInfo.Signal[no].Name));
					}

					//---------------------------------------
					// MON情報
					//---------------------------------------
					sw.WriteLine( "[MON]");
					sw.WriteLine( "Enable," + MonInfo.Enable.ToString());
					sw.WriteLine( "No,CH,Signal Name");
					for( int no=0; no<MonInfo.Signal.Count; no++) {
						sw.WriteLine( (no+1).ToString() + "," + MonInfo.Signal[no].CH.ToString() + "," + GFuncs.CsvField(MonInfo.Signal[no].Name));
					}

					//---------------------------------------
					// フィルタ情報
					//---------------------------------------
					for( int ch=0; ch<2; ch++) {
						sw.WriteLine( "[" + strCh[ch] + "_FILTER]");
						for( int f=0; f<CAN_ID_FILTER_NUM; f++) {
							string sData = (f+1).ToString() + ",";
							sData += FilterInfo[ch,f].Enable.ToString() + ",";
							sData += FilterInfo[ch,f].ExtID.ToString() + ",";
							// FromID and ToID are written as stored, without quoting.
							sData += FilterInfo[ch,f].FromID + ",";
							sData += FilterInfo[ch,f].ToID;
							sw.WriteLine( sData);
						}
					}

					//---------------------------------------
					// 送信情報
					//---------------------------------------
					for( int ch=0; ch<2; ch++) {
						sw.WriteLine( "[" + strCh[ch] + "_SEND]");
						for( int box=0; box<CAN_SEND_BOX_NUM; box++) {
                            string sData = (box + 1).ToString() + ",";
                            sData += CanSend[ch, box].CanFD.ToString() + ",";
							sData += CanSend[ch,box].BRS.ToString() + ",";
							sData += CanSend[ch,box].ExtID.ToString() + ",";
                            if (CanSend[ch, box].ExtID) {  // 拡張IDの場合
                                // An extended ID is padded to 8 hex digits and a standard ID to 3.
                                sData += CanSend[ch, box].ID.ToString("X8") + ",";
                            } else {
                                sData += CanSend[ch, box].ID.ToString("X3") + ",";
                            }
                            sData += CanSend[ch, box].Dlc.ToString() + ",";
							// Writes each data byte as two hex digits. Each row then has 72 cells:
							// the number, CanFD, BRS, ExtID, ID, Dlc, 64 data bytes, Interval and
							// Time, so the loader reads Interval at index 70 and Time at index 71.
							for( int x=0; x<64; x++) {
								sData += CanSend[ch,box].Data[x].ToString("X2") + ",";
							}
							sData += CanSend[ch,box].Interval.ToString() + ",";
							sData += CanSend[ch,box].Time.ToString();
							sw.WriteLine( sData);
						}
                        // These lines are written inside the channel loop, so each _SEND section
                        // ends with its own channel's two lines. The loader picks the channel from
                        // the name, not from the section.
                        sw.WriteLine("Can" + (ch + 1).ToString() + "SendType," + CanSendType[ch].ToString());
                        sw.WriteLine("Can" + (ch + 1).ToString() + "RepeCount," + CanRepeCount[ch].ToString());
					}
					//---------------------------------------
					// 送信シグナル情報
					//---------------------------------------
					sw.WriteLine( "[CAN_SEND_SIGNAL]");
					foreach(CanLineProj.CAN_SIGNAL_VALUE item in CanSignalValues) {
						string sData = item.Ch.ToString() + ",";
						sData += item.BoxNo.ToString() + ",";
						sData += GFuncs.CsvField(item.SignalName) + ",";
						// Value text that cannot be parsed is saved as 0 and Step text as 1, both
						// in invariant format.
						sData += GFuncs.ToDecimalDef(item.Value, 0M).ToString(CultureInfo.InvariantCulture) + ",";
						sData += GFuncs.ToDecimalDef(item.Step, 1M).ToString(CultureInfo.InvariantCulture);
						sw.WriteLine(sData);
					}

					//---------------------------------------
					// 通信情報
					//---------------------------------------
					for( int ch=0; ch<2; ch++) {
						sw.WriteLine( "[" + strCh[ch] + "_COM]");
						// Enums are saved as their integer values, and the loader casts them back
						// without checking their range.
						sw.WriteLine( "Terminator," + ((int)CanConfig[ch].Terminator).ToString());
						sw.WriteLine( "Mode," + ((int)CanConfig[ch].Mode).ToString());
						sw.WriteLine( "BaudRate1," + ((int)CanConfig[ch].BaudRate1).ToString());
						sw.WriteLine( "SampPoint1," + ((int)CanConfig[ch].SamplePoint1).ToString());
						sw.WriteLine( "BaudRate2," + ((int)CanConfig[ch].BaudRate2).ToString());
						sw.WriteLine( "SampPoint2," + ((int)CanConfig[ch].SamplePoint2).ToString());
					}

					// Reached only after every section has been written. It marks the project as
					// saved and remembers the path.
					Edited = false;
					FileName = sFile;

					return true;
				}
			}
			catch (Exception ex) {
				MessageBox.Show( "プロジェクトファイル保存エラー" + "\r\n" + ex.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
        }




        // プロジェクトファイルを読込む
        public bool LoadFromFile(string sFile)
        {
			// A missing file or wrong extension returns false and leaves the project as it was.
			if (!File.Exists(sFile)) {
				return false;
			}
			// The check is an exact, case-sensitive string comparison, so for example ".CL2PRJ"
			// returns false.
			if (Path.GetExtension(sFile) != EXTENSION) {
				return false;
			}

		    //--------------------------------------------------
		    // プロジェクト初期化
		    Clear();

			// int.Parse, bool.Parse, double.Parse or Convert.ToUInt32 on bad text throws here. The
			// error is shown and false is returned, and settings parsed before that line stay in
			// the project.
			try {
				using (var sr = new StreamReader(sFile, Encoding.Default)) {
					// Section codes are -1 for none or unknown, 0 signals, 1 one graph, 2 log, 3
					// monitor, 4 filters, 5 send boxes, 6 communication, 7 graph common and 8 send
					// signals. ch and g are set by the headers.
					int Section = -1;
					int ch = -1;
					int g = -1;

					// These hold the column positions from the most recent "No" header row and
					// carry over to the rows that follow. A value of -1 means the column is
					// absent, so that field keeps its default.
					int chPos = -1;
					int namePos = -1;
					int colorPos = -1;

					int no;

					while (!sr.EndOfStream) {
						string sLine = sr.ReadLine();
						// SaveToFile quotes a name, unit, comment or directory that contains a
						// comma, so the comma stays in its field.
						string[] sCel = GFuncs.CsvSplit(sLine).Select(x => x.Trim()).ToArray(); 

						// A one-cell line is treated as a header. A line that matches no known
						// header sets Section to -1, so its rows are skipped until a known header
						// appears.
						if (sCel.Length == 1) {
							string sCel0 = sCel[0];
							if (sCel0 == "[CAN1_SIGNAL]") {
								Section = 0;  // 信号1セクション
								ch = 0;
							} else if (sCel0 == "[CAN2_SIGNAL]") {
								Section = 0;  // 信号2セクション
								ch = 1;
							} else if (sCel0.Contains("[GRAPH") && int.TryParse(sCel0.Substring(6, 1), out g)) {
								// For "[GRAPH2]" the digit is 2, giving g = 1. "[GRAPH_COMMON]"
								// also contains "[GRAPH", but its character at index 6 is "_", so
								// TryParse fails and the line reaches the GRAPH_COMMON test below.
								// A digit outside 1 to MAX_GRAPH_NUM leaves Section as it was.
								if ((0 < g) && (g <= MAX_GRAPH_NUM)) {
									Section = 1;  // グラフセクション
									ch = 0;
									g -= 1;
								}
							} else if (sCel0 == "[LOG]") {
								Section = 2;  // ログセクション
							} else if (sCel0 == "[MON]") {
								Section = 3;  // モニターセクション
							} else if (sCel0 == "[CAN1_FILTER]") {
								Section = 4;  // フィルタ1セクション
								ch = 0;
							} else if (sCel0 == "[CAN2_FILTER]") {
								Section = 4;  // フィルタ2セクション
								ch = 1;
							} else if (sCel0 == "[CAN1_SEND]") {
								Section = 5;  // 送信1セクション
								ch = 0;
							} else if (sCel0 == "[CAN2_SEND]") {
								Section = 5;  // 送信2セクション
								ch = 1;
							} else if (sCel0 == "[CAN1_COM]") {
								Section = 6;  // 通信1セクション
								ch = 0;
							} else if (sCel0 == "[CAN2_COM]") {
								Section = 6;  // 通信2セクション
								ch = 1;
							} else if (sCel0 == "[GRAPH_COMMON]") {
								Section = 7;  // グラフ
							} else if (sCel0 == "[CAN_SEND_SIGNAL]") {
								Section = 8;  // 送信シグナル
							} else {
								Section = -1;
							}
						} else if (1 < sCel.Length) {
							if (Section == 0) {  // 信号セクション
								// A signal row needs at least 14 cells (number through Comment),
								// and shorter rows are skipped. Cells after Comment are ignored.
								if (13 < sCel.Length) {
									SIGNAL_INFO sig = new SIGNAL_INFO();
									{ // シグナル名
										sig.Name = sCel[1];
									}
									{ // IDタイプ
										sig.IdType = GFuncs.ToIntDef( sCel[2], 0);
									}
									{ // CAN-ID
										// Convert.ToUInt32 throws on text that is not hex, which
										// aborts the load through the catch.
										string s = sCel[3].Replace("0x","");
										sig.ID = Convert.ToUInt32( s, 16);
									}
									{ // スタートビット
										sig.StartBit = GFuncs.ToIntDef( sCel[4], 0);
									}
									{ // ビット数
										// Falls back to 1 bit when the cell is not an integer, and
										// to 0 for StartBit, IdType and Endian.
										sig.BitSize = GFuncs.ToIntDef( sCel[5], 1);
									}
									{ // 符号付/符号なし
										sig.Signed = GFuncs.ToBoolDef( sCel[6], false);
									}
									{ // エンディアン
										sig.Endian = GFuncs.ToIntDef( sCel[7], 0);
									}
									{ // スケール
										sig.Scale = GFuncs.ToDoubleDef( sCel[8], 1.0, CultureInfo.InvariantCulture);
									}
									{ // オフセット
										sig.Offset = GFuncs.ToDoubleDef( sCel[9], 0, CultureInfo.InvariantCulture);
									}
									{ // 単位
										sig.Unit = sCel[10];
									}
									{ // 下限値
										sig.Min = sCel[11];
									}
									{ // 上限値
										sig.Max = sCel[12];
									}
									{ // コメント
										sig.Comment = sCel[13];
									}
									// Signals are appended in file order, so the list index
									// follows the row order, not the number column.
									Signals[ch].Add(sig);
								}
							} else if (Section == 1) {  // グラフセクション
								string sCel0 = sCel[0];
								// Two-cell rows are key/value settings. Any other row is either a
								// "No" column header or a numbered signal row.
								if (2 == sCel.Length) {
									string s = sCel[1];
									if (sCel0 == "Display") {
										// bool.Parse accepts "True" or "False" in any letter case,
										// and any other text throws.
										GraphInfo.Graph[g].Display = bool.Parse( s);
									} else if (sCel0 == "Y_Min") {
										GraphInfo.Graph[g].Y_Min = double.Parse( s, CultureInfo.InvariantCulture);
									} else if (sCel0 == "Y_Max") {
										GraphInfo.Graph[g].Y_Max = double.Parse( s, CultureInfo.InvariantCulture);
									} else if (sCel0 == "Y_Tick") {
										GraphInfo.Graph[g].Y_Tick = double.Parse( s, CultureInfo.InvariantCulture);
									}
								} else {
									// For example, "No,CH,Signal Name,Color" sets chPos 1, namePos
									// 2 and colorPos 3.
									if (sCel0 == "No") {
										chPos = -1;
										namePos = -1;
										colorPos = -1;
										for (int c = 1; c < sCel.Length; c++) {
											if (sCel[c] == "CH") {
												chPos = c;
											} else if (sCel[c] == "Signal Name") {
												namePos = c;
											} else if (sCel[c] == "Color") {
												colorPos = c;
											}
										}
									} else if (int.TryParse(sCel0, out no)) {
										// A row whose first cell is an integer becomes one graph
										// signal. Cells at positions no header named are ignored,
										// and Name stays null if the Signal Name column is
										// missing.
										GRAPH_SIGNAL item = new GRAPH_SIGNAL();
										for (int c = 1; c < sCel.Length; c++) {
											if (chPos == c) {
												item.CH = int.Parse(sCel[c]);
											} else if (namePos == c) {
												item.Name = (sCel[c]);
											} else if (colorPos == c) {
												item.Color = int.Parse(sCel[c]);
											}
										}
										// Added to the graph chosen by the last valid [GRAPHn]
										// header.
										GraphInfo.Graph[g].Signal.Add(item);
									}
								}
							} else if (Section == 2) {  // LOGセクション
								string sCel0 = sCel[0];
								if (2 == sCel.Length) {
									string s = sCel[1];
									if (sCel0 == "Enable") {
										LogInfo.Enable = bool.Parse( s);
									} else
									if (sCel0 == "LogRate") {
										LogInfo.LogRate = int.Parse( s);
									} else
									if (sCel0 == "LogDir") {
										LogInfo.LogDir = s;
									}
								} else {
									// Uses the same column mapping as the graph section, without
									// Color.
									if( sCel0 == "No") {
										chPos = -1;
										namePos = -1;
										for( int c=1; c<sCel.Length; c++) {
											if( sCel[c] == "CH") {
												chPos = c;
											} else if( sCel[c] == "Signal Name") {
												namePos = c;
											}
										}
									} else if( int.TryParse( sCel0, out no)) {
										LOG_SIGNAL item = new LOG_SIGNAL();
										for( int c=1; c<sCel.Length; c++) {
											if( chPos == c) {
												item.CH = int.Parse( sCel[c]);
											} else if( namePos == c) {
												item.Name = ( sCel[c]);
											}
										}
										LogInfo.Signal.Add( item);
									}
								}
							} else if (Section == 3) {  // Monセクション
								string sCel0 = sCel[0];
								if (2 == sCel.Length) {
									string s = sCel[1];
									if (sCel0 == "Enable") {
										MonInfo.Enable = bool.Parse(s);
									}
								}
								else {
									if (sCel0 == "No") {
										chPos = -1;
										namePos = -1;
										for (int c = 1; c < sCel.Length; c++) {
											if (sCel[c] == "CH") {
												chPos = c;
											}
											else if (sCel[c] == "Signal Name") {
												namePos = c;
											}
										}
									}
									else if (int.TryParse(sCel0, out no)) {
										// Monitor rows are parsed exactly like log rows but go
										// into MonInfo.
										LOG_SIGNAL item = new LOG_SIGNAL();
										for (int c = 1; c < sCel.Length; c++) {
											if (chPos == c) {
												item.CH = int.Parse(sCel[c]);
											}
											else if (namePos == c) {
												item.Name = (sCel[c]);
											}
										}
										MonInfo.Signal.Add(item);
									}
								}
							} else if (Section == 4) {  // フィルタセクション
								// The number is a 1-based filter slot. A number that is not
								// numeric or is out of range skips the row.
								if (int.TryParse(sCel[0], out no)) {
									if ((0 < no) && (no <= CAN_ID_FILTER_NUM)) {
										no -= 1;
										FilterInfo[ch, no].Enable = GFuncs.ToBoolDef(sCel[1], false);
										FilterInfo[ch, no].ExtID = GFuncs.ToBoolDef(sCel[2], false);
										FilterInfo[ch, no].FromID = sCel[3];
										FilterInfo[ch, no].ToID = sCel[4];
									}
								}
							} else if( Section == 5) {  // 送信セクション
								// Rows with fewer than 14 cells are only checked as two-cell
								// settings. Box rows from SaveToFile have 72 cells and take the
								// else branch.
								if( 14 > sCel.Length) {  
									if( 2 == sCel.Length) {
										string sCel0 = sCel[0];
										string sCel1 = sCel[1];
										if (sCel0 == "Can1SendType") {
											CanSendType[0] = int.Parse(sCel1);
										} else if (sCel0 == "Can2SendType") {
											CanSendType[1] = int.Parse(sCel1);
										} else if (sCel0 == "Can1RepeCount") {
											CanRepeCount[0] = int.Parse(sCel1);
										} else if (sCel0 == "Can2RepeCount") {
											CanRepeCount[1] = int.Parse(sCel1);
										}
									}
								} else {
									if (int.TryParse(sCel[0], out no)) {
										// The number is a 1-based box number, so row "1" fills
										// CanSend[ch,0].
										if( (0 < no) && (no <= CAN_SEND_BOX_NUM)) {
											no -= 1;
											CanSend[ch,no].CanFD = GFuncs.ToBoolDef( sCel[1], false);
											CanSend[ch,no].BRS = GFuncs.ToBoolDef( sCel[2], false);
											CanSend[ch,no].ExtID = GFuncs.ToBoolDef( sCel[3], false);
                                            CanSend[ch, no].ID = GFuncs.HexStrToUInt32Def(sCel[4], 0);
                                            CanSend[ch,no].Dlc = GFuncs.ToByteDef( sCel[5], 8);
											for( int x=0; x<64; x++) {
												// The data bytes sit in cells 6 to 69, one hex byte
												// each, and a cell that cannot be parsed becomes 0.
												CanSend[ch,no].Data[x] = GFuncs.HexStrToByteDef( sCel[6+x], 0);
											}
											CanSend[ch,no].Interval = GFuncs.ToBoolDef( sCel[70], false);
											CanSend[ch,no].Time = GFuncs.ToUInt32Def( sCel[71], 1000);
										}
									}
								}
							} else if( Section == 6) {  // 通信セクション
								if( 2 == sCel.Length) {
									string sCel0 = sCel[0];
									string sCel1 = sCel[1];
									if( sCel0 == "Terminator") {
										// The integer is cast straight to the enum, matching how
										// SaveToFile wrote it.
										CanConfig[ch].Terminator = (CAN_TERM)int.Parse( sCel1);
									} else if( sCel0 == "Mode") {
										CanConfig[ch].Mode = (CAN_MODE)int.Parse( sCel1);
									} else if( sCel0 == "BaudRate1") {
										CanConfig[ch].BaudRate1 = (CAN_RATE1)int.Parse( sCel1);
									} else if( sCel0 == "SampPoint1") {
										CanConfig[ch].SamplePoint1 = (CAN_SP)int.Parse( sCel1);
									} else if( sCel0 == "BaudRate2") {
										CanConfig[ch].BaudRate2 = (CAN_RATE2)int.Parse( sCel1);
									} else if( sCel0 == "SampPoint2") {
										CanConfig[ch].SamplePoint2 = (CAN_SP)int.Parse( sCel1);
									}
								}
							} else if( Section == 7) {  // グラフ設定セクション
								if( 2 == sCel.Length) {
									string sCel0 = sCel[0];
									string sCel1 = sCel[1];
									if( sCel0 == "X_Rate") {
										GraphInfo.X_Rate = int.Parse( sCel1);
									} else if( sCel0 == "X_Tick") {
										GraphInfo.X_Tick = int.Parse( sCel1);
									} else if( sCel0 == "X_Num") {
										GraphInfo.X_Num = int.Parse( sCel1);
									}
								}
							} else if (Section == 8) {  // CAN送信シグナルセクション
								// A row needs exactly 5 cells, and Ch and BoxNo must both parse as
								// integers, otherwise it is skipped.
								if (5 == sCel.Length) {
									int iCh, iBoxNo;
									if( int.TryParse(sCel[0], out iCh) &&
										int.TryParse(sCel[1], out iBoxNo)) {
										CAN_SIGNAL_VALUE item = new CAN_SIGNAL_VALUE();
										item.Ch = iCh;
										item.BoxNo = iBoxNo;
										item.SignalName = sCel[2];
										// Value and Step are stored normalised as decimal text in the
										// current culture; unparsable text becomes 0 and 1.
										item.Value = GFuncs.ToDecimalDef(sCel[3], 0M, CultureInfo.InvariantCulture).ToString();
										item.Step = GFuncs.ToDecimalDef(sCel[4], 1M, CultureInfo.InvariantCulture).ToString();
										CanSignalValues.Add(item);
									}
								}
							}
						}
					}

					// Edited is not set here; it remains false from the Clear call made before
					// parsing.
					FileName = sFile;
					return true;
				}
			}
			catch (Exception ex) {
				MessageBox.Show( "プロジェクトファイル読込みエラー" + "\r\n" + ex.Message, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return false;
			}
        }


		/// <summary>
		/// Bits are counted from the start of the frame, lowest bit first within each byte. For
		/// example, index 10 gives byte 1, bit 2 and mask 0x04.
		/// </summary>
		private static void WriteOneBit(byte[] frame, int leBitIndex, int bit01)
		{
			// フレーム先頭からのビット番号の 1 ビットを 0/1 に合わせる
			int byteIdx = leBitIndex >> 3;
			int bitPos = leBitIndex & 7;
			byte mask = (byte)(1 << bitPos);
			if (bit01 != 0) {
				frame[byteIdx] |= mask;
			} else {
				frame[byteIdx] &= (byte)~mask;
			}
		}


		// 表示用・入力ガイド用に、信号で出せる物理値の最小・最大の目安を作る
		public void GetValueRange(SIGNAL_INFO sigInfo, ref decimal dcMin, ref decimal dcMax)
		{
			// A NaN Scale becomes 1 and a NaN Offset becomes 0. Infinities and values outside the
			// decimal range saturate.
			decimal s = ToDecimalSaturating(sigInfo.Scale, 1m);
			decimal o = ToDecimalSaturating(sigInfo.Offset, 0m);
			decimal rawMin, rawMax, e1, e2, vmin, vmax;
			// A signed field covers the two's-complement range. For example, BitSize 8 gives -128
			// to 127, and with Scale 0.5 and Offset 10 that maps to -54 and 73.5.
			if (sigInfo.Signed) {
				long rmn, rmx;
				if (sigInfo.BitSize == 64) {
					rmn = long.MinValue;
					rmx = long.MaxValue;
				} else {
					// BitSize 64 is handled separately because 1L << 63 is long.MinValue, not a
					// positive half-range.
					long halfR = (1L << (sigInfo.BitSize - 1));
					rmn = -halfR;
					rmx = halfR - 1L;
				}
				rawMin = (decimal)rmn;
				rawMax = (decimal)rmx;
				e1 = LinSat(rawMin, s, o);
				e2 = LinSat(rawMax, s, o);
			} else {
				// C# masks the shift count of a 64-bit shift to 6 bits, so 1UL << 64 would give 1
				// and then 0. That is why 64 bits uses ulong.MaxValue directly.
				ulong maxU = sigInfo.BitSize == 64 ? ulong.MaxValue : (1UL << sigInfo.BitSize) - 1UL;
				rawMin = 0m;
				rawMax = (decimal)maxU;
				e1 = LinSat(rawMin, s, o);
				e2 = LinSat(rawMax, s, o);
			}
			// A negative Scale makes e1 larger than e2. For example, unsigned 8 bits with Scale -1
			// gives 0 and -255, so the two are put in order.
			vmin = e1 < e2 ? e1 : e2;
			vmax = e1 > e2 ? e1 : e2;
			// 任意の Min / Max (文字列) で範囲を絞る
			decimal ovMin, ovMax;
			// Min and Max can only narrow the range, never widen it. Text that is blank or cannot
			// be parsed is ignored, and Float style accepts forms such as "1e3".
			if (!string.IsNullOrWhiteSpace(sigInfo.Min) && decimal.TryParse(sigInfo.Min, NumberStyles.Float, CultureInfo.InvariantCulture, out ovMin)) {
				if (ovMin > vmin) vmin = ovMin;
			}
			if (!string.IsNullOrWhiteSpace(sigInfo.Max) && decimal.TryParse(sigInfo.Max, NumberStyles.Float, CultureInfo.InvariantCulture, out ovMax)) {
				if (ovMax < vmax) vmax = ovMax;
			}
			// If narrowing leaves Min above Max, both become vmax. For example, a range of 0 to
			// 255 with Min "300" gives 255 to 255.
			if (vmin > vmax) {
				vmin = vmax;
			}
			dcMin = vmin;
			dcMax = vmax;
		}

		// 物理量 = 生整数 * 係数 + オフセット
		private static decimal LinSat(decimal x, decimal s, decimal o)
		{
			// With a zero Scale every raw value maps to the Offset.
			if (s == 0m) {
				return o;
			}
			// s と x が大きい場合、積が decimal の上限を超え得る
			var as1 = Math.Abs(s);
			var ax = Math.Abs(x);
			// Overflow is only possible when |s| is at least 1, because a smaller factor cannot
			// make |x| larger. The sign of x times s picks which limit to return.
			if (as1 >= 1m && ax > (decimal.MaxValue - 1m) / as1) {
				return (Math.Sign(x) * Math.Sign(s)) >= 0 ? decimal.MaxValue : decimal.MinValue;
			}
			decimal p = x * s;
			// The addition saturates in the direction of the Offset's sign instead of throwing
			// OverflowException.
			if (o >= 0) {
				if (p > decimal.MaxValue - o) {
					return decimal.MaxValue;
				}
			} else {
				if (p < decimal.MinValue - o) {
					return decimal.MinValue;
				}
			}
			return p + o;
		}

		// 入力物理値を生整数にする逆算（0 除算は行わない）
		private static decimal LinSatInv(decimal y, decimal s, decimal o)
		{
			// With a zero Scale only y equal to o is reachable, and it maps to raw 0. Any other y
			// saturates toward its side of o.
			if (s == 0m) {
				int c = y.CompareTo(o);
				if (c == 0) {
					return 0m;
				}
				return c > 0 ? decimal.MaxValue : decimal.MinValue;
			}
			decimal as1 = Math.Abs(s);
			// These checks stop y - o from leaving the decimal range. With o at least 0, y - o
			// underflows exactly when y < MinValue + o.
			if (o >= 0) {
				if (y < decimal.MinValue + o) {
					return s > 0m ? decimal.MinValue : decimal.MaxValue;
				}
			} else {
				if (y > decimal.MaxValue + o) {
					return s > 0m ? decimal.MaxValue : decimal.MinValue;
				}
			}
			decimal t = y - o;
			// Dividing by a Scale below 1 enlarges t, so the result would overflow when |t|
			// exceeds MaxValue * |s|.
			if (as1 < 1m && Math.Abs(t) > decimal.MaxValue * as1) {
				return ((t >= 0m) == (s >= 0m)) ? decimal.MaxValue : decimal.MinValue;
			}
			// For example, y 73.5, Scale 0.5 and Offset 10 give raw 127.
			return t / s;
		}

		// Scale / Offset を decimal に飽和変換する
		private static decimal ToDecimalSaturating(double value, decimal nanFallback = 0)
		{
			// A NaN cannot be ordered against the limits below, so it is handled first.
			if (double.IsNaN(value)) {
				return nanFallback;
			}
			if (double.IsPositiveInfinity(value)) {
				return decimal.MaxValue;
			}
			if (double.IsNegativeInfinity(value)) {
				return decimal.MinValue;
			}
			// decimal の範囲を超える値は飽和
			if (value > (double)decimal.MaxValue) {
				return decimal.MaxValue;
			}
			if (value < (double)decimal.MinValue) {
				return decimal.MinValue;
			}
			return (decimal)value;
		}
		// 物理量から信号ビットへ埋め込み
		public void SetPhyValue(byte[] frame, SIGNAL_INFO sigInfo, decimal phys)
		{
			// Builds BitSize one-bits, for example 0xFFF for 12 bits. 64 bits is handled
			// separately because a 64-bit shift count wraps.
			ulong mask = (sigInfo.BitSize == 64) ? ulong.MaxValue : ((1UL << sigInfo.BitSize) - 1UL);
			// Min / Max
			decimal ovMin;
			// A null, blank or unparsable Min or Max makes TryParse fail, so no clamp is applied.
			// Otherwise phys is clamped before it is scaled.
			if (decimal.TryParse(sigInfo.Min, NumberStyles.Float, CultureInfo.InvariantCulture, out ovMin)) {
				if (phys < ovMin) phys = ovMin;
			}
			decimal ovMax;
			if (decimal.TryParse(sigInfo.Max, NumberStyles.Float, CultureInfo.InvariantCulture, out ovMax)) {
				if (phys > ovMax) phys = ovMax;
			}
			decimal s = ToDecimalSaturating(sigInfo.Scale, 1m);
			decimal o = ToDecimalSaturating(sigInfo.Offset, 0m);
			// Gives the raw value as a decimal, which may be fractional or saturated at a decimal
			// limit.
			decimal rawD = LinSatInv(phys, s, o);
			ulong wRaw;
			if (sigInfo.Signed) {
				// Rounds halves away from zero (2.5 becomes 3, -2.5 becomes -3), then clamps to
				// the signed field range. For example, 200 in 8 bits becomes 127.
				var rr = Math.Round(rawD, MidpointRounding.AwayFromZero);
				if (sigInfo.BitSize == 64) {
					if (rr < long.MinValue) rr = long.MinValue;
					if (rr > long.MaxValue) rr = long.MaxValue;
				} else {
					long maxS = (1L << (sigInfo.BitSize - 1)) - 1L;
					long minS = -(1L << (sigInfo.BitSize - 1));
					if (rr > maxS) rr = maxS;
					if (rr < minS) rr = minS;
				}
				long lw = (long)rr;
				// Keeps the low BitSize bits of the two's-complement value. For example, -1 in 8
				// bits becomes 0xFF.
				wRaw = unchecked((ulong)lw) & mask;
			} else {
				var rr = Math.Round(rawD, MidpointRounding.AwayFromZero);
				// Negative raw values clamp to 0, and values above the field maximum clamp to
				// mask.
				if (rr < 0) rr = 0;
				decimal uMax = sigInfo.BitSize == 64
					? new decimal(ulong.MaxValue)
					: (decimal)mask;
				if (rr > uMax) {
					rr = uMax;
				}
				wRaw = (ulong)rr;
			}
			// work is 128 bytes, so the 8-byte reads at byteIndex and byteIndex + 8 stay in bounds
			// for any index up to 63. Only the first 64 bytes go back to frame, which must hold at
			// least 64 bytes.
			byte[] work = new byte[128];
			System.Buffer.BlockCopy(frame, 0, work, 0, 64);
			// For Endian other than 1, frame byte 0 becomes work byte 63, so BigShift is a bit
			// position counted in this reversed layout.
			if (sigInfo.Endian != 1) System.Array.Reverse(work, 0, 64);
			// Endian==1: LittleEndian (INTEL) の開始ビット = 配線上の位置、
			// Endian!=1: BigEndian (MOTOROLA) の開始ビット = LE 表現でのビット (BigShift)
			int byteIndex = (sigInfo.Endian == 1) ? (sigInfo.StartBit / 8) : (sigInfo.BigShift / 8);
			int bitIndex = (sigInfo.Endian == 1) ? (sigInfo.StartBit % 8) : (sigInfo.BigShift % 8);
			// Reads 8 bytes starting at byteIndex as one word, using the machine byte order of
			// BitConverter. GetBytes below writes them back in the same order.
			ulong data = BitConverter.ToUInt64(work, byteIndex);
			ulong u64 = mask << bitIndex;
			// Clears only the bits of the field and then ORs in the new raw value, so the
			// neighbouring bits are kept.
			data &= ~u64;
			data |= (wRaw << bitIndex) & u64;
			System.Buffer.BlockCopy(BitConverter.GetBytes(data), 0, work, byteIndex, 8);
			// High
			if (64 < (bitIndex + sigInfo.BitSize)) {
				ulong data2 = BitConverter.ToUInt64(work, byteIndex + 8);
				u64 = mask >> (64 - bitIndex);
				data2 &= ~u64;
				data2 |= (wRaw >> (64 - bitIndex)) & u64;
				System.Buffer.BlockCopy(BitConverter.GetBytes(data2), 0, work, byteIndex + 8, 8);
			}
			// Reverses the bytes back so frame keeps its original byte order after the copy.
			if (sigInfo.Endian != 1) System.Array.Reverse(work, 0, 64);
			System.Buffer.BlockCopy(work, 0, frame, 0, 64);
		}
	}
}
