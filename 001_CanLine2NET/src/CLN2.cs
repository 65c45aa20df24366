/*
 * Drives a USB CAN adapter through the FTDI D2XX wrapper. Open or OpenEx opens the device, resets
 * local CAN state and starts Execute on a background thread, and IsOpen reports whether that
 * thread is alive. Each command is a start delimiter, a two-byte length (low byte first) counting
 * the command byte and payload, then the command byte and payload. Configuration and version
 * commands poll for their own reply and are refused while CAN is started, since only then does
 * Execute read the device. After CanStart, Execute parses incoming records into a locked queue
 * that CanGetMessage drains.
 */
using System;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using FTD2XX_NET;

namespace CanLine2_NET
{
    /// <summary>
    /// One instance owns one device handle, one receive thread and one message queue; the
    /// IsCanStart flag is shared by both channels, so starting either channel lets the thread read
    /// for both, and stopping either clears it.
    /// </summary>
    public class CLN2
    {
        /// <summary>
        /// Result of the public commands other than CanGetMessage and the debug methods;
        /// OTHER_ERROR (20) is returned when an exception is caught or device enumeration fails,
        /// with the text left in OtherErrorMsg.
        /// </summary>
        public enum CL_RETURN
        {
            OK = 0,                   //正常終了   
            DEVICE_NOT_FOUND,         //CanLine2が見つからない
            DEVICE_NOT_OPENED,        //CanLine2がオープンしていない
            CAN_NOT_STARTED,          //CANチャネルがスタートしていない
            CAN_STARTED,              //CANチャネルがスタートしている
            DEVICE_NO_RESPONSE,       //デバイスから応答がない
            DEVICE_RESPONSE_ERROR,    //デバイスからの電文を確認してエラー
            DEVICE_WRITE_ERROR,       //ドライバからデバイスへの送信処理が失敗
            PARAMETER_ERROR,          //指定したパラメータが不正
            CAN_MODE_SILENT,          //CANコントローラがSILENT状態でメッセージ送信不能
            OTHER_ERROR = 20
        }

        /// <summary>
        /// Number of periodic send boxes: CanSetSendBox accepts box numbers 0 to 29, and the
        /// interval and schedule start commands always send exactly 30 enable flags.
        /// </summary>
        public const int CAN_SEND_BOX_NUM = 30;
        /// <summary>
        /// CanSetIdFilter accepts filter numbers 0 to 9 only and returns PARAMETER_ERROR otherwise.
        /// </summary>
        public const int CAN_ID_FILTER_NUM = 10;

        /// <summary>
        /// The numeric value is written as the channel byte of each packet and also indexes the
        /// two-element CanMode and CanScheEnd arrays.
        /// </summary>
        public enum CAN_CH                    //チャネルNo.
        {
            CH1=0,
            CH2=1
        }

        /// <summary>
        /// Used by CanStart and CanStop; ALL is sent to the device as 255 and makes the local code
        /// update both entries of CanStatus.
        /// </summary>
        public enum CAN_CH_EX                 //チャネルNo.
        {
            CH1 = 0,
            CH2 = 1,
            ALL = 255
        }

        /// <summary>
        /// Set locally to BUSON by CanStart and to BUSOFF by CanStop, and otherwise overwritten by
        /// Execute with the raw status byte of a status-change record, cast directly to this enum.
        /// </summary>
        public enum CAN_STATUS : int          //Busステータス
        {
              BUSOFF=0
            , BUSON=1
            , ERR_PASIVE=2
            , ERR_BUSOFF=3
        }

        /// <summary>
        /// Stored per channel by CanSetConfig; SILENT makes CanSingleSend, CanStartIntervalSend and
        /// CanStartScheduleSend return CAN_MODE_SILENT without writing anything.
        /// </summary>
        public enum CAN_MODE : int            //モード
        {
              SILENT=0 
            , NORMAL=1
        }

        public enum CAN_TERM : int            //終端抵抗
        {
              OFF=0 
            , ON=1
        }
        /// <summary>
        /// The numeric value is written unchanged as the rate byte of the config packet, so
        /// renumbering members changes what is sent to the device.
        /// </summary>
        public enum CAN_RATE1 : int           //通常CANビットレート
        {
              _125K=0
            , _250K=1
            , _500K=2
            , _1M=3
        }

        /// <summary>
        /// As with CAN_RATE1, the numeric value is the byte sent for the data-phase rate at offset
        /// 9 of the config packet.
        /// </summary>
        public enum CAN_RATE2 : int          //CAN-FDデータ伝送速度
        {
              _125K=0
            , _250K=1
            , _500K=2
            , _1M=3
            , _2M=4
            , _4M=5
            , _5M=6
        }
        /// <summary>
        /// Sent as its numeric value for both SamplePoint1 and SamplePoint2 in the config packet.
        /// </summary>
        public enum CAN_SP : int              //SP
        {
              _60Per=0 
            , _70Per=1
            , _80Per=2
        }

        /// <summary>
        /// Written as byte 11 of send packets and decoded from bit 30 of the received header word.
        /// </summary>
        public enum CAN_TYPE : int            //CANタイプ
        {
              CLASSIC_CAN=0
                , FD_CAN=1            
        }

        /// <summary>
        /// Written as byte 12 of send packets and decoded from bit 29 of the received header word.
        /// </summary>
        public enum CAN_BRS : int             //CAN-FD BRS
        {
              OFF=0 
            , ON=1
        }

        /// <summary>
        /// Written as byte 13 of send packets and byte 7 of the filter packet, and decoded from bit
        /// 31 of the received header word.
        /// </summary>
        public enum CAN_ID_TYPE : int         //IDタイプ
        {
              STD=0
            , EXT=1
        }

        /// <summary>
        /// Each value is the payload byte count, so casting to int gives how many data bytes are
        /// copied and how much the send packet grows; Dlc2DlcNo and DlcNo2Dlc convert to and from
        /// the 4-bit code used on the wire, for example byte12 to code 9.
        /// </summary>
        public enum CAN_DLC : int             //Classic CAN DLC
        {
              byte0=0
            , byte1=1
            , byte2=2
            , byte3=3
            , byte4=4
            , byte5=5
            , byte6=6
            , byte7=7
            , byte8=8
            , byte12=12
            , byte16=16
            , byte20=20
            , byte24=24
            , byte32=32
            , byte48=48
            , byte64=64
        }

