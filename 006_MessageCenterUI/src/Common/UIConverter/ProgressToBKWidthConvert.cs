/*
 * Scales a 0 to 100 progress value to a bar width out of 336 using integer division, so 50 gives
 * 168 and 33 gives 110. ConvertBack applies the inverse, also truncating.
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(uint), typeof(int))]
  class ProgressToBKWidthConvert : IValueConverter
  {
    private const int BK_WIDTH = 336;
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var per = (uint)value;
      return BK_WIDTH * per / 100;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return (int)value*100/BK_WIDTH;
    }
  }
}
