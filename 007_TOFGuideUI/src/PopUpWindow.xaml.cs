/*
 * Shows a popup in the bottom-right corner of the work area, with a stretched background image, a
 * frame-cycling guide picture and buttons that report through OnButtonClicked whether to start.
 * The constructor adapts the layout to the upper-case "LocaleName" property that App sets. For
 * locales other than ZH-CN, it cuts the intro button caption to fit 160 pixels as measured in
 * Microsoft YaHei. Frames work as in ImageWindow: call SetAnimPicture first, then
 * ReloadAnimPicture for each next frame.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Globalization;
using System.Windows.Threading;

namespace TOFGuideUI
{
    public partial class PopUpWindow : System.Windows.Window
    {
        /// <summary>
        /// bStart is true only for the detail button; the OK and close buttons both pass false.
        /// </summary>
        public delegate void ButtonClicked(bool bStart);
        public ButtonClicked OnButtonClicked;

        /// <summary>
        /// Width in pixels that the intro button caption may take before it is cut.
        /// </summary>
        static int IntroBtnMaxWidth = 160;

        private int AnimPicIndex;
        private int AnimPicStartIndex;
        private int AnimPicEndIndex;
        private string AnimPicPrefixString;

        public PopUpWindow()
        {
            this.InitializeComponent();

            ImageBrush imgBrush = new ImageBrush();
            imgBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg_popup_@2x.png"));
            imgBrush.Stretch = Stretch.Fill;
            this.Background = imgBrush;

            string locale = Application.Current.Properties["LocaleName"].ToString();
            if (locale == "ZH-CN")
            {
                IntroTitle.Margin = new Thickness(0, 0, 0, 8);
                IntroText.Height = 50;
            }
            if (locale == "ZH-CN" || locale == "EN-US" || locale == "EN-GB" || locale == "KO-KR" || locale == "TH-TH")
            {
                ToolTipObject.Visibility = Visibility.Hidden;
            }
            if (locale != "ZH-CN")
            {
                IntroBtn.FontSize = 13;
                CancelBtn.FontSize = 13;


                // Content comes from the merged language dictionary; the English one merged in
                // App.xaml always supplies it.
                string str = IntroBtn.Content.ToString();
                // Measured at the 13-point size set just above, because CutStringByLength reads
                // IntroBtn.FontSize.
                IntroBtn.Content = CutStringByLength(str, IntroBtnMaxWidth);

                if (IntroBtn.Content.ToString().EndsWith("..."))
                {
                    // The tooltip keeps the full caption only when it was cut.
                    IntroBtn.ToolTip = str;
                }
            }
        }

        /// <summary>
        /// Drops one character at a time until the kept prefix measures at most width pixels, then
        /// appends "..." if anything was dropped. For example, a 30-character caption 200 pixels
        /// wide might keep 24 characters at 158 pixels and return them plus "...". Empty text
        /// measures 0 and comes back unchanged.
        /// </summary>
        private string CutStringByLength(string text, int width)
        {
            int n = text.Length;
            string str = text;
            while (MeasureTextWidthYaHei(text.Substring(0, n), IntroBtn.FontSize) > width)
            {
                n--;
            }
            if (n != text.Length)
            {
                str = text.Substring(0, n) + "...";
            }
            return str;
        }

        /// <summary>
        /// Measures the width of the text at the given size in Microsoft YaHei, using the app's
        /// locale culture and including trailing spaces. The cast drops fractions, so 160.7 becomes
        /// 160 and still passes a limit of 160.
        /// </summary>
        private int MeasureTextWidthYaHei(string text, double fontSize)
        {
            var formattedText = new FormattedText(text,
                                 CultureInfo.GetCultureInfo(Application.Current.Properties["LocaleName"].ToString()),
                                 System.Windows.FlowDirection.LeftToRight,
                                 new Typeface("Microsoft YaHei"),
                                 fontSize,
                                 Brushes.Black);
            return (int)formattedText.WidthIncludingTrailingWhitespace;
        }


        public void SetAnimPicture(int startIndex, int endIndex, string prefixString)
        {
            AnimPicStartIndex = startIndex;
            AnimPicEndIndex = endIndex;
            AnimPicIndex = AnimPicStartIndex;
            AnimPicPrefixString = prefixString;
            GuideImage.Source = new BitmapImage(new Uri("pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + ".png"));
        }

        public void ReloadAnimPicture()
        {
            if (AnimPicIndex == AnimPicEndIndex)
            {
                AnimPicIndex = AnimPicStartIndex;
            }
            else
            {
                AnimPicIndex++;
            }
            GuideImage.Source = new BitmapImage(new Uri("pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + ".png"));
        }


        public void OnWndLoad(object sender, RoutedEventArgs e)
        {
            System.Windows.Rect appBounds = SystemParameters.WorkArea;

            // WorkArea excludes the taskbar, so the popup's bottom-right corner meets the work
            // area's and stays clear of it.
            Left = appBounds.Right - this.Width;
            Top = appBounds.Bottom - this.Height;
        }

        private void OnClickDetail(object sender, RoutedEventArgs e)
        {
            OnButtonClicked(true);
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            OnButtonClicked(false);
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            OnButtonClicked(false);
        }
    }
}
