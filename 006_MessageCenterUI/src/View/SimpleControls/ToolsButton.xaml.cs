/*
 * An image button drawn as a rectangle fill that swaps among four pack-resource image paths
 * exposed as dependency properties. Normal, hover and pressed images follow mouse enter, leave,
 * down and up, and every mouse handler does nothing while DisableTag is true. Setting DisableTag
 * also turns hit testing off or on and shows the disabled or normal image. Only changes to
 * NormalImagePath and DisableTag repaint at once; the other paths are read at the next mouse
 * event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MessageCenterUI.View.SimpleControls
{
    /// <summary>
    /// ToolsButton.xaml 的交互逻辑
    /// </summary>
    public partial class ToolsButton : UserControl
    {
        /// <summary>
        /// 按下时的相关信息
        /// </summary>
        public string PressImagePath
        {
            get { return (string)GetValue(PressImagePathProperty); }
            set { this.SetValue(PressImagePathProperty, value); }
        }
        public static readonly DependencyProperty PressImagePathProperty =
            DependencyProperty.Register("PressImagePath", typeof(string), typeof(ToolsButton), new PropertyMetadata(""));

        /// <summary>
        /// 移动到控件上方的相关信息
        /// </summary>
        public string HoverImagePath
        {
            get { return (string)GetValue(HoverImagePathProperty); }
            set { this.SetValue(HoverImagePathProperty, value); }
        }
        public static readonly DependencyProperty HoverImagePathProperty =
            DependencyProperty.Register("HoverImagePath", typeof(string), typeof(ToolsButton), new PropertyMetadata(""));

        /// <summary>
        /// 正常时的相关信息
        /// </summary>
        public string NormalImagePath
        {
            get { return (string)GetValue(NormalImagePathProperty); }
            set { this.SetValue(NormalImagePathProperty, value); }
        }
        public static readonly DependencyProperty NormalImagePathProperty =
            DependencyProperty.Register("NormalImagePath", typeof(string), typeof(ToolsButton), new PropertyMetadata("", OnNormalImagePathChangedCallback));
        private static void OnNormalImagePathChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ToolsButton).OnNormalImagePathChanged((string)e.NewValue);
        }

        /// <summary>
        /// 失效时的相关信息
        /// </summary>
        public string DisableImagePath
        {
            get { return (string)GetValue(DisableImagePathProperty); }
            set { this.SetValue(DisableImagePathProperty, value); }
        }
        public static readonly DependencyProperty DisableImagePathProperty =
            DependencyProperty.Register("DisableImagePath", typeof(string), typeof(ToolsButton), new PropertyMetadata(""));

        /// <summary>
        /// 是否失效标志位
        /// </summary>
        public bool DisableTag
        {
            get { return (bool)GetValue(DisableTagProperty); }
            set { this.SetValue(DisableTagProperty, value); }
        }
        public static readonly DependencyProperty DisableTagProperty =
            DependencyProperty.Register("DisableTag", typeof(bool), typeof(ToolsButton), new PropertyMetadata(false, OnDisableTagChangedCallback));
        private static void OnDisableTagChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ToolsButton).OnDisableTagChanged((bool)e.NewValue);
        }

        public ToolsButton()
        {
            InitializeComponent();
        }

        private void OnNormalImagePathChanged(string path)
        {
            // While disabled, the new path is only stored, and it is shown when DisableTag goes
            // back to false.
            if (DisableTag == false)
            {
                ChangeRectBKImage(path);
            }
        }
        private void OnDisableTagChanged(bool disable)
        {
            // The property already holds the new value when the callback runs, so reading
            // DisableTag here matches the disable argument.
            if (DisableTag == true)
            {
                // Turning hit testing off stops the mouse handlers from firing at all while the
                // disabled image is shown.
                this.IsHitTestVisible = false;
                ChangeRectBKImage(DisableImagePath);
            }
            else
            {
                this.IsHitTestVisible = true;
                ChangeRectBKImage(NormalImagePath);
            }
        }
        private void ChangeRectBKImage(string path)
        {
            // The path is appended directly after the pack application prefix, so it has to start
            // with a slash and name a resource in the application assembly.
            rectBK.Fill = new ImageBrush(new BitmapImage(new Uri("pack://application:,,," + path, UriKind.Absolute)));
        }

        public void rectBK_MouseEnter(object sender, MouseEventArgs e)
        {
            if (DisableTag == false)
            {
                ChangeRectBKImage(HoverImagePath);
            }
        }

        public void rectBK_MouseLeave(object sender, MouseEventArgs e)
        {
            if (DisableTag == false)
            {
                ChangeRectBKImage(NormalImagePath);
            }
        }

        public void rectBK_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DisableTag == false)
            {
                // The pressed image stays until the button is released or the pointer leaves.
                ChangeRectBKImage(PressImagePath);
            }
        }

        public void rectBK_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DisableTag == false)
            {
                // On release the pointer is still over the control, so the hover image comes back
                // rather than the normal one.
                ChangeRectBKImage(HoverImagePath);
            }
        }
    }
}
