/*
 * Checks cmdUtil's framing helpers and IniParser on their own, with no camera or window.
 */
using System.IO;
using Xunit;

namespace ThermalGUI.Tests
{
    public class RuleTests
    {
        [Fact]
        public void CheckSumDSetsTheLengthAndAppendsTheXor()
        {
            // CheckSumD writes the final array length into byte 1 and appends the XOR of the other
            // bytes: E6 ^ 05 ^ 1E ^ 00 = FD, so four input bytes become a five-byte frame with
            // length 05.
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x1E, 0x00, 0xFD }, cmdUtil.CheckSumD(cmdUtil.checkDeviceType));
            Assert.Equal(16, cmdUtil.CheckSumD(cmdUtil.Concat(cmdUtil.setModuleName, new byte[11]))[1]);
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x2C, 0x01, 0xCE }, cmdUtil.CheckSumD(new byte[] { 0xE6, 0x00, 0x2C, 0x01 }));
        }

        [Fact]
        public void CheckSumAppendsTheSevenBitComplementOfTheSum()
        {
            // Worked example: A9 + 05 + 4A + 00 = 0xF8, and 0x100 - 0xF8 = 0x08 within seven bits,
            // which is the last byte of the maintenance frame in MainWindowTests.
            Assert.Equal(cmdUtil.maintenance, cmdUtil.CheckSum(new byte[] { 0xA9, 0x05, 0x4A, 0x00 }));
            Assert.Equal(cmdUtil.deleteAllSnaps, cmdUtil.CheckSum(new byte[] { 0xA9, 0x05, 0x6D, 0xFF }));
        }

        [Fact]
        public void ConcatJoinsInOrder()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, cmdUtil.Concat(new byte[] { 1, 2 }, 3, new byte[] { 4, 5 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, cmdUtil.Concat(new byte[] { 1, 2 }, (byte)3));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, cmdUtil.Concat(new byte[] { 1 }, new byte[] { 2, 3 }, new byte[] { 4 }));
        }

        [Fact]
        public void IniParserReadsKeysAndGivesNullForMissingOnes()
        {
            string path = Path.GetTempFileName();
            // The second key has spaces around "=" and a trailing space, which GetSetting must
            // trim; a missing section or key gives null.
            File.WriteAllText(path, "[Zoom]\ntext=Zoom\n[Other]\nkey = value \n");
            var parser = new IniParser(path);
            Assert.Equal("Zoom", parser.GetSetting("Zoom", "text"));
            Assert.Equal("value", parser.GetSetting("Other", "key"));
            Assert.Null(parser.GetSetting("Missing", "text"));
            Assert.Null(parser.GetSetting("Zoom", "missing"));
            File.Delete(path);
        }
    }
}
