/*
 * Exercises dt8896aprotocal's frame checks and cutters on buffers with stray bytes before the 0xd5
 * header. IsReaTime and IsDeviceName reject a stray leading byte until returnResult or
 * returnDeviceName cuts it off, while the other checks accept it. Also covers the bit-string
 * readers, hex parsing, string reversal, array joining and the record request builder.
 */
using System;
using ZalvoTo.Protocal;
using Xunit;

namespace DT852.Tests
{
    public class Dt8896aTests
    {
        [Fact]
        public void ReturnResultCutsTheRealTimeFrameAfterAStrayByte()
        {
            byte[] buffer = new byte[37];
            // One stray byte at index 0 makes IsReaTime fail; returnResult drops it, leaving 36
            // bytes that end at 0x0d.
            buffer[1] = 0xaa; buffer[2] = 0xd5; buffer[3] = 0xf0; buffer[36] = 0x0d;
            Assert.False(dt8896aprotocal.IsReaTime(buffer));
            byte[] frame = dt8896aprotocal.returnResult(buffer);
            Assert.Equal(36, frame.Length);
            Assert.True(dt8896aprotocal.IsReaTime(frame));
            Assert.False(dt8896aprotocal.IsReaTime(null));
        }

        [Fact]
        public void ReplyFramesAreRecognisedAndCutFromTheirMarker()
        {
            byte[] name = { 0x00, 0xd5, 0xa1, 0x05, 1, 2, 3, 4, 5, 0x0d };
            Assert.False(dt8896aprotocal.IsDeviceName(name));
            Assert.True(dt8896aprotocal.IsDeviceName(dt8896aprotocal.returnDeviceName(name)));

            byte[] length = { 0x00, 0xd5, 0xf1, 0x10, 0x00, 0x0d };
            Assert.True(dt8896aprotocal.isDataLength(length));
            Assert.Equal(new byte[] { 0xd5, 0xf1, 0x10, 0x00, 0x0d }, dt8896aprotocal.returnDDLResult(length));

            Assert.True(dt8896aprotocal.isDelAllData(new byte[] { 0x00, 0xd5, 0xfd, 0x0d }));
            Assert.False(dt8896aprotocal.isDelAllData(new byte[] { 0xd5, 0xfd }));
            Assert.True(dt8896aprotocal.isRealSettingTime(new byte[] { 0xd5, 0xfe, 0x0d }));

            // With two stray bytes before the marker, the cut keeps 6 of the 8 bytes.
            byte[] setting = { 0x00, 0x00, 0xd5, 0xfb, 0x01, 0x00, 0x00, 0x0d };
            Assert.True(dt8896aprotocal.isDatalogSetting(setting));
            Assert.Equal(6, dt8896aprotocal.returnDeviceResult(setting).Length);
            Assert.False(dt8896aprotocal.isDatalogSetting(new byte[] { 0xd5, 0xfb, 0x0d }));

            byte[] memory = { 0x00, 0xd5, 0xa2, 0x01, 0x02, 0x03, 0x04, 0x0d };
            Assert.True(dt8896aprotocal.isDeviceMemory(memory));
            // The cut keeps 0xd5 at index 0, so the reply code lands at index 1.
            Assert.Equal(0xa2, dt8896aprotocal.returnDeviceMemory(memory)[1]);
            Assert.False(dt8896aprotocal.isDeviceMemory(new byte[] { 0xd5, 0xa2, 0x0d }));

            byte[] log = new byte[20];
            log[2] = 0xd5; log[3] = 0xf3;
            Assert.True(dt8896aprotocal.isDataLog(log));
            // 20 bytes with the marker at index 2 leave 18.
            Assert.Equal(18, dt8896aprotocal.returnDownLoadResult(log).Length);
            Assert.False(dt8896aprotocal.isDataLog(new byte[] { 0x00, 0xd5 }));
        }

        [Fact]
        public void AHeaderByteAtTheEndLeavesTheBufferWhole()
        {
            // With 0xd5 only as the last byte, every cutter gives back the same bytes;
            // Assert.Equal compares contents, not the array reference.
            byte[] partial = new byte[19];
            partial[18] = 0xd5;
            Assert.Equal(partial, dt8896aprotocal.returnDeviceMemory(partial));
            Assert.Equal(partial, dt8896aprotocal.returnDDLResult(partial));
            Assert.Equal(partial, dt8896aprotocal.returnDeviceResult(partial));
            Assert.Equal(partial, dt8896aprotocal.returnDownLoadResult(partial));
            Assert.Equal(partial, dt8896aprotocal.returnDeviceName(partial));
            // Header and 0xa1 in the last two places still leave returnDeviceName nothing to cut.
            partial[17] = 0xd5; partial[18] = 0xa1;
            Assert.Equal(partial, dt8896aprotocal.returnDeviceName(partial));
        }

        [Fact]
        public void SegmentDigitsAndUnitFlag()
        {
            // getNum takes eight-character bit strings; a four-character string gives an empty
            // string.
            Assert.Equal("8", dt8896aprotocal.getNum("11111111"));
            Assert.Equal("1", dt8896aprotocal.getNum("00000101"));
            Assert.Equal("", dt8896aprotocal.getNum("0101"));
            // getCorF gives "1" for the lowest bit set and "2" for the highest.
            Assert.Equal("1", dt8896aprotocal.getCorF("00000001"));
            Assert.Equal("2", dt8896aprotocal.getCorF("10000000"));
            // getData turns a last pair of 01 into 1 and 80 into 2, and all zeros into 0.
            Assert.Equal(1f, dt8896aprotocal.getData(new string('0', 18) + "01"));
            Assert.Equal(2f, dt8896aprotocal.getData(new string('0', 18) + "80"));
            Assert.Equal(0f, dt8896aprotocal.getData(new string('0', 20)));
        }

        [Fact]
        public void HexTextReversalJoinAndRecordRequest()
        {
            // Spaces around and between the pairs are skipped, and a non-hex pair throws
            // FormatException.
            Assert.Equal(new byte[] { 0xaa, 0xd5, 0x0d }, dt8896aprotocal.HexStringToBinary(" AA D5 0D "));
            Assert.Throws<FormatException>(() => dt8896aprotocal.HexStringToBinary("AA ZZ"));
            Assert.Equal("cba", dt8896aprotocal.Turn("abc"));
            Assert.Equal(new byte[] { 1, 2, 3 }, dt8896aprotocal.CopyToBig(new byte[] { 1 }, new byte[] { 2, 3 }));
            // A null second array leaves the first unchanged.
            Assert.Equal(new byte[] { 1 }, dt8896aprotocal.CopyToBig(new byte[] { 1 }, null));
            // The request puts the record count low byte first between d5 f2 and 0d: 5 gives 05
            // 00, and 300 gives 2c 01.
            Assert.Equal(new byte[] { 0xd5, 0xf2, 0x05, 0x00, 0x0d }, dt8896aprotocal.GenerateSendData(5));
            Assert.Equal(new byte[] { 0xd5, 0xf2, 0x2c, 0x01, 0x0d }, dt8896aprotocal.GenerateSendData(300));
        }
    }
}
