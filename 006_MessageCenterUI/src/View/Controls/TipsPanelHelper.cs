using MessageCenterUI.Common;
using MessageCenterUI.Common.UIConverter;
using MessageCenterUI.View.SimpleControls;
using MessageCenterUI.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// Inserts and removes the tip cards whose height follows their content, fading them in and
    /// out when asked to animate. Also holds the close-option popup and the item rows that several
    /// tip cards share.
    /// </summary>
    internal static class TipsPanelHelper
    {
        private static readonly Duration FADE_DURATION = new Duration(TimeSpan.FromSeconds(0.2));
        private static readonly LevelToBKColorBrushConvert level_bk_convert = new LevelToBKColorBrushConvert();
        private static readonly LevelToTxtColorConvert level_txt_convert = new LevelToTxtColorConvert();

        /// <summary>
        /// Clamps index into [0, Children.Count] so Insert never throws.
        /// </summary>
        public static void Insert(Panel parent_container, UIElement tips, int index, bool animation)
        {
            index = Math.Max(0, Math.Min(index, parent_container.Children.Count));
            parent_container.Children.Insert(index, tips);
            if (animation)
            {
                tips.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0, 1, FADE_DURATION));
            }
        }

        /// <summary>
        /// Hit testing stops at once; with animation the card leaves its parent only when the fade
        /// has finished, and removed runs then.
        /// </summary>
        public static void Remove(Panel parent_container, UIElement tips, bool animation, Action removed)
        {
            tips.IsHitTestVisible = false;
            if (parent_container == null)
            {
                return;
            }
            if (!animation)
            {
                parent_container.Children.Remove(tips);
                return;
            }
            DoubleAnimation fade = new DoubleAnimation(0, FADE_DURATION);
            fade.Completed += (sender, e) =>
            {
                parent_container.Children.Remove(tips);
                removed?.Invoke();
            };
            tips.BeginAnimation(UIElement.OpacityProperty, fade);
        }

        /// <summary>
        /// Two or more close options open a choice popup under the close button; fewer send a plain
        /// close reply with no option index.
        /// </summary>
        public static void ShowCloseOptions(Popup popup_close, UIElement btn_close, CloseOptionButton option1,
                                            CloseOptionButton option2, string guid, int close_option_count)
        {
            if (close_option_count >= 2)
            {
                double option1_width = option1.GetOptionWidth();
                double option2_width = option2.GetOptionWidth();
                // Both option buttons get the same width: the wider of the two, but never less
                // than CLOSE_OPTION_MIN_WIDTH.
                double width = Math.Max(Math.Max(option1_width, option2_width), ConstDefine.CLOSE_OPTION_MIN_WIDTH);
                option1.Width = width;
                option2.Width = width;
                popup_close.PlacementTarget = btn_close;
                popup_close.Placement = PlacementMode.Bottom;
                popup_close.PopupAnimation = PopupAnimation.Fade;
                popup_close.IsOpen = true;
                // StaysOpen is false, so a click outside the popup closes it.
                popup_close.StaysOpen = false;
            }
            else
            {
                MessageVM.GetInstance().SetUIReply(guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CLOSE_BTN);
            }
        }

        /// <summary>
        /// Adds one row per item to panel. A label of no level keeps the normal text colour.
        /// </summary>
        public static void AddItemRows(Panel panel, List<ConstDefine.ITEM_DATA> items)
        {
            foreach (ConstDefine.ITEM_DATA item in items)
            {
                DockPanel row = new DockPanel();
                row.Margin = new Thickness(0, 4, 0, 0);
                Ellipse icon_bk = new Ellipse();
                icon_bk.Width = 8;
                icon_bk.Height = 8;
                icon_bk.Fill = level_bk_convert.Convert(item.IconBK, typeof(Brush), null, CultureInfo.CurrentCulture) as Brush;
                Image icon = new Image();
                icon.Width = 16;
                icon.Height = 16;
                icon.Margin = new Thickness(6, 0, 6, 0);
                icon.Source = UICommonTools.GetImageByFilepath(item.IconPath);
                TextBlock label = new TextBlock();
                label.Text = item.LabelTxt;
                Brush label_foreground = level_txt_convert.Convert(item.LabelLevel, typeof(Brush), null, CultureInfo.CurrentCulture) as Brush;
                if (label_foreground != null)
                {
                    label.Foreground = label_foreground;
                }
                DockPanel.SetDock(label, Dock.Right);
                TextBlock name = new TextBlock();
                name.Text = item.Name + " " + item.LabelRemark;
                name.TextTrimming = TextTrimming.CharacterEllipsis;
                row.Children.Add(icon_bk);
                row.Children.Add(icon);
                row.Children.Add(label);
                row.Children.Add(name);
                panel.Children.Add(row);
            }
        }
    }
}
