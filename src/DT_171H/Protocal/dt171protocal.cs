/*
 * Recognises DT-171 replies by their first five bytes and pulls numbers and a timestamp out of
 * them. Each check compares the frame against pkgHead from AppString plus fixed length and command
 * bytes. The settings reply (3F 1F 00 00 01) is parsed again by getPkgSum, getSamplesInterval and
 * getSamplesDateTime; each repeats the header test and falls back to 0 or the current time.
 * Multi-byte values are little-endian: getLowHightBitData and getLowHight4BitData assemble them,
 * and the temperature and calibration helpers scale them. No state is kept between calls.
 */
using System;
namespace DT_171H.Protocal
{
    /// <summary>
    /// DT-171协议
    /// </summary>
    public class dt171protocal
    {
        /// <summary>
        /// 判断是否是实时数据
        /// </summary>
        /// <param name="byteStr">字符数组</param>
        /// <returns>是返回真、不是返回假</returns>
        public static bool hexStringIsCorrectRealData(byte[] byteStr)
        {
            bool isC = false;
            // Needs at least 9 bytes even though only the first five are tested; a null array
            // gives false.
            if (byteStr != null && byteStr.Length > 8)
            {
                // A real-time frame starts pkgHead, 0x07, 00, 00, 04.
                if (byteStr[0] == AppString.pkgHead && byteStr[1] == 0x07 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == 4)
                {
                    isC = true;
                }
            }
            return isC;
        }
        /// <summary>
        /// Combines the two bytes little-endian and divides by 10, so one count is 0.1 degree: low
        /// 0x2C, high 0x01 gives 300, returned as 30.0. The result ranges from 0 to 6553.5, since
        /// no sign is applied.
        /// </summary>
        public static float getRealDataTemp(byte byteLow, byte byteHight)
        {
            float result = float.MinValue;
            result = byteHight * 256 + byteLow;
            result = result / 10;
            return result;
        }
        /// <summary>
        /// Unsigned 16-bit little-endian value returned as a float: low 0x10, high 0x0E gives
        /// 14*256+16 = 3600.
        /// </summary>
        public static float getLowHightBitData(byte blow, byte bhight)
        {
            float result = float.MinValue;
            result = bhight * 256 + blow;
            return result;
        }
        /// <summary>
        /// 将低bit和高bit数据转换为4个字节的十进制数据
        /// </summary>
        /// <param name="blow1">低bit1</param>
        /// <param name="blow2">低bit2</param>
        /// <param name="bhight1">高bit1</param>
        /// <param name="bhight2">高bit2</param>
        /// <returns>由低位和高位数据转换成的十进制数据</returns>
        public static float getLowHight4BitData(byte blow1, byte blow2, byte bhight1, byte bhight2)
        {
            float result = float.MinValue;
            // The sum is computed in int arithmetic: bytes 0x10, 0x0E, 0, 0 give 3600, while a top
            // byte of 0x80 or more wraps to a negative number before the float conversion.
            result = bhight2 * 256 * 256 * 256 + bhight1 * 256 * 256 + blow2 * 256 + blow1;
            return result;
        }
        /// <summary>
        /// 将十六进制字符转换为低bit和高bit
        /// </summary>
        /// <param name="hexString"></param>
        /// <param name="bblow"></param>
        /// <param name="bhight"></param>
        /// <returns></returns>
        public bool isConvertLowHighBitFromString(string hexString, ref byte bblow, ref byte bhight)
        {
            try
            {
                // Expects exactly four hex digits, high byte first: "012C" sets bhight to 0x01 and
                // bblow to 0x2C. A null string or non-hex digits raise an exception that the catch
                // turns into false, and a failure in the second pair leaves bhight already
                // written.
                if (hexString.Length != 4) return false;

                bhight = Convert.ToByte(hexString.Substring(0, 2), 16);
                bblow = Convert.ToByte(hexString.Substring(2, 2), 16);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 通过硬件返回的参数，来判断是是否设置成功
        /// </summary>
        /// <param name="byteStr">硬件返回的参数</param>
        /// <returns>真或者假</returns>
        public static bool hexStringIsCorrectSelectSettingData(byte[] byteStr)
        {
            bool isC = false;
            // A settings reply must be at least 33 bytes, the same minimum getSamplesDateTime
            // demands before reading bytes 25 to 31.
            if (byteStr.Length < 33) return false;
            else
            {
                if (byteStr[0] == AppString.pkgHead && byteStr[1] == AppString.hex_1f && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == AppString.hex_01)
                {
                    isC = true;
                }
                return isC;
            }
        }
        /// <summary>
        /// 判断是否是设置成功的数据
        /// </summary>
        /// <param name="rbyte"></param>
        /// <returns></returns>
        public static bool isPassedSetting(byte[] rbyte)
        {
            if (rbyte.Length > 5)
            {
                // A set confirmation is 3F 03 00 00 03 followed by at least one more byte.
                if (rbyte[0] == AppString.pkgHead && rbyte[1] == 0x03 && rbyte[2] == AppString.hex_00 && rbyte[3] == AppString.hex_00 && rbyte[4] == 0x03)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 判断设备设置成功或者下载完成
        /// </summary>
        /// <param name="byteStr">从设备返回的值</param>
        /// <returns>真或者假</returns>
        public bool isDownloadComletedData(byte[] byteStr)
        {
            bool isC = false;
            // After 3F 03 00 00, a fifth byte of either 02 or 05 counts as completion; the array
            // must hold at least five bytes.
            if (byteStr[0] == AppString.pkgHead && byteStr[1] == 3 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == 2)
            {
                isC = true;
            }
            if (byteStr[0] == AppString.pkgHead && byteStr[1] == 3 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == 5)
            {
                isC = true;
            }
            return isC;
        }
        /// <summary>
        /// 判断是否是错误的数据
        /// </summary>
        /// <param name="byteStr">字符数组</param>
        /// <returns>真或者假</returns>
        public bool isErrorData(byte[] byteStr)
        {
            bool isC = false;
            // A reply whose first five bytes are all zero counts as an error frame.
            if (byteStr[0] == AppString.hex_00 && byteStr[1] == AppString.hex_00 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == AppString.hex_00)
            {
                isC = true;
            }
            return isC;
        }

        /// <summary>
        /// 获取总包数
        /// </summary>
        /// <param name="byteStr"></param>
        /// <returns></returns>
        public static int getPkgSum(byte[] byteStr)
        {
            if (byteStr.Length > 9)
            {
                // Uses the same settings header as hexStringIsCorrectSelectSettingData; bytes 7
                // and 8 give the little-endian package count, so 0x2C, 0x01 gives 300. Returns 0
                // when the header or length does not match.
                if (byteStr[0] == AppString.pkgHead && byteStr[1] == AppString.hex_1f && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == AppString.hex_01)
                {
                    return (int)getLowHightBitData(byteStr[7], byteStr[8]);
                }
            }

            return 0;
        }

        public static float getSamplesInterval(byte[] byteStr)
        {
            if (byteStr.Length > 12)
            {
                if (byteStr[0] == AppString.pkgHead && byteStr[1] == AppString.hex_1f && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == AppString.hex_01)
                {
                    // Bytes 9 to 12 hold the interval, lowest byte first.
                    return getLowHight4BitData(byteStr[9], byteStr[10], byteStr[11], byteStr[12]);
                }
            }

            return 0;
        }

        public static DateTime getSamplesDateTime(byte[] byteStr)
        {
            if (byteStr.Length > 32)
            {
                if (byteStr[0] == AppString.pkgHead && byteStr[1] == AppString.hex_1f && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == AppString.hex_01)
                {
                    // The year comes from bytes 25-26 little-endian, and month, day, hour, minute
                    // and second are single bytes 27 to 31. The joined text is read by
                    // DateTime.Parse under the current culture, so an invalid combination throws
                    // FormatException.
                    string date = getLowHightBitData(byteStr[25], byteStr[26]) + "";
                    DateTime dt = DateTime.Parse(date + "-" + byteStr[27] + "-" + byteStr[28] + " " + byteStr[29] + ":" + byteStr[30] + ":" + byteStr[31]);
                    return dt;
                }
            }

            // A short reply or one that is not a settings reply yields the current local time
            // rather than an error.
            return DateTime.Now;
        }

        /// <summary>
        /// 判断是否是设备返回的校准，校准返回 3F 07 00 00 55
        /// </summary>
        /// <param name="byteStr">字符数组</param>
        /// <returns>真或者假</returns>
        public static bool isCalibrateData(byte[] byteStr)
        {
            bool isC = false;
            if (byteStr[0] == AppString.pkgHead && byteStr[1] == 0x07 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == 0x55)
            {
                isC = true;
            }
            return isC;
        }
        /// <summary>
        /// 判断是否是设备返回的校准设置的数值，校准设置返回 3F 07 00 00 AA
        /// </summary>
        /// <param name="byteStr">字符数组</param>
        /// <returns>真或者假</returns>
        public static bool isCalibrateSetupData(byte[] byteStr)
        {
            bool isC = false;
            if (byteStr[0] == AppString.pkgHead && byteStr[1] == 0x07 && byteStr[2] == AppString.hex_00 && byteStr[3] == AppString.hex_00 && byteStr[4] == 0xAA)
            {
                isC = true;
            }
            return isC;
        }
        /// <summary>
        /// 获取低值的校准数值
        /// </summary>
        /// <param name="lowByte"></param>
        /// <param name="highByte"></param>
        /// <returns></returns>
        public static int getLowCalibrateValue(byte lowByte, byte highByte)
        {
            // Integer division follows the cast: 0x2710 (10000) gives 100, and 250 gives 2,
            // dropping the remainder.
            return (int)getLowHightBitData(lowByte, highByte) / 100;
        }
        /// <summary>
        /// 获取高值的校准数值
        /// </summary>
        /// <param name="lowByte"></param>
        /// <param name="highByte"></param>
        /// <returns></returns>
        public static int getHighCalibrateValue(byte lowByte, byte highByte)
        {
            // Performs the same computation as getLowCalibrateValue.
            return (int)getLowHightBitData(lowByte, highByte) / 100;
        }

        /// <summary>
        /// 将字符串数组转换为byte数组
        /// </summary>
        /// <param name="str">字符串数组</param>
        /// <returns>byte数组</returns>
        public static byte[] stringArrayTobyteArray(string[] str)
        {
            byte[] rByte = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                // Each element is one hex number without a 0x prefix, so {"3F","1F"} gives
                // {0x3F,0x1F}. Values above FF are truncated by the cast ("1FF" becomes 0xFF), and
                // a non-hex element throws FormatException.
                rByte[i] = (byte)int.Parse(str[i], System.Globalization.NumberStyles.HexNumber);
            }
            return rByte;
        }
    }
}
