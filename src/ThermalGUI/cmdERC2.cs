/*
 * Holds ready-made device command byte sequences as public static arrays, shared by every user of
 * the class. In the fully built entries, the first byte is 168, the second byte equals the array
 * length, and the last byte is the XOR of all bytes before it. Entries whose second byte exceeds
 * their length are prefixes that need more bytes before they form such a sequence.
 */
namespace ThermalGUI
{
    /// <summary>
    /// Fields are static and mutable, so writing into one array changes it for every later reader.
    /// </summary>
    public class cmdERC2
    {
        /// <summary>
        /// Worked check: 0xa8 ^ 0x05 ^ 0x17 ^ 0x03 gives 0xb9, the last byte.
        /// </summary>
        public static byte[] getNucTimeIntervalERC = { 0xa8, 0x05, 0x17, 0x03, 0xb9 };
        
        /// <summary>
        /// 168 ^ 7 ^ 31 ^ 11 ^ 0 ^ 0 gives 187. The On variant sets the sixth byte to 1, so its
        /// last byte drops to 186.
        /// </summary>
        public static byte[] SetFlipPicturePosOff = { 168, 7, 31, 11, 0x00, 0x00, 187 };
        public static byte[] SetFlipPicturePosOn = { 168, 7, 31,  11, 0x00, 0x01, 186 };

        /// <summary>
        /// 168 ^ 6 ^ 22 ^ 2 ^ 1 gives 187, and the Off variant with 0 gives 186.
        /// </summary>
        public static byte[] DisplayCursorOn = { 168, 6, 22, 2, 0x01, 187 };
        public static byte[] DisplayCursorOff = { 168, 6, 22, 2, 0x00, 186 };

        public static byte[] SetBPRActivationON = { 168, 6, 16, 8, 0x01, 183 };
        public static byte[] SetBPRActivationOFF = { 168, 6, 16, 8, 0x00, 182 };
        /// <summary>
        /// 168 ^ 5 ^ 16 ^ 7 gives 186.
        /// </summary>
        public static byte[] ResetManualBPR = { 168, 5, 16, 7, 186 };

        /// <summary>
        /// Four bytes are present while the second byte is 9, as with InsertBPInFlash and
        /// DeleteBPFromFlash.
        /// </summary>
        public static byte[] SetCursorPos = { 168, 9, 22, 1 };
        public static byte[] SaveBPR = { 168, 5, 11, 4 };
        public static byte[] InsertBPInFlash = { 168, 9, 16, 2 };
        public static byte[] DeleteBPFromFlash = { 168, 9, 16, 6 };
        public static byte[] AutoBadPixelsClear = { 168, 5, 16, 8, 0x00 };
        public static byte[] SetCursorColor = { 168, 6, 22, 3 };
        public static byte[] SaveReticle = { 168, 5, 20, 6 };
        public static byte[] StartUploadData = { 168, 5, 11, 7 };
        /// <summary>
        /// The second byte is 135, yet only four bytes are present.
        /// </summary>
        public static byte[] SendNextDataChunk = { 168, 135, 11, 8 };
        public static byte[] DeleteAllReticles = { 168, 6, 11, 18,0x00 };
        public static byte[] SetBPRMaxValue = { 168, 6, 16, 14 };
        public static byte[] SetBPRMinValue = { 168, 6, 16, 13 };

        public static byte[] GetLowTempFrames = { 168, 5, 31, 46 };
        public static byte[] GetHighTempFrames = { 168, 5, 31, 47 };
        
        public static byte[] Get2PoinNUC = { 168, 5, 31, 48 };

        public static byte[] Flash2PointNUC = { 168, 5, 31, 49 };
        public static byte[] InternalNUC = { 168, 6, 23, 20,0x01 };
        public static byte[] ExternalNUC = { 168, 6, 23, 20,0x00 };
        public static byte[] MakeNUC = { 168, 5, 23,0x01 };
        public static byte[] AverageWithShutter = { 168, 5, 31, 50 };
        public static byte[] AverageWithoutShutter = { 168, 5, 31, 51 };
        public static byte[] CalculateVeilRemove = { 168, 5, 31, 52 };
        public static byte[] FlashVailCoef = { 168, 5, 31, 53 };

        public static byte[] XCoreRequest = { 168, 5, 14, 1 };
       
        /// <summary>
        /// The only entry here whose first byte is not 168.
        /// </summary>
        public static byte[] XCoreBridge = { 0xE6, 0x05, 0x00, 0x01, 0x00 };

        public static byte[] Enable2PointNUC = { 168, 5, 23, 33 ,0x00};
        public static byte[] Disable2PointNUC = { 168, 5, 23, 34 ,0x00};
        
        /// <summary>
        /// The four quadrant entries differ only in the fifth byte, running from 1 to 4.
        /// </summary>
        public static byte[] ZoomQuadrant1 = { 168, 6, 31, 27,0x01 };
        public static byte[] ZoomQuadrant2 = { 168, 6, 31, 27,0x02};
        public static byte[] ZoomQuadrant3 = { 168, 6, 31, 27,0x03 };
        public static byte[] ZoomQuadrant4 = { 168, 6, 31, 27,0x04 };
        public static byte[] ZoomX1 = { 168, 6, 31, 58,0x01 };
        /// <summary>
        /// These two entries share their first four bytes and differ only in the last four.
        /// </summary>
        public static byte[] ZoomX1ByReticle = { 168, 9, 31,25 ,0x00,0x00,0x80,0x3F};
        public static byte[] ZoomX2Center = { 168, 9, 31, 25, 0x00, 0x00, 0x00, 0x40 };

        public static byte[] GetBadPixelsNumber = { 168, 5, 16, 4, 0x00 };
        public static byte[] SetBadPixelsNumber = { 168, 7, 16, 3 };
        public static byte[] AutoBadPixelsSelect = { 168, 5, 16, 7,0x00 };
        public static byte[] AutoBadPixelsDeselect = { 168, 5, 16, 8 ,0x00};
        public static byte[] GetAutoBadPixelsNumber = { 168, 5, 16,10,0x00 };

        /// <summary>
        /// These two line entries differ only in the fourth byte, 11 and 12.
        /// </summary>
        public static byte[] DeleteHorizLine = { 168, 5,16, 11,0x00 };
        public static byte[] DeleteVerticleLine = { 168, 5, 16,12,0x00 };        
    }
}
