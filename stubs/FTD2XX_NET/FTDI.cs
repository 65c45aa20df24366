// Stand-in for the FTDI D2XX .NET wrapper (FTD2XX_NET) and for the CanLine-2 devices behind it.
// The real driver and device are not available here. This file holds only the members that
// CanLine2_NET.CLN2 and CanLine2Pc.CanLineCtrl call, and simulates the devices in the process:
// - CANLINE2_STUB_SERIALS: comma-separated serial numbers of the attached devices
//   (unset: one device, "CL200001");
// - CANLINE2_STUB_FIRMWARE_OUT: file that a finished firmware update writes its image to.
// Device commands (0x7E, 2-byte little-endian length, command byte, payload):
//   0x00 version, 0x01/0x02 CAN start/stop, 0x03 ID filter, 0x04 config, 0x05 send / send box,
//   0x06/0x07 interval or schedule send start/stop, 0xFA/0xFB test start/stop (accepted),
//   0x10 firmware update start, 0x11 erase, 0x12 write block (2-byte length, data), 0x13 end.
// Both channels are wired to one bus; timestamps are in units of 100 us since the last reset.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_OTHER_ERROR = 18
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        static readonly List<Device> FDevices = new List<Device>();
        Device FDev;

        static List<Device> Devices
        {
            get
            {
                lock (FDevices)
                {
                    string env = Environment.GetEnvironmentVariable("CANLINE2_STUB_SERIALS");
                    string[] serials = string.IsNullOrWhiteSpace(env) ? new[] { "CL200001" }
                        : env.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    FDevices.RemoveAll(d => !d.Opened && !serials.Contains(d.Serial));
                    foreach (string s in serials)
                    {
                        if (!FDevices.Any(d => d.Serial == s)) FDevices.Add(new Device(s));
                    }
                    return FDevices.Where(d => serials.Contains(d.Serial)).ToList();
                }
            }
        }

        public bool IsOpen { get { return FDev != null; } }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)Devices.Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            List<Device> devs = Devices;
            if (devicelist.Length < devs.Count) return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < devs.Count; i++)
            {
                devicelist[i] = new FT_DEVICE_INFO_NODE { SerialNumber = devs[i].Serial, Description = "CanLine-2" };
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            List<Device> devs = Devices;
            return index < devs.Count ? OpenDevice(devs[(int)index]) : FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            Device dev = Devices.FirstOrDefault(d => d.Serial == serialnumber);
            return dev == null ? FT_STATUS.FT_DEVICE_NOT_FOUND : OpenDevice(dev);
        }

        FT_STATUS OpenDevice(Device dev)
        {
            if (FDev != null) return FT_STATUS.FT_OTHER_ERROR;
            lock (dev)
            {
                if (dev.Opened) return FT_STATUS.FT_DEVICE_NOT_OPENED;
                dev.Opened = true;
            }
            FDev = dev;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev) { FDev.Opened = false; }
            FDev = null;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS ResetDevice()
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev) { FDev.Reset(); }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// The rate is ignored and only the handle is checked, unlike FTD2XX_NET, which sets the
        /// baud rate of the chip.
        /// </summary>
        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            return FDev == null ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Both timeouts are ignored; Read below never waits, so the stub has nothing to time out.
        /// </summary>
        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            return FDev == null ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        //1: RX, 2: TX
        public FT_STATUS Purge(uint purgemask)
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev)
            {
                FDev.Poll();
                if ((purgemask & 1) != 0) FDev.RxBuf.Clear();
                if ((purgemask & 2) != 0) FDev.TxBuf.Clear();
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev)
            {
                FDev.Poll();
                RxQueue = (uint)FDev.RxBuf.Count;
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Returns at once with whatever is buffered, up to the requested count and the buffer
        /// length. The real Read waits until the requested bytes arrive or the read timeout runs
        /// out.
        /// </summary>
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev)
            {
                FDev.Poll();
                numBytesRead = (uint)Math.Min(Math.Min(numBytesToRead, (uint)dataBuffer.Length), FDev.RxBuf.Count);
                FDev.RxBuf.CopyTo(0, dataBuffer, 0, (int)numBytesRead);
                FDev.RxBuf.RemoveRange(0, (int)numBytesRead);
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// The simulated device handles complete command packets inside this call, so any reply is
        /// already in the receive buffer when Write returns. With real hardware the reply arrives
        /// later.
        /// </summary>
        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (FDev == null) return FT_STATUS.FT_INVALID_HANDLE;
            lock (FDev)
            {
                FDev.Poll();
                FDev.TxBuf.AddRange(dataBuffer.Take(numBytesToWrite));
                FDev.Process();
            }
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        class Filter
        {
            public byte IdType;
            public uint From, To;
        }

        class Box
        {
            public uint Interval;
            public uint Head;
            public byte DlcNo;
            public byte[] Data;
        }

        // One simulated CanLine-2; every member is used under lock (this).
        class Device
        {
            static readonly int[] DlcBytes = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 12, 16, 20, 24, 32, 48, 64 };

            public readonly string Serial;
            public bool Opened;
            public readonly List<byte> RxBuf = new List<byte>();
            public readonly List<byte> TxBuf = new List<byte>();
            readonly Stopwatch Clock = new Stopwatch();
            readonly bool[] Started = new bool[2];
            readonly bool[] Silent = new bool[2];
            readonly Filter[,] Filters = new Filter[2, 10];
            readonly Box[,] Boxes = new Box[2, 30];
            // The frames still to go out on each channel, as (due time in 100 us, box number, -1
            // for the end of a schedule); periodic boxes put themselves back in, a schedule holds
            // its whole run. A box loaded again meanwhile goes out with its new frame.
            readonly List<KeyValuePair<long, int>>[] Pending = { new List<KeyValuePair<long, int>>(), new List<KeyValuePair<long, int>>() };
            readonly bool[] Schedule = new bool[2];
            bool Updating;
            readonly MemoryStream Firmware = new MemoryStream();

            public Device(string serial)
            {
                Serial = serial;
                Reset();
            }

            public void Reset()
            {
                RxBuf.Clear();
                TxBuf.Clear();
                Array.Clear(Started, 0, 2);
                Array.Clear(Silent, 0, 2);
                Array.Clear(Filters, 0, Filters.Length);
                Array.Clear(Boxes, 0, Boxes.Length);
                StopSend(0);
                StopSend(1);
                Clock.Restart();
            }

            long Now { get { return Clock.ElapsedTicks * 10000 / Stopwatch.Frequency; } }

            void StopSend(int ch)
            {
                Pending[ch].Clear();
                Schedule[ch] = false;
            }

            // Sends the periodic and scheduled frames whose time has come.
            public void Poll()
            {
                long now = Now;
                for (int ch = 0; ch < 2; ch++)
                {
                    List<KeyValuePair<long, int>> pend = Pending[ch];
                    while (pend.Count > 0)
                    {
                        int next = 0;
                        if (!Schedule[ch])
                        {
                            for (int i = 1; i < pend.Count; i++)
                            {
                                if (pend[i].Key < pend[next].Key) next = i;
                            }
                        }
                        KeyValuePair<long, int> item = pend[next];
                        if (now < item.Key) break;
                        pend.RemoveAt(next);
                        if (item.Value < 0)
                        {
                            //スケジュール終了
                            Schedule[ch] = false;
                            Status(item.Key, ch, 4);
                            continue;
                        }
                        Box box = Boxes[ch, item.Value];
                        Transmit(item.Key, ch, box.Head, box.DlcNo, box.Data);
                        if (!Schedule[ch])
                        {
                            pend.Add(new KeyValuePair<long, int>(item.Key + Math.Max(1, box.Interval) * 10, item.Value));
                        }
                    }
                }
            }

            void Status(long time, int ch, byte state)
            {
                byte[] packet = new byte[11];
                packet[0] = 0xFF;
                BitConverter.GetBytes((uint)time).CopyTo(packet, 1);
                packet[5] = (byte)ch;
                packet[6] = state;
                packet[10] = 11;
                RxBuf.Add(11);
                RxBuf.AddRange(packet);
            }

            void Frame(byte type, long time, uint head, byte dlcNo, byte[] data)
            {
                int n = DlcBytes[dlcNo & 0xF];
                byte[] packet = new byte[11 + n];
                packet[0] = type;
                BitConverter.GetBytes((uint)time).CopyTo(packet, 1);
                BitConverter.GetBytes(head).CopyTo(packet, 5);
                packet[9] = dlcNo;
                Array.Copy(data, 0, packet, 10, Math.Min(n, data.Length));
                packet[packet.Length - 1] = (byte)packet.Length;
                RxBuf.Add((byte)packet.Length);
                RxBuf.AddRange(packet);
            }

            // Puts a frame on the bus from channel ch: it comes back as sent on ch and is received
            // by the other channel when that one is started and its filters let it through.
            void Transmit(long time, int ch, uint head, byte dlcNo, byte[] data)
            {
                if (!Started[ch] || Silent[ch]) return;
                Frame(ch == 0 ? (byte)0xF1 : (byte)0xF4, time, head, dlcNo, data);
                int other = 1 - ch;
                if (Started[other] && Passes(other, head))
                {
                    Frame(other == 0 ? (byte)0xF0 : (byte)0xF3, time, head, dlcNo, data);
                }
            }

            bool Passes(int ch, uint head)
            {
                uint id = head & 0x1FFFFFFF;
                byte idType = (head & 0x80000000) == 0 ? (byte)0 : (byte)1;
                bool any = false;
                for (int i = 0; i < 10; i++)
                {
                    Filter f = Filters[ch, i];
                    if (f == null) continue;
                    any = true;
                    if (f.IdType == idType && f.From <= id && id <= f.To) return true;
                }
                return !any;
            }

            void Reply(byte cmd, byte result)
            {
                RxBuf.AddRange(new byte[] { 0x7E, 2, 0, cmd, result });
            }

            IEnumerable<int> Channels(byte ch)
            {
                return ch == 255 ? new[] { 0, 1 } : ch < 2 ? new[] { (int)ch } : new int[0];
            }

            // Takes every whole command packet written so far.
            public void Process()
            {
                while (TxBuf.Count >= 4)
                {
                    int start = TxBuf.IndexOf(0x7E);
                    if (start < 0) { TxBuf.Clear(); return; }
                    TxBuf.RemoveRange(0, start);
                    if (TxBuf.Count < 3) return;
                    int len = TxBuf[1] | (TxBuf[2] << 8);
                    if (TxBuf.Count < 3 + len) return;
                    byte[] p = TxBuf.GetRange(0, 3 + len).ToArray();
                    TxBuf.RemoveRange(0, 3 + len);
                    if (len > 0) Command(p);
                }
            }

            void Command(byte[] p)
            {
                long now = Now;
                switch (p[3])
                {
                    case 0x00:
                        RxBuf.AddRange(new byte[] { 0x7E, 8, 0, 0, 0, 1, 2, 3, 1, 0, 0 });
                        break;
                    case 0x01:
                    case 0x02:
                        foreach (int ch in Channels(p[4]))
                        {
                            Started[ch] = p[3] == 0x01;
                            if (!Started[ch]) StopSend(ch);
                        }
                        break;
                    case 0x03:
                        if (p[4] < 2 && p[5] < 10)
                        {
                            Filters[p[4], p[5]] = p[6] == 0 ? null : new Filter
                            {
                                IdType = p[7],
                                From = BitConverter.ToUInt32(p, 8),
                                To = BitConverter.ToUInt32(p, 12)
                            };
                        }
                        Reply(0x03, p[4] < 2 && p[5] < 10 ? (byte)0 : (byte)1);
                        break;
                    case 0x04:
                        if (p[4] < 2) Silent[p[4]] = p[6] == 0;
                        Reply(0x04, p[4] < 2 ? (byte)0 : (byte)1);
                        break;
                    case 0x05:
                        {
                            if (p[4] > 1) break;
                            Box box = new Box
                            {
                                Interval = BitConverter.ToUInt32(p, 7),
                                Head = BitConverter.ToUInt32(p, 14) & 0x1FFFFFFF
                                    | (p[12] != 0 ? 0x20000000u : 0) | (p[11] != 0 ? 0x40000000u : 0) | (p[13] != 0 ? 0x80000000u : 0),
                                DlcNo = p[18],
                                Data = p.Skip(19).ToArray()
                            };
                            if (p[5] == 0) Transmit(now, p[4], box.Head, box.DlcNo, box.Data);
                            else if (p[6] < 30) Boxes[p[4], p[6]] = box;
                        }
                        break;
                    case 0x06:
                        {
                            if (p[4] > 1) break;
                            int ch = p[4];
                            StopSend(ch);
                            Schedule[ch] = p[35] == 1;
                            int repeat = Schedule[ch] ? BitConverter.ToUInt16(p, 36) : 1;
                            long t = now;
                            for (int r = 0; r < repeat; r++)
                            {
                                for (int i = 0; i < 30; i++)
                                {
                                    Box box = Boxes[ch, i];
                                    if (p[5 + i] == 0 || box == null) continue;
                                    Pending[ch].Add(new KeyValuePair<long, int>(t, i));
                                    if (Schedule[ch]) t += box.Interval * 10;
                                }
                            }
                            if (Schedule[ch]) Pending[ch].Add(new KeyValuePair<long, int>(t, -1));
                        }
                        break;
                    case 0x07:
                        foreach (int ch in Channels(p[4])) StopSend(ch);
                        break;
                    case 0x10:
                        Updating = true;
                        Reply(0x10, 0);
                        break;
                    case 0x11:
                        Firmware.SetLength(0);
                        Reply(0x11, Updating ? (byte)0 : (byte)1);
                        break;
                    case 0x12:
                        {
                            int n = p.Length >= 6 ? BitConverter.ToUInt16(p, 4) : -1;
                            bool ok = Updating && n >= 0 && n <= 512 && p.Length == 6 + n;
                            if (ok) Firmware.Write(p, 6, n);
                            Reply(0x12, ok ? (byte)0 : (byte)1);
                        }
                        break;
                    case 0x13:
                        {
                            string file = Environment.GetEnvironmentVariable("CANLINE2_STUB_FIRMWARE_OUT");
                            if (Updating && !string.IsNullOrEmpty(file)) File.WriteAllBytes(file, Firmware.ToArray());
                            Reply(0x13, Updating ? (byte)0 : (byte)1);
                            Updating = false;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
