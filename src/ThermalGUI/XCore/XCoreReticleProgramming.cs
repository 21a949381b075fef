/*
 * Builds byte data for loading reticle bitmaps into a device: command frames that carry a length
 * and an address, a packed one-bit-per-pixel image format, and fixed-size chunk queues split from
 * a file or byte array. LoadReticles asks the user to pick a file, then maps each numbered .bmp in
 * that folder to a start address derived from its bracketed number. GenerateBin reads a bitmap
 * through ExtractBinaryColorFromBitmap, which uses IndexColor to decide whether each pixel is
 * dark. Every method is static and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ThermalGUI.XCore
{
    public static class XCoreReticleProgramming
    {
        /// <summary>
        /// Returns a 12-byte frame: four fixed bytes, then size and startAddress as byte-reversed
        /// 32-bit values. For example, size 0x8000 and address 0x00A00000 give 168,12,19,1,
        /// 0,0,128,0, 0,160,0,0.
        /// </summary>
        public static byte[] ErraceFlashCommand(long size, int startAddress)
        {
            byte[] _byteArray;

            try
            {
                List<byte> result = new List<byte> { 168, 12, 19, 1 };
                var address = BitConverter.GetBytes(startAddress).Reverse().ToArray();
                // The cast keeps only the low 32 bits of size.
                List<byte> sizeBytes = BitConverter.GetBytes((int)size).ToList();
                sizeBytes.Reverse();
                result.AddRange(sizeBytes);
                result.AddRange(address);
                _byteArray = result.ToArray();
            }
            catch (Exception ex)
            {
                throw new ArgumentNullException(ex.Message);
            }

            return _byteArray;
        }
        /// <summary>
        /// Every queued array is buffSize long, and an empty file gives an empty queue.
        /// </summary>
        public static Queue<byte[]> ExtractFileToQueue(string fileName, int buffSize)
        {
            var ch = new Queue<byte[]>();
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                while (true)
                {
                    // A new array is needed on each pass because the queue stores references. It
                    // is pre-filled with 0xFF, so a short final read leaves 0xFF padding at the
                    // tail.
                    byte[] data = Enumerable.Repeat((byte)0xFF, buffSize).ToArray();
                    if (fs.Read(data, 0, data.Length) == 0) break;

                    ch.Enqueue(data);
                }
            }

            return ch;
        }

        /// <summary>
        /// Element i goes to group i / chunkSize, so 10 items with chunkSize 4 give chunks of 4, 4
        /// and 2. A chunkSize of 0 throws DivideByZeroException.
        /// </summary>
        public static List<T[]> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToArray()).ToList();
        }
        /// <summary>
        /// Unlike the file overload, the last chunk is not padded and holds only the remaining
        /// bytes.
        /// </summary>
        public static Queue<byte[]> ExtractFileToQueue(byte[] fileBytes, int buffSize)
        {
            List<byte[]> chunks = fileBytes.ToList().ChunkBy(buffSize);
            return new Queue<byte[]>(chunks);
        }

        /// <summary>
        /// A cancelled dialog returns an empty dictionary. On an exception, a message box is shown
        /// and whatever was added so far is returned, unsorted.
        /// </summary>
        public static Dictionary<string, int> LoadReticles()
        {
            Dictionary<string, int> _reticle = new Dictionary<string, int>();

            try
            {
                OpenFileDialog f = new OpenFileDialog() { InitialDirectory = string.Empty };
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The folder is the chosen path minus its last backslash-separated part.
                    var pathParts = f.FileName.Split('\\');
                    string folder = string.Join("\\", pathParts, 0, pathParts.Length - 1);
                    // Contains is case-sensitive and tests the whole path, not only the extension.
                    List<string> filesFromDirecory = Directory.GetFiles(folder).OrderBy(t => t).Where(name => name.Contains(".bmp")).ToList();
                    long startAddress0 = 0x00A00000; // 10 MB
                    int _maxBitMapSize = 0x8000; // Max Bitmap size
                    foreach (var file in filesFromDirecory)
                    {
                        byte slotId = ExtractID(file);
                        // Files whose path has no bracketed number, or has [0], get ID 0 and are
                        // skipped.
                        if (slotId != 0)
                        {
                            // Each slot takes 0x8000 bytes from 0x00A00000. For example, [3] gives
                            // 0x00A00000 + 2 × 0x8000 = 0x00A10000.
                            var startAddress = (int)(startAddress0 + (_maxBitMapSize * (slotId - 1)));
                            _reticle.Add(file, startAddress);

                        }
                    }

                    //order by reticle start address 
                    _reticle = _reticle.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return _reticle;
        }
        /// <summary>
        /// Extract reticle ID from file path string
        /// </summary>
        /// <param name="file"></param>
        /// <returns>ReticleID</returns>
        public static byte ExtractID(string file)
        {
            byte result = 0;
            // The first bracketed number anywhere in the path wins, including one in a folder
            // name, so "C:\r\cross[12].bmp" gives 12.
            string pattern = @"\[(\d+)\]";
            Regex rg = new Regex(pattern);
            if (rg.IsMatch(file))
            {
                // Values above 255 make byte.Parse throw OverflowException.
                result = byte.Parse(rg.Matches(file).OfType<Match>().Select(c => c.Groups[1].Value).FirstOrDefault());
              
            }

            return result;
        }
        /// <summary>
        /// Returns every .bin file in the folder of the selected file, whichever files were picked,
        /// or an empty list if the dialog is cancelled.
        /// </summary>
        private static List<string> openLocalFile()
        {
            OpenFileDialog file = new OpenFileDialog()
            {
                Filter = "|*.bin",
                Title = "Select a File",
                FilterIndex = 1,
                Multiselect = true
            };
            List<string> listOfFiles = new List<string>();
            if (file.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(file.FileName));
                FileInfo[] Files = d.GetFiles("*.bin");


                for (int i = 0; i < Files.Length; i++)
                {
                    listOfFiles.Add(Files[i].FullName);
                }
            }
            return listOfFiles;
        }

        /// <summary>
        /// Uses the same four fixed bytes as ErraceFlashCommand, then the file length
        /// byte-reversed. writeAddress is appended unchanged, so the caller supplies its byte
        /// order.
        /// </summary>
        public static byte[] SendDataLenght(string file, byte[] writeAddress)
        {
            byte[] _byteArray;
            try
            {
                List<byte> result = new List<byte> { 168, 12, 19, 1 };
                long filesize = new FileInfo(file).Length;
                List<byte> a1 = BitConverter.GetBytes((int)filesize).ToList(); a1.Reverse();
                result.AddRange(a1);
                result.AddRange(writeAddress);
                _byteArray = result.ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file, becomes an ArgumentNullException with
                // this fixed message.
                throw new ArgumentNullException("Please, connect to serial port!");
            }

            return _byteArray;
        }

        public static byte[] GenerateBin(string fileName, byte reticleNumber)
        {
            short w, h;
            byte[] result = new byte[0];
            // A null or empty name gives an empty array.
            if (fileName != null && fileName != "")
            {
                // The bitmap is opened here only for its size and disposed before being read again
                // for pixels.
                using (Bitmap btm = new Bitmap(fileName))
                {
                    w = (short)btm.Size.Width;
                    h = (short)btm.Size.Height;

                }
                //read bitmap and get binary representation of color 

                bool[] bit = ExtractBinaryColorFromBitmap(fileName);
                List<byte> _listOfBytes = new List<byte>();
                _listOfBytes.Add(reticleNumber);
                // Width and height are written as 16-bit values in BitConverter's native byte
                // order. A 10×2 image gives 1+2+2 header bytes plus 3 pixel bytes.
                _listOfBytes.AddRange(BitConverter.GetBytes(w));
                _listOfBytes.AddRange(BitConverter.GetBytes(h));

                for (int i = 0; i < bit.Length; i += 8)
                {
                    bool[] _bitByByte = new bool[8];
                    // Math.Min handles the last partial group, and its unfilled bits stay false,
                    // which packs as 0.
                    Array.Copy(bit, i, _bitByByte, 0, Math.Min(8, bit.Length - i));
                    System.Collections.BitArray b = new System.Collections.BitArray(_bitByByte);
                    byte[] _bitByByteResult = new byte[1];
                    // BitArray.CopyTo puts element 0 in the least significant bit, so the first
                    // pixel of each group is bit 0.
                    b.CopyTo(_bitByByteResult, 0);
                    _listOfBytes.Add(_bitByByteResult[0]);
                }
                result = _listOfBytes.ToArray();

            }

            return result;
        }
        /// <summary>
        /// Extract from file bit color from Bitmap 
        /// </summary>
        /// <param name="file"></param>
        /// <returns>bool array (1 bit for each pixel)</returns>
        public static bool[] ExtractBinaryColorFromBitmap(string file)
        {
            // Pixels are read row by row, left to right, and alpha is ignored.
            Bitmap b = new Bitmap(file);
            var w = b.Size.Width;
            var h = b.Size.Height;
            List<bool> resultPixels = new List<bool>();
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    var pixel = b.GetPixel(x, y);
                    var v1 = IndexColor(pixel.R);
                    var v2 = IndexColor(pixel.G);
                    var v3 = IndexColor(pixel.B);
                    // A pixel is dark (true) only when every channel quantizes to 0 or 64, which
                    // holds for raw values up to 95. A value of 96 rounds to 128.
                    if (v1 <= 127 && v2 <= 127 && v3 <= 127)
                    {

                        resultPixels.Add(true);
                    }
                    else
                        resultPixels.Add(false);

                }
            }

            b.Dispose();
            return resultPixels.ToArray();
        }
        private static byte IndexColor(double pixelColor)
        {
            // Math.Round uses round-half-to-even, so 32 gives 0, 96 gives 128 and 224 gives 256.
            double _color = Math.Round(pixelColor / 64) * 64;
            // Clamping 256 to 255 keeps the result within byte range.
            if (_color == 256) _color = 255;
            return (byte)_color;
        }
    }
}
