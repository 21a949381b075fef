/*
 * Holds serial command frames as byte arrays, together with the helpers that finish and format
 * them. Frames start with 0xE6 or 0xA9, and index 1 is a length byte. Shorter arrays are prefixes
 * that callers extend with Concat and then seal with a checksum. CheckSumD appends an XOR checksum
 * and recomputes the length byte, while CheckSum appends a 7-bit additive checksum. Complete
 * constants such as accUpPos and cursorOn already end with the byte the matching routine produces.
 * bytesToHex and byteToHex render frames as spaced uppercase hex text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;

namespace ThermalGUI
{
    public class cmdUtil
    {
        /// <summary>
        /// Four-byte E6 constants carry no checksum, and CheckSumD turns one into a five-byte frame
        /// with index 1 set to 5. Three-byte ones such as setNUCTime take data through Concat
        /// first.
        /// </summary>
        public static byte[] NUCOX = new byte[] { 0xE6, 0x05, 0xB0, 0x00 };
        public static byte[] setNUCTime = new byte[] { 0xE6, 0x05, 0xB1 };
        public static byte[] getNUCTime = new byte[] { 0xE6, 0x05, 0xB2, 0 };
        public static byte[] setPalete = new byte[] { 0xE6, 0x05, 0x32 };
        public static byte[] NUC_time = new byte[] { 0xE6, 0x05, 0x30 };
        public static byte[] enterMaint = new byte[] { 0xE6, 0x05, 0x19, 0x00 };
        public static byte[] getMaint = new byte[] { 0xE6, 0x05, 0xA0, 0x00 };
        public static byte[] enterOperat = new byte[] { 0xE6, 0x05, 0xA4, 0x00 };
        public static byte[] getFirmwareVersion = new byte[] { 0xE6, 0x05, 0x12, 0x00 };
        public static byte[] getVoltage = new byte[] { 0xE6, 0x05, 0x13, 0x00 };
        public static byte[] getDeviceId = new byte[] { 0xE6, 0x05, 0x1B, 0x00 };
        public static byte[] setModuleName = new byte[] { 0xE6, 0x10, 0x1A, 0x00 };
        public static byte[] setOffset = new byte[] { 0xE6, 0x05, 0x02 };
        public static byte[] setLuminace = new byte[] { 0xE6, 0x05, 0x03 };
        public static byte[] setGain = new byte[] { 0xE6, 0x05, 0x01 };
        public static byte[] getGain = new byte[] { 0xE6, 0x05, 0x05, 0x00 };
        public static byte[] getOffset = new byte[] { 0xE6, 0x05, 0x06, 0x00 };
        public static byte[] getLuminance = new byte[] { 0xE6, 0x05, 0x07, 0x00 };
        public static byte[] getXoffset = new byte[] { 0xE6, 0x05, 0x0A, 0x00 };
        public static byte[] getYoffset = new byte[] { 0xE6, 0x05, 0x0B, 0x00 };
        public static byte[] setXoffset = new byte[] { 0xE6, 0x05, 0x08 };
        public static byte[] setYoffset = new byte[] { 0xE6, 0x05, 0x09 };
        /// <summary>
        /// These already end in their XOR checksum: E6^05^21^00 = C2, the last byte of accUpPos.
        /// Passing one through CheckSumD would append a second checksum byte and change the length
        /// to 6.
        /// </summary>
        public static byte[] accUpPos = new byte[] { 0xE6, 0x05, 0x21, 0x00, 0xC2 };
        public static byte[] accDownPos = new byte[] { 0xE6, 0x05, 0x22, 0x00, 0xC1 };
        public static byte[] accLeftPos = new byte[] { 0xE6, 0x05, 0x23, 0x00, 0xC0 };
        public static byte[] accRightPos = new byte[] { 0xE6, 0x05, 0x24, 0x00, 0xC7 };
        public static byte[] accGet = new byte[] { 0xE6, 0x05, 0x25, 0x00, 0xC6 };

        public static byte[] setRecordData = new byte[] { 0xE6, 0x0A, 0x2A };

        public static byte[] checkDeviceType = new byte[] { 0xE6, 0x05, 0x1E, 0x00 };

        public static byte[] closeComCmd = new byte[] { 0xE6, 0x05, 0x1C, 0x00 };

        public static byte[] getActiveBoresight = new byte[] { 0xE6, 0x05, 0x17, 0x00 };

        public static byte[] setReticleBoresight = new byte[] { 0xE6, 0x0F, 0x15 };

        public static byte[] getReticleBoresight = new byte[] { 0xE6, 0x05, 0x16 };

        /// <summary>
        /// Index 1 is 0x00 here; CheckSumD overwrites that byte with the real frame length.
        /// </summary>
        public static byte[] SetRetTypeNameCmd = new byte[] { 0xE6, 0x00, 0x2C };
        public static byte[] GetRetTypeNameCmd = new byte[] { 0xE6, 0x00, 0x2B };

        public static byte[] getReticleType = new byte[] { 0xE6, 0x05, 0x1D, 0x00 };

        public static byte[] setReticleOn = new byte[] { 0xE6, 0x05, 0x03, 0x00, 0xE0 };
        public static byte[] setReticleOff = new byte[] { 0xE6, 0x05, 0x04, 0x00 };
        public static byte[] setReticleCenter = new byte[] { 0xE6, 0x05, 0x05, 0x00 };
        public static byte[] setReticleNumber = new byte[] { 0xE6, 0x05, 0x18 };

        public static byte[] statusRequest = new byte[] { 0xE6, 0x05, 0x02, 0x00, 0xE1 };
        public static byte[] setZoom1 = new byte[] { 0xE6, 0x05, 0x08, 0x00 };
        public static byte[] setZoom2 = new byte[] { 0xE6, 0x05, 0x09, 0x00 };
        public static byte[] setZoom3 = new byte[] { 0xE6, 0x05, 0x0A, 0x00 };

        public static byte[] setWhiteHot = new byte[] { 0xE6, 0x05, 0x0C, 0x00 };
        public static byte[] setBlackHot = new byte[] { 0xE6, 0x05, 0x0D, 0x00 };
        public static byte[] setRedHot = new byte[] { 0xE6, 0x05, 0x0E, 0x00 };

        public static byte[] getShutterType = new byte[] { 0xE6, 0x05, 0x1F, 0x00 };

        public static byte[] setAutoNUCOn = new byte[] { 0xE6, 0x05, 0x06, 0x00 };
        public static byte[] setAutoNUCOff = new byte[] { 0xE6, 0x05, 0x07, 0x00 };

        public static byte[] SetAutoNUCOn = new byte[] { 0xE6, 0x05, 0x31, 0x02 };
        public static byte[] SetAutoNUCOff = new byte[] { 0xE6, 0x05, 0x31, 0x01 };
        public static byte[] GetNUCType = new byte[] { 0xE6, 0x05, 0x31, 0x00 };

        public static byte[] getPolarity = new byte[] { 0xE6, 0x05, 0x2A, 0x00 };

        public static byte[] MoveImageLeftCmd = new byte[] { 0xE6, 0x05, 0x27, 0x00 };
        public static byte[] MoveImageRightCmd = new byte[] { 0xE6, 0x05, 0x28, 0x00 };
        public static byte[] MoveImageUpCmd = new byte[] { 0xE6, 0x05, 0x29, 0x00 };
        public static byte[] MoveImageDownCmd = new byte[] { 0xE6, 0x05, 0x2A, 0x00 };
        public static byte[] GetFineImageXPosFineCmd = new byte[] { 0xE6, 0x05, 0x2B, 0x00 };
        public static byte[] GetFineImageYPosFineCmd = new byte[] { 0xE6, 0x05, 0x2C, 0x00 };

        public static byte[] ResetFineImageCoordsCmd = new byte[] { 0xE6, 0x05, 0x2D, 0x00 };

        public static byte[] SetLRFXOffset = new byte[] { 0xE6, 0x05, 0x0C };
        public static byte[] SetLRFYOffset = new byte[] { 0xE6, 0x05, 0x0D };

        public static byte[] GetLRFXOffset = new byte[] { 0xE6, 0x05, 0x0E, 0x00 };
        public static byte[] GetLRFYOffset = new byte[] { 0xE6, 0x05, 0x0F, 0x00 };

        public static byte[] SaveFactoryDefaults = new byte[] { 0xE6, 0x05, 0x31, 0x0E };
        public static byte[] ResetToFactorySettings = new byte[] { 0xE6, 0x05, 0x31, 0x0D };
        public static byte[] EraseFactorySettings = new byte[] { 0xE6, 0x05, 0x31, 0x0F };

        /// <summary>
        /// A9 frames use the additive checksum. For example, A9+05+4F+00 = 0xFD, and 0x100-0xFD =
        /// 0x03, the last byte of operational. Here index 1 equals the array length.
        /// </summary>
        public static byte[] operational = new byte[] { 0xA9, 0x05, 0x4F, 0x00, 0x03 };
        public static byte[] maintenance = new byte[] { 0xA9, 0x05, 0x4A, 0x00, 0x08 };
        public static byte[] burnToFlash = new byte[] { 0xA9, 0x05, 0xA0, 0x00, 0x32 };
        public static byte[] programStatus = new byte[] { 0xA9, 0x05, 0x9F, 0x00, 0x33 };
        public static byte[] deleteAllreticles = new byte[] { 0xA9, 0x05, 0x5F, 0x00, 0x73 };
        /// <summary>
        /// These end before any data or checksum byte.
        /// </summary>
        public static byte[] setreticleNumber = new byte[] { 0xA9, 0x05, 0xA5 };
        public static byte[] sendPosition = new byte[] { 0xA9, 0x08, 0x1E, 0x00, 0x00, 0x60, 0x09, 0x48 };
        public static byte[] centerPosition = new byte[] { 0xA9, 0x08, 0x1E, 0x00, 0x80, 0x61, 0x03, 0x4D };
        public static byte[] savePosistion = new byte[] { 0xA9, 0x05, 0x14, 0x00, 0x3E };
        public static byte[] getNucTimeInterval = new byte[] { 0xA9, 0x05, 0x07, 0x00, 0x4B };
        public static byte[] setNucTimeInterval = new byte[] { 0xA9, 0x05, 0x15 };
        public static byte[] setCursorBPR = new byte[] { 0xA9, 0x08, 0x90 };
        public static byte[] setBPR640 = new byte[] { 0xA9, 0x08, 0x21 };
        public static byte[] setBPR320 = new byte[] { 0xA9, 0x07, 0x21 };
        public static byte[] deleteBPR640 = new byte[] { 0xA9, 0x08, 0x39 };
        public static byte[] deleteBPR320 = new byte[] { 0xA9, 0x07, 0x39 };
        public static byte[] cursorOn = new byte[] { 0xA9, 0x05, 0x13, 0x01, 0x3E };
        public static byte[] cursorOff = new byte[] { 0xA9, 0x05, 0x13, 0x00, 0x3F };
        public static byte[] saveBPR = new byte[] { 0xA9, 0x05, 0x5E, 0x00, 0x74 };
        public static byte[] setCursorColorBPR1 = new byte[] { 0xA9, 0x05, 0x19, 0x01, 0x38 };
        public static byte[] setCursorColorBPR2 = new byte[] { 0xA9, 0x05, 0x19, 0x03, 0x36 };

        public static byte[] readSnapShot = new byte[] { 0xA9, 0x06, 0x55 };

        public static byte[] deleteSnapShot = new byte[] { 0xA9, 0x05, 0x6D };

        public static byte[] getNumberOfSnaps = new byte[] { 0xA9, 0x05, 0x8E, 0x00 };

        public static byte[] deleteAllSnaps = new byte[] { 0xA9, 0x05, 0x6D, 0xFF, 0x66 };

        public static byte[] displaySnap = new byte[] { 0xA9, 0x05, 0x86 };
        public static byte[] enterReadSnap = new byte[] { 0xA9, 0x05, 0x54 };
        public static byte[] startProgramFile = new byte[] { 0xA9, 0x07, 0xA1 };
        public static byte[] pogramFileUploadData = new byte[] { 0xA9, 0x86, 0xA8 };
        public static byte[] saveParameters = new byte[] { 0xA9, 0x05, 0x18, 0x00, 0x3A };

        public static byte[] statusRequestOpg = new byte[] { 0xA9, 0x05, 0x53, 0x00, 0x7F };
        public static byte[] savingOff = new byte[] { 0xA9, 0x08, 0x1E, 0x00, 0x09, 0x61, 0x80 };
        public static byte[] NUC = new byte[] { 0xA9, 0x05, 0x6A, 0x00, 0x68 };
        public static byte[] horizontalCheched = new byte[] { 0xA9, 0x05, 0x75, 0x03, 0x5A };
        public static byte[] horizontalUnCheched = new byte[] { 0xA9, 0x05, 0x75, 0x02, 0x5B };
        public static byte[] verticalChecked = new byte[] { 0xA9, 0x05, 0x75, 0x01, 0x5C };
        public static byte[] verticalUnChecked = new byte[] { 0xA9, 0x05, 0x75, 0x00, 0x5D };
        public static byte[] SetInternalNUC = new byte[] { 0xA9, 0x05, 0x37, 1, 0x1A };
        public static byte[] SetExternalNUC = new byte[] { 0xA9, 0x05, 0x37, 0x00, 0x1B };

        public static byte[] setReticleON = new byte[] { 0xA9, 0x05, 0x22, 0x01, 0x2F };
        public static byte[] setReticleMiddle = new byte[] { 0xA9, 0x08, 0x1E, 0x00, 0x80, 0x61, 0x03, 0x4D };
        public static byte[] setReticleNumberOp = new byte[] { 0xA9, 0x05, 0xA5, 0xFF };

        /// <summary>
        /// Returns a new array made of b plus one XOR checksum byte, with index 1 set to the new
        /// total length; b itself is not modified. b needs at least two bytes, and a total above
        /// 255 wraps in the length byte.
        /// </summary>
        public static byte[] CheckSumD(byte[] b)
        {
            var fBytes = new byte[1];
            foreach (var t in b)
            {
                // XOR of every input byte, including the old length byte that is replaced below.
                fBytes[0] ^= t;
            }
            var bytesCRC = new byte[b.Length + fBytes.Length];
            Buffer.BlockCopy(b, 0, bytesCRC, 0, b.Length);
            Buffer.BlockCopy(fBytes, 0, bytesCRC, b.Length, fBytes.Length);
            // Total length, for example 5 for a four-byte input. The cast keeps only the low 8
            // bits.
            bytesCRC[1] = (byte)bytesCRC.Length;
            // Corrects the checksum for the replaced byte: XORing out the old b[1] and XORing in
            // the new length gives the XOR of the final frame's leading bytes. For example, E6 05
            // B1 00 01 XORs to 53; the length is 6, and 53^(05^06) = 50, which equals
            // E6^06^B1^00^01.
            bytesCRC[b.Length] ^= (byte)(b[1] ^ bytesCRC[1]);
            return bytesCRC;
        }

        /// <summary>
        /// Returns a copy of DataToSum with one checksum byte appended. Unlike CheckSumD, it leaves
        /// the length byte unchanged.
        /// </summary>
        public static byte[] CheckSum(byte[] DataToSum)
        {
            var list = new List<byte>();
            for (var i = 0; i < DataToSum.Length; i++)
            {
                list.Add(DataToSum[i]);
            }
            var T = 0;
            for (var i = 0; i < DataToSum.Length; i++)
            {
                T += DataToSum[i];
            }

            // Negates the sum modulo 0x100 and keeps 7 bits, so the result is 0 to 0x7F. For
            // saveBPR, A9+05+5E+00 = 0x10C, 0x100-0x10C = -12, and -12 & 0x7F = 0x74. An empty
            // array gives 0x100 & 0x7F = 0.
            T = 0x100 - T;
            T &= 0x7F;
            list.Add((byte)T);
            return list.ToArray();
        }

        /// <summary>
        /// Returns a new array of a, then m, then b. The inputs are copied, not modified, and a
        /// null argument throws when its Length is read.
        /// </summary>
        public static byte[] Concat(byte[] a, byte[] m, byte[] b)
        {
            var c = new byte[a.Length + b.Length + m.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(m, 0, c, a.Length, m.Length);
            Buffer.BlockCopy(b, 0, c, a.Length + m.Length, b.Length);

            return c;
        }
        /// <summary>
        /// Same layout as the overload above, with a single byte in the middle.
        /// </summary>
        public static byte[] Concat(byte[] a, byte mm, byte[] b)
        {
            var m = new byte[] { mm };
            var c = new byte[a.Length + b.Length + m.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(m, 0, c, a.Length, m.Length);
            Buffer.BlockCopy(b, 0, c, a.Length + m.Length, b.Length);

            return c;
        }
        /// <summary>
        /// Returns a new array of a followed by b, used for a command prefix plus a packed
        /// coordinate block.
        /// </summary>
        public static byte[] Concat(byte[] a, byte[] b)
        {
            var c = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(b, 0, c, a.Length, b.Length);

            return c;
        }
        /// <summary>
        /// Appends one byte, such as a cursor colour value, to a prefix and returns a new array.
        /// </summary>
        public static byte[] Concat(byte[] a, byte m)
        {
            var b = new byte[] { m };
            var c = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(b, 0, c, a.Length, b.Length);
            return c;
        }

        /// <summary>
        /// Gives two-digit uppercase hex separated by single spaces, with no trailing space: {0xA9,
        /// 0x05} becomes A9 05, and an empty array gives an empty string. SerialCom.PortRead
        /// returns the dashed form instead.
        /// </summary>
        public static string bytesToHex(byte[] bytes)
        {
            if (bytes.Length == 0)
                return "";

            var s = new StringBuilder();
            // The last byte is added after the loop, so no separator follows it. A one-byte array
            // skips the loop entirely.
            var end = bytes.Length - 1;
            for (var i = 0; i < end; ++i)
            {
                s.Append(byteToHex(bytes[i]));
                s.Append(" ");
            }
            s.Append(byteToHex(bytes[end]));
            return s.ToString();
        }

        public static string byteToHex(byte b)
        {
            // Convert.ToString with base 16 gives lowercase hex without padding, such as 5 for
            // 0x05 and a9 for 0xA9. Upper-casing and the leading zero make every result exactly
            // two characters.
            var value = Convert.ToString(b, 16).ToUpper();
            if (value.Length < 2)
                value = "0" + value;
            return value;
        }
    }
}
