using System;
using System.Diagnostics;
using System.Threading;
using FTD2XX_NET;

namespace CanLine2Pc
{
    /// <summary>
    /// Device control for the firmware update. It opens the CanLine-2 the way CLN2 does, but
    /// without the receive thread: each command is sent and its reply awaited here. Commands and
    /// replies use CLN2's framing (0x7E, 2-byte little-endian length, command, payload).
    /// </summary>
    public class CanLineCtrl
    {
        private const byte START_DELIMITER = 0x7E;       //スタートデリミタ
        private const long TIME_OUT = 3000;              //応答確認タイムアウト[ms]

        private const byte CMD_READ_VER = 0x00;          //ファームバージョン取得
        private const byte CMD_UPDATE_START = 0x10;      //ファーム更新開始
        private const byte CMD_FLASH_ERASE = 0x11;       //フラッシュ初期化
        private const byte CMD_FLASH_WRITE = 0x12;       //ファーム書込み
        private const byte CMD_UPDATE_END = 0x13;        //ファーム更新完了

        //メンバ変数
        private FTDI Fftdi = new FTDI();

        // 最初の"CanLine-2"をオープン
        public bool clOpen()
        {
            try
            {
                //USB全検出し製品IDが"CanLine-2"かどうかながめる
                uint listCnt = 0;
                if (Fftdi.GetNumberOfDevices(ref listCnt) != FTDI.FT_STATUS.FT_OK) return false;
                FTDI.FT_DEVICE_INFO_NODE[] flist = new FTDI.FT_DEVICE_INFO_NODE[listCnt];
                if (Fftdi.GetDeviceList(flist) != FTDI.FT_STATUS.FT_OK) return false;
                for (int i = 0; i < listCnt; i++)
                {
                    if (flist[i].Description == "CanLine-2")
                    {
                        if (Fftdi.OpenByIndex((uint)i) != FTDI.FT_STATUS.FT_OK) return false;
                        Setup();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 製品ID（シリアル番号）を指定してオープン
        public bool clOpenEx(string productId)
        {
            try
            {
                if (Fftdi.OpenBySerialNumber(productId) != FTDI.FT_STATUS.FT_OK) return false;
                Setup();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // オープン後の初期設定（CLN2と同じ）
        private void Setup()
        {
            Fftdi.ResetDevice();
            Fftdi.SetBaudRate(8000000);
            Fftdi.SetTimeouts(1000, 1000);
            Fftdi.Purge(3); //RX/TX-Buf．PurgeComPortと同じ
        }

        // クローズ（オープンしていなければ何もしない）
        public bool clClose()
        {
            if (!Fftdi.IsOpen) return true;
            return Fftdi.Close() == FTDI.FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Reads the versions with CLN2's command 0x00: the application version is at bytes 5-7
        /// of the 11-byte reply and the boot version at bytes 8-10.
        /// </summary>
        public bool ReadVersion(ref byte[] appVer, ref byte[] bootVer)
        {
            byte[] rxPacket = new byte[11];
            if (!Command(CMD_READ_VER, new byte[0], rxPacket)) return false;
            //リザルトコード
            if (rxPacket[3] != 0x0) return false;
            //チェックサム
            if (rxPacket[4] != 0x0) return false;
            Array.Copy(rxPacket, 5, appVer, 0, 3);
            Array.Copy(rxPacket, 8, bootVer, 0, 3);
            return true;
        }

        // ファーム更新開始
        public bool StartUpdate()
        {
            return Command(CMD_UPDATE_START, new byte[0]);
        }

        // フラッシュ初期化
        public bool EraseFirm()
        {
            return Command(CMD_FLASH_ERASE, new byte[0]);
        }

        // ファーム書込み（1ブロック最大512バイト、dataの先頭length分）
        public bool WriteFirm(ushort length, ref byte[] data)
        {
            byte[] payload = new byte[2 + length];
            payload[0] = (byte)(0xFF & length);
            payload[1] = (byte)(0xFF & (length >> 8));
            Array.Copy(data, 0, payload, 2, length);
            return Command(CMD_FLASH_WRITE, payload);
        }

        // ファーム更新完了
        public bool EndUpdate()
        {
            return Command(CMD_UPDATE_END, new byte[0]);
        }

        // 応答 7E 02 00 <cmd> <result> のコマンド
        private bool Command(byte cmd, byte[] payload)
        {
            byte[] rxPacket = new byte[4 + 1];
            if (!Command(cmd, payload, rxPacket)) return false;
            //コマンドコード
            if (rxPacket[3] != cmd) return false;
            //リザルトコード
            if (rxPacket[4] != 0x0) return false;
            return true;
        }

        /// <summary>
        /// Sends one command packet and waits up to TIME_OUT ms for a reply of rxPacket's size,
        /// then checks its delimiter and length as CLN2 does.
        /// </summary>
        private bool Command(byte cmd, byte[] payload, byte[] rxPacket)
        {
            try
            {
                byte[] txPacket = new byte[4 + payload.Length];   //送信バッファ
                uint numOfBytesWrite = 0;

                //送信パケット構築
                txPacket[0] = START_DELIMITER;
                txPacket[1] = (byte)(0xFF & (txPacket.Length - 3));
                txPacket[2] = (byte)(0xFF & ((txPacket.Length - 3) >> 8));
                txPacket[3] = cmd;
                Array.Copy(payload, 0, txPacket, 4, payload.Length);

                //Purge
                Fftdi.Purge(3);

                //パケット送信
                if (Fftdi.Write(txPacket, txPacket.Length, ref numOfBytesWrite) != FTDI.FT_STATUS.FT_OK)
                {
                    return false;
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
                        if (rxPacket[0] != START_DELIMITER) return false;
                        //メッセージ長
                        if (BitConverter.ToUInt16(rxPacket, 1) != (rxPacket.Length - 3)) return false;
                        return true;
                    }
                    //応答メッセージ未受信の場合
                    if (TIME_OUT <= stpw.ElapsedMilliseconds)
                    {
                        return false;  //タイムアウト
                    }
                    Thread.Sleep(1);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
