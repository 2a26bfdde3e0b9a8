#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace OobePCManager {
    
    
    /// <summary>
    /// WelcomeWindow
    /// </summary>
    public class WelcomeWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        #pragma warning disable 649
        #pragma warning restore 649
        
        private enum PageEnum
        {
            WELCOME = 0,
            SYSMANAGER = 1,
            INTERLINK = 2,
            SHARE = 3,
            DATAMOVE = 4,
            STARTUP = 5
        }
        private int pageIndex = 0;
        private List<Model.WindowContent> pageContentlist = new List<Model.WindowContent>();

        [System.Runtime.InteropServices.DllImport("MessageCenterUITrans.dll", EntryPoint="IsSupportPureOS")]
        [return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )]
        public static extern bool IsSupportPureOS();

#line 20 "..\..\..\src\MainWindow.xaml.cs"
        
        internal System.Windows.Controls.TextBlock BigTitle;
        
#line default
#line hidden
        
        
        #line 21 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.TextBlock SmallTitle;
        
        #line default
        #line hidden
        
        
        #line 25 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Image CoreImage;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Button ButtonPre;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Button ButtonNext;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Button ButtonContinue;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Image FirstPoint;
        
        #line default
        #line hidden
        
        
        #line 39 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Image SecondPoint;
        
        #line default
        #line hidden
        
        
        #line 40 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Image ThirdPoint;
        
        #line default
        #line hidden
        
        
        #line 41 "..\..\..\src\MainWindow.xaml.cs"
        internal System.Windows.Controls.Image FourthPoint;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public WelcomeWindow()
        {
            InitializeComponent();
            ImageBrush background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri($"pack://application:,,,/image/bg1_@2x.png")),
                Stretch = Stretch.Fill
            };
            this.Background = background;
            InitWelcomePageData();
            if (IsSupportPureOS())
                InitSysManagerNewPageData();
            else
                InitSysManagerPageData();
            InitIntelLinkPageData();
            InitSharePageData();
        }
        
        #region Picture Animation
        private void ImageAnima(int moveDistance)
        {
            Storyboard storyb = new Storyboard();
            DoubleAnimation animation1 = new DoubleAnimation
            {
                From = 1,
                To = 0,
                Duration = new Duration(TimeSpan.FromSeconds(0.3)),
                FillBehavior = FillBehavior.Stop
            };
            TranslateTransform transform = new TranslateTransform();
            Storyboard.SetTarget(animation1, CoreImage);
            Storyboard.SetTargetProperty(animation1, new PropertyPath("Opacity"));
            storyb.Children.Add(animation1);

            DoubleAnimation animation = new DoubleAnimation
            {
                To = moveDistance,
                Duration = new Duration(TimeSpan.FromSeconds(0.3)),
                FillBehavior = FillBehavior.Stop
            };
            CoreImage.RenderTransform = transform;
            Storyboard.SetTarget(animation, CoreImage);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(Image.RenderTransform).(TranslateTransform.X)"));
            storyb.Children.Add(animation);

            storyb.Begin();
        }
        #endregion

        #region Init Data
        private void InitWelcomePageData()
        {
            string bigTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_WELCOME"));
            string smallTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_WELCOME_TIP"));
            List<string> image_welcomelist = new List<string>();
            image_welcomelist.Add($"pack://application:,,,/image/img_welcome_@2x.png");
            Model.WindowContent welcomeCont = new Model.WindowContent(bigTitle, smallTitle, image_welcomelist);
            pageContentlist.Add(welcomeCont);
        }

        private void InitSysManagerPageData()
        {
            string bigTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_SYS_MANAGER"));
            string smallTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_SYS_TIP"));
            List<string> image_sysmanagerlist = new List<string>();
            image_sysmanagerlist.Add($"pack://application:,,,/image/img_system_manage_@2x.png");
            Model.WindowContent syscont = new Model.WindowContent(bigTitle, smallTitle, image_sysmanagerlist);
            pageContentlist.Add(syscont);
        }

        private void InitSysManagerNewPageData()
        {
            string bigTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_SYS_MANAGER_OS"));
            string smallTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_SYS_TIP_OS"));
            List<string> image_sysmanagerlist = new List<string>();
            image_sysmanagerlist.Add($"pack://application:,,,/image/img_system_manage_os_@2x.png");
            Model.WindowContent syscont = new Model.WindowContent(bigTitle, smallTitle, image_sysmanagerlist);
            pageContentlist.Add(syscont);
        }

        private void InitIntelLinkPageData()
        {
            string bigTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_INTER_CONNECT"));
            string smallTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_CONNECT_TIP"));
            List<string> image_interlinklist = new List<string>();
            image_interlinklist.Add($"pack://application:,,,/image/img_multiscreen_collaboration_@2x.png");
            Model.WindowContent intercont = new Model.WindowContent(bigTitle, smallTitle, image_interlinklist);
            pageContentlist.Add(intercont);
        }

        private void InitSharePageData()
        {
            string bigTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_HONOR_SHARE"));
            string smallTitle = (string)(this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_SHAR_TIP"));
            List<string> image_sharelist = new List<string>();
            image_sharelist.Add($"pack://application:,,,/image/img_honor_share_@2x.png");
            Model.WindowContent sharecont = new Model.WindowContent(bigTitle, smallTitle, image_sharelist);
            pageContentlist.Add(sharecont);
        }

        private void SetWindowContent(List<Model.WindowContent> pageContentlist, int index)
        {
            if (index < 0 || index > 3)
                return;
            switch (index)
            {
                case (int)PageEnum.WELCOME:
                    ButtonPre.Visibility = System.Windows.Visibility.Hidden;
                    ButtonContinue.Visibility = System.Windows.Visibility.Hidden;
                    ButtonNext.Visibility = System.Windows.Visibility.Visible;
                    FirstPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_selected_@2x.png"));
                    SecondPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    ThirdPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    FourthPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    break;
                case (int)PageEnum.SYSMANAGER:
                    ButtonPre.Visibility = System.Windows.Visibility.Visible;
                    ButtonNext.Visibility = System.Windows.Visibility.Visible;
                    ButtonContinue.Visibility = System.Windows.Visibility.Hidden;
                    FirstPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    SecondPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_selected_@2x.png"));
                    ThirdPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    FourthPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    break;
                case (int)PageEnum.INTERLINK:
                    ButtonPre.Visibility = System.Windows.Visibility.Visible;
                    ButtonNext.Visibility = System.Windows.Visibility.Visible;
                    ButtonContinue.Visibility = System.Windows.Visibility.Hidden;
                    FirstPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    SecondPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    ThirdPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_selected_@2x.png"));
                    FourthPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    break;
                case (int)PageEnum.SHARE:
                    ButtonNext.Visibility = System.Windows.Visibility.Hidden;
                    ButtonPre.Visibility = System.Windows.Visibility.Visible;
                    ButtonContinue.Visibility = System.Windows.Visibility.Visible;
                    FirstPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    SecondPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    ThirdPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                    FourthPoint.Source = new BitmapImage(new Uri($"pack://application:,,,/image/ic_point_selected_@2x.png"));
                    break;
                default:
                    break;
            }
            BigTitle.Text = pageContentlist[index].bigTitle;
            SmallTitle.Text = pageContentlist[index].smallTitle;
            CoreImage.Source = new BitmapImage(new Uri(pageContentlist[index].imageList[0]));
        }
        #endregion

        #region Button Clicked Action
        private void OnButtonNextClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageAnima(150);
            pageIndex++;
            SetWindowContent(pageContentlist, pageIndex);
        }

        private void OnButtonPreClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageAnima(-150);
            pageIndex--;
            SetWindowContent(pageContentlist, pageIndex);
        }

        private void OnButtonContinueClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ClauseFrame clause = new ClauseFrame();
            clause.Show();
            this.Close();
        }
        #endregion
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/OobePCManager;component/mainwindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.BigTitle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.SmallTitle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.CoreImage = ((System.Windows.Controls.Image)(target));
            return;
            case 4:
            this.ButtonPre = ((System.Windows.Controls.Button)(target));
            
            #line 30 "..\..\..\src\MainWindow.xaml.cs"
            this.ButtonPre.Click += new System.Windows.RoutedEventHandler(this.OnButtonPreClick);
            
            #line default
            #line hidden
            return;
            case 5:
            this.ButtonNext = ((System.Windows.Controls.Button)(target));
            
            #line 31 "..\..\..\src\MainWindow.xaml.cs"
            this.ButtonNext.Click += new System.Windows.RoutedEventHandler(this.OnButtonNextClick);
            
            #line default
            #line hidden
            return;
            case 6:
            this.ButtonContinue = ((System.Windows.Controls.Button)(target));
            
            #line 32 "..\..\..\src\MainWindow.xaml.cs"
            this.ButtonContinue.Click += new System.Windows.RoutedEventHandler(this.OnButtonContinueClick);
            
            #line default
            #line hidden
            return;
            case 7:
            this.FirstPoint = ((System.Windows.Controls.Image)(target));
            return;
            case 8:
            this.SecondPoint = ((System.Windows.Controls.Image)(target));
            return;
            case 9:
            this.ThirdPoint = ((System.Windows.Controls.Image)(target));
            return;
            case 10:
            this.FourthPoint = ((System.Windows.Controls.Image)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

namespace OobePCManager.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OobePCManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}

namespace OobePCManager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
