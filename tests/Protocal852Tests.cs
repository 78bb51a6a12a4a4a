/*
 * Feeds Protocal852's static frame checks and cutters short byte arrays. These include stray bytes
 * before the 0xD5 marker, frames missing the 0x0D end and foreign codes after the marker. A
 * setting reply's result is kept in the static settingResult.
 */
using DT_171H;
using Xunit;

namespace DT852.Tests
{
    public class Protocal852Tests
    {
        [Fact]
        public void DownloadPayloadAndDeleteAll()
        {
            // The payload is the bytes between the two-byte header and 0x0D; without 0x0D nothing
            // is returned.
            byte[] frame = { 0x00, 0xD5, 0x02, 0xAA, 0xBB, 0x0D };
            Assert.True(Protocal852.isDownloadData(frame));
            Assert.Equal(new byte[] { 0xAA, 0xBB }, Protocal852.returnDownloadData(frame));
            Assert.False(Protocal852.isDownloadData(new byte[] { 0xD5, 0x09, 0xAA }));
            Assert.Empty(Protocal852.returnDownloadData(new byte[] { 0x00, 0xD5, 0x02, 0xAA }));
            // A lone D5 30 ahead of the frame is passed over, and the search goes on to the next
            // D5 02.
            byte[] afterStray = { 0xD5, 0x30, 0xD5, 0x02, 0xAA, 0xBB, 0x0D };
            Assert.True(Protocal852.isDownloadData(afterStray));
            Assert.Equal(new byte[] { 0xAA, 0xBB }, Protocal852.returnDownloadData(afterStray));
            // Delete-all needs 01 after D5 02; 00 there fails.
            Assert.True(Protocal852.isDelAllData(new byte[] { 0xD5, 0x02, 0x01, 0x00, 0x0D }));
            Assert.False(Protocal852.isDelAllData(new byte[] { 0xD5, 0x02, 0x00, 0x00, 0x0D }));
        }

        [Fact]
        public void SectionInfoAndDataLog()
        {
            // One stray byte, D5 13 at 1 and 0D at 23, so the cut keeps the 23 bytes from the
            // marker.
            byte[] buffer = new byte[24];
            buffer[1] = 0xD5; buffer[2] = 0x13; buffer[23] = 0x0D;
            Assert.True(Protocal852.isSectionInfo(buffer));
            byte[] section = Protocal852.returnSectionInfot(buffer);
            Assert.Equal(23, section.Length);
            Assert.Equal(0xD5, section[0]);
            Assert.False(Protocal852.isSectionInfo(new byte[] { 0xD5, 0x13, 0x0D }));
            // With no 0D the buffer comes back whole.
            Assert.Equal(new byte[] { 0x00, 0xD5, 0x13 }, Protocal852.returnSectionInfot(new byte[] { 0x00, 0xD5, 0x13 }));
            Assert.True(Protocal852.isDataLog(new byte[] { 0x00, 0xD5, 0xF3 }));
            Assert.False(Protocal852.isDataLog(new byte[] { 0xD5, 0xF4, 0x00 }));
            Assert.False(Protocal852.isDataLog(new byte[] { 0x00, 0xD5 }));
        }

        [Fact]
        public void DeleteResultDataLengthAndDeviceNameAreCutFromTheMarker()
        {
            Assert.Equal(new byte[] { 0xD5, 0x04, 0x01, 0x0D }, Protocal852.returnDDLResult(new byte[] { 0x00, 0xD5, 0x04, 0x01, 0x0D }));
            byte[] length = { 0x00, 0xD5, 0x07, 0xF1, 1, 2, 3, 4, 5, 6, 0x0D };
            Assert.True(Protocal852.isDataLength(length));
            Assert.Equal(new byte[] { 0xD5, 0x03, 0xF1, 0x10, 0x0D }, Protocal852.returnDataLength(new byte[] { 0x00, 0xD5, 0x03, 0xF1, 0x10, 0x0D }));
            Assert.False(Protocal852.isDataLength(new byte[] { 0xD5, 0x07, 0xF1, 1, 2, 3 }));
            // returnDeviceName keeps a D5 A1 frame that ends in 0D. Another code, a missing end or
            // a marker at the tail gives an empty array, while returnDDLResult and
            // returnDataLength give a partial buffer back whole.
            Assert.Equal(new byte[] { 0xD5, 0xA1, 0x02, 0x41, 0x42, 0x0D }, Protocal852.returnDeviceName(new byte[] { 0x00, 0xD5, 0xA1, 0x02, 0x41, 0x42, 0x0D }));
            Assert.Empty(Protocal852.returnDeviceName(new byte[] { 0x00, 0xD5, 0xA2, 0x02, 0x41, 0x42, 0x0D }));
            Assert.Empty(Protocal852.returnDeviceName(new byte[] { 0x00, 0xD5, 0xA1, 0x02, 0x41 }));
            Assert.Empty(Protocal852.returnDeviceName(new byte[] { 0x00, 0x00, 0xD5, 0xA1 }));
            byte[] partial = { 0x00, 0x00, 0x00, 0xD5, 0x03 };
            Assert.Equal(partial, Protocal852.returnDDLResult(partial));
            Assert.Equal(partial, Protocal852.returnDataLength(partial));
        }

        [Fact]
        public void SettingResultFollowsTheReplyAndSurvivesAForeignOne()
        {
            // A complete D5 FA reply returns true and sets settingResult from the byte after FA,
            // 01 true and 00 false. A reply cut before that byte returns false. The static value
            // carries between calls, so the order of these asserts matters.
            Assert.True(Protocal852.isDatalogSetting(new byte[] { 0xD5, 0xFA, 0x01, 0x0D }));
            Assert.True(Protocal852.settingResult);
            Assert.True(Protocal852.isDatalogSetting(new byte[] { 0xD5, 0xFA, 0x00, 0x0D }));
            Assert.False(Protocal852.settingResult);
            Assert.False(Protocal852.isDatalogSetting(new byte[] { 0x00, 0x00, 0xD5, 0xFA }));
            Assert.False(Protocal852.settingResult);
        }

        [Fact]
        public void IntToByte4SplitsNibbles()
        {
            // Each hex digit of 0x1234 goes into its own byte, lowest digit first.
            Assert.Equal(new byte[] { 0x04, 0x03, 0x02, 0x01 }, Protocal852.intToByte4(0x1234));
        }
    }
}