        /// <summary>
        /// The six fields go into bytes 5 to 10 of the config packet in declaration order, right
        /// after the channel byte.
        /// </summary>
        public class CAN_CONFIG           //通信設定クラス
        {
            public CAN_TERM Terminator;     //終端抵抗
            public CAN_MODE Mode;           //CANコントローラモード
            public CAN_RATE1 BaudRate1;     //ビットレート1（通常CAN）
            public CAN_SP SamplePoint1;     //サンプリングポイント1
            public CAN_RATE2 BaudRate2;     //ビットレート2（CAN-FD）
            public CAN_SP SamplePoint2;     //サンプリングポイント2
        }

        /// <summary>
        /// FromID and ToID are written as four bytes each at offsets 8 and 12 of the filter packet;
        /// the filter is always sent with its enabled byte set to 1.
        /// </summary>
        public class CAN_ID_FILTER        //ID制限クラス
        {
            public int FilterNo;          //ID制限番号
            public CAN_ID_TYPE IdType;    //IDタイプ
            public uint FromID;           //下限ID
            public uint ToID;             //上限ID
        }

        /// <summary>
        /// Only the first Dlc bytes of Data are sent; the 64-byte default holds the largest DLC,
        /// and a shorter array would make the copy throw.
        /// </summary>
        public class CAN_TX_MSG           //CAN送信メッセージ
        {
            public CAN_TYPE CanType;      //CANタイプ
            public CAN_BRS Brs;           //BRS
            public CAN_ID_TYPE IdType;    //IDタイプ
            public uint Id;               //ID
            public CAN_DLC Dlc;           //DLC
            public byte[] Data = new byte[64];    //メッセージ
        }

        //CAN受信メッセージタイプ
        public enum CAN_RX_MSG_TYPE
        {
              /// <summary>
              /// Values equal the record type bytes MSG_CAN1_RECV, MSG_CAN1_SEND, MSG_CAN2_RECV and
              /// MSG_CAN2_SEND, so Execute casts the first record byte straight to this enum.
              /// </summary>
              CAN1_RECEIVED = 0xF0
            , CAN1_SENT = 0xF1
            , CAN2_RECEIVED = 0xF3
            , CAN2_SENT = 0xF4
        }

        //CAN受信メッセージクラス
        public class CAN_RX_MSG
        {
            /// <summary>
            /// Read from record bytes 1 to 4 with BitConverter and stored without conversion.
            /// </summary>
            public uint TimeStamp;          //タイムスタンプ
            public CAN_RX_MSG_TYPE Type;    //メッセージタイプ
            public CAN_TYPE CanType;        //CANタイプ
            public CAN_BRS Brs;             //BRS
            public CAN_ID_TYPE IdType;      //IDタイプ
            /// <summary>
            /// Lower 29 bits of the header word, so an extended ID up to 0x1FFFFFFF fits while the
            /// top three bits hold the flags.
            /// </summary>
            public uint Id;                 //ID
            public CAN_DLC Dlc;             //DLC
            /// <summary>
            /// Always 64 bytes; only the first Dlc bytes are filled from the record and the rest
            /// stay zero.
            /// </summary>
            public byte[] Data = new byte[64];            //メッセージ
        }

        /// <summary>
        /// First byte of every command packet and of every reply the polling methods accept.
        /// </summary>
        private const byte START_DELIMITER = 0x7E;       //スタートデリミタ
        private const byte STOP_DELIMITER = 0x7F;        //ストップデリミタ
        /// <summary>
        /// Milliseconds that GetFirmVersion, CanSetConfig and CanSetIdFilter wait for their reply
        /// before returning DEVICE_NO_RESPONSE.
        /// </summary>
        private const long TIME_OUT = 3000;         //応答確認タイムアウト[ms]
        private const int MSG_SIZE = 20;              //CanLine2送受信メッセージサイズ

        /// <summary>
        /// Command byte at offset 3 of each packet; the configuration and filter replies must echo
        /// their code back at offset 3.
        /// </summary>
        private const byte CMD_READ_VER = 0x00;    //ファームバージョン取得
        private const byte CMD_CAN_START = 0x01;   //CAN通信開始
        private const byte CMD_CAN_STOP = 0x02;    //CAN通信停止
        private const byte CMD_CAN_FILTER = 0x03;  //ID制限設定
        private const byte CMD_CAN_CONFIG = 0x04;  //通信設定
        private const byte CMD_CAN_SEND = 0x05;    //メッセージ送信
        private const byte CMD_CAN_CYC_START = 0x06;//周期送信開始
        private const byte CMD_CAN_CYC_STOP = 0x07; //周期送信停止
        private const byte CMD_CAN_TEST_START = 0xFA; //通信試験開始
        private const byte CMD_CAN_TEST_STOP = 0xFB; //通信試験終了
        /// <summary>
        /// Record type bytes that Execute compares against the first byte of each incoming record.
        /// </summary>
        private const byte MSG_CAN1_RECV = 0xF0;   //CAN1受信メッセージ
        private const byte MSG_CAN1_SEND = 0xF1;   //CAN1送信メッセージ
        private const byte MSG_CAN2_RECV = 0xF3;   //CAN2受信メッセージ
        private const byte MSG_CAN2_SEND = 0xF4;   //CAN2送信メッセージ
        /// <summary>
        /// In a status-change record byte 5 is the channel and byte 6 the new status, where status
        /// 4 marks the end of a schedule send.
        /// </summary>
        private const byte MSG_STAT_CHANGE = 0xFF; //ステータス変更メッセージ

