/*
 * Formats a float as a chart label. When App.is_support_power is set, the value gets one decimal
 * in the number format of App.currentLang plus "w", so 12.34 becomes "12.3w"; if that culture or
 * the parse fails, the current culture is used instead. Otherwise the value is rounded to a whole
 * percent, so 57.6 gives "58%".
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(float), typeof(String))]
  class FloatToChartValueConvert : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      string str;

      if (App.is_support_power)
      {
        try
        {
          NumberFormatInfo numberFormatinfo = new CultureInfo(App.currentLang, false).NumberFormat;
          var number_value = float.Parse(value.ToString());
          str = ((float)(number_value)).ToString("F1", numberFormatinfo) + "w";
        }
        catch (Exception)
        {
          str = ((float)value).ToString("F1") + "w";
        }
      }
      else
      {
        str = ((float)value).ToString("F0") + "%";
      }

      return str;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return 0.0f;
    }
  }
}
