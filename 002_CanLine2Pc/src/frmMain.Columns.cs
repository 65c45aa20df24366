using CanLine2_NET;
using CanLine2Pc.Properties;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CanLine2Pc
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Column indexes of the traffic log table; each value must match the position of its
        /// column in the grid, so reordering columns means renumbering these.
        /// </summary>
        public class COLS1
        {
            public const int TIME = 0;    // "Time"
            public const int CH = 1;      // "CH"
            public const int DIR = 2;     // "Dir"
            public const int PROT = 3;    // "Protocol"
            public const int ID = 4;      // "ID"
            public const int DLC = 5;     // "DLC"
            public const int DATA = 6;    // "Data"
        }

        // Signal decoded for the monitor, the graphs or the log
        public class MON_LOG_SIGNAL
        {
            /// <summary>
            /// Channel the signal is read from (0 = CAN1, 1 = CAN2); with Sig.ID it picks the
            /// received frame to decode.
            /// </summary>
            public int CH;
            public CanLineProj.SIGNAL_INFO Sig = new CanLineProj.SIGNAL_INFO();
            /// <summary>
            /// Last decoded value of the signal.
            /// </summary>
            public double Value;
        }
        public class COLS_MON
        {
            public const int CH = 0;        // "CH"
            public const int NAME = 1;      // "Signal Name"
            public const int VALUE = 2;     // "Value"
            public const int UNIT = 3;      // "Unit"
        }

        /// <summary>
        /// Column indexes of the frame send table.
        /// </summary>
        public class COLS_SEND_F
        {
            public const int NUMBER = 0;          // "No"
            public const int SEND = 1;            // send button
            public const int INTERVAL = 2;        // "Interval" check box
            public const int TIME = 3;            // "Time[ms]"

            /// <summary>
            /// Flag columns for CAN FD, bit rate switch and extended ID sit between the timing and
            /// ID columns.
            /// </summary>
            public const int CAN_FD = 4;
            public const int BRS = 5;
            public const int EXT_ID = 6;

            public const int ID = 7;              // "ID"
            public const int DLC = 8;             // "DLC"
            /// <summary>
            /// First data byte column; byte n is expected at D0 + n, so data columns must stay
            /// contiguous and last.
            /// </summary>
            public const int D0 = 9;              // "D0"
        }

        /// <summary>
        /// Column indexes of the signal send table; the UPDATE, DOWN and UP entries are button
        /// columns.
        /// </summary>
        public class COLS_SEND_S
        {
            public const int CH = 0;        // "CH"
            public const int NUMBER = 1;   // "No"
            public const int ID = 2;        // "ID"
            public const int NAME = 3;      // "Signal Name"
            public const int VALUE = 4;     // "Value"
            public const int UNIT = 5;      // "Unit"
            public const int UPDATE = 6;    // UPDATE button
            public const int DOWN = 7;      // DOWN button
            public const int UP = 8;        // UP button
            public const int STEP = 9;      // "Step Value"
            public const int MIN = 10;       // "Min Value"
            public const int MAX = 11;       // "Max Value"
            public const int INDEX = 12;       // "Inx" (hidden)

        }
    }
}
