/*
 * Tests the CLN2 class directly: opening by default or by product ID, reading the firmware
 * version, starting channels, single, interval and schedule sends, ID filters, and the codes
 * returned on misuse. Each frame sent shows up in the received list twice, once as SENT on the
 * sending channel and once as RECEIVED on the other, as if both channels shared one bus. Receive
 * collects these by polling CanRxMsgCount. One CLN2 per test is closed in Dispose, which also
 * restores CANLINE2_STUB_SERIALS, changed only by the first test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CanLine2_NET;
using Xunit;
using static CanLine2_NET.CLN2;

namespace CanLine2.Tests
{
    public class LibraryTests : IDisposable
    {
        readonly CLN2 FCln2 = new CLN2();
        readonly string FSerials = Environment.GetEnvironmentVariable("CANLINE2_STUB_SERIALS");

        public void Dispose()
        {
            FCln2.Close();
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", FSerials);
        }

        /// <summary>
        /// Both channels get these same settings, with terminator on and 80% sample points. Only
        /// the mode varies.
        /// </summary>
        static CAN_CONFIG Config(CAN_MODE mode)
        {
            return new CAN_CONFIG { Terminator = CAN_TERM.ON, Mode = mode, BaudRate1 = CAN_RATE1._500K, SamplePoint1 = CAN_SP._80Per, BaudRate2 = CAN_RATE2._2M, SamplePoint2 = CAN_SP._80Per };
        }

        /// <summary>
        /// Fills the first bytes with 1, 2, 3 and so on, running the loop (int)dlc times. For byte8
        /// that gives 1 to 8, which is checked after receipt. BRS is on only for FD frames.
        /// </summary>
        static CAN_TX_MSG Msg(uint id, CAN_DLC dlc, CAN_TYPE type = CAN_TYPE.CLASSIC_CAN)
        {
            CAN_TX_MSG msg = new CAN_TX_MSG { Id = id, Dlc = dlc, CanType = type, Brs = type == CAN_TYPE.FD_CAN ? CAN_BRS.ON : CAN_BRS.OFF };
            for (int i = 0; i < (int)dlc; i++) msg.Data[i] = (byte)(i + 1);
            return msg;
        }

        // Opens the device with both channels configured (NORMAL unless given) and started.
        void Start(CAN_MODE mode = CAN_MODE.NORMAL)
        {
            Assert.Equal(CL_RETURN.OK, FCln2.Open());
            Assert.Equal(CL_RETURN.OK, FCln2.CanSetConfig(CAN_CH.CH1, Config(mode)));
            Assert.Equal(CL_RETURN.OK, FCln2.CanSetConfig(CAN_CH.CH2, Config(mode)));
            Assert.Equal(CL_RETURN.OK, FCln2.CanStart(CAN_CH_EX.ALL));
        }

        /// <summary>
        /// Waits up to timeoutMs for count messages, then 20 ms more so late ones arrive too. It
        /// then takes every queued message, not just count. With count 0 it only waits the short
        /// pause and drains the queue, which the interval test relies on.
        /// </summary>
        List<CAN_RX_MSG> Receive(int count, int timeoutMs = 2000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (FCln2.CanRxMsgCount < count && sw.ElapsedMilliseconds < timeoutMs) Thread.Sleep(5);
            Thread.Sleep(20);
            List<CAN_RX_MSG> msgs = new List<CAN_RX_MSG>();
            FCln2.CanGetMessage(ref msgs, FCln2.CanRxMsgCount);
            return msgs;
        }

        [Fact]
        public void OpenOpenExAndProductIdsFindTheDevices()
        {
            // The serial list decides which product IDs are reported, in the same order.
            Environment.SetEnvironmentVariable("CANLINE2_STUB_SERIALS", "CL2A,CL2B");
            List<string> ids = new List<string>();
            Assert.Equal(CL_RETURN.OK, FCln2.GetProductIdList(ref ids));
            Assert.Equal(new[] { "CL2A", "CL2B" }, ids);

            Assert.Equal(CL_RETURN.OK, FCln2.OpenEx("CL2B"));
            Assert.True(FCln2.IsOpen);
            CLN2 other = new CLN2();
            // A device already opened by one CLN2 cannot be opened by ID from another, yet Open
            // still succeeds while another device is free.
            Assert.Equal(CL_RETURN.DEVICE_NOT_FOUND, other.OpenEx("CL2B"));
            Assert.Equal(CL_RETURN.OK, other.Open());
            other.Close();
            Assert.Equal(CL_RETURN.OK, FCln2.Close());
            Assert.False(FCln2.IsOpen);
        }

        [Fact]
        public void GetFirmVersionReadsTheApplicationVersion()
        {
            Assert.Equal(CL_RETURN.OK, FCln2.Open());
            string version = "";
            Assert.Equal(CL_RETURN.OK, FCln2.GetFirmVersion(ref version));
            Assert.Matches(@"^\d+\.\d+\.\d+$", version);

            // While CAN runs the receive thread reads the device: the request is refused, and a
            // frame sent just before it still arrives.
            FCln2.CanSetConfig(CAN_CH.CH1, Config(CAN_MODE.NORMAL));
            FCln2.CanSetConfig(CAN_CH.CH2, Config(CAN_MODE.NORMAL));
            FCln2.CanStart(CAN_CH_EX.ALL);
            FCln2.CanSingleSend(CAN_CH.CH1, Msg(0x123, CAN_DLC.byte1));
            Assert.Equal(CL_RETURN.CAN_STARTED, FCln2.GetFirmVersion(ref version));
            // Both entries of the one frame arrive: the sent one and the received one.
            Assert.Equal(2, Receive(2).Count);
        }

        [Fact]
        public void StartedChannelsCarryFramesAndBusStatus()
        {
            Start();
            // Started channels report BUSON.
            Assert.Equal(CAN_STATUS.BUSON, FCln2.Can1Status);
            Assert.Equal(CAN_STATUS.BUSON, FCln2.Can2Status);
            Assert.Equal(CL_RETURN.OK, FCln2.CanSingleSend(CAN_CH.CH2, Msg(0x1ABCDEF, CAN_DLC.byte3)));
            List<CAN_RX_MSG> msgs = Receive(2);
            // The sent entry comes before the received one, and both carry the same ID, which is
            // beyond the 11-bit range.
            Assert.Equal(new[] { CAN_RX_MSG_TYPE.CAN2_SENT, CAN_RX_MSG_TYPE.CAN1_RECEIVED }, msgs.Select(m => m.Type).ToArray());
            Assert.All(msgs, m => Assert.Equal(0x1ABCDEFu, m.Id));

            Assert.Equal(CL_RETURN.OK, FCln2.CanStop(CAN_CH_EX.ALL));
            // After CanStop the status is BUSOFF and sends return CAN_NOT_STARTED.
            Assert.Equal(CAN_STATUS.BUSOFF, FCln2.Can1Status);
            Assert.Equal(CL_RETURN.CAN_NOT_STARTED, FCln2.CanSingleSend(CAN_CH.CH1, Msg(1, CAN_DLC.byte0)));
        }

        [Fact]
        public void SingleSendCarriesClassicAndFdFrames()
        {
            Start();
            FCln2.CanSingleSend(CAN_CH.CH1, Msg(0x123, CAN_DLC.byte8));
            CAN_TX_MSG fd = Msg(0x18DAF110, CAN_DLC.byte64, CAN_TYPE.FD_CAN);
            fd.IdType = CAN_ID_TYPE.EXT;
            FCln2.CanSingleSend(CAN_CH.CH1, fd);
            // Four entries in all. Only CH2's received ones are kept, in send order.
            List<CAN_RX_MSG> rx = Receive(4).Where(m => m.Type == CAN_RX_MSG_TYPE.CAN2_RECEIVED).ToList();
            Assert.Equal(2, rx.Count);
            Assert.Equal(CAN_TYPE.CLASSIC_CAN, rx[0].CanType);
            Assert.Equal(CAN_DLC.byte8, rx[0].Dlc);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, rx[0].Data.Take(8));
            Assert.Equal(CAN_TYPE.FD_CAN, rx[1].CanType);
            Assert.Equal(CAN_BRS.ON, rx[1].Brs);
            Assert.Equal(CAN_ID_TYPE.EXT, rx[1].IdType);
            Assert.Equal(0x18DAF110u, rx[1].Id);
            Assert.Equal(CAN_DLC.byte64, rx[1].Dlc);
            // All data bytes of the FD frame arrive unchanged.
            Assert.Equal(fd.Data, rx[1].Data);
        }

        [Fact]
        public void IdFilterKeepsOtherIdsFromTheOtherChannel()
        {
            Assert.Equal(CL_RETURN.OK, FCln2.Open());
            // Set before the start, on CH2 slot 9, for standard IDs 0x100 to 0x1FF. 0x200 is
            // outside the range and is dropped. 0x1FF is the inclusive upper bound and passes. CH1
            // still lists both frames as sent, three entries in all.
            Assert.Equal(CL_RETURN.OK, FCln2.CanSetIdFilter(CAN_CH.CH2, new CAN_ID_FILTER { FilterNo = 9, IdType = CAN_ID_TYPE.STD, FromID = 0x100, ToID = 0x1FF }));
            FCln2.CanSetConfig(CAN_CH.CH1, Config(CAN_MODE.NORMAL));
            FCln2.CanStart(CAN_CH_EX.ALL);
            FCln2.CanSingleSend(CAN_CH.CH1, Msg(0x200, CAN_DLC.byte1));
            FCln2.CanSingleSend(CAN_CH.CH1, Msg(0x1FF, CAN_DLC.byte1));
            List<CAN_RX_MSG> msgs = Receive(3);
            Assert.Equal(new uint[] { 0x1FF }, msgs.Where(m => m.Type == CAN_RX_MSG_TYPE.CAN2_RECEIVED).Select(m => m.Id));
            Assert.Equal(2, msgs.Count(m => m.Type == CAN_RX_MSG_TYPE.CAN1_SENT));
        }

        [Fact]
        public void IntervalSendRepeatsEachBoxUntilStopped()
        {
            Start();
            Assert.Equal(CL_RETURN.OK, FCln2.CanSetSendBox(CAN_CH.CH1, 0, Msg(0x10, CAN_DLC.byte1), 20));
            Assert.Equal(CL_RETURN.OK, FCln2.CanSetSendBox(CAN_CH.CH1, 1, Msg(0x11, CAN_DLC.byte1), 20));
            // Only box 1 is enabled, so box 0's ID 0x10 must never go out.
            Assert.Equal(CL_RETURN.OK, FCln2.CanStartIntervalSend(CAN_CH.CH1, new[] { false, true }));
            Thread.Sleep(300);
            Assert.Equal(CL_RETURN.OK, FCln2.CanStopSend(CAN_CH.CH1));
            List<CAN_RX_MSG> sent = Receive(0).Where(m => m.Type == CAN_RX_MSG_TYPE.CAN1_SENT).ToList();
            // The wide range allows for timer jitter over the 300 ms.
            Assert.InRange(sent.Count, 5, 20);
            Assert.All(sent, m => Assert.Equal(0x11u, m.Id));
            // Box interval 20 gives a timestamp step of 200, plus or minus 1, so one interval unit
            // is 10 timestamp units.
            Assert.InRange(sent[1].TimeStamp - sent[0].TimeStamp, 199u, 201u);
            Thread.Sleep(100);
            // After CanStopSend and the drain above, no more frames arrive.
            Assert.Empty(Receive(0));
        }

        [Fact]
        public void ScheduleSendRunsTheRepeatCountThenEnds()
        {
            Start();
            FCln2.CanSetSendBox(CAN_CH.CH2, 0, Msg(0x20, CAN_DLC.byte2), 10);
            FCln2.CanSetSendBox(CAN_CH.CH2, 2, Msg(0x22, CAN_DLC.byte2), 30);
            // Boxes 0 and 2 run in turn for 3 rounds, giving 6 frames, each listed as sent and
            // received, which is why 12 entries are awaited. Box 1 is skipped even though it was
            // never set.
            Assert.Equal(CL_RETURN.OK, FCln2.CanStartScheduleSend(CAN_CH.CH2, new[] { true, false, true }, 3));
            Assert.False(FCln2.Can2ScheduleEnd);
            List<CAN_RX_MSG> msgs = Receive(12);
            Thread.Sleep(100);
            // Only CH2 ran a schedule, so only its end flag is set once the rounds are over.
            Assert.True(FCln2.Can2ScheduleEnd);
            Assert.False(FCln2.Can1ScheduleEnd);
            List<CAN_RX_MSG> rx = msgs.Where(m => m.Type == CAN_RX_MSG_TYPE.CAN1_RECEIVED).ToList();
            Assert.Equal(new uint[] { 0x20, 0x22, 0x20, 0x22, 0x20, 0x22 }, rx.Select(m => m.Id));
            // The gap after each frame follows that frame's own box time: 10 gives 100 and 30
            // gives 300.
            Assert.InRange(rx[1].TimeStamp - rx[0].TimeStamp, 99u, 101u);
            Assert.InRange(rx[2].TimeStamp - rx[1].TimeStamp, 299u, 301u);
        }

        [Fact]
        public void ErrorPathsReturnTheirCodes()
        {
            // Before Open every call returns DEVICE_NOT_OPENED, except OpenEx with an unknown
            // serial, which returns DEVICE_NOT_FOUND. CanGetMessage returns a count of 0 even for
            // a negative request.
            List<CAN_RX_MSG> none = new List<CAN_RX_MSG>();
            Assert.Equal(CL_RETURN.DEVICE_NOT_OPENED, FCln2.CanSetConfig(CAN_CH.CH1, Config(CAN_MODE.NORMAL)));
            Assert.Equal(CL_RETURN.DEVICE_NOT_OPENED, FCln2.CanStart(CAN_CH_EX.ALL));
            Assert.Equal(CL_RETURN.DEVICE_NOT_OPENED, FCln2.CanSetSendBox(CAN_CH.CH1, 0, Msg(1, CAN_DLC.byte0), 10));
            string version = null;
            Assert.Equal(CL_RETURN.DEVICE_NOT_OPENED, FCln2.GetFirmVersion(ref version));
            Assert.Equal(CL_RETURN.DEVICE_NOT_FOUND, FCln2.OpenEx("NO-SUCH-SERIAL"));
            Assert.Equal(0, FCln2.CanGetMessage(ref none, -5));

            Assert.Equal(CL_RETURN.OK, FCln2.Open());
            // Open but not started: both send starts return CAN_NOT_STARTED, even with an empty
            // box array.
            Assert.Equal(CL_RETURN.CAN_NOT_STARTED, FCln2.CanStartIntervalSend(CAN_CH.CH1, new bool[0]));
            Assert.Equal(CL_RETURN.CAN_NOT_STARTED, FCln2.CanStartScheduleSend(CAN_CH.CH1, new bool[0], 1));
            // Valid numbers run from 0 to one below CAN_ID_FILTER_NUM or CAN_SEND_BOX_NUM. These
            // limits and -1 give PARAMETER_ERROR.
            Assert.Equal(CL_RETURN.PARAMETER_ERROR, FCln2.CanSetIdFilter(CAN_CH.CH1, new CAN_ID_FILTER { FilterNo = CAN_ID_FILTER_NUM }));
            Assert.Equal(CL_RETURN.PARAMETER_ERROR, FCln2.CanSetSendBox(CAN_CH.CH1, CAN_SEND_BOX_NUM, Msg(1, CAN_DLC.byte0), 10));
            Assert.Equal(CL_RETURN.PARAMETER_ERROR, FCln2.CanSetSendBox(CAN_CH.CH1, -1, Msg(1, CAN_DLC.byte0), 10));

            FCln2.CanSetConfig(CAN_CH.CH1, Config(CAN_MODE.SILENT));
            FCln2.CanStart(CAN_CH_EX.ALL);
            // A started channel cannot be reconfigured, and in SILENT mode every kind of send
            // returns CAN_MODE_SILENT.
            Assert.Equal(CL_RETURN.CAN_STARTED, FCln2.CanSetConfig(CAN_CH.CH1, Config(CAN_MODE.NORMAL)));
            Assert.Equal(CL_RETURN.CAN_MODE_SILENT, FCln2.CanSingleSend(CAN_CH.CH1, Msg(1, CAN_DLC.byte0)));
            Assert.Equal(CL_RETURN.CAN_MODE_SILENT, FCln2.CanStartIntervalSend(CAN_CH.CH1, new bool[0]));
            Assert.Equal(CL_RETURN.CAN_MODE_SILENT, FCln2.CanStartScheduleSend(CAN_CH.CH1, new bool[0], 1));
        }
    }
}
