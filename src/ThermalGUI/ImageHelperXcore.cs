/*
 * Turns a 640×480 buffer of one-byte gray levels into a BMP-encoded memory stream, writes the same
 * bytes to data.oxf in the working directory, and returns that stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ThermalGUI
{
    internal class ImageHelperXcore
    {
        private MemoryStream tempImg;
        private MemoryStream memoryStream = new MemoryStream();

        //Получаем изображение.
        public MemoryStream ByteToImage(byte[] array)
        {
            tempImg = new MemoryStream();
            int counter = 0;
            try
            {
                Bitmap image = new Bitmap(640, 480);
                for (int j = 0; j <= 479; j++)
                {
                    for (int i = 0; i <= 639; i++)
                    {
                        // Row j starts at offset 640*j, so array needs at least 307200 bytes;
                        // pixel (2,1) reads array[642].
                        byte b = array[i + counter];
                        Color color = Color.FromArgb(b, b, b);
                        image.SetPixel(i, j, color);
                    }

                    counter += 640;
                }

                image.Save(tempImg, ImageFormat.Bmp);
                image.Dispose();
                // The returned stream is the same object whose bytes go to the file.
                memoryStream = tempImg;

                //Пишем в файл.
                using (FileStream fileStream = new FileStream("data.oxf", FileMode.Create, FileAccess.Write))
                {
                    tempImg.WriteTo(fileStream);
                }
            }
            catch (Exception e)
            {
                // The error is shown to the user and then rethrown, so callers still see it.
                MessageBox.Show(e.ToString());
                throw;
            }

            return memoryStream;
        }
    }
}
