/*
 * Covers AppString's and ClassFilePart's byte helpers and ClassSecurity's DES round trip. Counting
 * byte runs let every field read be matched to the bytes it came from.
 */
using System;
using System.Linq;
using DT_171H;
using DT_171H.data;
using Xunit;

namespace DT852.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ShowHexWritesEachByteAndASpace()
        {
            Assert.Equal("3F 07 ", AppString.showHex(new byte[] { 0x3F, 0x07 }));
            Assert.Equal("", AppString.showHex(new byte[0]));
        }

        [Fact]
        public void StructsGoToBytesAndBack()
        {
            // Bytes 1 to 28 fill dt171Data in order, so each two-byte field reads low byte first,
            // 0x0201 from bytes 1 and 2. data_num_interval takes the four bytes 5 to 8.
            byte[] bytes = Enumerable.Range(1, 28).Select(i => (byte)i).ToArray();
            var data = (dt171Data)AppString.BytesToStuct(bytes, typeof(dt171Data));
            Assert.Equal(20, data.temp_unit);
            Assert.Equal(new long[] { 0x0201, 0x0403, 0x08070605, 0x0D0C, 0x0F0E, 0x1110, 0x1312, 0x1615 },
                new long[] { data.data_num_total, data.data_num_current, data.data_num_interval, data.temp_low_alarm, data.temp_high_alarm, data.hum_low_alarm, data.hum_high_alarm, data.num_year });
            Assert.Equal(bytes, AppString.StructureToByteArray(data));
            Assert.Equal(bytes, AppString.StructureToByteArray2(data));
            // 27 bytes, one short of the struct, return null.
            Assert.Null(AppString.BytesToStuct(new byte[27], typeof(dt171Data)));
        }

        [Fact]
        public void FileRecordsAreReadBackToBack()
        {
            byte[] records = Enumerable.Range(1, 26).Select(i => (byte)i).ToArray();
            // 26 bytes hold two 13-byte records. Offset 13 reads the second, whose num_second is
            // byte 26, while offset 14 leaves only 12 bytes and throws.
            var second = (DT171FileStruct)ClassFilePart.SBytesToStruct(records, typeof(DT171FileStruct), 13);
            Assert.Equal(new long[] { 0x0F0E, 0x1110, 0x1312, 0x1514 }, new long[] { second.data_num, second.data_temp, second.data_hum, second.num_year });
            Assert.Equal(26, second.num_second);
            Assert.Equal(records.Skip(13), ClassFilePart.StructToBytes(second));
            Assert.ThrowsAny<ArgumentException>(() => ClassFilePart.SBytesToStruct(records, typeof(DT171FileStruct), 14));
        }

        [Fact]
        public void DesTextComesBackOnlyUnderItsKey()
        {
            string cipher = ClassSecurity.DesEncrypt("T1 21.5");
            Assert.NotEqual("T1 21.5", cipher);
            Assert.Equal("T1 21.5", ClassSecurity.DesDecrypt(cipher));
            try
            {
                // The key is static, so finally puts it back for later tests. A wrong
                // eight-character key either throws, which Decrypted turns into null, or yields
                // other text. A five-character key is rejected.
                ClassSecurity.Key = "otherkey";
                Assert.NotEqual("T1 21.5", Decrypted(cipher));
                ClassSecurity.Key = "short";
                Assert.Throws<ArgumentOutOfRangeException>(() => ClassSecurity.DesEncrypt("T1 21.5"));
            }
            finally
            {
                ClassSecurity.Key = "changeme";
            }
        }

        private static string Decrypted(string cipher)
        {
            try
            {
                return ClassSecurity.DesDecrypt(cipher);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }
    }
}
