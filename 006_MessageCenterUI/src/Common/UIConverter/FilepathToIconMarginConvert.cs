/*
 * Converts a string carrying source='l,t,r,b' and dest='l,t,r,b' fields into a Thickness that
 * places an 18 by 18 icon. The margin comes from the dest rectangle alone: its left and top become
 * the left and top margins, and 18 minus its right and bottom become the right and bottom margins.
 * If either field is missing or fails to parse, the margin is zero.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace MessageCenterUI.Common.UIConverter
{
  [ValueConversion(typeof(String), typeof(Thickness))]
  class FilepathToIconMarginConvert : IValueConverter
  {
    private const int ICON_WIDTH = 18;
    private const int ICON_HEIGHT = 18;
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      string strsource = (String)value;
      int left, top, right, bottom;
      left = top = right = bottom = 0;
      int separate_s = strsource.IndexOf("source='");
      int separate_d = strsource.IndexOf("dest='");
      try
      {
        if (separate_s != -1 && separate_d != -1)
        {
          //获取源source rect
          int end = strsource.Substring(separate_s + 8).IndexOf('\'');
          string[] sourceSize = strsource.Substring(separate_s + 8, end).Split(',');
          float sourceLeft = int.Parse(sourceSize[0].Trim()) / 1.5f;
          float sourceTop = int.Parse(sourceSize[1].Trim()) / 1.5f;
          float sourceRight = int.Parse(sourceSize[2].Trim()) / 1.5f;
          float sourceBottom = int.Parse(sourceSize[3].Trim()) / 1.5f;

          //根据目标dest rect调整偏移量
          end = strsource.Substring(separate_d + 6).IndexOf('\'');
          string[] destSize = strsource.Substring(separate_d + 6, end).Split(',');
          float destLeft = int.Parse(destSize[0].Trim());
          float destTop = int.Parse(destSize[1].Trim());
          float destRight = int.Parse(destSize[2].Trim());
          float destBottom = int.Parse(destSize[3].Trim());
          // For dest='2,3,16,15' the result is Thickness(2,3,2,3).
          left = (int)Math.Round(destLeft);
          right = (int)Math.Round(ICON_WIDTH - destRight);
          top = (int)Math.Round(destTop);
          bottom = (int)Math.Round(ICON_HEIGHT - destBottom);
        }
      }
      catch (Exception)
      {
        left = 0;
        top = 0;
        right = 0;
        bottom = 0;
      }
      return new Thickness(left,top,right,bottom);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return "";
    }
  }
}
