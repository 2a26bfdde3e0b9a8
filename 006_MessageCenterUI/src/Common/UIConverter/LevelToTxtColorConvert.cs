/*
 * Maps a TIPS_LEVEL to a new opaque text brush: dark grey RGB 51,51,51 for normal, and for suggest
 * and error the same colors that LevelToBKColorBrushConvert uses as backgrounds. Any other level
 * yields null, and ConvertBack always returns TIPS_LEVEL_NONE.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(ConstDefine.TIPS_LEVEL), typeof(SolidColorBrush))]
  class LevelToTxtColorConvert : IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      switch ((ConstDefine.TIPS_LEVEL)value)
      {
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NORMAL:
          return new SolidColorBrush(Color.FromArgb(255, 51, 51, 51));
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
