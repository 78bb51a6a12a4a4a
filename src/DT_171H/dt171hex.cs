/*
 * Declares the state enums and the interop and record layouts shared across the program. The enums
 * name the Bluetooth connection and receive steps, the current activity and the transport. Their
 * implicit values count up from 0, so inserting a member renumbers every member after it.
 * SP_DEVICE_INTERFACE_DATA and SP_DEVICE_INTERFACE_DETAIL_DATA mirror Windows SetupAPI structures,
 * and DIGCF carries its flags. The remaining structs fix byte layouts for logged points, a saved
 * log file and the device settings block.
 */
using System;
using System.Runtime.InteropServices;

namespace DT_171H
{
    /// <summary>
    /// BLUTOOTH连接枚举类型
    /// </summary>
    public enum BLUETOOTH_CONNECT_STATUS
    {
        //以下添加蓝牙处理流程考虑所有可能的返回场景
        PROCESS_GAP_None = 0,//初始化

        PROCESS_GAP_DeviceInit,  // 步骤1：蓝牙设备初始化
        PROCESS_GAP_GetParam1, //步骤2：获取蓝牙参数设置
        PROCESS_GAP_GetParam2,
        PROCESS_GAP_GetParam3,
        PROCESS_GAP_GetParam4,
        PROCESS_GAP_DeviceDiscoveryRequest, //蓝牙设备搜索
        PROCESS_GAP_EstablishLinkRequest, //蓝牙建立连接
        PROCESS_GATT_WriteCharValue,//写入数据
        PROCESS_Succeed, // 成功，完成连接
        PROCESS_Other
    }
    /// <summary>
    /// BLUETOOTH状态变量值
    /// </summary>
    public enum BLUETOOTH_REV_STATUS
    {
        //以下添加蓝牙处理流程考虑所有可能的返回场景
        REV_None = 0,//初始化
        REV_Start,
        REV_DeviceInit1,
        REV_DeviceInit2,//步骤1：蓝牙设备初始化
        REV_GetParam1,
        REV_GetParam2,
        REV_GetParam3,
        REV_GetParam4,//步骤2：获取蓝牙参数设置
        REV_DeviceDiscoveryRequest1,
        REV_DeviceDiscoveryRequest2,//步骤3-4：蓝牙设备搜索
        REV_DeviceDiscoveryRequest_Timeout,//步骤5-7：搜索蓝牙设备超时
        REV_HCI_ExtentionCommandStatus,//步骤8：HCI命令执行状态码返回
        REV_GAP_EstablishLink,//步骤9：蓝牙建立连接
        REV_GAP_EstablishFailed,//步骤10
        REV_GAP_LinkParamUpdate,
        REV_GATT_WriteCharValue,//步骤11
        REV_GATT_WriteRsp//步骤12
    }
    /// <summary>
    /// 软件当前的测量状态
    /// </summary>
    public enum ACTIVE_STATUS
    {
        ACTIVE_NONE = 0,
        ACTIVE_DOWNLOAD,
        ACTIVE_REALTIME,
        ACTIVE_SETTING,
        ACTIVE_CAI
    }
    /// <summary>
    /// 连接类型
    /// </summary>
    public enum CONNECTTYPE
    {
        CON_USB_HID = 0,//USB传输
        CON_BLUETOOTH,//蓝牙传输
    }

    /// <summary>
    /// 调用HidD_GetHidGuid 函数获得与HID Host Interface 相关的GUID值，获得一个DIGCF(Device Installation Global Class Flag )类型变量用于指定设备功能
    /// 正确的使用DIGCF_PRESENT(0x2)|DIGCF_DEVICEINTERFACE(0x10), DIGCF_PRESENT用于获得当前设备.
    /// DIGCF_DEVICEINTERFACE 设置设备接口类型
    /// </summary>
    public enum DIGCF
    {
        DIGCF_DEFAULT = 0x00000001,
        DIGCF_PRESENT = 0x00000002,
        DIGCF_ALLCLASSES = 0x00000004,
        DIGCF_PROFILE = 0x00000008,
        /// <summary>
        /// Combined as DIGCF_PRESENT | DIGCF_DEVICEINTERFACE, the value is 0x12.
        /// </summary>
        DIGCF_DEVICEINTERFACE = 0x00000010,
        /// <summary>
        /// These two status values share the enum with the flags but are not flags themselves.
        /// </summary>
        HID_DEVICE_SUCCESS = 0x00000000,
        HID_DEVICE_UNKNOWN_ERROR = 0x000000FF
    }
    /// <summary>
    /// 设备属性
    /// </summary>
    public struct SP_DEVICE_INTERFACE_DATA
    {
        /// <summary>
        /// SetupAPI requires cbSize to hold the structure's marshalled size before the structure is
        /// passed in.
        /// </summary>
        public int cbSize;
        public Guid interfaceClassGuid;
        public int flags;
        public int reserved;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        internal int cbSize;
        /// <summary>
        /// devicePath stands for the first character of the variable-length path that SetupAPI
        /// writes after cbSize; Pack = 2 places it directly after the 4-byte cbSize.
        /// </summary>
        internal short devicePath;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]//通用
    public struct dataLoagger
    {
        public uint data_sn;
        public float data_temp;
        public float data_hum;
        /// <summary>
        /// ByValTStr with SizeConst 20 stores record_time inline as 20 characters including the
        /// terminating null, so longer text is cut to 19. With CharSet.Auto on Windows these are
        /// 2-byte characters, and Pack = 1 leaves no gaps between fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string record_time;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct dataLoggerFile
    {
        /// <summary>
        /// Marshalling treats data_array as exactly one inline dataLoagger.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public dataLoagger[] data_array;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string save_date;
        public int dataNumber;
    }

    public struct dataTable
    {
        public int number;
        public string dt;
        public string temp;
        public string hum;
        public string unit;
        public string Max;
        public string Min;
        public string Avg;
    }

    /// <summary>
    /// 扩大点温度单位为0.1，温度最大8888.0
    /// 扩大点湿度单位为0.1，湿度最大8888.0
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public struct dt171Data//大小：28
    {
        /// <summary>
        /// The offsets follow the byte widths in the trailing comments, and each declared type is
        /// as wide as its slot within the fixed 28 bytes.
        /// </summary>
        [FieldOffset(0)]
        public ushort data_num_total;//测量的数据总数 2

        [FieldOffset(2)]
        public ushort data_num_current;//当前测量的数据点数

        [FieldOffset(4)]
        public uint data_num_interval;//数据记录间隔

        [FieldOffset(8)]
        public byte led_num_interval;//led灯闪烁间隔 1

        [FieldOffset(9)]
        public byte start_model;//启动模式 1

        [FieldOffset(10)]
        public byte alarm_enable;//超限报警条件开关 1

        [FieldOffset(11)]
        public short temp_low_alarm;//温度下限值 2
        [FieldOffset(13)]
        public short temp_high_alarm;//温度上限值 2

        [FieldOffset(15)]
        public short hum_low_alarm;//湿度下限值 2
        [FieldOffset(17)]
        public short hum_high_alarm;//湿度上限值 2

        [FieldOffset(19)]
        public byte temp_unit;//温度单位 1

        [FieldOffset(20)]
        public short num_year;//设备时间年份 2
        [FieldOffset(22)]
        public byte num_month;//1
        [FieldOffset(23)]
        public byte num_day;//1
        [FieldOffset(24)]
        public byte num_hour;//1
        [FieldOffset(25)]
        public byte num_minute;//1
        [FieldOffset(26)]
        public byte num_second;//1

        [FieldOffset(27)]
        public byte time_format;//时间格式
    }
}
