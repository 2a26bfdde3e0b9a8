/*
 * Maps a TIPS_LEVEL to a new opaque background brush: RGB 104,213,104 for normal, 255,152,0 for
 * suggest and 250,42,45 for error. Any other level, TIPS_LEVEL_NONE included, gives null.
 * ConvertBack ignores its input and returns TIPS_LEVEL_NONE.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(ConstDefine.TIPS_LEVEL), typeof(SolidColorBrush))]
  class LevelToBKColorBrushConvert : IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      switch ((ConstDefine.TIPS_LEVEL)value)
      {
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NORMAL:
          return new SolidColorBrush(Color.FromArgb(255, 104, 213, 104));
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_SUGGEST:
          return new SolidColorBrush(Color.FromArgb(255, 255, 152, 0));
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_ERROR:
          return new SolidColorBrush(Color.FromArgb(255, 250, 42, 45));
        default:
          return null;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NONE;
    }
  }

}
