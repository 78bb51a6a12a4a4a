/*
 * Holds a plain record describing a file-extension registration and two Marshal-based converters
 * between structs and byte arrays. StructToBytes copies a struct out through a temporary unmanaged
 * buffer. SBytesToStruct reads one struct back from any offset in a larger array, so fixed-size
 * records stored back to back can be read one at a time. The unmanaged buffer is released in
 * finally blocks, even when marshalling throws.
 */
using System;
using System.Runtime.InteropServices;
namespace DT_171H.data
{
    public class FileTypeRegInfo
    {
        public string ExtendName; //扩展名 
        public string Description; //此扩展名的说明 
        public string IcoPath; //图标路径 
        public string ExePath; //执行路径 

        public FileTypeRegInfo()
        {
        }
        //指定扩展名 
        public FileTypeRegInfo(string extendName)
        {
            this.ExtendName = extendName;
        }
    }
    public class ClassFilePart
    {
        //结构体转换byte数组
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];

                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        //byte数组转结构体
        /// <summary>
        /// 从字节数组转换为结构体
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="strcutType"></param>
        /// <param name="startnum"></param>
        /// <returns></returns>
        public static object SBytesToStruct(byte[] bytes, Type strcutType, int startnum)
        {
            int size = Marshal.SizeOf(strcutType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // Reads exactly Marshal.SizeOf bytes starting at startnum, so the third 13-byte
                // DT171FileStruct starts at 26; fewer remaining bytes make Marshal.Copy throw.
                Marshal.Copy(bytes, startnum, buffer, size);
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
