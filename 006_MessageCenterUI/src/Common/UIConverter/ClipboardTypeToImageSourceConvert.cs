/*
 * Chooses the clipboard entry icon: CLIPBOARD_ITEM_TYPE_TXT_AND_IMAGE gets the text-and-image
 * picture and any other type gets the text-only picture. Both are loaded from pack URIs into this
 * assembly's resources, with a new BitmapImage built on each call. ConvertBack ignores its input
 * and always returns the text-only type.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(ConstDefine.CLIPBOARD_ITEM_TYPE), typeof(BitmapImage))]
  class ClipboardTypeToImageSourceConvert : IValueConverter
  {
    private const string TXT_ONLY_FILE_PATH = "pack://application:,,,/MessageCenterUI;component/Resource/Image/clipboard_txt.png";
    private const string TXT_AND_IMAGE_FILE_PATH = "pack://application:,,,/MessageCenterUI;component/Resource/Image/clipboard_txt_and_image.png";
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Unboxing throws if the bound value is null or is not this enum.
      var clipboard_type = (ConstDefine.CLIPBOARD_ITEM_TYPE)value;
      if (clipboard_type== ConstDefine.CLIPBOARD_ITEM_TYPE.CLIPBOARD_ITEM_TYPE_TXT_AND_IMAGE)
      {
        return new BitmapImage(new Uri(TXT_AND_IMAGE_FILE_PATH));
      }
      else
      {
        return new BitmapImage(new Uri(TXT_ONLY_FILE_PATH));
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return ConstDefine.CLIPBOARD_ITEM_TYPE.CLIPBOARD_ITEM_TYPE_TXT_ONLY;
    }
  }
}
