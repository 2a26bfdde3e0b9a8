/*
 * Turns a progress percent into the remaining angle, (100 - percent) * 360 / 100, so 0 gives 360,
 * 25 gives 270 and 100 gives 0. ConvertBack maps an angle back to a percent the same way.
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(uint), typeof(int))]
  class ProgressToDownloadAngleConvert : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var percent = (uint)value;
      return (100 - percent) * 360 / 100;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return 100 - ((uint)value) * 100 / 360;
    }
  }
}
