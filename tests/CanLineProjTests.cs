using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CanLine2Pc;
using Xunit;
using static CanLine2_NET.CLN2;

namespace CanLine2.Tests
{
    public class CanLineProjTests
    {
        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "prj_" + Guid.NewGuid().ToString("N") + ext);
        }

        // Every public field of the project, flattened to "path=value" lines.
        static List<string> Dump(object o, string path = "")
        {
            List<string> lines = new List<string>();
            if (o == null || o is string || o.GetType().IsPrimitive || o.GetType().IsEnum)
                lines.Add(path + "=" + o);
            else if (o is IEnumerable)
            {
                int i = 0;
                foreach (object x in (IEnumerable)o) lines.AddRange(Dump(x, path + "[" + i++ + "]"));
            }
            else
                foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    lines.AddRange(Dump(f.GetValue(o), path + "." + f.Name));
            return lines;
        }

        // A project whose every section differs from Clear's defaults.
        static CanLineProj Filled()
        {
            CanLineProj prj = new CanLineProj();
            prj.Signals[0].Add(new CanLineProj.SIGNAL_INFO { Name = "Speed", IdType = 0, ID = 0x123, StartBit = 4, BitSize = 12, Signed = false, Endian = 1, Scale = 0.25, Offset = -3.5, Unit = "km/h", Min = "0", Max = "250", Comment = "車速, \"front\"" });
            prj.Signals[1].Add(new CanLineProj.SIGNAL_INFO { Name = "Temp", IdType = 1, ID = 0x18FF0001, StartBit = 7, BitSize = 8, Signed = true, Endian = 0, Scale = 1, Offset = 0, Unit = "", Min = "", Max = "", Comment = "" });
            prj.GraphInfo.X_Rate = 200; prj.GraphInfo.X_Tick = 5; prj.GraphInfo.X_Num = 300;
            prj.GraphInfo.Graph[1].Display = true;
            prj.GraphInfo.Graph[1].Y_Min = -1.5; prj.GraphInfo.Graph[1].Y_Max = 2.5; prj.GraphInfo.Graph[1].Y_Tick = 0.5;
            prj.GraphInfo.Graph[1].Signal.Add(new CanLineProj.GRAPH_SIGNAL { CH = 1, Name = "Temp", Color = unchecked((int)0xFF102030) });
            prj.LogInfo.Enable = true; prj.LogInfo.LogRate = 500; prj.LogInfo.LogDir = "/tmp/logs";
            prj.LogInfo.Signal.Add(new CanLineProj.LOG_SIGNAL { CH = 0, Name = "Speed" });
            prj.MonInfo.Enable = true;
            prj.MonInfo.Signal.Add(new CanLineProj.LOG_SIGNAL { CH = 1, Name = "Temp" });
            prj.FilterInfo[0, 0].ToID = "7FF";
            prj.FilterInfo[1, 9].Enable = true; prj.FilterInfo[1, 9].ExtID = true;
            prj.FilterInfo[1, 9].FromID = "100"; prj.FilterInfo[1, 9].ToID = "1FFFFFFF";
            CanLineProj.CAN_SEND s = prj.CanSend[0, 0];
            s.CanFD = true; s.BRS = true; s.ExtID = true; s.ID = 0x18FF0001; s.Dlc = 64;
            s.Data[0] = 0x12; s.Data[63] = 0xAB; s.Interval = true; s.Time = 250;
            prj.CanSend[1, 29].ID = 0x123; prj.CanSend[1, 29].Dlc = 3;
            prj.CanSendType[0] = 1; prj.CanSendType[1] = 2;
            prj.CanRepeCount[0] = 5; prj.CanRepeCount[1] = 7;
            prj.CanSignalValues.Add(new CanLineProj.CAN_SIGNAL_VALUE { Ch = 1, BoxNo = 2, SignalName = "Temp", Value = 1.5M.ToString(), Step = 0.25M.ToString() });
            prj.CanConfig[1].Terminator = CAN_TERM.ON; prj.CanConfig[1].Mode = CAN_MODE.SILENT;
            prj.CanConfig[1].BaudRate1 = CAN_RATE1._250K; prj.CanConfig[1].SamplePoint1 = CAN_SP._60Per;
            prj.CanConfig[1].BaudRate2 = CAN_RATE2._2M; prj.CanConfig[1].SamplePoint2 = CAN_SP._70Per;
            prj.Edited = true;
            return prj;
        }

        // Saved on a system whose decimal separator is a comma, with a comma and quotes in a text.
        [Fact]
        public void SaveThenLoadGivesBackEverySection()
        {
            string path = TempFile(CanLineProj.EXTENSION);
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                CanLineProj src = Filled();
                Assert.True(src.SaveToFile(path));
                Assert.False(src.Edited);
                Assert.Equal(path, src.FileName);

                CanLineProj dst = new CanLineProj();
                Assert.True(dst.LoadFromFile(path));
                Assert.Equal(path, dst.FileName);
                Assert.False(dst.Edited);
                Assert.Equal(Dump(src), Dump(dst));
                Assert.NotEqual(Dump(new CanLineProj()), Dump(dst));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        // The communication defaults that a new project shows.
        [Fact]
        public void ClearSetsTheCommunicationDefaults()
        {
            CanLineProj prj = Filled();
            prj.Clear();

            foreach (CAN_CONFIG c in prj.CanConfig)
                Assert.Equal(new object[] { CAN_TERM.OFF, CAN_MODE.NORMAL, CAN_RATE1._1M, CAN_SP._80Per, CAN_RATE2._4M, CAN_SP._80Per },
                    new object[] { c.Terminator, c.Mode, c.BaudRate1, c.SamplePoint1, c.BaudRate2, c.SamplePoint2 });
        }

        // A missing file is refused and leaves the project as it was.
        [Fact]
        public void LoadRefusesAMissingFile()
        {
            CanLineProj prj = Filled();
            Assert.False(prj.LoadFromFile(TempFile(CanLineProj.EXTENSION)));
            Assert.Equal(Dump(Filled()), Dump(prj));
        }

        // Motorola signals are placed through BigShift, which the main window derives on load.
        static CanLineProj.SIGNAL_INFO Sig(int endian, int start, int size, bool signed, double scale, double offset, string min, string max)
        {
            CanLineProj.SIGNAL_INFO sig = new CanLineProj.SIGNAL_INFO { Endian = endian, StartBit = start, BitSize = size, Signed = signed, Scale = scale, Offset = offset, Min = min, Max = max };
            if (endian == 0) sig.BigShift = 64 * 8 - start / 8 * 8 - (7 - (start % 8)) - size;
            return sig;
        }

        [Theory]
        // Intel: raw 2748.5 (1374.25 / 0.5) rounds away from zero to 0xABD, written from bit 4 of
        // byte 0; the bits around it are kept.
        [InlineData(1, 4, 12, false, 0.5, 0, "", "", "1374.25", 0xFF, "DF AB FF FF FF FF FF FF FF FF")]
        // Intel, 64 bits from bit 4: runs into the next 64-bit word.
        [InlineData(1, 4, 64, false, 1, 0, "", "", "17375808098319191535", 0x00, "F0 DE BC 9A 78 56 34 12 0F 00")]
        // Motorola: 0x96 with its MSB at bit 4 of byte 1: 10010 in byte 1, 110 at the top of byte 2.
        [InlineData(0, 12, 8, false, 1, 0, "", "", "150", 0x00, "00 12 C0 00 00 00 00 00 00 00")]
        // Min clamps -20 to -15: raw (-15 - -10) / 0.5 = -10, written in its 8 bits as F6.
        [InlineData(1, 8, 8, true, 0.5, -10, "-15", "", "-20", 0x00, "00 F6 00 00 00 00 00 00 00 00")]
        // Max clamps 100 to 5: raw 30.
        [InlineData(1, 8, 8, true, 0.5, -10, "", "5", "100", 0x00, "00 1E 00 00 00 00 00 00 00 00")]
        // Raw 2020 does not fit 8 signed bits: 127.
        [InlineData(1, 8, 8, true, 0.5, -10, "", "", "1000", 0x00, "00 7F 00 00 00 00 00 00 00 00")]
        // Unsigned below zero: 0.
        [InlineData(1, 0, 8, false, 1, 0, "", "", "-3", 0xFF, "00 FF FF FF FF FF FF FF FF FF")]
        public void SetPhyValueWritesTheRawBits(int endian, int start, int size, bool signed, double scale, double offset,
            string min, string max, string phys, int fill, string expected)
        {
            byte[] frame = Enumerable.Repeat((byte)fill, 64).ToArray();
            new CanLineProj().SetPhyValue(frame, Sig(endian, start, size, signed, scale, offset, min, max), decimal.Parse(phys, CultureInfo.InvariantCulture));
            Assert.Equal(expected, string.Join(" ", frame.Take(10).Select(b => b.ToString("X2"))));
            Assert.All(frame.Skip(10), b => Assert.Equal(fill, b));
        }

        [Theory]
        // Signed 8 bits: raw -128..127 * 0.5 - 10.
        [InlineData(true, 8, 0.5, -10, "", "", "-74", "53.5")]
        // A negative scale turns the range around.
        [InlineData(false, 4, -2, 0, "", "", "-30", "0")]
        [InlineData(false, 64, 1, 0, "", "", "0", "18446744073709551615")]
        // Min / Max narrow the range, never widen it.
        [InlineData(true, 8, 0.5, -10, "-5", "5", "-5", "5")]
        [InlineData(true, 8, 0.5, -10, "-1000", "1000", "-74", "53.5")]
        // A Min above the whole range collapses both ends onto the top.
        [InlineData(true, 8, 0.5, -10, "100", "", "53.5", "53.5")]
        public void GetValueRangeGivesThePhysicalRange(bool signed, int size, double scale, double offset, string min, string max, string eMin, string eMax)
        {
            decimal dcMin = 0, dcMax = 0;
            new CanLineProj().GetValueRange(Sig(1, 0, size, signed, scale, offset, min, max), ref dcMin, ref dcMax);
            Assert.Equal(decimal.Parse(eMin, CultureInfo.InvariantCulture), dcMin);
            Assert.Equal(decimal.Parse(eMax, CultureInfo.InvariantCulture), dcMax);
        }
    }
}