        //メンバ変数
        private Thread FThread;
        /// <summary>
        /// Single handle shared by the command methods and the receive thread; the polling methods
        /// read replies from it only while IsCanStart is false, so they do not compete with Execute
        /// for incoming bytes.
        /// </summary>
        private FTDI Fftdi = new FTDI();
        /// <summary>
        /// Filled by Execute and drained by CanGetMessage, both under FlockObject; CanStart empties
        /// it when CAN starts.
        /// </summary>
        private Queue<CAN_RX_MSG> FqueCanRxMsg = new Queue<CAN_RX_MSG>();
        private object FlockObject = new object();
        /// <summary>
        /// Set by Close to end Execute's loop; it is checked once per pass, so the thread exits
        /// after finishing the pass in progress.
        /// </summary>
        private bool FbAbortReq;
        /// <summary>
        /// Index 0 is channel 1 and index 1 channel 2; written by the caller's thread in CanStart
        /// and CanStop and by Execute on status records.
        /// </summary>
        private CAN_STATUS[] CanStatus = new CAN_STATUS[2];
        private CAN_MODE[] CanMode = new CAN_MODE[2];
        /// <summary>
        /// Gate for Execute, which reads the device only while this is true; the configuration,
        /// filter and version commands refuse to run while it is true. It is one flag for both
        /// channels.
        /// </summary>
        private bool IsCanStart = false;
        /// <summary>
        /// Counts framing errors found by Execute, each of which drops the rest of that read;
        /// CanStart resets it to zero.
        /// </summary>
        public uint ErrCount { get; set; } = 0;
        /// <summary>
        /// Holds an exception message or the enumeration failure text; each public command other
        /// than CanGetMessage and the debug methods clears it first.
        /// </summary>
        private string FsOtherErrorMsg = "";
        private int FnCanRxMsgBufferSize = 50000;
        /// <summary>
        /// Per channel, cleared by CanStartScheduleSend and set by Execute when a status record
        /// reports status 4 for that channel.
        /// </summary>
        private bool[] CanScheEnd = new bool[2];

