/*
 * Holds shared helpers and constants plus the Protocal852 frame scanner. AppString formats bytes
 * as hex text, copies marshalable structs to and from byte arrays through unmanaged memory, and
 * publishes the USB IDs, the 0x3F packet head checked by dt171protocal, and date-format strings.
 * Protocal852 searches a received buffer for a frame that starts with 0xD5 and identifies it by
 * the bytes that follow. It then either returns true or copies out the frame or its payload.
 * isDatalogSetting also records the reply's outcome in the static settingResult, which later code
 * can read.
 */
using System;
using System.Runtime.InteropServices;
namespace DT_171H
{
    /// <summary>
    /// All members are static, and the constants are public mutable fields, so a change made
    /// anywhere affects every caller.
    /// </summary>
    public class AppString
    {
        /// <summary>
        /// 将字节数组转换为16进制数
        /// </summary>
        /// <param name="hexbyte"></param>
        /// <returns></returns>
        public static string showHex(byte[] hexbyte)
        {
            string rActiveRecives = "";
            for (int i = 0; i < hexbyte.Length; i++)
            {
                // Each byte becomes two upper-case hex digits plus a space, so {0x3F,0x07} gives
                // "3F 07 " with a trailing space; an empty array gives an empty string.
                rActiveRecives += hexbyte[i].ToString("X2") + " ";
            }

            return rActiveRecives;
        }
        /// <summary>
        /// 结构体转换为字节数组
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Byte[] StructureToByteArray(object obj)
        {
            // Marshal.SizeOf uses the marshalled layout, so strings and fixed arrays count at
            // their MarshalAs sizes, not their managed size.
            int len = Marshal.SizeOf(obj);
            Byte[] bytes = new Byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            Marshal.StructureToPtr(obj, ptr, true);
            // The returned array is a separate copy owned by the caller; the unmanaged block is
            // released right after the copy.
            Marshal.Copy(ptr, bytes, 0, len);
            Marshal.FreeHGlobal(ptr);
            return bytes;
        }
        /// <summary>  
        /// byte[] 转结构体  
        /// </summary>  
        /// <param name="bytes">byte数组</param>  
        /// <param name="type">结构体类型</param>  
        /// <returns>转换后的结构体</returns>  
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            //得到结构体的大小  
            int size = Marshal.SizeOf(type);
            //byte 数组长度小于结构体的大小  
            if (size > bytes.Length)
            {
                //返回空  
                return null;
            }
            //分配结构体大小的内存空间  
            System.IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间  
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体  
            object obj = Marshal.PtrToStructure(structPtr, type);
            //释放内存空间  
            Marshal.FreeHGlobal(structPtr);
            //返回结构体  
            return obj;
        }
        /// <summary>
        /// Performs the same copy as StructureToByteArray; any marshalling exception is passed on
        /// to the caller.
        /// </summary>
        public static Byte[] StructureToByteArray2(object obj)
        {
            int len = Marshal.SizeOf(obj);
            Byte[] bytes = new Byte[len];
            try
            {
                IntPtr ptr = Marshal.AllocHGlobal(len);
                Marshal.StructureToPtr(obj, ptr, true);
                Marshal.Copy(ptr, bytes, 0, len);
                Marshal.FreeHGlobal(ptr);
            }
            catch (Exception err)
            {
                throw err;
            }
            return bytes;
        }
        /// <summary>
        /// 产品VID值
        /// </summary>
        public static short DEVICE_VID = 0x2047;
        /// <summary>
        /// 产品PID值
        /// </summary>
        public static short DEVICE_PID = 0x301;
        /// <summary>
        /// 协议的包头
        /// </summary>
        public static byte pkgHead = 0x3F;
        /// <summary>
        /// 字节00
        /// </summary>
        public static byte hex_00 = 0x00;
        /// <summary>
        /// 字节01
        /// </summary>
        public static byte hex_01 = 0x01;
        /// <summary>
        /// 字节1F
        /// </summary>
        public static byte hex_1f = 0x1F;
        /// <summary>
        /// 设置为YYYY/MM/dd HH:mm:ss的时间格式。
        /// </summary>
        public static string DATE_FORMAT_YYYYMMDD = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// 设置为MM/dd/yyyy HH:mm:ss的时间格式。
        /// </summary>
        public static string DATE_FORMAT_MMDDYYYY = "MM/dd/yyyy HH:mm:ss";
        /// <summary>
        /// 设置为dd/MM/yyyy HH:mm:ss的时间格式。
        /// </summary>
        public static string DATE_FORMAT_DDMMYYYY = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// 换行符(常量)，分隔线
        /// </summary>
        public static String SP_LINE = "\r\n---------------------------------------------------------------------------------------------------\r\n";
    }

    /// <summary>
    /// 852协议定义
    /// </summary>
    class Protocal852
    {
        /// <summary>
        /// Holds the outcome of the last setting reply matched by isDatalogSetting: true when the
        /// byte two after 0xD5 is 01, false when it is 00. It is shared static state and keeps its
        /// previous value when no reply matches.
        /// </summary>
        public static bool settingResult;
        /// <summary>
        /// 需要校准后，通过该方法修改
        /// </summary>
        /// <param name="bb">原始数据</param>
        /// <returns></returns>
        public static byte[] returnDownloadData(byte[] bb)
        {

            int positon = 0;
            int dataLen = 0;
            for (int i = 0; i < bb.Length - 1; i++)
            {

                int datalen1 = bb[i + 1];
                // The frame layout assumed here is 0xD5, a length byte n, n payload bytes, then
                // 0x0D at offset n+2. For example, {D5,02,AA,BB,0D} matches at i=0 and returns
                // {AA,BB}.
                if (bb[i] == 0xd5 && datalen1 + 2 + i < bb.Length && bb[datalen1 + 2 + i] == 0x0d)
                {
                    // The bound test above already keeps the length byte below the buffer
                    // length, so the frame is always selected here.
                    if (bb.Length > bb[i + 1])
                    {
                        positon = i + 2;
                        dataLen = bb[i + 1];
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            //从checkSum字段开始读，并且读取data第一个字节。
            byte[] rByte = new byte[dataLen];
            // If no frame was selected, dataLen stays 0 and an empty array comes back; the 0xD5,
            // the length byte and the 0x0D are never included.
            Array.Copy(bb, positon, rByte, 0, dataLen);
            return rByte;
        }
        public static bool isDownloadData(byte[] bb)
        {
            bool rB = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {
                    int datalen1 = bb[i + 1];
                    // Uses the same 0xD5, length, payload, 0x0D pattern as returnDownloadData;
                    // reading past the end raises an exception that the empty catch turns into
                    // false.
                    if (bb[i] == 0xd5 && datalen1 + 2 + i < bb.Length && bb[datalen1 + 2 + i] == 0x0d)
                    {
                        rB = true;
                        break;
                    }
                }
            }
            catch { }
            return rB;
        }
        public static bool isDelAllData(byte[] bb)
        {
            bool rB = false;
            try
            {
                for (int i = 0; i < bb.Length; i++)
                {
                    // Matches D5 02 01, any byte, then 0D. The loop keeps going after a match
                    // until an index runs past the end, and the swallowed exception still leaves
                    // an earlier match returning true.
                    if (bb[i] == 0xd5 && bb[i + 1] == 0x02 && bb[i + 2] == 0x01 && bb[i + 4] == 0x0d)
                    {
                        rB = true;
                    }
                }
            }
            catch { }
            return rB;
        }

        /// <summary>
        /// 将数据分段excel的段落信息返回。需要excel校准后，通过该方法修改
        /// </summary>
        /// <param name="bb"></param>
        /// <returns></returns>
        public static byte[] returnSectionInfot(byte[] bb)
        {

            int lenString = bb.Length;
            int positon1 = 0;
            int dataLen = 0;
            for (int i = 0; i < bb.Length - 22; i++)
            {
                // The marker is 0xD5 with 0x0D 22 bytes later; the returned copy starts at the
                // 0xD5 itself and runs to the end of the buffer.
                if (bb[i] == 0xd5 && bb[i + 22] == 0x0d)
                {
                    positon1 = i;
                    break;
                }
            }
            // When no marker is found, positon1 stays 0 and the whole buffer is copied.
            dataLen = lenString - positon1;
            //从checkSum字段开始读，并且读取data第一个字节。
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, positon1, rByte, 0, dataLen);
            return rByte;
        }

        public static bool isSectionInfo(byte[] bb)
        {
            bool rB = false;
            // A section frame needs at least 23 bytes: 0xD5, then 0x13, then 0x0D at offset 22.
            if (bb.Length > 22)
            {
                try
                {
                    for (int i = 0; i < bb.Length; i++)
                    {
                        if (bb[i] == 0xd5 && bb[i + 1] == 0x13 && bb[i + 22] == 0x0d)
                        {
                            rB = true;
                            break;
                        }
                    }
                }
                catch { }
            }
            return rB;
        }
        /// <summary>
        /// 判断是否是日志数据
        /// </summary>
        /// <param name="bb"></param>
        /// <returns></returns>
        public static bool isDataLog(byte[] bb)
        {
            bool rB = false;
            for (int i = 0; i < bb.Length - 1; i++)
            {
                // Only the 0xD5 marker and an F2 or F3 type byte are checked, not a length or
                // terminator.
                if ((bb[i] == 0xd5 && bb[i + 1] == 0xf2) || (bb[i] == 0xd5 && bb[i + 1] == 0xf3))
                {
                    rB = true;
                    break;
                }
            }
            return rB;
        }
        /// <summary>
        /// 删除返回的报文
        /// </summary>
        /// <param name="bb"></param>
        /// <returns></returns>
        public static byte[] returnDDLResult(byte[] bb)
        {
            int lenString = bb.Length;
            int positon1 = 0;
            // Buffers under five bytes are returned as the same array, not copied.
            if (bb.Length < 5) return bb;
            for (int i = 0; i < bb.Length - 1; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0x04)
                {
                    positon1 = i;
                    break;
                }
            }
            // Without a D5 04 pair, positon1 stays 0 and a copy of the whole buffer is returned.
            int dataLen = lenString - positon1;
            //从checkSum字段开始读，并且读取data第一个字节。
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, positon1, rByte, 0, dataLen);
            return rByte;
        }

        /// <summary>
        /// 返回数据长度的报文
        /// </summary>
        /// <param name="bb"></param>
        /// <returns></returns>
        public static byte[] returnDataLength(byte[] bb)
        {
            int lenString = bb.Length;
            int positon1 = 0;
            if (bb.Length < 5) return bb;
            for (int i = 0; i < bb.Length - 2; i++)
            {
                // Looks for D5 03 F1; as in returnDDLResult, the copy runs from the marker to the
                // end of the buffer.
                if (bb[i] == 0xd5 && bb[i + 1] == 0x03 && bb[i + 2] == 0xf1)
                {
                    positon1 = i;
                    break;
                }
            }
            int dataLen = lenString - positon1;
            //从checkSum字段开始读，并且读取data第一个字节。
            byte[] rByte = new byte[dataLen];
            Array.Copy(bb, positon1, rByte, 0, dataLen);
            return rByte;
        }
        public static bool isDataLength(byte[] bb)
        {
            bool rB = false;
            try
            {
                if (bb.Length > 5)
                {
                    for (int i = 0; i < bb.Length; i++)
                    {
                        // A length reply is D5 07 F1 with 0x0D at offset 9: the length byte 7
                        // covers bytes 2 to 8, the same layout returnDownloadData expects.
                        if (bb[i] == 0xd5 && bb[i + 1] == 0x07 & bb[i + 2] == 0xf1 && bb[i + 9] == 0x0d)
                        {
                            rB = true;
                            break;
                        }
                    }
                }
            }
            catch { }
            return rB;
        }
        /// <summary>
        /// 返回中获取设备名称
        /// </summary>
        /// <param name="bb"></param>
        /// <returns></returns>
        public static byte[] returnDeviceName(byte[] bb)
        {
            int lenString = bb.Length;
            int positon1 = 0;
            int dataLen;
            byte[] rByte = new byte[0];
            for (int i = 0; i < bb.Length - 2; i++)
            {
                if (bb[i] == 0xd5 && bb[i + 1] == 0xa1)
                {
                    // The device-name frame keeps its length at offset 2, after the 0xA1 type
                    // byte, so the 0x0D sits at length+3. With {D5,A1,02,x,y,0D}, everything from
                    // the 0xD5 to the end of the buffer is returned; if nothing matches, the empty
                    // array above is returned.
                    int datalen1 = bb[i + 2];
                    if (datalen1 + 3 + i < bb.Length && bb[datalen1 + 3 + i] == 0x0d)
                    {
                        positon1 = i;
                        dataLen = lenString - positon1;
                        //从checkSum字段开始读，并且读取data第一个字节。
                        rByte = new byte[dataLen];
                        Array.Copy(bb, positon1, rByte, 0, dataLen);
                        break;
                    }
                }
            }
            return rByte;
        }
        public static bool isDatalogSetting(byte[] bb)
        {
            bool rB = false;
            if (bb.Length > 3)
            {
                try
                {
                    for (int i = 0; i < bb.Length; i++)
                    {
                        // Takes the first 0xD5 whose byte two positions later is 00 or 01, and
                        // skips other 0xD5 bytes. An index past the end ends the scan through the
                        // empty catch, which returns false and leaves settingResult unchanged.
                        if (bb[i] == 0xd5)
                        {
                            if (bb[i + 2] == 0x00)
                            {
                                settingResult = false;
                                rB = true;
                                break;
                            }
                            else if (bb[i + 2] == 0x01)
                            {
                                settingResult = true;
                                rB = true;
                                break;
                            }
                        }
                    }
                }
                catch { }
            }
            return rB;
        }


        /// <summary>
        /// 将int数值转换为占四个字节的byte数组，本方法适用于(low<<24) | (high<<16) | (low2<<8) | high2 = int 类型; 
        /// </summary>
        /// <param name="Num"></param>
        /// <returns></returns>
        public static byte[] intToByte4(int Num)
        {
            byte[] rByte = new byte[4];
            // The mask 0x0F moves 4 bits per step, so each output byte holds one 4-bit nibble,
            // lowest first: 0x1234 gives {0x04,0x03,0x02,0x01}. Bits above the lowest 16 are
            // dropped.
            int nibbleMask = 0x0f;
            int MoveBit = 4;
            for (int i = 0; i < 4; i++)
            {
                int mask = nibbleMask << (MoveBit * i);
                int temp = Num & mask;
                temp >>= (MoveBit) * i;
                rByte[i] = (byte)temp;
            }
            return rByte;
        }

    }
}
