/*
 * Writes unsigned integers into a byte array least significant byte first, from the given offset;
 * the caller must leave room for 4 or 2 bytes.
 */
using System;

namespace CanLine2_NET
{
    static class GFuncs
    {
        //値をリトルエンディアンで配列の指定位置へ書き込む
        public static void UInt32ToByte(UInt32 value, byte[] buf, int offset)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
            buf[offset + 2] = (byte)(value >> 16);
            buf[offset + 3] = (byte)(value >> 24);
        }

        /// <summary>
        /// Example: 0x1234 at offset 0 gives buf[0] = 0x34 and buf[1] = 0x12.
        /// </summary>
        public static void UInt16ToByte(UInt16 value, byte[] buf, int offset)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
        }
    }
}
