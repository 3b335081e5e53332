/*
 * Lets the user pick a color for one property of the data context, either as an integer color
 * index or as an EvdaniaColor. A click passes OnlyAci, ByLayer and the current AciValue to the
 * static GetGipsColorHandler and stores whatever it returns in AciValue. On Loaded and on every
 * DataContextChanged, SetupItemsAndBinding checks the named property's type. It binds AciValue
 * two-way only for short or short? properties, and binds Background and ToolTip through converters
 * for those types and for EvdaniaColor.
 */
using Evdania.Basestructures;
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// A Button for choosing a color.
    /// </summary>
    public class ColorButton : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register("PropertyName", typeof(string), typeof(ColorButton));
        /// <summary>
        /// Bindings and XAML use the registered names (OnlyAci, ByLayer, AciValue), which match the
        /// CLR wrappers below rather than the field names.
        /// </summary>
        public static readonly DependencyProperty ColorButtonOnlyIntProperty = DependencyProperty.Register("OnlyAci", typeof(bool), typeof(ColorButton));
        public static readonly DependencyProperty ColorButtonVonLayerProperty = DependencyProperty.Register("ByLayer", typeof(bool), typeof(ColorButton));
        public static readonly DependencyProperty ColorButtonAciValueProperty = DependencyProperty.Register("AciValue", typeof(short), typeof(ColorButton));

        /// <summary>
        /// Static, so one handler serves every ColorButton; while it is null, clicks do nothing.
        /// </summary>
        public static GetAciColor GetGipsColorHandler;

        #region Attribute

        public short AciValue
        {
            get { return (short)GetValue(ColorButtonAciValueProperty); }
            set { SetValue(ColorButtonAciValueProperty, value); }
        }

        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        public bool OnlyAci
        {
            get { return (bool)GetValue(ColorButtonOnlyIntProperty); }
            set { SetValue(ColorButtonOnlyIntProperty, value); }
        }

        public bool ByLayer
        {
            get { return (bool)GetValue(ColorButtonVonLayerProperty); }
            set { SetValue(ColorButtonVonLayerProperty, value); }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// constructor
        /// </summary>
        public ColorButton()
        {
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            Click += ColorButton_Click;
        }

        private void ColorButton_Click(object sender, RoutedEventArgs e)
        {
            if (GetGipsColorHandler != null)
            {
                // The handler's return value replaces AciValue. AciValue is bound only for short
                // and short? properties, so only for those does the picked value reach the source.
                AciValue = GetGipsColorHandler.Invoke(OnlyAci, ByLayer, AciValue);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetupItemsAndBinding();
        }

        /// <summary>
        /// Updates the bindings when the DataContext changes.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetupItemsAndBinding();
        }

        /// <summary>
        /// Runs on both Loaded and DataContextChanged. SetBinding replaces an earlier binding on
        /// the same target, so repeated calls keep one binding per property.
        /// </summary>
        private void SetupItemsAndBinding()
        {
            // Property oder DataContext ist null, dann nicht weitermachen.
            if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
            {
                return;
            }

            // The descriptor is looked up on the object the helper extracts from DataContext,
            // while the Binding paths below resolve PropertyName against DataContext itself.
            var props = TypeDescriptor.GetProperties(
                ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext));

            var info = props.Find(PropertyName, false);
            if (info == null)
            {
                return;
            }

            // A missing property or any other type leaves the control unbound; for example, a
            // string property named in PropertyName gets no bindings at all.
            Type propType = info.PropertyType;

            // Nur Aci oder EvdaniaColor binden
            if (propType != typeof(EvdaniaColor) && propType != typeof(short) && propType != typeof(short?))
            {
                return;
            }

            var binding = new Binding(PropertyName)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };

            if (propType == typeof(short) || propType == typeof(short?))
            {
                SetBinding(ColorButtonAciValueProperty, binding);
                // OnlyAci is set to true here, and this value is what the click handler passes to
                // GetGipsColorHandler.
                OnlyAci = true;
            }

            // Background and ToolTip are bound for EvdaniaColor as well as short, and are
            // refreshed on every property change.
            SetBinding(BackgroundProperty, new Binding(PropertyName)
            {
                Converter = new PropertyAcadColorToBrushConverter(),
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            // Uses the same path as Background, so the tooltip text follows every change of the
            // color value.
            SetBinding(ToolTipProperty, new Binding(PropertyName)
            {
                Converter = new PropertyAcadColorToDisplayNameConverter(),
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            // Bind Error Template
            Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplate"));
        }

        #endregion
    }
}
