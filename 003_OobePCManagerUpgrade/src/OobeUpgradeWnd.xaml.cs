/*
 * Runs a three-page upgrade tour. The constructor builds one WindowContent per page from localized
 * string resources and image pack URIs, appending them in display order, then shows page 0. Next
 * and Previous move pageIndex, start a fade-and-slide on the central image and call
 * SetWindowContent, which sets the buttons, the dot indicators and the page text and image for
 * that index. Complete closes the window and ends the process.
 */
using OobePCManagerUpgrade.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
namespace OobePCManagerUpgrade
{
    /// <summary>
    /// OobeUpgradeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OobeUpgradeWnd : Window
    {
        /// <summary>
        /// Same native check as in MainWindow; here it decides which system-management variant
        /// becomes page 0.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsSupportPureOS();

		/// <summary>
		/// Index of the page on screen, 0 to 2, moved by the navigation handlers.
		/// </summary>
		int pageIndex = 0;
        /// <summary>
        /// Pages in display order: the position of each Init call in the constructor decides that
        /// page's index.
        /// </summary>
        List<WindowContent> pageContentlist = new List<WindowContent>();
        public OobeUpgradeWnd()
        {
            InitializeComponent();
            // The background is a stretched image brush, so it scales with the window and does not
            // keep its aspect ratio.
            var windowImg = new ImageBrush();
            windowImg.ImageSource = new BitmapImage(new Uri(@"pack://application:,,,/image/bg1_@2x.png"));
			windowImg.Stretch = Stretch.Fill;
            this.Background = windowImg;
            // Only one of the two system-management builders runs, so the constructor adds three
            // pages and page 0 is the variant that matches the native check.
            if (IsSupportPureOS())
            {
              InitSysManagerNewPageData();
            }else{
              InitSysManagerPageData();
            }
			InitIntelLinkPageData();
            InitSharePageData();
            // Must run after the builders because it reads pageContentlist[0]. It fills only the
            // text and image, so the buttons and dots keep the state InitializeComponent gave
            // them.
            InitFirstPageData();
        }

        public void OnWndLoad(object sender, RoutedEventArgs e)
        {
           
        }

        private enum PageEnum
        {
            SYSMANAGER,
            INTERLINK,
            SHARE
        };

        /// <summary>
        /// Fades CoreImage from opacity 1 to 0 and slides it from X 0 to moveDistance over 0.3 s; a
        /// fresh TranslateTransform each call restarts the slide from 0. FillBehavior.Stop returns
        /// both properties to their base values when done. Because callers swap Source right after
        /// Begin, the motion plays on the incoming image, which then settles in place. Next passes
        /// 150 (rightward) and Previous passes -150.
        /// </summary>
        private void ImageAnima(int moveDistance)
        {
            Storyboard storyboard = new Storyboard();

            DoubleAnimation da = new DoubleAnimation(1,
            0,
             new Duration(TimeSpan.FromSeconds(0.3)),
             FillBehavior.Stop);
			TranslateTransform tf = new TranslateTransform();
            Storyboard.SetTarget(da, CoreImage);
            Storyboard.SetTargetProperty(da, new PropertyPath("Opacity"));
            storyboard.Children.Add(da);

            DoubleAnimation da2 = new DoubleAnimation(moveDistance, new Duration(TimeSpan.FromSeconds(0.3)),
                FillBehavior.Stop);

			CoreImage.RenderTransform = tf as Transform;
            Storyboard.SetTarget(da2, CoreImage);
            Storyboard.SetTargetProperty(da2, new PropertyPath("(Image.RenderTransform).(TranslateTransform.X)"));
            storyboard.Children.Add(da2);

            storyboard.Begin();
        }

        private void InitWelcomePageData()
        {
            string windowBigTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_WELCOME") as string;
            string windowSmallTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_WELCOME_TIP") as string;
			List<string> windowImgList = new List<string>(); 
			windowImgList.Add(@"pack://application:,,,/image/img_welcome_@2x.png");
			WindowContent window = new WindowContent(windowBigTitle, windowSmallTitle, windowImgList);
            pageContentlist.Add(window);
        }

        private void InitFirstPageData()
        {
            BigTitle.Text = pageContentlist[0].bigTitle;
            SmallTitle.Text = pageContentlist[0].smallTitle;
            CoreImage.Source = new BitmapImage(new Uri(pageContentlist[0].imageList[0]));
        }

        private void InitSysManagerPageData()
        {
            string windowBigTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_SYS_MANAGER") as string;
            string windowSmallTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_SYS_TIP") as string;
            List<string> windowImgList = new List<string>(); 
            windowImgList.Add(@"pack://application:,,,/image/img_system_manage_@2x.png");
            WindowContent window = new WindowContent(windowBigTitle, windowSmallTitle, windowImgList);
            pageContentlist.Add(window);
        }

        private void InitSysManagerNewPageData()
        {
            string windowBigTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_SYS_MANAGER_OS") as string;
            string windowSmallTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_SYS_TIP_OS") as string;
            List<string> windowImgList = new List<string>(); 
            windowImgList.Add(@"pack://application:,,,/image/img_system_manage_os_@2x.png");
            WindowContent window = new WindowContent(windowBigTitle, windowSmallTitle, windowImgList);
            pageContentlist.Add(window);
        }

        private void InitIntelLinkPageData()
        {
            string windowBigTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_INTER_CONNECT") as string;
            string windowSmallTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_CONNECT_TIP") as string;
            List<string> windowImgList = new List<string>(); 
            windowImgList.Add(@"pack://application:,,,/image/img_multiscreen_collaboration_@2x.png");
            WindowContent window = new WindowContent(windowBigTitle, windowSmallTitle, windowImgList);
            pageContentlist.Add(window);
        }

        private void InitSharePageData()
        {
            string windowBigTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_HONOR_SHARE") as string;
            string windowSmallTitle = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_SHAR_TIP") as string;
			List<string> windowImgList = new List<string>(); 
			windowImgList.Add(@"pack://application:,,,/image/img_honor_share_@2x.png");
			WindowContent window = new WindowContent(windowBigTitle, windowSmallTitle, windowImgList);
            pageContentlist.Add(window);
        }
        
        /// <summary>
        /// Renders page index, and an index outside 0..2 returns with nothing changed. Page 0 hides
        /// Previous, and page 2 replaces Next with Complete. The dot matching the index gets the
        /// selected image and the others get the disabled one. Hidden keeps Previous's layout
        /// space, while Collapsed removes Next or Complete from the layout.
        /// </summary>
        private void SetWindowContent(List<WindowContent> pageContentlist, int index)
        {
			if(index < 0 || index > 2){
				return;
			}
			switch(index)
			{
				case 0:
					{
						ButtonPre.Visibility = Visibility.Hidden;
						ButtonNext.Visibility = Visibility.Visible;
						ButtonComeplete.Visibility = Visibility.Collapsed;
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
					}
					break;
				case 1:
					{
						ButtonPre.Visibility = Visibility.Visible;
						ButtonNext.Visibility = Visibility.Visible;
						ButtonComeplete.Visibility = Visibility.Collapsed;
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
					}
					break;
				case 2:
					{
						ButtonNext.Visibility = Visibility.Collapsed;
						ButtonPre.Visibility = Visibility.Visible;
						ButtonComeplete.Visibility = Visibility.Visible;
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
					}
					break;
			}
			// The list must hold an entry at index, and only each page's first image URI is shown.
			BigTitle.Text = pageContentlist[index].bigTitle;
            SmallTitle.Text = pageContentlist[index].smallTitle;
            CoreImage.Source = new BitmapImage(new Uri(pageContentlist[index].imageList[0]));
        }

        /// <summary>
        /// Example: from page 1, Next slides right, sets pageIndex to 2 and shows the last page
        /// with Complete in place of Next. Next is collapsed there, so this button cannot push the
        /// index past 2.
        /// </summary>
        private void OnButtonNextClick(object sender, RoutedEventArgs e)
        {
           ImageAnima(150);
            pageIndex++;
            SetWindowContent(pageContentlist, pageIndex);
        }

        /// <summary>
        /// Previous is hidden on page 0, so this button is reachable only from pages 1 and 2.
        /// </summary>
        private void OnButtonPreClick(object sender, RoutedEventArgs e)
        {
            ImageAnima(-150);
            pageIndex--;
            SetWindowContent(pageContentlist, pageIndex);
        }

        private void OnButtonCompleteClick(object sender, RoutedEventArgs e)
        {
            // Kill ends the process at once after the window closes, so the normal application
            // shutdown sequence does not run.
            this.Close();
            var current = System.Diagnostics.Process.GetCurrentProcess();
            current.Kill();
        }
    }
}
