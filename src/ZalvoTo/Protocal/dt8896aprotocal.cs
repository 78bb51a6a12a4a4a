/*
 * Helpers for a byte-oriented device protocol whose frames start with 0xd5 followed by a type
 * byte. The is... predicates test whether a received buffer holds a given frame type. The matching
 * return... methods copy the buffer from the first such marker onward, so frame parsing can start
 * at index 0. CopyToBig concatenates received chunks, and GenerateSendData builds the 0xd5 0xf2
 * request. Turn, getCorF and getNum decode individual bits from binary digit strings. The only
 * shared state is the public static IsReaTimeMode flag.
 */
using System;
using DT_171H.data;

namespace ZalvoTo.Protocal
{
    public class dt8896aprotocal
    {
        public static bool IsReaTimeMode = true;
        /// <summary>
        /// True only if a frame starts at index 0: bytes aa d5 f0 at 0–2 and 0x0d at index 35,
        /// which needs at least 36 bytes. Use returnResult first to align a frame found elsewhere.
        /// </summary>
        public static bool IsReaTime(byte[] byteStr)
        {
            bool flag = false;
            if (byteStr != null && byteStr.Length > 35)
            {
                if ((byteStr[0] == 0xaa) && (byteStr[1] == 0xd5) && (byteStr[2] == 0xf0) && (byteStr[35] == 0x0d))
                {
                    flag = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Unlike returnDeviceName, this checks only index 0 and needs at least 9 bytes.
        /// </summary>
        public static bool IsDeviceName(byte[] byteStr)
        {
            bool flag = false;
            if (byteStr != null && byteStr.Length > 8)
            {
                if ((byteStr[0] == 0xd5) && (byteStr[1] == 0xa1) && (byteStr[2] == 0x05))
                {
                    flag = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Splits on single spaces, so "AA D5 F0" gives {0xAA, 0xD5, 0xF0}. A doubled space yields
        /// an empty token, and the conversion of that token throws.
        /// </summary>
        public static byte [] HexStringToBinary(string hexstring)
        {
            string[] tmpAry = hexstring.Trim().Split(' ');
            byte[] buff = new byte[tmpAry.Length];
            for (int i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(tmpAry[i], 16);
            }
            return buff;
        }
 
        /// <summary>
        /// Reverses the characters, for example "00000101" becomes "10100000". After this, index 0
        /// holds the last character of the input.
        /// </summary>
        public static string Turn(string str)
        {
            string val = "";
            for (int i = str.Length - 1; i >= 0; i--)
            {
                val = val + str[i];
            }
            return val;
        }
        /// <summary>
        /// Reads the two hex characters at string positions 18–19, and "00" gives 0. Otherwise, for
        /// example, "05" becomes "00000101" and getCorF returns 1 because the lowest bit is set;
        /// "04" returns 2. Input shorter than 20 characters throws.
        /// </summary>
        public static float getData(string str)
        {
            int val = 0;
            string unitHex = str.Substring(18, 2);
            if (unitHex != "00")
            {
                int unitByte = Convert.ToInt32(unitHex, 16);
                string unitBits = Convert.ToString(unitByte, 2).PadLeft(8, '0');
                string cf = getCorF(unitBits);
                val = int.Parse(cf);
             }
            return val ;
        }
        
        /// <summary>
        /// Scans the whole buffer without stopping at a match. A 0xd5 in the last byte makes
        /// bb[i+1] throw, and the empty catch ends the scan but keeps any earlier match. A null
        /// buffer returns false.
        /// </summary>
        public static bool isDataLength(byte[] bb)
        {
            bool flag = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i+1]==0xf1)
                    {
                        flag = true;

                    }

                }
            }
            catch { }

            return flag;
        }
        /// <summary>
        /// Same scan pattern, but needs the three bytes d5 fd 0d.
        /// </summary>
        public static bool isDelAllData(byte[] bb)
        {
            bool flag = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xfd && bb[i + 2] == 0x0d)
                    {
                        flag = true;

                    }

                }
            }
            catch { }

