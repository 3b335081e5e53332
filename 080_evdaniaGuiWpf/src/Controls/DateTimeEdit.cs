/*
 * Wraps the Syncfusion DateTimeEdit so that it binds itself to the property named by PropertyName
 * on its DataContext, allows an empty date and shows localized button texts. Whenever PropertyName
 * or DataContext changes, UpdateBinding looks up the property descriptor and picks one-way or
 * two-way mode from its read-only flag. It then binds either a date dependency property found by
 * reflection on the base class or, if none is found, TextBox.TextProperty. Both triggers call the
 * same method, so the two values may be set in either order.
 */
using evdania.Gui.Wpf.CustomBehaviour;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    internal class DateTimeEdit : Syncfusion.Windows.Shared.DateTimeEdit
    {
        #region Attributes

        /// <summary>
        /// Attribute für Datenbindung
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register(
                "PropertyName",
                typeof(string),
                typeof(DateTimeEdit),
                new PropertyMetadata(null, OnPropertyNameChanged));

        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        #endregion

        public DateTimeEdit()
        {
            DataContextChanged += OnDataContextChanged;

            // Makes an empty value possible: no mask is shown for null, null is the empty value,
            // and the resource text is displayed instead.
            ShowMaskOnNullValue = false;
            NullValue = null;
            IsEmptyDateEnabled = true;
            NoneDateText = Properties.Resources.DatumAuswaehlen;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are looked up by name once the template is applied; if a part is
            // missing, the pattern match fails and that button keeps its default content.
            if (Template.FindName("todayButton", this) is Button todayButton)
            {
                todayButton.Content = Properties.Resources.Heute;
            }

            if (Template.FindName("noneButton", this) is Button noneButton)
            {
                noneButton.Content = Properties.Resources.AuswahlAufheben;
            }
        }

        /// <summary>
        /// Registered as the PropertyName change callback, so setting PropertyName after
        /// DataContext still produces a binding.
        /// </summary>
        private static void OnPropertyNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DateTimeEdit control)
            {
                control.UpdateBinding();
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateBinding();
        }

        private void UpdateBinding()
        {
            // Property oder DataContext ist null, dann nicht weitermachen.
            if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
            {
                return;
            }

            // PropertyDescriptor ermitteln um Typ und ReadOnly-/CanWrite-Flag zu bekommen
            var props = System.ComponentModel.TypeDescriptor.GetProperties(DataContext);
            // Unlike the EvdaniaObjekt-based controls, the descriptor here is looked up directly
            // on DataContext, the same object the binding path resolves against.
            var info = props.Find(PropertyName, false);

            // nicht gefunden -> nichts tun
            if (info == null)
            {
                return;
            }

            // A read-only property is bound OneWay, because a TwoWay binding would try to write
            // the edited date back.
            bool isReadOnly = info.IsReadOnly;

            // DataType des Objekt/Property
            Type dataType = info.PropertyType;

            // Stellt fest, ob es sich um einen Datetime-Typen handelt (auch Nullable<DateTime>)
            bool isDateTime = false;
            // For DateTime? the underlying type is DateTime; for plain DateTime, GetUnderlyingType
            // returns null, which is why both comparisons are needed.
            Type underlying = Nullable.GetUnderlyingType(dataType);
            if (dataType == typeof(DateTime) || underlying == typeof(DateTime))
            {
                isDateTime = true;
            }

            // Binding vorbereiten
            var binding = new Binding(PropertyName)
            {
                Mode = isReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText
            };

            // Ziel-DependencyProperty bestimmen:
            // 1) Versuche die bekannten Abhängigkeitseigenschaften in der Basisklasse zu finden
            DependencyProperty? targetProperty = null;
            // Non-date properties skip the reflection lookup and go straight to the Text fallback.
            if (isDateTime)
            {
                // The names are tried in this order, and the first field that holds a
                // DependencyProperty wins.
                targetProperty = FindBaseDependencyProperty(typeof(Syncfusion.Windows.Shared.DateTimeEdit), "ValueProperty", "SelectedDateProperty", "SelectedValueProperty", "DateProperty", "DateTimeProperty", "SelectedDateTimeProperty");
            }

            // 2) Falls nichts gefunden: Fallback auf TextBox.TextProperty
            if (targetProperty == null)
            {
                targetProperty = TextBox.TextProperty;
            }

            // vorhandene Binding löschen und neue setzen
            BindingOperations.ClearBinding(this, targetProperty);
            // ClearBinding removes any earlier binding on this same target before the new one is
            // attached.
            SetBinding(targetProperty, binding);
        }

        /// <summary>
        /// Versucht, über Reflection ein DependencyProperty-Feld der Basisklasse zu finden.
        /// Sucht inklusive nicht-öffentlicher und geerbter Felder (FlattenHierarchy).
        /// </summary>
        private static DependencyProperty? FindBaseDependencyProperty(Type baseType, params string[] candidateNames)
        {
            foreach (var name in candidateNames)
            {
                // Static fields combined with FlattenHierarchy also match fields declared on
                // ancestor types, whether public or not.
                var field = baseType.GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (field != null && typeof(DependencyProperty).IsAssignableFrom(field.FieldType))
                {
                    // The field is static, so GetValue takes null as its instance.
                    var dp = field.GetValue(null) as DependencyProperty;
                    if (dp != null) return dp;
                }
            }

            // Null tells the caller that no candidate matched, and the caller then falls back to
            // TextBox.TextProperty.
            return null;
        }
    }
}
