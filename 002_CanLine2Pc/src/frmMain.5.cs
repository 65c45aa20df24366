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
            public const int TIME = 0;    // Колонка "Время".
            public const int CH = 1;      // Колонка "Канал".
            public const int DIR = 2;     // Колонка "Направление".
            public const int PROT = 3;    // Колонка "Протокол".
            public const int ID = 4;      // Колонка "ID".
            public const int DLC = 5;     // Колонка "DLC".
            public const int DATA = 6;    // Колонка "Данные".
        }

        //сигнал для мониторинга в файле LOG (wait_log_message)
        public class MON_LOG_SIGNAL
        {
            /// <summary>
            /// Channel the signal is read from, paired with Sig to pick which log messages to
            /// decode.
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
            public const int CH = 0;        // Колонка "Канал".
            public const int NAME = 1;      // Колонка "Название".
            public const int VALUE = 2;     // Колонка "Значение".
            public const int UNIT = 3;      // Колонка "Ед. изм.".
        }

        /// <summary>
        /// Column indexes of the frame send table.
        /// </summary>
        public class COLS_SEND_F
        {
            public const int NUMBER = 0;          // Колонка "№".
            public const int SEND = 1;            // Колонка "send".
            public const int INTERVAL = 2;        // Колонка "Инт., мс".
            public const int TIME = 3;            // Колонка "Время".

            /// <summary>
            /// Flag columns for CAN FD, bit rate switch and extended ID sit between the timing and
            /// ID columns.
            /// </summary>
            public const int CAN_FD = 4;
            public const int BRS = 5;
            public const int EXT_ID = 6;

            public const int ID = 7;              // Колонка "CAN ID".
            public const int DLC = 8;             // Колонка "DLC".
            /// <summary>
            /// First data byte column; byte n is expected at D0 + n, so data columns must stay
            /// contiguous and last.
            /// </summary>
            public const int D0 = 9;              // Колонка "Байт 0".
        }

        /// <summary>
        /// Column indexes of the signal send table; the UPDATE, DOWN and UP entries are button
        /// columns.
        /// </summary>
        public class COLS_SEND_S
        {
            public const int CH = 0;        // Колонка "Ch".
            public const int NUMBER = 1;   // Колонка "№".
            public const int ID = 2;        // Колонка "CAN ID".
            public const int NAME = 3;      // Колонка "Signal Name".
            public const int VALUE = 4;     // Колонка "Value".
            public const int UNIT = 5;      // Колонка "Unit".
            public const int UPDATE = 6;    // Кнопка "UPDATE".
            public const int DOWN = 7;      // Кнопка "DOWN".
            public const int UP = 8;        // Кнопка "UP".
            public const int STEP = 9;      // Колонка "Step".
            public const int MIN = 10;       // Колонка "Min".
            public const int MAX = 11;       // Колонка "Max".
            public const int INDEX = 12;       // Колонка "index"

        }
    }
}
