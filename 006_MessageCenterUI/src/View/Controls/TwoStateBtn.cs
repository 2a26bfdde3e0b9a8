/*
 * Button subclass that adds two headers, two state icons, a corner radius, a vertical content
 * offset and a first-state flag as dependency properties, so a style or template can bind to them.
 * The static constructor makes WPF look up the default style by this type rather than Button.
 * Every property uses the same chain. A static change callback drops equal old and new values,
 * casts the sender and forwards to a protected virtual hook. Each hook is empty here, so any
 * behaviour on a change comes from subclasses or from the template's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MessageCenterUI.View.Controls
{
    public class TwoStateBtn : Button
    {
        /// <summary>
        /// Both header properties default to null, so the template receives no text until one is
        /// set.
        /// </summary>
        public static readonly DependencyProperty FstHeaderProperty = DependencyProperty.Register(
        "FstHeader", typeof(string), typeof(TwoStateBtn), new PropertyMetadata(null, OnFstHeaderChanged));
        public static readonly DependencyProperty SndHeaderProperty = DependencyProperty.Register(
        "SndHeader", typeof(string), typeof(TwoStateBtn), new PropertyMetadata(null, OnSndHeaderChanged));
        public static readonly DependencyProperty FstStateIconProperty = DependencyProperty.Register(
        "FstStateIcon", typeof(ImageSource), typeof(TwoStateBtn), new PropertyMetadata(null, OnFstStateIconChanged));
        public static readonly DependencyProperty SndStateIconProperty = DependencyProperty.Register(
        "SndStateIcon", typeof(ImageSource), typeof(TwoStateBtn), new PropertyMetadata(null, OnSndStateIconChanged));
        /// <summary>
        /// The default CornerRadius() has all four corners at zero.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
        "CornerRadius", typeof(CornerRadius), typeof(TwoStateBtn), new PropertyMetadata(new CornerRadius(), OnCornerRadiusChanged));
        /// <summary>
        /// The default is cast to double because Register rejects a default whose type differs from
        /// the property type; a boxed int 0 would throw.
        /// </summary>
        public static readonly DependencyProperty ContentOffsetYProperty = DependencyProperty.Register(
        "ContentOffsetY", typeof(double), typeof(TwoStateBtn), new PropertyMetadata((double)0, OnContentOffsetYChanged));
        /// <summary>
        /// Defaults to true, so a new button starts in the first state; the default alone never
        /// calls OnIsFstStateChanged.
        /// </summary>
        public static readonly DependencyProperty IsFstStateProperty = DependencyProperty.Register(
        "IsFstState", typeof(bool), typeof(TwoStateBtn), new PropertyMetadata(true, OnIsFstStateChanged));
        static TwoStateBtn()
        {
            // Without this override the control would pick up the Button style and ignore any
            // style written for TwoStateBtn.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TwoStateBtn),
              new FrameworkPropertyMetadata(typeof(TwoStateBtn)));
        }

        /// <summary>
        /// Only calls the base method; no template parts are looked up, so the template must work
        /// through bindings alone.
        /// </summary>
        public override void OnApplyTemplate()
        {

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Bindings, styles and animations call SetValue directly and skip this wrapper, so change
        /// logic belongs in the callbacks, not in the setter.
        /// </summary>
        public string FstHeader
        {
            get { return (string)GetValue(FstHeaderProperty); }
            set { SetValue(FstHeaderProperty, value); }
        }

        private static void OnFstHeaderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            string oldValue = (string)args.OldValue;
            string newValue = (string)args.NewValue;
            // Strings are compared by value, so setting an equal string in a new instance does not
            // reach the hook.
            if (oldValue == newValue)
            {
                return;
            }

            // The as-cast yields null for an object of another type, and the hook call is skipped.
            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnFstHeaderChanged(oldValue, newValue);
            }
        }

        /// <summary>
        /// Subclasses override this hook to react to header changes.
        /// </summary>
        protected virtual void OnFstHeaderChanged(string oldValue, string newValue)
        {
        }

        public string SndHeader
        {
            get { return (string)GetValue(SndHeaderProperty); }
            set { SetValue(SndHeaderProperty, value); }
        }

        private static void OnSndHeaderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            string oldValue = (string)args.OldValue;
            string newValue = (string)args.NewValue;
            if (oldValue == newValue)
            {
                return;
            }

            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnSndHeaderChanged(oldValue, newValue);
            }
        }

        protected virtual void OnSndHeaderChanged(string oldValue, string newValue)
        {

        }

        public ImageSource FstStateIcon
        {
            get { return (ImageSource)GetValue(FstStateIconProperty); }
            set { SetValue(FstStateIconProperty, value); }
        }

        private static void OnFstStateIconChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageSource oldValue = (ImageSource)args.OldValue;
            ImageSource newValue = (ImageSource)args.NewValue;
            if (oldValue == newValue)
            {
                return;
            }

            // The same cast-and-forward step as for the headers, here for the first icon.
            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnFstStateIconChanged(oldValue, newValue);
            }
        }

        protected virtual void OnFstStateIconChanged(ImageSource oldValue, ImageSource newValue)
        {

        }

        public ImageSource SndStateIcon
        {
            get { return (ImageSource)GetValue(SndStateIconProperty); }
            set { SetValue(SndStateIconProperty, value); }
        }

        private static void OnSndStateIconChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ImageSource oldValue = (ImageSource)args.OldValue;
            ImageSource newValue = (ImageSource)args.NewValue;
            if (oldValue == newValue)
            {
                return;
            }

            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnSndStateIconChanged(oldValue, newValue);
            }
        }

        protected virtual void OnSndStateIconChanged(ImageSource oldValue, ImageSource newValue)
        {

        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        private static void OnCornerRadiusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            CornerRadius oldValue = (CornerRadius)args.OldValue;
            CornerRadius newValue = (CornerRadius)args.NewValue;
            // CornerRadius equality compares all four radii, so changing only one corner still
            // counts as a change.
            if (oldValue == newValue)
            {
                return;
            }

            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnCornerRadiusChanged(oldValue, newValue);
            }
        }

        protected virtual void OnCornerRadiusChanged(CornerRadius oldValue, CornerRadius newValue)
        {

        }
        /// <summary>
        /// The change callback for this property is OnIsFstStateChanged further down; the template
        /// can switch between the two headers and icons by reading this flag.
        /// </summary>
        public bool IsFstState
        {
            get { return (bool)GetValue(IsFstStateProperty); }
            set { SetValue(IsFstStateProperty, value); }
        }

        public double ContentOffsetY
        {
            get { return (double)GetValue(ContentOffsetYProperty); }
            set { SetValue(ContentOffsetYProperty, value); }
        }

        private static void OnContentOffsetYChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            double oldValue = (double)args.OldValue;
            double newValue = (double)args.NewValue;
            // Doubles are compared exactly, so even a tiny difference such as 0 to 0.0001 reaches
            // the hook.
            if (oldValue == newValue)
            {
                return;
            }

            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnContentOffsetYChanged(oldValue, newValue);
            }
        }

        protected virtual void OnContentOffsetYChanged(double oldValue, double newValue)
        {

        }

        private static void OnIsFstStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            bool oldValue = (bool)args.OldValue;
            bool newValue = (bool)args.NewValue;
            if (oldValue == newValue)
            {
                return;
            }

            var changedObj = obj as TwoStateBtn;
            if (changedObj != null)
            {
                changedObj.OnIsFstStateChanged(oldValue, newValue);
            }
        }

        /// <summary>
        /// This hook is where a subclass would switch visuals when the state flips; nothing happens
        /// here.
        /// </summary>
        protected virtual void OnIsFstStateChanged(bool oldValue, bool newValue)
        {

        }
    }
}
