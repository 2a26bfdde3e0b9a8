/*
 * Returns a maximum width of 292 when the bound int is 0 and 240 for any other value. These equal
 * MAX_WIDTH less both margins, and that figure less ICON_WIDTH and RESERVE. ConvertBack returns 0.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  class PathToMaxWidthConverter :IValueConverter
  {
    private const int MAX_WIDTH = 324;
    private const int MARGIN_LEFT = 16;
    private const int MARGIN_RIGHT = 16;
    private const int ICON_WIDTH = 36;
    private const int RESERVE = 16;
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      int showIcon = (int)value;
      if (showIcon == 0){
        return 292;
      }
      return 240;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return 0;
    }
  }
}
