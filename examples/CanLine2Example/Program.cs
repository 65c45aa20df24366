/*
 * Runs a minimal session with a CanLine-2 from the console. It opens the device and prints its
 * firmware version, gives both channels the same configuration and starts them. It then sends one
 * 8-byte frame with ID 0x123 on CAN1, waits, prints every message received, and stops and closes.
 * The exit code is 1 only when Open fails.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CanLine2_NET;

namespace CanLine2Example
{
    class Program
    {
        static int Main()
        {
            CLN2 cln2 = new CLN2();
            CLN2.CL_RETURN ret = cln2.Open();
            if (ret != CLN2.CL_RETURN.OK)
            {
                Console.WriteLine("Open: " + ret);
                return 1;
            }
            string version = "";
            cln2.GetFirmVersion(ref version);
            Console.WriteLine("Firmware version: " + version);

            CLN2.CAN_CONFIG config = new CLN2.CAN_CONFIG
            {
                Terminator = CLN2.CAN_TERM.ON,
                Mode = CLN2.CAN_MODE.NORMAL,
                BaudRate1 = CLN2.CAN_RATE1._500K,
                SamplePoint1 = CLN2.CAN_SP._80Per,
                BaudRate2 = CLN2.CAN_RATE2._2M,
                SamplePoint2 = CLN2.CAN_SP._80Per
            };
            // The results of configuring, starting and stopping are not checked; only Open stops
            // the run on failure.
            cln2.CanSetConfig(CLN2.CAN_CH.CH1, config);
            cln2.CanSetConfig(CLN2.CAN_CH.CH2, config);
            cln2.CanStart(CLN2.CAN_CH_EX.ALL);

            CLN2.CAN_TX_MSG tx = new CLN2.CAN_TX_MSG { Id = 0x123, Dlc = CLN2.CAN_DLC.byte8 };
            for (int i = 0; i < 8; i++) tx.Data[i] = (byte)(i + 1);
            Console.WriteLine("Send on CAN1: " + cln2.CanSingleSend(CLN2.CAN_CH.CH1, tx));
            // The wait gives the frame, and anything that comes back, time to arrive before the
            // receive queue is read.
            Thread.Sleep(200);

            List<CLN2.CAN_RX_MSG> msgs = new List<CLN2.CAN_RX_MSG>();
            // Asks for exactly as many messages as CanRxMsgCount reports at this moment.
            cln2.CanGetMessage(ref msgs, cln2.CanRxMsgCount);
            foreach (CLN2.CAN_RX_MSG m in msgs)
            {
                // Only the first Dlc bytes of Data are printed, as space-separated hex.
                Console.WriteLine("{0,10:F4} {1,-13} {2} {3:X3} [{4}] {5}", m.TimeStamp / 10000.0, m.Type, m.IdType, m.Id,
                    (int)m.Dlc, BitConverter.ToString(m.Data, 0, (int)m.Dlc).Replace('-', ' '));
            }
            cln2.CanStop(CLN2.CAN_CH_EX.ALL);
            cln2.Close();
            return 0;
        }
    }
}
