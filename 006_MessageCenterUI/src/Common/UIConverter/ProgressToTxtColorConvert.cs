/*
 * Gives progress text a dark grey brush at alpha 128 while the percent is anything but exactly
 * 100, and the same grey fully opaque at 100. ConvertBack returns 0.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(uint), typeof(SolidColorBrush))]
  class ProgressToTxtColorConvert : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var percent = (uint)value;
      return percent != 100 ? new SolidColorBrush(Color.FromArgb(128, 51, 51, 51)) :
        new SolidColorBrush(Color.FromArgb(255, 51, 51, 51));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return 0;
    }
  }
}
