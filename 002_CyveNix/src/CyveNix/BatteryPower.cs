/*
 * A WPF control that carries one double Value dependency property and gets its look from a style
 * in this assembly's theme dictionary, found through the ThemeInfo attribute and the default style
 * key override.
 */
using System.Windows;
using System.Windows.Controls;

// The default style of BatteryPower is in this assembly's Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace CyveNix
{
    public class BatteryPower : Control
    {
        /// <summary>
        /// No coercion or validation is registered, so any double is accepted and the default is 0.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(BatteryPower));
        static BatteryPower()
        {
            // Without this override the control would take Control's default style and show
            // nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BatteryPower),
                new FrameworkPropertyMetadata(typeof(BatteryPower)));
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
