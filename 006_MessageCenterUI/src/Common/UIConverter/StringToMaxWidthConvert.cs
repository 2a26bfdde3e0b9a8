/*
 * Measures a string as 14-point bold text through UICommonTools.GetNormalStringSize, passing 292
 * as its limit, and returns the width left beside it after an 8 margin and a 16 reserve. A
 * measured width of 200 leaves 292 - 200 - 8 - 16 = 68. Any width of 268 or more returns 0 instead
 * of a negative value. ConvertBack returns an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(string), typeof(uint))]
  class StringToMaxWidthConvert : IValueConverter
  {
    private const double MAX_WIDTH = 292;
    private const double MARGIN = 8;
    private const double RESERVE = 16;
    private const int FONT_SIZE = 14;
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var str = (string)value;
      TextBlock tBlock = new TextBlock();
      tBlock.Text = str;
      tBlock.FontSize = FONT_SIZE;
      tBlock.FontWeight = System.Windows.FontWeights.Bold;
      tBlock.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis;
      double dActualWidth = UICommonTools.GetNormalStringSize(tBlock.Text, tBlock, MAX_WIDTH).WidthIncludingTrailingWhitespace;
      if (dActualWidth >= MAX_WIDTH || dActualWidth + MARGIN + RESERVE >= MAX_WIDTH)
      {
        return 0;
      }
      return MAX_WIDTH - dActualWidth - MARGIN - RESERVE;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return "";
    }
  }
}
