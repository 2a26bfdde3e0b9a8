/*
 * Converts a byte array of encoded image data into a BitmapImage for binding. Null or zero-length
 * input yields null; otherwise the bytes are copied into a fresh array, wrapped in a MemoryStream
 * and decoded when EndInit runs. ConvertBack is not supported and throws.
 */
using System;

using System.Windows.Data;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.IO;

namespace MessageCenterUI.Common.UIConverter
{
    class ByteToImageConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var source = value as byte[] ;
            if (source == null)
                return null;

            byte[] dest = new byte[source.Length];
            if (source.Length == 0)
                return null;

            Buffer.BlockCopy(source, 0, dest, 0, source.Length);
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new MemoryStream(dest);
            image.EndInit();
            return image;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
