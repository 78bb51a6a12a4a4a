/*
 * Fixes a 13-byte explicit layout for one recorded point: index, temperature, humidity and
 * recording time, moved to and from bytes by the Marshal-based converters. Each field starts at
 * its FieldOffset, but the int and uint fields are four bytes wide, so each one overlaps the field
 * after it in memory.
 */
using System.Runtime.InteropServices;
using DT_171H;
namespace DT_171H.data
{
    [StructLayout(LayoutKind.Explicit, Size = 13)]//大小：一个点占用13个字节，小端
    public struct DT171FileStruct
    {
        /// <summary>
        /// 数据的下标序号
        /// </summary>
        [FieldOffset(0)]
        public uint data_num;

        /// <summary>
        /// 温度
        /// </summary>
        [FieldOffset(2)]
        public int data_temp;
        /// <summary>
        /// 湿度
        /// </summary>
        [FieldOffset(4)]
        public int data_hum;

        /// <summary>
        /// 记录的时间
        /// </summary>
        [FieldOffset(6)]
        public int num_year;
        [FieldOffset(8)]
        public byte num_month;
        [FieldOffset(9)]
        public byte num_day;
        [FieldOffset(10)]
        public byte num_hour;
        [FieldOffset(11)]
        public byte num_minute;
        [FieldOffset(12)]
        public byte num_second;
    }
}
