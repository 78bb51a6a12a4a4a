/*
 * Fixes a 13-byte explicit layout for one recorded point: index, temperature, humidity and
 * recording time, moved to and from bytes by the Marshal-based converters. Each field starts at
 * its FieldOffset and is as wide as its slot: two bytes for the index, temperature, humidity and
 * year, one for each other time part.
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
        public ushort data_num;

        /// <summary>
        /// 温度
        /// </summary>
        [FieldOffset(2)]
        public short data_temp;
        /// <summary>
        /// 湿度
        /// </summary>
        [FieldOffset(4)]
        public short data_hum;

        /// <summary>
        /// 记录的时间
        /// </summary>
        [FieldOffset(6)]
        public short num_year;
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
