using System;

namespace TALVALIX
{
    /// <summary>Rounding and number/flag conversions.</summary>
    public static class NumberUtil
    {
        public static double Round(double value)
        {
            return Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static int ToInt(double value)
        {
            return (int)Round(value);
        }

        public static uint ToUInt(double value)
        {
            return value <= 0d ? 0u : (uint)Round(value);
        }

        public static bool ToBool(int value)
        {
            return value != 0;
        }

        public static int ToInt(bool value)
        {
            return value ? 1 : 0;
        }
    }

    /// <summary>The CRC-16 (polynomial 0xA001, reflected, start 0) that guards registration key data.</summary>
    public static class Checksum
    {
        public static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
