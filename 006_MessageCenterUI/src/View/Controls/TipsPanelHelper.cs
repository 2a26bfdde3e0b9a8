using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// Inserts and removes the tip cards whose height follows their content, fading them in and
    /// out when asked to animate.
    /// </summary>
    internal static class TipsPanelHelper
    {
        private static readonly Duration FADE_DURATION = new Duration(TimeSpan.FromSeconds(0.2));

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
    }
}
