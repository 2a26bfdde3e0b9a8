/*
 * Formats a 17-digit yyyyMMddHHmmssfff stamp, parsed with en-US, as a short clipboard time. Its
 * seconds are compared with DateTimeTools.GetNowZeroTimestampWithSec. A stamp at or after that
 * shows only HH:mm; one up to TOTAL_SECOND_PER_DAY seconds before it adds the
 * IDS_MESSAGE_TIPS_YESTERDAY resource text; anything older shows MM-dd HH:mm. Text in any other
 * format makes ParseExact throw. ConvertBack writes the DateTime back in the same pattern.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(string), typeof(DateTime))]
  class StringToClipboardDateTimeConvert : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      //使用en-Us避免语言问题
      CultureInfo enUs = new CultureInfo("en-US");
      //当前时间
      long now = DateTimeTools.GetNowZeroTimestampWithSec();
      DateTime datetime = DateTime.ParseExact((string)value, "yyyyMMddHHmmssfff", enUs);
      long value_stamp = DateTimeTools.GetTimestampWithSec(datetime);
      if (value_stamp - now >= 0)
      {
        //今天
        return datetime.ToString("HH:mm");
      }
      else if (now - value_stamp > 0 && now - value_stamp <= DateTimeTools.TOTAL_SECOND_PER_DAY)
      {
        //昨天
        return Application.Current.FindResource("IDS_MESSAGE_TIPS_YESTERDAY").ToString() + " " + datetime.ToString("HH:mm");
      }
      else
      {
        //其他
        return datetime.ToString("MM-dd HH:mm");
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return ((DateTime)value).ToString("yyyyMMddHHmmssfff");
    }
  }
}
