/*
 * Turns a System.Drawing.Icon into a BitmapSource for display, or loads the default document image
 * from a pack URI when the value is null. The whole icon is drawn at 56 by 56 multiplied by
 * PrimaryScreen.ScaleX and ScaleY and rounded, so a factor of 1.5 gives 84 by 84 pixels.
 * ConvertBack returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(System.Drawing.Icon), typeof(BitmapSource))]
  class FilepathToThumbnailConvert : IValueConverter
  {
    private const string DEFAULT_FILE_PATH = "pack://application:,,,/MessageCenterUI;component/Resource/Image/ic_msg_Document.png";
    private const int ICON_WIDTH = 56;
    private const int ICON_HEIGHT = 56;
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        BitmapImage image = new BitmapImage();
        image.BeginInit();
        image.UriSource = new Uri(DEFAULT_FILE_PATH, UriKind.Absolute);
        image.EndInit();
        return image;
      }
      else
      {
        System.Drawing.Icon icon = (System.Drawing.Icon)value;
        BitmapSource img = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, new Int32Rect(0, 0, icon.Width, icon.Height), BitmapSizeOptions.FromWidthAndHeight((int)Math.Round(ICON_WIDTH * PrimaryScreen.ScaleX), (int)Math.Round(ICON_HEIGHT * PrimaryScreen.ScaleY)));
        return img;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
