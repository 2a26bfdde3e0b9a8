/*
 * Maps a TIPS_LEVEL to a title icon margin that moves left by one 18-unit step per level: 0 for
 * normal, -18 for suggest, -36 for error, and 0 for any other level. The negative left margin
 * pulls the element left by that amount. ConvertBack always returns TIPS_LEVEL_NONE.
 */
using System;
using System.Windows.Data;
using System.Windows;
namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(ConstDefine.TIPS_LEVEL), typeof(Thickness))]
  class LevelToTitleIconMarginConvert : IValueConverter
  {
    private const int LEVEL_MARGIN_STEP = 18;
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      switch ((ConstDefine.TIPS_LEVEL)value)
      {
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NORMAL:
          return new Thickness(0);
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_SUGGEST:
          return new Thickness(-LEVEL_MARGIN_STEP, 0, 0, 0);
        case ConstDefine.TIPS_LEVEL.TIPS_LEVEL_ERROR:
          return new Thickness(-2 * LEVEL_MARGIN_STEP, 0, 0, 0);
        default:
          return new Thickness(0);
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NONE;
    }
  }
}
