using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.Util;
using Evdania.Gui.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Eine ComboBox, die Referenzlisten anzeigt. Zudem wird beim Wechsel 
    /// der Datenquelle geprüft ob die aktuelle Datenquelle eine Eigenschaft besitzt, die mit 
    /// PropertyName übereinstimmt (ist das nicht der Fall, so wird die ComboBox nicht an die Datenquelle gebunden).
    /// </summary>
    public class IsyComboBox : ComboBox
    {
        // Die Eigenschaft, die angezeigt werden soll.

        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(IsyComboBox));

        public static readonly DependencyProperty OverrideToolTipProperty =
            DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(IsyComboBox),
                new PropertyMetadata(false));


        /// <summary>
        /// Der Name der Eigenheit der Datenquelle, auf welche diese ComboBox bindet.
        /// </summary>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        /// <summary>
        /// Definiert, ob der ToolTip für dieses Control überschrieben werden kann. 
        /// </summary>
        public bool OverrideToolTip
        {
            get => (bool)GetValue(OverrideToolTipProperty);
            set => SetValue(OverrideToolTipProperty, value);
        }

        /// <summary>
        /// Der Katalog, dessen Business-Objekte geändert werden können.
        /// </summary>
        public static Katalogdefinition Katalog => XmlHelper.Katalog;

        /// <summary>
        /// Der Typname der Referenzliste (wie im Katalog)
        /// </summary>
        public string IsyTypeName
        {
            get => (string)GetValue(IsyTypeNameProperty);
            set => SetValue(IsyTypeNameProperty, value);
        }
        /// <summary>
        /// Das Feld das im Bindungsdialog angezeigt wird
        /// </summary>
        public string IsyDisplayMember
        {
            get => (string)GetValue(IsyDisplayMemberProperty);
            set => SetValue(IsyDisplayMemberProperty, value);
        }
        /// <summary>
        /// Das Feld das beim Binden zurückgegeben wird
        /// </summary>
        public string IsyValueProp
        {
            get => (string)GetValue(IsyValuePropProperty);
            set => SetValue(IsyValuePropProperty, value);
        }

        #region Deps

        public static readonly DependencyProperty IsyTypeNameProperty =
            DependencyProperty.Register("IsyTypeName", typeof(string), typeof(IsyComboBox));
        public static readonly DependencyProperty IsyDisplayMemberProperty =
            DependencyProperty.Register("IsyDisplayMember", typeof(string), typeof(IsyComboBox));
        public static readonly DependencyProperty IsyValuePropProperty =
            DependencyProperty.Register("IsyValueProp", typeof(string), typeof(IsyComboBox));

        #endregion


        public IsyComboBox()
        {
            // Die Event-Handler installieren.
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetupItemsAndBinding();
        }

        private void SetupItemsAndBinding()
        {
            // Only DataContextChanged triggers setup, and each call loads the reference list
            // again.
            if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
            {
                return;
            }

            var evdaniaObjekt = ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext);
            if (evdaniaObjekt == null)
            {
                return;
            }

            var descriptor = TypeDescriptor.GetProperties(evdaniaObjekt).Find(PropertyName ?? "", false);
            if (descriptor == null)
            {
                return;
            }

            // A new list is loaded on every call, so controls never share the same collection, and
            // AddNull is never applied to it twice.
            var refListManager = IsyReferenzlistenManager.GetInstance();
            IsyRefList isyRefList = new IsyRefList();
            refListManager.load(isyRefList, IsyTypeName);
            var dataSource = isyRefList.Zuordnung;

            // The null entry lets the user clear the selection; it is added before ItemsSource so
            // it is part of the list shown.
            dataSource.AddNull();
            ItemsSource = dataSource;
            // The display and value fields come from the control, and the property type is not
            // checked, so the value field must match the type of the bound property.
            DisplayMemberPath = IsyDisplayMember;
            SelectedValuePath = IsyValueProp;

            // Gebunden wird gemäß GIPS immer an den Itemsource, daher kommt selektierte Wert
            // aus der Referenzliste

            var selectedValueBinding = new Binding(PropertyName ?? "")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            // SelectedValue is written back, so the source stores the IsyValueProp field of the
            // chosen entry rather than the entry itself.
            SetBinding(SelectedValueProperty, selectedValueBinding);

            if (!OverrideToolTip)
            {
                SetBinding(ToolTipProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyDescriptionConverter(),
                    ConverterParameter = PropertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }

            // Fehler-Template für dieses Control installieren.
            Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplateCombobox"));
        }
    }
}
