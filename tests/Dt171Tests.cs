/*
 * Checks dt171protocal's static frame tests and value readers against hand-built byte frames. It
 * covers which frames pass by length and by the byte at index 4, what package count, interval and
 * start time come out of a settings reply, and how little-endian byte pairs and hex text become
 * numbers and bytes.
 */
using System;
using DT_171H.Protocal;
using Xunit;

namespace DT852.Tests
{
    public class Dt171Tests
    {
        /// <summary>
        /// A 33-byte reply. Bytes 7-8 hold 300 low byte first, and bytes 9-12 hold 3600 as 0x0E10
        /// in four little-endian bytes. The seven bytes from 25 hold a two-byte year, then month,
        /// day, hour, minute and second.
        /// </summary>
        private static byte[] SettingsReply()
        {
            byte[] reply = new byte[33];
            new byte[] { 0x3F, 0x1F, 0x00, 0x00, 0x01 }.CopyTo(reply, 0);
            reply[7] = 0x2C; reply[8] = 0x01;
            new byte[] { 0x10, 0x0E, 0x00, 0x00 }.CopyTo(reply, 9);
            new byte[] { 0xEA, 0x07, 12, 18, 10, 20, 30 }.CopyTo(reply, 25);
            return reply;
        }

        [Fact]
        public void RealTimeFrameAndItsTemperature()
        {
            // The nine-byte frame passes. One byte less, 5 instead of 4 at index 4, or null all
            // fail.
            Assert.True(dt171protocal.hexStringIsCorrectRealData(new byte[] { 0x3F, 0x07, 0, 0, 4, 0x2C, 0x01, 0, 0 }));
            Assert.False(dt171protocal.hexStringIsCorrectRealData(new byte[] { 0x3F, 0x07, 0, 0, 4, 0x2C, 0x01, 0 }));
            Assert.False(dt171protocal.hexStringIsCorrectRealData(new byte[] { 0x3F, 0x07, 0, 0, 5, 0x2C, 0x01, 0, 0 }));
            Assert.False(dt171protocal.hexStringIsCorrectRealData(null));
            // 0x2C low and 0x01 high make 300; the asserted reading is 30.0.
            Assert.Equal(30.0f, dt171protocal.getRealDataTemp(0x2C, 0x01));
        }

        [Fact]
        public void SettingsReplyGivesPackagesIntervalAndStartTime()
        {
            byte[] reply = SettingsReply();
            Assert.True(dt171protocal.hexStringIsCorrectSelectSettingData(reply));
            Assert.Equal(300, dt171protocal.getPkgSum(reply));
            Assert.Equal(3600f, dt171protocal.getSamplesInterval(reply));
            Assert.Equal(new DateTime(2026, 12, 18, 10, 20, 30), dt171protocal.getSamplesDateTime(reply));
        }

        [Fact]
        public void ShortOrForeignSettingsReplyGivesNothing()
        {
            byte[] foreign = SettingsReply();
            // Changing only byte 4 gets the reply rejected; its package sum then reads 0 and its
            // time falls back to the current clock.
            foreign[4] = 0x02;
            Assert.False(dt171protocal.hexStringIsCorrectSelectSettingData(foreign));
            // One byte short of 33 is rejected.
            Assert.False(dt171protocal.hexStringIsCorrectSelectSettingData(new byte[32]));
            Assert.Equal(0, dt171protocal.getPkgSum(foreign));
            Assert.Equal(0f, dt171protocal.getSamplesInterval(new byte[] { 0x3F, 0x1F, 0, 0, 1 }));
            Assert.InRange(dt171protocal.getSamplesDateTime(foreign), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void SetCompleteErrorAndCalibrationFrames()
        {
            var protocal = new dt171protocal();
            // isPassedSetting needs a sixth byte. The download-complete check takes 0x02 or 0x05
            // at index 4 but not 0x03, and an all-zero five-byte frame counts as an error.
            Assert.True(dt171protocal.isPassedSetting(new byte[] { 0x3F, 0x03, 0, 0, 0x03, 0 }));
            Assert.False(dt171protocal.isPassedSetting(new byte[] { 0x3F, 0x03, 0, 0, 0x03 }));
            Assert.True(protocal.isDownloadComletedData(new byte[] { 0x3F, 0x03, 0, 0, 0x02 }));
            Assert.True(protocal.isDownloadComletedData(new byte[] { 0x3F, 0x03, 0, 0, 0x05 }));
            Assert.False(protocal.isDownloadComletedData(new byte[] { 0x3F, 0x03, 0, 0, 0x03 }));
            Assert.True(protocal.isErrorData(new byte[5]));
            Assert.False(protocal.isErrorData(new byte[] { 0, 0, 0, 0, 1 }));
            Assert.True(dt171protocal.isCalibrateData(new byte[] { 0x3F, 0x07, 0, 0, 0x55 }));
            Assert.True(dt171protocal.isCalibrateSetupData(new byte[] { 0x3F, 0x07, 0, 0, 0xAA }));
            Assert.False(dt171protocal.isCalibrateSetupData(new byte[] { 0x3F, 0x07, 0, 0, 0x55 }));
            // 0x10, 0x27 is 10000 low byte first, and the asserted low value is 100; 250, 0 gives
            // a high value of 2.
            Assert.Equal(100, dt171protocal.getLowCalibrateValue(0x10, 0x27));
            Assert.Equal(2, dt171protocal.getHighCalibrateValue(250, 0));
        }

        [Fact]
        public void LittleEndianValuesAndHexText()
        {
            Assert.Equal(3600f, dt171protocal.getLowHightBitData(0x10, 0x0E));
            Assert.Equal((float)0x01020304, dt171protocal.getLowHight4BitData(0x04, 0x03, 0x02, 0x01));
            Assert.Equal(new byte[] { 0x3F, 0x1F }, dt171protocal.stringArrayTobyteArray(new[] { "3F", "1F" }));
            Assert.Throws<FormatException>(() => dt171protocal.stringArrayTobyteArray(new[] { "3G" }));

            byte low = 0, high = 0;
            // The text is read high byte first, 01 then 2C, and split into low 0x2C and high 0x01.
            // Non-hex digits or only two characters return false.
            Assert.True(new dt171protocal().isConvertLowHighBitFromString("012C", ref low, ref high));
            Assert.Equal(new byte[] { 0x2C, 0x01 }, new[] { low, high });
            Assert.False(new dt171protocal().isConvertLowHighBitFromString("01ZZ", ref low, ref high));
            Assert.False(new dt171protocal().isConvertLowHighBitFromString("2C", ref low, ref high));
        }
    }
}
