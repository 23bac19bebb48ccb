/*
 * Supplies small status images for WPF: 16 by 16 squares in solid green, yellow, red, dark gray or
 * black, plus a green arrow from the project resources. Each image is drawn with System.Drawing on
 * first request and turned into a WPF BitmapImage through an in-memory BMP. It is then cached in
 * its static field, so later requests return the same instance.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace BrimeTor.TestsRunnerUI.Base
{
    public static class StatusImage
    {
        private static BitmapImage blackImage;
        private static BitmapImage grayImage;
        private static BitmapImage greenImage;
        private static BitmapImage redImage;
        private static BitmapImage yellowImage;
        private static BitmapImage greenArrowImage;

        public static BitmapImage GreenImage
        {
            get
            {
                // Built only while the field is null; after the first call every caller shares
                // this one image.
                if (greenImage == null)
                {
                    greenImage = BitmapToImageSource(GetSquareBitmap(Brushes.Green));
                }

                return greenImage;
            }
        }

        public static BitmapImage YellowImage
        {
            get
            {
                if (yellowImage == null)
                {
                    yellowImage = BitmapToImageSource(GetSquareBitmap(Brushes.Yellow));
                }

                return yellowImage;
            }
        }

        public static BitmapImage RedImage
        {
            get
            {
                if (redImage == null)
                {
                    redImage = BitmapToImageSource(GetSquareBitmap(Brushes.Red));
                }

                return redImage;
            }
        }

        public static BitmapImage GrayImage
        {
            get
            {
                if (grayImage == null)
                {
                    grayImage = BitmapToImageSource(GetSquareBitmap(Brushes.DarkGray));
                }

                return grayImage;
            }
        }

        public static BitmapImage BlackImage
        {
            get
            {
                if (blackImage == null)
                {
                    blackImage = BitmapToImageSource(GetSquareBitmap(Brushes.Black));
                }

                return blackImage;
            }
        }

        public static BitmapImage GreenArrowImage
        {
            get
            {
                if (greenArrowImage == null)
                {
                    greenArrowImage = BitmapToImageSource(GetArrowBitmap());
                }

                return greenArrowImage;
            }
        }

        private static BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // BMP encoding turns the drawn System.Drawing bitmap into bytes the WPF decoder
                // can read; the position goes back to 0 because Save leaves it at the end of the
                // stream.
                bitmap.Save(memory, ImageFormat.Bmp);
                memory.Position = 0;
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad makes EndInit decode the whole stream at once, so the image stays usable
                // after the using block disposes the memory stream.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();

                return bitmapImage;
            }
        }

        private static Bitmap GetSquareBitmap(Brush colorBrush)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            Graphics graphics = Graphics.FromImage(bitmap);
            // Fills the full 16 by 16 area, so the image is one solid color with no border.
            graphics.FillRectangle(colorBrush, 0, 0, 16, 16);
            return bitmap;
        }

        private static Bitmap GetArrowBitmap()
        {
            // ToBitmap turns the RightArrow resource into a System.Drawing bitmap so it can go
            // through the same BMP conversion as the squares.
            Bitmap bitmap = Properties.Resources.RightArrow.ToBitmap();
            return bitmap;
        }
    }
}
