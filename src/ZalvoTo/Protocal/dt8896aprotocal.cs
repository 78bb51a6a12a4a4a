using System;
using DT_171H.data;

namespace ZalvoTo.Protocal
{
    public class dt8896aprotocal
    {
        public static bool IsReaTimeMode = true;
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
 
        public static string Turn(string str)
        {
            string val = "";
            for (int i = str.Length - 1; i >= 0; i--)
            {
                val = val + str[i];
            }
            return val;
        }
        public static float getData(string str)
        {
            int val = 0;
            string ti = str.Substring(18, 2);
            if (ti != "00")
            {
                int vx = Convert.ToInt32(ti, 16);
                string v = Convert.ToString(vx, 2).PadLeft(8, '0');
                string cf = getCorF(v);
                val = int.Parse(cf);
             }
            return val ;
        }
        
        public static bool isDataLength(byte[] bb)
        {
            bool isDL = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i+1]==0xf1)
                    {
                        isDL = true;

                    }

                }
            }
            catch { }

            return isDL;
        }
        public static bool isDelAllData(byte[] bb)
        {
            bool isDL = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xfd && bb[i + 2] == 0x0d)
                    {
                        isDL = true;

                    }

                }
            }
            catch { }

            return isDL;
        }
        public static bool isRealSettingTime(byte[] bb)
        {
            bool isDL = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xfe)
                    {
                        isDL = true;

                    }

                }
            }
            catch { }

            return isDL;
        }
        public static bool isDatalogSetting(byte[] bb)
        {
            bool isDL = false;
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
                                isDL = true;



                            }
                            if (bb[i + 1] == 0xfb)
                            {
                                isDL = true;



                            }
                        }

                    }
                }
                catch { }
            }

            return isDL;
        }
        public static bool isDeviceMemory(byte[] bb)
        {
            bool isDL = false;
            try
            {
                if (bb.Length < 8)
                    return isDL;
                for (int i = 0; i < bb.Length; i++)
                {

                    if (bb[i] == 0xd5 && bb[i + 1] == 0xa2)
                    {
                        isDL = true;
             
                    }

                }
            }
            catch { }

            return isDL;
        }
        public static byte[] returnDeviceMemory(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 5)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xa2)
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }
        public static bool isDataLog(byte[] bb)
        {
            bool isDL = false;
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf2 || bb[i] == 0xd5 && bb[i + 1] == 0xf3)
                {
                    isDL = true;
                    break;
                }
            }
            return isDL;
        }
        public static byte[] returnDDLResult(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 5)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf1)
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }
        public static byte[] returnDeviceResult(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 8)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if ((bb[i] == 0xd5 && bb[i + 1] == 0xfb) || (bb[i] == 0xd5 && bb[i + 1] == 0xfa)) //如果接收到此数据，则查找此数据的位置，并放置到数组此位开始
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }
        public static byte[] returnDownLoadResult(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 19)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xf2 || bb[i] == 0xd5 && bb[i + 1] == 0xf3)
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }

        public static byte[] returnResult(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 19)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 35; i++)
            {
                if (bb[i] == 0xaa && bb[i + 1] == 0xd5 && bb[i + 2] == 0xf0 && bb[i + 35] == 0x0d)
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }
        public static byte[] returnDeviceName(byte[] bb)
        {
            int head = bb.Length;
            int datum = 0;
            if (bb.Length < 9)
            {
                return bb;
            }
            for (int i = 0; i < bb.Length - 2; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xa1 && bb[i + 2] == 0x05)
                {
                    datum = i;
                    break;
                }
            }
            int a = head - datum;
            byte[] b = new byte[a];
            Array.Copy(bb, datum, b, 0, a);
            return b;
        }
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
                int a = index / 256;
                int b = index % 256;
                s[0] = 0xd5;
                s[1] = 0xf2;
                s[2] = (byte)b;
                s[3] = (byte)a;
                s[4] = 0x0d;

            }
            return s;

        }
        
    }
}