        //プロパティ
        public bool IsOpen
        {
            // True only while the receive thread is alive, not merely while the FTDI handle is
            // open; this is why the CanStop call in Open, made before the thread starts, sends
            // nothing.
            get
            {
                if (FThread != null)
                {
                    if (FThread.IsAlive)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// These status values change from both the caller's thread and the receive thread, so two
        /// reads in a row can differ.
        /// </summary>
        public CAN_STATUS Can1Status { get { return CanStatus[0]; } }
        public CAN_STATUS Can2Status { get { return CanStatus[1]; } }
        public CAN_MODE Can1Mode { get { return CanMode[0]; } }
        public CAN_MODE Can2Mode { get { return CanMode[1]; } }
        public int CanRxMsgCount { get { return FqueCanRxMsg.Count; } }
        /// <summary>
        /// Stored only; the receive loop does not enforce it on the queue.
        /// </summary>
        public int CanRxMsgBufferSize { get { return this.FnCanRxMsgBufferSize; } set { this.FnCanRxMsgBufferSize = value; } }
        public string OtherErrorMsg { get { return this.FsOtherErrorMsg; } }
        /// <summary>
        /// Becomes true once the device reports that a schedule started by CanStartScheduleSend on
        /// channel 1 has ended.
        /// </summary>
        public bool Can1ScheduleEnd { get { return this.CanScheEnd[0]; } }
        public bool Can2ScheduleEnd { get { return this.CanScheEnd[1]; } }

        /// <summary>
        /// Hidden from IntelliSense and property grids; Execute stores here the byte count from
        /// each successful GetRxBytesAvailable, showing how much the USB buffer held when last
        /// polled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public UInt32 UsbBufNum { get; set; }

        //データ受信スレッド
        private void Execute()
        {
            // Working buffer for one pass: leftover bytes of an incomplete record from the
            // previous pass, then this pass's read, parsed as records made of a length byte L
            // followed by L bytes whose last byte repeats L.
            MemoryStream mss = new MemoryStream();
            // Keeps an incomplete record between passes: its length byte plus fewer than L
            // following bytes, at most 1 + 254 = 255 bytes, so 256 always suffices.
            byte[] remain = new byte[256];
            int remainNum = 0;

            // Runs until Close sets FbAbortReq; while CAN is stopped each pass only sleeps,
            // leaving the device to the polling command methods.
            while(!FbAbortReq)
            {
                if(this.IsCanStart)
                {
                    uint numOfBytes = 0;
                    // Any status other than FT_OK skips this pass, and the next pass tries again.
                    if (Fftdi.GetRxBytesAvailable(ref numOfBytes) == FTDI.FT_STATUS.FT_OK)
                    {
                        UsbBufNum = numOfBytes;
                        if (numOfBytes > 0)
                        {
                            byte[] buf = new byte[numOfBytes];
                            uint readNum = 0;
                            if (Fftdi.Read(buf, numOfBytes, ref readNum) == FTDI.FT_STATUS.FT_OK)
                            {
                                // Rebuilds the stream with leftover bytes first and new bytes
                                // after, so a record split across two reads is parsed as one.
                                mss.SetLength(0);
                                if (remainNum > 0)
                                {
                                    mss.Write(remain, 0, remainNum);
                                    remainNum = 0;
                                }
                                mss.Write(buf, 0, (int)numOfBytes);
                                mss.Position = 0;
                                while(mss.Position < mss.Length)
                                {
                                    // L excludes the length byte itself; the smallest valid record
                                    // is 11 bytes: type, four timestamp bytes, four header bytes,
                                    // DLC code and the trailing length copy, with no data.
                                    byte length = (byte)mss.ReadByte();
                                    if (11 <= length)
                                    {
                                        // Whole record present; for example an 8-byte frame
                                        // arrives as length 19 then 19 bytes, with data at record
                                        // offsets 10 to 17 and 19 again at offset 18.
                                        if (length <= (mss.Length - mss.Position))
                                        {
                                            byte[] packet = new byte[length];
                                            mss.Read(packet, 0, length);
                                            // The last byte must repeat the length; otherwise the
                                            // stream is treated as out of step with record
                                            // boundaries.
                                            if (length == packet[length - 1])
                                            {
                                                if (packet[0] == MSG_CAN1_RECV ||
                                                    packet[0] == MSG_CAN2_RECV ||
                                                    packet[0] == MSG_CAN1_SEND ||
                                                    packet[0] == MSG_CAN2_SEND)
                                                {
                                                    //CAN受信メッセージの場合
                                                    CAN_RX_MSG msg = new CAN_RX_MSG();
                                                    msg.Type = (CAN_RX_MSG_TYPE)packet[0];
                                                    msg.TimeStamp = BitConverter.ToUInt32(packet, 1);
                                                    // Header word: bits 0 to 28 are the ID, bit 29 BRS,
                                                    // bit 30 CAN FD and bit 31 an extended ID; for
                                                    // example 0xC0000123 gives ID 0x123, BRS off, an FD
                                                    // frame and an extended ID.
                                                    uint head = BitConverter.ToUInt32(packet, 5);
                                                    msg.Id = head & 0x1FFFFFFF;
                                                    msg.Brs = (head & 0x20000000) == 0 ? CAN_BRS.OFF : CAN_BRS.ON;
                                                    msg.CanType = (head & 0x40000000) == 0 ? CAN_TYPE.CLASSIC_CAN : CAN_TYPE.FD_CAN;
                                                    msg.IdType = (head & 0x80000000) == 0 ? CAN_ID_TYPE.STD : CAN_ID_TYPE.EXT;
                                                    // The 4-bit code at offset 9 is widened to a byte
                                                    // count, which decides how many bytes are copied
                                                    // from offset 10.
                                                    msg.Dlc = DlcNo2Dlc(packet[9]);
                                                    Array.Copy(packet, 10, msg.Data, 0, (int)msg.Dlc);
                                                    // Uses the same lock as CanGetMessage and CanStart,
                                                    // since the queue is touched from both threads.
                                                    lock (FlockObject)
                                                    {
                                                        FqueCanRxMsg.Enqueue(msg);
                                                    }
                                                }
                                                else if (packet[0] == MSG_STAT_CHANGE)
                                                {
                                                    // Status 4 only marks the end of a schedule on that
                                                    // channel; any other value becomes the bus status of
                                                    // channel 0 or 1 and is ignored for other channel
                                                    // numbers.
                                                    byte ch = packet[5];
                                                    byte stat = packet[6];
                                                    if (stat == 4)
                                                    {
                                                        this.CanScheEnd[ch] = true;
                                                    }
                                                    else
                                                    {
                                                        if (ch == 0 || ch == 1)
                                                        {
                                                            CanStatus[ch] = (CAN_STATUS)stat;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Trailer mismatch: counts an error and drops the
                                                // rest of this pass together with any leftover, so
                                                // parsing restarts at the start of the next read.
                                                ErrCount++;
                                                remainNum = 0;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            //残り受信データ取り出し
                                            remainNum = (int)(mss.Length - mss.Position);
                                            // The length byte was already consumed, so it is saved
                                            // first and the bytes after it follow, keeping the
                                            // saved copy aligned to a record start; the outer loop
                                            // then ends because the stream is exhausted.
                                            remain[0] = length;
                                            mss.Read(remain, 1, remainNum);
                                            remainNum += 1;
                                        }
                                    }
                                    else
                                    {
                                        // A length below 11 cannot be a record, so the rest of the
                                        // buffer is dropped the same way as on a trailer mismatch.
                                        ErrCount++;
                                        remainNum = 0;
                                        break;
                                    }
                                }
                                mss.SetLength(0);
                            }
                        }
                    }
                }

                // Keeps the loop from spinning when nothing is available and paces how soon the
                // abort request is noticed.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Maps the 4-bit wire code to a byte count: 0 to 8 unchanged, 9 to 15 to 12, 16, 20, 24,
        /// 32, 48 and 64; any other code gives byte0, so no data is copied.
        /// </summary>
        private static CAN_DLC DlcNo2Dlc(byte dlcNo)
        {
            CAN_DLC ret = 0;
            switch(dlcNo)
            {
                case 0: case 1: case 2: case 3: case 4: case 5: case 6: case 7: case 8:
                    ret = (CAN_DLC)dlcNo;
                    break;
                case 9:
                    ret = CAN_DLC.byte12;
                    break;
                case 10:
                    ret = CAN_DLC.byte16;
                    break;
                case 11:
                    ret = CAN_DLC.byte20;
                    break;
                case 12:
                    ret = CAN_DLC.byte24;
                    break;
                case 13:
                    ret = CAN_DLC.byte32;
                    break;
                case 14:
                    ret = CAN_DLC.byte48;
                    break;
                case 15:
                    ret = CAN_DLC.byte64;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Inverse of DlcNo2Dlc: counts 0 to 8 pass through and 12 to 64 become codes 9 to 15, for
        /// example byte48 becomes 0xE; a value outside the enum gives code 0.
        /// </summary>
        private static byte Dlc2DlcNo(CAN_DLC dlc)
        {
            byte ret = 0x0;
            switch (dlc)
            {
                case CAN_DLC.byte0:
                case CAN_DLC.byte1:
                case CAN_DLC.byte2:
                case CAN_DLC.byte3:
                case CAN_DLC.byte4:
                case CAN_DLC.byte5:
                case CAN_DLC.byte6:
                case CAN_DLC.byte7:
                case CAN_DLC.byte8:
                    ret = (byte)dlc;
                    break;
                case CAN_DLC.byte12:
                    ret = 0x9;
                    break;
                case CAN_DLC.byte16:
                    ret = 0xA;
                    break;
                case CAN_DLC.byte20:
                    ret = 0xB;
                    break;
                case CAN_DLC.byte24:
                    ret = 0xC;
                    break;
                case CAN_DLC.byte32:
                    ret = 0xD;
                    break;
                case CAN_DLC.byte48:
                    ret = 0xE;
                    break;
                case CAN_DLC.byte64:
                    ret = 0xF;
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Opens the first enumerated device whose description equals the fixed product string; if
        /// counting, listing or opening fails, or none matches, it returns DEVICE_NOT_FOUND.
        /// </summary>
        public CL_RETURN Open()
        {
            this.FsOtherErrorMsg = "";
            try
            {
                //USB全検出し製品IDが"CanLine-2"かどうかながめる
                int devNum = -1;
                uint listCnt = 0;
                // If counting or listing fails, devNum stays -1 and the method falls through to
                // DEVICE_NOT_FOUND.
                FTDI.FT_STATUS ft_status = Fftdi.GetNumberOfDevices(ref listCnt);
                if(ft_status == FTDI.FT_STATUS.FT_OK)
                {
                    FTDI.FT_DEVICE_INFO_NODE[] flist = new FTDI.FT_DEVICE_INFO_NODE[listCnt];
                    ft_status = Fftdi.GetDeviceList(flist);
                    if (ft_status == FTDI.FT_STATUS.FT_OK)
                    {
                        for (int i = 0; i < listCnt; i++)
                        {
                            if (flist[i].Description == "CanLine-2")
                            {
                                devNum = i;
                                break;
                            }
                        }
                    }
                }

                if (0 <= devNum)
                {
                    //CanLine-2を検出したら オープン、初期設定
                    ft_status = Fftdi.OpenByIndex((uint)devNum);
                    if (ft_status == FTDI.FT_STATUS.FT_OK)
                    {
                        // Reset, an 8,000,000 baud setting, 1000 ms read and write timeouts and a
                        // purge of both buffers prepare the link before any command is sent.
                        Fftdi.ResetDevice();
                        Fftdi.SetBaudRate(8000000);
                        Fftdi.SetTimeouts(1000, 1000);
                        Fftdi.Purge(3); //RX/TX-Buf．PurgeComPortと同じ
                        // IsOpen is still false here because the thread has not started, so this
                        // only clears IsCanStart and marks both channels BUSOFF; its
                        // DEVICE_NOT_OPENED result is ignored and no packet goes out.
                        CanStop(CAN_CH_EX.ALL);
                        // The thread must start last: IsOpen becomes true only once it is alive,
                        // and the other commands check IsOpen.
                        FThread = new Thread(Execute);
                        FThread.Start();
                        return CL_RETURN.OK;
                    }
                }
                return CL_RETURN.DEVICE_NOT_FOUND;
            }
            catch(Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        
        }

        /// <summary>
        /// When IsOpen is false it returns OK at once, without touching the FTDI handle.
        /// </summary>
        public CL_RETURN Close()
        {
            this.FsOtherErrorMsg = "";
            if(this.IsOpen)
            {
                try
                {
                    //CANチャネルが開始のままならストップ
                    if (IsCanStart)
                    {
                        // Sent while the thread still runs, so IsOpen is true and the stop packet
                        // actually reaches the device.
                        CanStop(CAN_CH_EX.ALL);
                    }
                    //通信スレッド停止
                    if (FThread != null)
                    {
                        if (FThread.IsAlive)
                        {
                            // Join waits for the current pass to finish, so no read is in progress
                            // when the handle is closed below.
                            FbAbortReq = true;
                            FThread.Join();
                            FThread = null;
                            // Cleared after the join, so a fresh thread after reopening runs its loop.
                            FbAbortReq = false;
                        }
                    }
                    //デバイスオープンしています場合デバイスクローズ
                    if (Fftdi.IsOpen)
                    {
                        Fftdi.Close();
                    }
                    return CL_RETURN.OK;
                }
                catch (Exception ex)
                {
                    this.FsOtherErrorMsg = ex.Message;
                    return CL_RETURN.OTHER_ERROR;
                }
            }
            else
            {
                return CL_RETURN.OK;
            }
        }

        /// <summary>
        /// Sends a request and busy-waits up to TIME_OUT ms for an 11-byte reply; only allowed
        /// while CAN is stopped, since the receive thread reads the same device. Only the
        /// application version goes into version; the board version is read but not returned.
        /// </summary>
        public CL_RETURN GetFirmVersion(ref string version)
        {
            this.FsOtherErrorMsg = "";
            if(this.IsOpen)
            {
                if (IsCanStart)
                {
                    return CL_RETURN.CAN_STARTED;
                }
                try
                {
                    // The request is the bare 4-byte header, with length field 1 for the lone
                    // command byte.
                    byte[] txPacket = new byte[4];   //送信バッファ
                    byte[] rxPacket = new byte[11];   //受信バッファ
                    byte[] appVer = new byte[3];
                    byte[] boardVer = new byte[3];
                    uint numOfBytesWrite = 0;

                    //送信パケット構築
                    txPacket[0] = START_DELIMITER;
                    txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                    txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                    txPacket[3] = CMD_READ_VER;

                    //Purge
                    Fftdi.Purge(3);

                    //パケット送信
                    if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                    {
                        return CL_RETURN.DEVICE_WRITE_ERROR;
                    }

                    //デバイスからの応答受信処理
                    Stopwatch stpw = new Stopwatch();
                    stpw.Restart();

                    while (true)
                    {
                        uint numOfBytes = 0;
                        uint numOfBytesRead = 0;
                        Fftdi.GetRxBytesAvailable(ref numOfBytes);
                        // Waits until all 11 reply bytes are buffered, then reads exactly that
                        // many; the purge before the write removed older bytes that would shift
                        // the reply.
                        if (rxPacket.Length <= numOfBytes)
                        {
                            //応答メッセージ受信完了
                            Fftdi.Read(rxPacket, (uint)rxPacket.Length, ref numOfBytesRead);
                            //応答メッセージチェック
                            if (rxPacket[0] != START_DELIMITER)
                            {
                                return CL_RETURN.DEVICE_RESPONSE_ERROR;
                            }
                            //メッセージ長
                            if (BitConverter.ToUInt16(rxPacket, 1) != (rxPacket.Length - 3))
                            {
                                // The reply's length field must be 8, the bytes after the
                                // three-byte header.
                                return CL_RETURN.DEVICE_RESPONSE_ERROR;
                            }
                            //リザルトコード
                            if (rxPacket[3] != 0x0)
                            {
                                return CL_RETURN.DEVICE_RESPONSE_ERROR;
                            }
                            //チェックサム
                            if (rxPacket[4] != 0x0)
                            {
                                return CL_RETURN.DEVICE_RESPONSE_ERROR;
                            }
                            Array.Copy(rxPacket, 5, appVer, 0, 3);
                            Array.Copy(rxPacket, 8, boardVer, 0, 3);
                            // Bytes 5 to 7 become dotted decimals, for example 1, 4 and 10 give
                            // "1.4.10".
                            version = string.Format("{0}.{1}.{2}", appVer[0], appVer[1], appVer[2]);
                            return CL_RETURN.OK;

                        }
                        //応答メッセージ未受信の場合
                        if (TIME_OUT <= stpw.ElapsedMilliseconds)
                        {
                            break;  //タイムアウトで受信処理終了
                        }
                        Thread.Sleep(1);
                    }

                    // Reached only after TIME_OUT ms with fewer than 11 bytes buffered; version is
                    // left unchanged.
                    return CL_RETURN.DEVICE_NO_RESPONSE;
                }
                catch (Exception ex)
                {
                    this.FsOtherErrorMsg = ex.Message;
                    return CL_RETURN.OTHER_ERROR;
                }
            }
            else
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
        }

        /// <summary>
        /// Same set-up as Open but selects the device by serial number, such as an entry returned
        /// by GetProductIdList; a failed OpenBySerialNumber gives DEVICE_NOT_FOUND.
        /// </summary>
        public CL_RETURN OpenEx(string productID)
        {
            this.FsOtherErrorMsg = "";
            try
            {
                FTDI.FT_STATUS ft_status = Fftdi.OpenBySerialNumber(productID);
                if (ft_status == FTDI.FT_STATUS.FT_OK)
                {
                    Fftdi.ResetDevice();
                    Fftdi.SetBaudRate(8000000);
                    Fftdi.SetTimeouts(1000, 1000);
                    Fftdi.Purge(3); //RX/TX-Buf．PurgeComPortと同じ
                    // As in Open, this runs before the thread exists and so only resets local CAN
                    // state.
                    CanStop(CAN_CH_EX.ALL);
                    FThread = new Thread(Execute);
                    FThread.Start();
                    return CL_RETURN.OK;
                }
                return CL_RETURN.DEVICE_NOT_FOUND;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Collects the non-empty serial numbers of every enumerated device with the description
        /// Open searches for; OK with at least one, DEVICE_NOT_FOUND with none, OTHER_ERROR with a
        /// set message when counting or listing fails.
        /// </summary>
        public CL_RETURN GetProductIdList(ref List<string> lstProductId)
        {
            this.FsOtherErrorMsg = "";
            // Cleared before the try, so the caller's list is emptied even when enumeration fails.
            lstProductId.Clear();
            try
            {
                uint listCnt = 0;
                FTDI.FT_STATUS ft_status = Fftdi.GetNumberOfDevices(ref listCnt);
                if (ft_status == FTDI.FT_STATUS.FT_OK)
                {
                    FTDI.FT_DEVICE_INFO_NODE[] flist = new FTDI.FT_DEVICE_INFO_NODE[listCnt];
                    ft_status = Fftdi.GetDeviceList(flist);
                    if (ft_status == FTDI.FT_STATUS.FT_OK)
                    {
                        for (int i = 0; i < listCnt; i++)
                        {
                            if (flist[i].Description == "CanLine-2")
                            {
                                if (flist[i].SerialNumber != null)
                                {
                                    if (flist[i].SerialNumber != "")
                                    {
                                        lstProductId.Add(flist[i].SerialNumber);
                                    }
                                }
                            }
                        }
                        if (0 < lstProductId.Count)
                        {
                            return CL_RETURN.OK;
                        }
                        else
                        {
                            return CL_RETURN.DEVICE_NOT_FOUND;
                        }
                    }
                }
                this.FsOtherErrorMsg = "製品IDリスト取得失敗";
                return CL_RETURN.OTHER_ERROR;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Sends one channel's settings and waits up to TIME_OUT ms for a 5-byte acknowledgement;
        /// refused while CAN is started because the reply is read here, not by Execute.
        /// </summary>
        public CL_RETURN CanSetConfig(CAN_CH chNo, CAN_CONFIG config)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            if (IsCanStart)
            {
                return CL_RETURN.CAN_STARTED;
            }
            try
            {
                // Eleven bytes: header with length field 8, command, channel, then the six
                // CAN_CONFIG values in field order.
                byte[] txPacket = new byte[4 + 7];   //送信バッファ
                byte[] rxPacket = new byte[4 + 1];   //受信バッファ
                uint numOfBytesWrite = 0;

                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_CONFIG;
                txPacket[4] = (byte)chNo;
                txPacket[5] = (byte)config.Terminator;
                txPacket[6] = (byte)config.Mode;
                // The mode is recorded before the packet is written, so the send methods see the
                // new mode even when the device rejects the packet or does not answer.
                this.CanMode[(int)chNo] = config.Mode;
                txPacket[7] = (byte)config.BaudRate1;
                txPacket[8] = (byte)config.SamplePoint1;
                txPacket[9] = (byte)config.BaudRate2;
                txPacket[10] = (byte)config.SamplePoint2;

                //Purge
                Fftdi.Purge(3);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }

                //デバイスからの応答受信処理
                Stopwatch stpw = new Stopwatch();
                stpw.Restart();

                while (true)
                {
                    uint numOfBytes = 0;
                    uint numOfBytesRead = 0;
                    Fftdi.GetRxBytesAvailable(ref numOfBytes);
                    // The reply must be the delimiter, length 2, the echoed command code and a
                    // zero result; any mismatch returns DEVICE_RESPONSE_ERROR.
                    if (rxPacket.Length <= numOfBytes)
                    {
                        //応答メッセージ受信完了
                        Fftdi.Read(rxPacket, (uint)rxPacket.Length, ref numOfBytesRead);
                        //応答メッセージチェック
                        if (rxPacket[0] != START_DELIMITER)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //メッセージ長
                        if (BitConverter.ToUInt16(rxPacket, 1) != (rxPacket.Length - 3))
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //コマンドコード
                        if (rxPacket[3] != CMD_CAN_CONFIG)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //リザルトコード
                        if (rxPacket[4] != 0x0)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        return CL_RETURN.OK;
                    }
                    //応答メッセージ未受信の場合
                    if (TIME_OUT <= stpw.ElapsedMilliseconds)
                    {
                        break;  //タイムアウトで受信処理終了
                    }
                    Thread.Sleep(1);
                }

                return CL_RETURN.DEVICE_NO_RESPONSE;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Sets one ID range filter on a channel and waits for the same 5-byte acknowledgement as
        /// CanSetConfig, with CMD_CAN_FILTER echoed.
        /// </summary>
        public CL_RETURN CanSetIdFilter(CAN_CH chNo, CAN_ID_FILTER filter)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            if (IsCanStart)
            {
                return CL_RETURN.CAN_STARTED;
            }
            try
            {
                // Sixteen bytes with length field 13: command, channel, filter number, enabled
                // flag, ID type, then the lower and upper IDs at offsets 8 and 12.
                byte[] txPacket = new byte[4 + 12];   //送信バッファ
                byte[] rxPacket = new byte[4 + 1];   //受信バッファ
                uint numOfBytesWrite = 0;

                //フィルタ番号チェック
                if (filter.FilterNo < 0 || CAN_ID_FILTER_NUM <= filter.FilterNo)
                {
                    return CL_RETURN.PARAMETER_ERROR;
                }

                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_FILTER;
                txPacket[4] = (byte)chNo;
                txPacket[5] = (byte)filter.FilterNo;
                txPacket[6] = 1;                 //有効・固定
                txPacket[7] = (byte)filter.IdType;
                GFuncs.UInt32ToByte(filter.FromID, txPacket, 8);
                GFuncs.UInt32ToByte(filter.ToID, txPacket, 12);

                //Purge
                Fftdi.Purge(3);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }

                //デバイスからの応答受信処理
                Stopwatch stpw = new Stopwatch();
                stpw.Restart();

                while (true)
                {
                    uint numOfBytes = 0;
                    uint numOfBytesRead = 0;
                    Fftdi.GetRxBytesAvailable(ref numOfBytes);
                    if (rxPacket.Length <= numOfBytes)
                    {
                        //応答メッセージ受信完了
                        Fftdi.Read(rxPacket, (uint)rxPacket.Length, ref numOfBytesRead);
                        //応答メッセージチェック
                        if (rxPacket[0] != START_DELIMITER)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //メッセージ長
                        if (BitConverter.ToUInt16(rxPacket, 1) != (rxPacket.Length - 3))
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //コマンドコード
                        if (rxPacket[3] != CMD_CAN_FILTER)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        //リザルトコード
                        if (rxPacket[4] != 0x0)
                        {
                            return CL_RETURN.DEVICE_RESPONSE_ERROR;
                        }
                        return CL_RETURN.OK;
                    }
                    //応答メッセージ未受信の場合
                    if (TIME_OUT <= stpw.ElapsedMilliseconds)
                    {
                        break;  //タイムアウトで受信処理終了
                    }
                    Thread.Sleep(1);
                }

                return CL_RETURN.DEVICE_NO_RESPONSE;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Sends the start command without waiting for a reply, then lets Execute read; it does not
        /// check whether CAN is already started.
        /// </summary>
        public CL_RETURN CanStart(CAN_CH_EX chNo)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            try
            {
                // Five bytes with length field 2: command and channel, where ALL is sent as 255.
                byte[] txPacket = new byte[4 + 1];   //送信バッファ
                uint numOfBytesWrite = 0;
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_START;
                txPacket[4] = (byte)chNo;

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }


                //ステータス更新
                if (chNo == CAN_CH_EX.CH1)
                {
                    this.CanStatus[0] = CAN_STATUS.BUSON;
                }
                else if (chNo == CAN_CH_EX.CH2)
                {
                    this.CanStatus[1] = CAN_STATUS.BUSON;
                }
                else
                {
                    this.CanStatus[0] = CAN_STATUS.BUSON;
                    this.CanStatus[1] = CAN_STATUS.BUSON;
                }
                // The queue is emptied before IsCanStart is set, so messages from an earlier
                // session are dropped and Execute only adds records read after this start.
                lock (FlockObject)
                {
                    FqueCanRxMsg.Clear();
                }
                // From here Execute reads the device on its next pass, and configuration commands
                // return CAN_STARTED until CanStop.
                IsCanStart = true;
                ErrCount = 0;
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Local state is cleared first, even when the device is not open, so Execute stops reading
        /// before the stop packet goes out; IsCanStart is cleared whichever channel is given.
        /// </summary>
        public CL_RETURN CanStop(CAN_CH_EX chNo)
        {
            this.FsOtherErrorMsg = "";
            this.IsCanStart = false;
            if(chNo == CAN_CH_EX.CH1)
            {
                this.CanStatus[0] = CAN_STATUS.BUSOFF;
            }
            else if(chNo == CAN_CH_EX.CH2)
            {
                this.CanStatus[1] = CAN_STATUS.BUSOFF;
            }
            else
            {
                this.CanStatus[0] = CAN_STATUS.BUSOFF;
                this.CanStatus[1] = CAN_STATUS.BUSOFF;
            }
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            try
            {
                // Five bytes with length field 2; no reply is awaited.
                byte[] txPacket = new byte[4 + 1];   //送信バッファ
                uint numOfBytesWrite = 0;
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_STOP;
                txPacket[4] = (byte)chNo;

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }

                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Sends one frame immediately; it needs CAN started and the channel not in SILENT mode.
        /// </summary>
        public CL_RETURN CanSingleSend(CAN_CH chNo, CAN_TX_MSG txMsg)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            if (this.IsCanStart == false)
            {
                return CL_RETURN.CAN_NOT_STARTED;
            }
            try
            {
                if(CanMode[(int)chNo] == CAN_MODE.SILENT) return CL_RETURN.CAN_MODE_SILENT;
                // A fixed 19 bytes plus the data: 27 bytes with length field 24 for byte8, or 83
                // bytes for byte64.
                byte[] txPacket = new byte[4 + 15 + (int)txMsg.Dlc];   //送信バッファ
                uint numOfBytesWrite = 0;
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_SEND;
                txPacket[4] = (byte)chNo;
                // Offsets 5 to 10 stay zero here; CanSetSendBox fills them with the periodic flag,
                // box number and time, so zero at offset 5 means a single send.
                txPacket[11] = (byte)txMsg.CanType;
                txPacket[12] = (byte)txMsg.Brs;
                txPacket[13] = (byte)txMsg.IdType;
                GFuncs.UInt32ToByte(txMsg.Id, txPacket, 14);
                // The wire code goes at offset 18, while the byte count from the enum decides how
                // many data bytes follow from offset 19.
                txPacket[18] = Dlc2DlcNo(txMsg.Dlc);
                Array.Copy(txMsg.Data, 0, txPacket, 19, (int)txMsg.Dlc);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Stores a frame in one of the 30 send boxes, with the time value at offsets 7 to 10;
        /// unlike the start methods it needs neither started CAN nor a non-silent mode.
        /// </summary>
        public CL_RETURN CanSetSendBox(CAN_CH chNo, int txBoxNo, CAN_TX_MSG txMsg, uint time)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            try
            {
                // Allocated before the box check, but nothing is written when the box number is
                // out of range.
                byte[] txPacket = new byte[4 + 15 + (int)txMsg.Dlc];   //送信バッファ
                uint numOfBytesWrite = 0;

                //送信BOXNoチェック
                if (txBoxNo < 0 || CAN_SEND_BOX_NUM <= txBoxNo)
                {
                    return CL_RETURN.PARAMETER_ERROR;
                }
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_SEND;
                txPacket[4] = (byte)chNo;
                txPacket[5] = 1;                 //0:単発送信， 1:周期送信設定
                txPacket[6] = (byte)txBoxNo;
                GFuncs.UInt32ToByte(time, txPacket, 7);
                txPacket[11] = (byte)txMsg.CanType;
                txPacket[12] = (byte)txMsg.Brs;
                txPacket[13] = (byte)txMsg.IdType;
                GFuncs.UInt32ToByte(txMsg.Id, txPacket, 14);
                txPacket[18] = Dlc2DlcNo(txMsg.Dlc);
                Array.Copy(txMsg.Data, 0, txPacket, 19, (int)txMsg.Dlc);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Starts continuous periodic sending of the enabled boxes on a channel, with no reply
        /// awaited.
        /// </summary>
        public CL_RETURN CanStartIntervalSend(CAN_CH chNo, bool[] txBoxNoEnable)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            if (this.IsCanStart == false)
            {
                return CL_RETURN.CAN_NOT_STARTED;
            }
            try
            {
                if (CanMode[(int)chNo] == CAN_MODE.SILENT) return CL_RETURN.CAN_MODE_SILENT;
                // 38 bytes with length field 35: command, channel, 30 enable flags at offsets 5 to
                // 34, a mode byte at 35 and a two-byte repeat count at 36.
                byte[] txPacket = new byte[4+ 34];   //送信バッファ
                uint numOfBytesWrite = 0;
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_CYC_START;
                txPacket[4] = (byte)chNo;   
                for (int i = 0; i < CAN_SEND_BOX_NUM; i++)
                {
                    // A shorter array leaves the remaining boxes disabled and entries past index
                    // 29 are ignored; a null array throws inside the try and gives OTHER_ERROR.
                    if(i < txBoxNoEnable.Length)
                    {
                        txPacket[5 + i] = txBoxNoEnable[i] ? (byte)1 : (byte)0;
                    }
                    else
                    {
                        txPacket[5 + i] = 0;
                    }
                }
                // Mode 0 with repeat count 0 is the non-schedule form of the same
                // CMD_CAN_CYC_START command.
                txPacket[35] = 0;
                GFuncs.UInt16ToByte(0, txPacket, 36);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Same packet as CanStartIntervalSend but with mode byte 1 and the caller's repeat count;
        /// completion shows up later through Can1ScheduleEnd or Can2ScheduleEnd.
        /// </summary>
        public CL_RETURN CanStartScheduleSend(CAN_CH chNo, bool[] txBoxNoEnable, ushort repeatCount)
        {
            // Cleared before any check, so the flag reads false even when this call returns an
            // error and nothing was started.
            this.CanScheEnd[(int)chNo] = false;
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            if (this.IsCanStart == false)
            {
                return CL_RETURN.CAN_NOT_STARTED;
            }
            try
            {
                //CAN Mode チェック
                if (CanMode[(int)chNo] == CAN_MODE.SILENT) return CL_RETURN.CAN_MODE_SILENT;
                byte[] txPacket = new byte[4 + 34];   //送信バッファ
                uint numOfBytesWrite = 0;

                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_CYC_START;
                txPacket[4] = (byte)chNo;

                for (int i = 0; i < CAN_SEND_BOX_NUM; i++)
                {
                    if (i < txBoxNoEnable.Length)
                    {
                        txPacket[5 + i] = txBoxNoEnable[i] ? (byte)1 : (byte)0;
                    }
                    else
                    {
                        txPacket[5 + i] = 0;
                    }
                }
                txPacket[35] = 1;
                GFuncs.UInt16ToByte(repeatCount, txPacket, 36);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }
        }

        /// <summary>
        /// Stops periodic or schedule sending on a channel; it does not require CAN to be started
        /// and does not wait for a reply.
        /// </summary>
        public CL_RETURN CanStopSend(CAN_CH chNo)
        {
            this.FsOtherErrorMsg = "";
            if (IsOpen == false)
            {
                return CL_RETURN.DEVICE_NOT_OPENED;
            }
            try
            {
                byte[] txPacket = new byte[4 + 1];   //送信バッファ
                uint numOfBytesWrite = 0;
                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = CMD_CAN_CYC_STOP;
                txPacket[4] = (byte)chNo;

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return CL_RETURN.DEVICE_WRITE_ERROR;
                }
                return CL_RETURN.OK;
            }
            catch (Exception ex)
            {
                this.FsOtherErrorMsg = ex.Message;
                return CL_RETURN.OTHER_ERROR;
            }

        }

        /// <summary>
        /// Moves up to count messages from the queue into the caller's list, which is cleared
        /// first, and returns how many were moved.
        /// </summary>
        public int CanGetMessage(ref List<CAN_RX_MSG> lstRxMsg, int count)
        {
            lstRxMsg.Clear();
            lock (FlockObject)
            {
                // Takes the smaller of count and the queue size, never below zero: count 100 with
                // 40 queued moves 40, and a negative count moves none.
                int getMaxCount = Math.Max(0, count > FqueCanRxMsg.Count ? FqueCanRxMsg.Count : count);
                for (int i = 0; i < getMaxCount; i++)
                {
                    lstRxMsg.Add(FqueCanRxMsg.Dequeue());
                }
                return getMaxCount;
            }
        }

        /// <summary>
        /// Sends the test-start command as a bare 4-byte packet and returns whether the write
        /// succeeded; nothing is read back, and the Obsolete attribute gives callers a compiler
        /// warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("社内デバッグ専用。通常使用禁止。")]
        public bool CanDebugSendStart()
        {
            byte[] txPacket = new byte[4];   //送信バッファ
            uint numOfBytesWrite = 0;
            //送信パケット構築
            txPacket[0] = START_DELIMITER;
            txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
            txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
            txPacket[3] = CMD_CAN_TEST_START;
            //パケット送信
            if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counterpart of CanDebugSendStart with the test-stop command; same packet shape and the
        /// same return rule.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("社内デバッグ専用。通常使用禁止。")]
        public bool CanDebugSendStop()
        {
            byte[] txPacket = new byte[4];   //送信バッファ
            uint numOfBytesWrite = 0;
            //送信パケット構築
            txPacket[0] = START_DELIMITER;
            txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
            txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
            txPacket[3] = CMD_CAN_TEST_STOP;
            //パケット送信
            if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
            {
                return false;
            }
            return true;
        }

    }
}