            return flag;
        }
        /// <summary>
        /// Same scan pattern for the pair d5 fe.
        /// </summary>
        public static bool isRealSettingTime(byte[] bb)
        {
            bool flag = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xfe)
                    {
                        flag = true;

                    }

                }
            }
            catch { }

            return flag;
        }
        /// <summary>
        /// Accepts d5 fa or d5 fb in buffers over 7 bytes. The length test sits outside the try, so
        /// a null buffer throws here.
        /// </summary>
        public static bool isDatalogSetting(byte[] bb)
        {
            bool flag = false;
            if (bb.Length > 7)
            {
                try
                {
                    for (int i = 0; i < bb.Length; i++)
                    {
                        if (bb[i] == 0xd5)
                        {
                            if (bb[i + 1] == 0xfa)
                            {
                                flag = true;



                            }
                            if (bb[i + 1] == 0xfb)
                            {
                                flag = true;



                            }
                        }

                    }
                }
                catch { }
            }

            return flag;
        }
        /// <summary>
        /// Buffers under 8 bytes return false, and because the length test is inside the try, null
        /// also returns false.
        /// </summary>
        public static bool isDeviceMemory(byte[] bb)
        {
            bool flag = false;
            try
            {
                if (bb.Length < 8)
                    return flag;
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xa2)
                    {
                        flag = true;
             
                    }

                }
            }
            catch { }

            return flag;
        }
        /// <summary>
        /// Example: {01, 02, d5, a2, 07} gives position 2 and returns {d5, a2, 07}. Without a
        /// marker, position stays 0 and a full copy is returned. Buffers under 5 bytes come back as
        /// the same array, not a copy.
        /// </summary>
        public static byte[] returnDeviceMemory(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 5)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xa2)
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }
        /// <summary>
        /// Stops at the first d5 f2 or d5 f3. The loop bound keeps i+1 in range, so no exception
        /// handling is needed, but null input throws.
        /// </summary>
        public static bool isDataLog(byte[] bb)
        {
            bool flag = false;
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf2 || bb[i] == 0xd5 && bb[i + 1] == 0xf3)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// Same alignment as returnDeviceMemory, keyed on the d5 f1 marker that isDataLength
        /// detects.
        /// </summary>
        public static byte[] returnDDLResult(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 5)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf1)
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }
        /// <summary>
        /// Needs at least 8 bytes and aligns on d5 fa or d5 fb, matching isDatalogSetting.
        /// </summary>
        public static byte[] returnDeviceResult(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 8)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if ((bb[i] == 0xd5 && bb[i + 1] == 0xfb) || (bb[i] == 0xd5 && bb[i + 1] == 0xfa)) //如果接收到此数据，则查找此数据的位置，并放置到数组此位开始
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }
        /// <summary>
        /// Needs at least 19 bytes and aligns on d5 f2 or d5 f3, the reply to GenerateSendData's
        /// request, matching isDataLog.
        /// </summary>
        public static byte[] returnDownLoadResult(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 19)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf2 || bb[i] == 0xd5 && bb[i + 1] == 0xf3)
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }

        /// <summary>
        /// Finds the 36-byte frame that IsReaTime checks. The bound i &lt; Length-35 keeps bb[i+35]
        /// in range. Example: a 40-byte buffer with a frame at index 3 returns 37 bytes. Buffers of
        /// 19–35 bytes skip the loop and return a full copy.
        /// </summary>
        public static byte[] returnResult(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 19)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 35; i++)
            {
                if (bb[i] == 0xaa && bb[i + 1] == 0xd5 && bb[i + 2] == 0xf0 && bb[i + 35] == 0x0d)
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }
        /// <summary>
        /// Needs at least 9 bytes and aligns on d5 a1 05, so IsDeviceName then holds on the result.
        /// </summary>
        public static byte[] returnDeviceName(byte[] bb)
        {
            int lenString = bb.Length;
            int position = 0;
            if (bb.Length < 9)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 2; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xa1 && bb[i + 2] == 0x05)
                {
                    position = i;
                    break;
                }
            }
            int dataLen = lenString - position;
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, position, rByte, 0, dataLen);
            return rByte;
        }
         /// <summary>
         /// Example: a 3-byte bBig plus a 2-byte bSmall gives 5 bytes with bSmall at offset 3. A
         /// null bSmall returns bBig itself, not a copy.
         /// </summary>
         public static byte[] CopyToBig(byte[] bBig, byte[] bSmall)
        {
            if (bSmall != null)
            {
                byte[] nBytes = new byte[bBig.Length + bSmall.Length];
                System.Buffer.BlockCopy(bBig, 0, nBytes, 0, bBig.Length);
                //OffSet:为第二个参数byte[]的索引 
                System.Buffer.BlockCopy(bSmall, 0, nBytes, bBig.Length, bSmall.Length);
                return nBytes;
            }
            else
            {
                return bBig;
            }
        }
        /// <summary>
        /// Looks only at the last character of st, through index 0 of the reversed string. "1" is
        /// returned when that character is '1', and "2" for any other character. Input shorter than
        /// 8 characters gives "".
        /// </summary>
        public static string getCorF(string st)
        {
            string newst = Turn(st);

            if (newst.Length > 7)
            {
                string yi = newst.Substring(0, 1);
                if (yi == "1")
                {
                    return "1";
                }
                else
                {
                    return "2";
                }
            }
            return "";
        }
        /// <summary>
        /// Compares reversed positions 0, 1, 2 and 4–7 against fixed patterns; position 3 is never
        /// read. Example: "00000101" reverses to "10100000", which matches the "1" pattern. Any
        /// pattern not listed, or input under 8 characters, returns "".
        /// </summary>
        public static string getNum(String st)
        {

            string newst = Turn(st);

            if (newst.Length > 7)
            {
                string yi = newst.Substring(0, 1);
                string er = newst.Substring(1, 1);
                string san = newst.Substring(2, 1);
                string si = newst.Substring(4, 1);
                string wu = newst.Substring(5, 1);
                string liu = newst.Substring(6, 1);
                string qi = newst.Substring(7, 1);
                if (si == "1" && yi == "1" && san == "1" && qi == "1" && liu == "1" && wu == "1" && er == "1")
                {
                    return "8";
                }
                if (si == "1" && yi == "1" && san == "1" && qi == "1" && liu == "0" && wu == "1" && er == "1")
                {
                    return "9";
                }
                if (si == "1" && yi == "1" && san == "1" && qi == "0" && liu == "0" && wu == "0" && er == "0")
                {
                    return "7";
                }
                if (si == "1" && yi == "0" && san == "1" && qi == "1" && liu == "1" && wu == "1" && er == "1")
                {
                    return "6";
                }
                if (si == "1" && yi == "0" && san == "1" && qi == "1" && liu == "0" && wu == "1" && er == "1")
                {
                    return "5";
                }
                if (si == "0" && yi == "1" && san == "1" && qi == "0" && liu == "0" && wu == "1" && er == "1")
                {
                    return "4";
                }
                if (si == "1" && yi == "1" && san == "1" && qi == "1" && liu == "0" && wu == "0" && er == "1")
                {
                    return "3";
                }
                if (si == "1" && yi == "1" && san == "0" && qi == "1" && liu == "1" && wu == "0" && er == "1")
                {
                    return "2";
                }
                if (si == "0" && yi == "1" && san == "1" && qi == "0" && liu == "0" && wu == "0" && er == "0")
                {
                    return "1";
                }
                if (si == "1" && yi == "1" && san == "1" && qi == "1" && liu == "1" && wu == "1" && er == "0")
                {
                    return "0";
                }

            }
            return "";
        }
        /// <summary>
        /// Builds d5 f2 low high 0d with the index in little-endian order. Example: 300 gives high
        /// 1 and low 44, so the bytes are d5 f2 2c 01 0d. Below 256 the first branch produces the
        /// same bytes with high set to 0. Above 65535, the byte cast keeps only the low 8 bits of
        /// high in an unchecked context.
        /// </summary>
        public static byte[] GenerateSendData(int index)
        {
            byte[] s = new byte[5];
            if (index < 256)
            {
                s[0] = 0xd5;
                s[1] = 0xf2;
                s[2] = (byte)index;
                s[3] = 0x00;
                s[4] = 0x0d;
            }
            else
            {
                int high = index / 256;
                int low = index % 256;
                s[0] = 0xd5;
                s[1] = 0xf2;
                s[2] = (byte)low;
                s[3] = (byte)high;
                s[4] = 0x0d;

            }
            return s;

        }
        
    }
}
