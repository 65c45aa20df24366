/*
 * Stateless static helpers for the forms, next to the IdType and Endian values that signal data
 * stores as ints. Text-to-number parsers fall back to a caller default instead of throwing.
 * CsvField and CsvSplit use the same quoting rules, so a field written by one is read back by the
 * other. Also here: key filters for numeric text boxes, pasting tab-separated text into a
 * DataGridView, pausing window redraw, and little-endian byte packing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>IDタイプ (SIGNAL_INFO.IdType の値)</summary>
    public enum IdType { ID_STD = 0, ID_EXT = 1 }

    /// <summary>エンディアン (SIGNAL_INFO.Endian の値、1:Intel 0:Motorola)</summary>
    public enum Endian { Big = 0, Little = 1 }

    /// <summary>
    /// プログラム共通の関数
    /// </summary>
    public static class GFuncs
    {
        /// <summary>セルの文字列 (値がなければ "")</summary>
        public static string GridValue(ref DataGridView dgv, int col, int row)
        {
            // A null cell value becomes "", so callers can parse the result without a null check.
            object v = dgv[col, row].Value;
            return (v == null) ? "" : v.ToString();
        }

        //---- 文字列 → 値 (変換できなければデフォルト値)
        public static int ToIntDef(string s, int def)
        {
            int v;
            // TryParse uses the current culture; "", null, "abc" or a value beyond the int range
            // all give def.
            return int.TryParse(s, out v) ? v : def;
        }

        public static bool ToBoolDef(string s, bool def)
        {
            bool v;
            return bool.TryParse(s, out v) ? v : def;
        }

        public static double ToDoubleDef(string s, double def, IFormatProvider provider = null)
        {
            double v;
            // Float allows a sign, a decimal point and an exponent, and AllowThousands allows
            // group separators; a null provider means the current culture's separators apply.
            return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, provider, out v) ? v : def;
        }

        public static byte ToByteDef(string s, byte def)
        {
            byte v;
            return byte.TryParse(s, out v) ? v : def;
        }

        public static uint ToUInt32Def(string s, uint def)
        {
            uint v;
            return uint.TryParse(s, out v) ? v : def;
        }

        public static decimal ToDecimalDef(string s, decimal def, IFormatProvider provider = null)
        {
            decimal v;
            // NumberStyles.Number allows a sign, a decimal point and thousands separators, but not
            // an exponent.
            return decimal.TryParse(s, NumberStyles.Number, provider, out v) ? v : def;
        }

        //---- CSV の 1 項目 (カンマ・引用符を含む文字列は引用符で囲み、引用符は二重にする)
        public static string CsvField(string s)
        {
            // Example: a"b,c becomes "a""b,c", with inner quotes doubled and the whole field
            // wrapped; text without a comma or quote is returned as is.
            return (s.Contains(",") || s.Contains("\"")) ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        //---- CSV の 1 行 → 項目 (項目の先頭の引用符から閉じ引用符までは、カンマも項目の一部)
        public static string[] CsvSplit(string line)
        {
            // Trace for "a,b",c: the opening quote at the field start turns quoting on, the comma
            // is kept as text, the next quote ends quoting, the comma after it ends the field, and
            // the result is ["a,b", "c"].
            List<string> cols = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < line.Length; i++) {
                char c = line[i];
                if (quoted) {
                    if (c != '"') sb.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == '"') sb.Append(line[++i]);
                    else quoted = false;
                } else if (c == '"' && i == start) {
                    quoted = true;
                } else if (c == ',') {
                    cols.Add(sb.ToString());
                    sb.Clear();
                    start = i + 1;
                } else {
                    sb.Append(c);
                }
            }
            // The last field is always added, so "" gives one empty field and "a," gives ["a",
            // ""].
            cols.Add(sb.ToString());
            return cols.ToArray();
        }

        //---- 16進文字列 → 値
        public static bool UInt32TryParseHex(string s, out uint v)
        {
            // HexNumber accepts hex digits with surrounding white space and no sign; anything
            // above FFFFFFFF fails.
            return uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v);
        }

        public static uint HexStrToUInt32Def(string s, uint def)
        {
            uint v;
            return UInt32TryParseHex(s, out v) ? v : def;
        }

        public static byte HexStrToByteDef(string s, byte def)
        {
            byte v;
            // Example: "FF" gives 255, while "100" (256) overflows a byte and returns def.
            return byte.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        //---- KeyPress の入力制限 (制御キーは常に通す)
        public static bool IsKeyCharUInt(KeyPressEventArgs e)
        {
            // Control characters such as Backspace always pass, so editing keys keep working in
            // filtered boxes.
            return char.IsControl(e.KeyChar) || ('0' <= e.KeyChar && e.KeyChar <= '9');
        }

        public static bool IsKeyCharFloat(KeyPressEventArgs e)
        {
            // Adds '-' to the unsigned float set; the position and count of '-' and '.' are not
            // checked here, so callers still parse the final text.
            return IsKeyCharUFloat(e) || e.KeyChar == '-';
        }

        public static bool IsKeyCharUFloat(KeyPressEventArgs e)
        {
            return IsKeyCharUInt(e) || e.KeyChar == '.';
        }

        /// <summary>
        /// タブ・改行区切りの文字列を現在のセルから貼り付ける。
        /// 編集可能で check(列, 値) を通るセルにのみ書き込む。
        /// </summary>
        public static void PasteText(DataGridView dgv, string text, Func<int, string, bool> check)
        {
            // Nothing happens without a current cell or with empty text.
            if (dgv.CurrentCell == null || string.IsNullOrEmpty(text)) return;
            // Example: "1\t2\r\n3\t4\r\n" becomes ["1\t2", "3\t4"]; trimming the trailing newline
            // keeps an extra empty line from being pasted.
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                int r = dgv.CurrentCell.RowIndex + i;
                // Pasting stops at the last row or the new-row placeholder, so it never adds rows.
                if (r >= dgv.RowCount || dgv.Rows[r].IsNewRow) break;
                string[] cells = lines[i].Split('\t');
                for (int j = 0; j < cells.Length; j++) {
                    int c = dgv.CurrentCell.ColumnIndex + j;
                    // Cells beyond the last column are dropped for that line; the next line starts
                    // again at the current cell's column.
                    if (c >= dgv.ColumnCount) break;
                    // check gets the absolute column index and the raw text; a rejected or
                    // read-only cell keeps its old value and the rest of the line continues.
                    if (!dgv[c, r].ReadOnly && check(c, cells[j]))
                        dgv[c, r].Value = cells[j];
                }
            }
        }

        //---- 描画の停止/再開 (WM_SETREDRAW、Windows のみ)
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// wParam 0 turns drawing off and 1 turns it back on; SuspendRedraw and ResumeRedraw must
        /// be called in pairs.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        public static void SuspendRedraw(Control c)
        {
            // The native call runs only on Win32NT; on other platforms suspending does nothing.
            // Reading Handle creates the window handle if it does not exist yet.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SendMessage(c.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        public static void ResumeRedraw(Control c)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SendMessage(c.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
            // Repaints the control and its children on every platform, since nothing was drawn
            // while redraw was off.
            c.Invalidate(true);
        }

        //---- 値 → バイト列 (リトルエンディアン)
        public static void UInt32ToByte(uint v, byte[] buf, int idx)
        {
            // Byte i holds bits 8i to 8i+7; example: 0x11223344 is written as 44 33 22 11.
            for (int i = 0; i < 4; i++) buf[idx + i] = (byte)(v >> (8 * i));
        }

        public static void longToByte(long v, byte[] buf, int idx)
        {
            // The cast keeps only the low 8 bits of each shift, so a negative value is written in
            // two's complement; -1 gives eight 0xFF bytes.
            for (int i = 0; i < 8; i++) buf[idx + i] = (byte)(v >> (8 * i));
        }
    }
}
