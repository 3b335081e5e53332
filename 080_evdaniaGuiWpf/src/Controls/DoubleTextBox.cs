/*
 * Edits a nullable double as text and turns that text into Value only when the user presses Enter
 * or focus leaves the control. Typed or pasted input is filtered so that the result must be a
 * partial or complete number in Culture. On commit the text is parsed with Culture and checked
 * against Minimum and Maximum; the control then either sets Value or restores the text from Value.
 * Any change of Value or Culture rewrites Text through FormatString, guarded by _suppressTextSync.
 * When DataContext changes, the control binds Value, FormatString, ToolTip, Background and
 * IsEnabled to the property named by PropertyName, unless an override switch is set.
 */
using evdania.Gui.Wpf.Converters;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.Util;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace evdania.Gui.Wpf.Controls
{
    public class DoubleTextBox : TextBox
    {
        /// <summary>
        /// Beliebige Grenze, um die Eingabe zu vieler Nachkommastellen (wie 4.9999999999999996) zu verhindern.
        /// </summary>
        public static readonly int MaxDecimalPlaces = 9;

        /// <summary>
        /// True only while SyncTextFromValue writes Text. CommitOrRevert, OnPreviewTextInput and
        /// OnPaste return early while it is set, so they don't act on text that is being written
        /// from Value.
        /// </summary>
        private bool _suppressTextSync = false;

        #region Attributes

        /// <summary>
        /// Attribute für Datenbindung
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(DoubleTextBox));

        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        /// <summary>
        /// Override-Schalter für IsEnabled-Binding
        /// </summary>
        public static readonly DependencyProperty OverrideIsEnabledProperty =
            DependencyProperty.Register("OverrideIsEnabled", typeof(bool), typeof(DoubleTextBox));
        public bool OverrideIsEnabled
        {
            get { return (bool)GetValue(OverrideIsEnabledProperty); }
            set { SetValue(OverrideIsEnabledProperty, value); }
        }

        /// <summary>
        /// Override-Schalter für Tooltip-Binding
        /// </summary>
        public static readonly DependencyProperty OverrideToolTipProperty =
            DependencyProperty.Register("OverrideToolTip", typeof(bool), typeof(DoubleTextBox));
        public bool OverrideToolTip
        {
            get { return (bool)GetValue(OverrideToolTipProperty); }
            set { SetValue(OverrideToolTipProperty, value); }
        }

        /// <summary>
        /// Override-Schalter für Background-Binding
        /// </summary>
        public static readonly DependencyProperty OverrideBackgroundProperty =
            DependencyProperty.Register("OverrideBackground", typeof(bool), typeof(DoubleTextBox));
        public bool OverrideBackground
        {
            get { return (bool)GetValue(OverrideBackgroundProperty); }
            set { SetValue(OverrideBackgroundProperty, value); }
        }

        /// <summary>
        /// Der eigentliche Wert des Controls.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double?), typeof(DoubleTextBox), new FrameworkPropertyMetadata(default(double?), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));
        /// <summary>
        /// Binds two-way by default. Every change, whether from the source or from CommitOrRevert,
        /// rewrites Text through OnValueChanged.
        /// </summary>
        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Der minimale Wert des Controls. Alle Eingaben kleiner als Minimum werden direkt ignoriert. Sind temporär falsche Eingaben nötig, kann man das Minimum auch auf null setzen und alle Prüfungen auf die Bindungen in der Oberfläche legen.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double?), typeof(DoubleTextBox), new PropertyMetadata(default(double?)));
        /// <summary>
        /// Null means no lower bound. The check runs only when the user commits, not while typing,
        /// so out-of-range text can exist until Enter or lost focus.
        /// </summary>
        public double? Minimum
        {
            get { return (double?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Der maximale Wert des Controls. Alle Eingaben größer als Maximum werden direkt ignoriert. Sind temporär falsche Eingaben nötig, kann man das Maximum auch auf null setzen und alle Prüfungen auf die Bindungen in der Oberfläche legen.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double?), typeof(DoubleTextBox), new PropertyMetadata(default(double?)));
        public double? Maximum
        {
            get { return (double?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Formatierung für Anzeige.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(DoubleTextBox));
        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        /// <summary>
        /// Kultur, die für die Formatierung und Interpretation der Eingabe verwendet wird. Standard ist CultureInfo.CurrentCulture.
        /// </summary>
        public static readonly DependencyProperty CultureProperty =
            DependencyProperty.Register("Culture", typeof(CultureInfo), typeof(DoubleTextBox), new PropertyMetadata(CultureInfo.CurrentCulture, OnCultureChanged));
        /// <summary>
        /// The default is the culture current when the type is first initialized, because
        /// registration metadata is evaluated once; instances that need another culture must set
        /// Culture explicitly.
        /// </summary>
        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetValue(CultureProperty, value); }
        }

        #endregion

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Handled stops the Enter key from going on to the TextBox or to ancestors such as
                // a dialog's default button.
                CommitOrRevert();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // Escape throws away the typed text and shows the current Value again, without
                // committing.
                SyncTextFromValue();
                e.Handled = true;
            }
        }

        // Called when Value changed externally
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DoubleTextBox)d;
            // Keeps Text in step with external Value changes, for example from the bound source.
            ctrl.SyncTextFromValue();
        }

        // Called when Culture changed
        private static void OnCultureChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DoubleTextBox)d;
            ctrl.SyncTextFromValue();
        }

        // Commit on Enter or lost focus, otherwise revert to Value
        private void CommitOrRevert()
        {
            if (_suppressTextSync)
            {
                return;
            }
            // Whitespace-only text counts as empty; for example, "  " sets Value to null.
            string txt = (Text ?? "").Trim();
            if (string.IsNullOrEmpty(txt))
            {
                Value = null;
                return;
            }
            if (TryParse(txt, out double val))
            {
                if (IsValueInBounds(val))
                {
                    // Example: Value is 4.5, FormatString is "0.00" and the culture is de-DE. The
                    // user types "4,5000", which parses to 4.5. Value doesn't change, so
                    // OnValueChanged does not fire, and the explicit sync below is what reformats
                    // the text to "4,50".
                    Value = val;
                    SyncTextFromValue();
                }
                else
                {
                    // Out of range: Value stays unchanged and the text reverts. For example, with
                    // Maximum 10, typing "12" brings back the previous value's text.
                    SyncTextFromValue();
                }
            }
            else
            {
                // Text that cannot be parsed is reverted in the same way.
                SyncTextFromValue();
            }
        }

        // Checks Min/Max constraints
        private bool IsValueInBounds(double value)
        {
            // Both bounds are inclusive: a value equal to Minimum or Maximum passes, and a null
            // bound is skipped.
            if (Minimum.HasValue && value < Minimum.Value)
            {
                return false;
            }
            if (Maximum.HasValue && value > Maximum.Value)
            {
                return false;
            }
            return true;
        }

        // Parses double using Culture and NumberStyles
        private bool TryParse(string text, out double value)
        {
            // Group separators and exponents are accepted when parsing; for example, en-US
            // "1,234.5" gives 1234.5.
            var styles = NumberStyles.AllowLeadingWhite
                       | NumberStyles.AllowTrailingWhite
                       | NumberStyles.AllowLeadingSign
                       | NumberStyles.AllowDecimalPoint
                       | NumberStyles.AllowThousands
                       | NumberStyles.AllowExponent;

            // Culture decides which characters count as the decimal separator, the group separator
            // and the signs.
            return double.TryParse(text, styles, Culture, out value);
        }

        // Updates Text to FormatString(Value)
        private void SyncTextFromValue()
        {
            try
            {
                _suppressTextSync = true;
                if (Value == null)
                {
                    // A null Value is shown as empty text, which a later commit turns back into
                    // null.
                    Text = string.Empty;
                    return;
                }
                // A null FormatString gives the general format, for example 4.5 shown as "4.5" in
                // en-US.
                Text = Value.Value.ToString(FormatString, Culture);
            }
            finally
            {
                // The finally block resets the flag even if ToString throws on an invalid
                // FormatString, so the input handlers keep working.
                _suppressTextSync = false;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public DoubleTextBox()
        {
            // Bindings are created only in this handler, so PropertyName must already be set when
            // DataContext is assigned or changes.
            DataContextChanged += OnDataContextChanged;
            // Losing focus commits the text in the same way as Enter.
            LostFocus += (_, __) => CommitOrRevert();
            PreviewKeyDown += OnPreviewKeyDown;

            // Typed input and pasted input go through the same number check, each before the text
            // actually changes.
            PreviewTextInput += OnPreviewTextInput;
            DataObject.AddPastingHandler(this, OnPaste);
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs textCompositionEventArgs)
        {
            if (_suppressTextSync)
            {
                return;
            }

            // GetUserText returns the text as it would be after this input, with disallowed
            // characters dropped. The length comparison rejects the input if anything was dropped.
            // For example, with Text "12", no selection and "a" typed, the result "12" has length
            // 2 while 2 - 0 + 1 = 3 is expected, so the input is swallowed.
            string currentText = GetUserText(textCompositionEventArgs.Text);

            // Wenn Eingabe nicht gültig, dann schlucke das PreviewTextInput
            textCompositionEventArgs.Handled = !IsPartialOrCompleteNumber(currentText)
                || currentText.Length != (Text ?? string.Empty).Length - SelectionLength + textCompositionEventArgs.Text.Length;
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (_suppressTextSync)
            {
                return;
            }

            if (!e.DataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                // Pastes without Unicode text, such as images, are cancelled outright.
                e.CancelCommand();
                return;
            }

            var clipboardContent = e.DataObject.GetData(DataFormats.UnicodeText) as string ?? "";
            var currentTxtcontent = GetUserText(clipboardContent);
            // Extracts only the filtered inserted piece. For example, with Text "15", the caret at
            // 1, no selection and clipboard "a3": currentTxtcontent is "135", the length is 3 - 2
            // + 0 = 1, and Substring(1, 1) gives "3".
            var filteredContent = currentTxtcontent.Substring(SelectionStart, currentTxtcontent.Length - (Text ?? string.Empty).Length + SelectionLength);

            // The whole resulting text must be a valid partial number, not just the pasted piece.
            if (!IsPartialOrCompleteNumber(currentTxtcontent))
            {
                e.CancelCommand();
                return;
            }

            // Reinigung des Einfügematerials
            if (clipboardContent != filteredContent)
            {
                // Replacing the data object makes the TextBox insert only the allowed characters,
                // so pasting "a3" inserts "3".
                e.DataObject = new DataObject(DataFormats.UnicodeText, filteredContent);
            }
        }

        private bool IsPartialOrCompleteNumber(string s)
        {
            s = (s ?? "").Trim();

            var nf = Culture.NumberFormat;

            string dec = nf.NumberDecimalSeparator;
            string neg = nf.NegativeSign;
            string pos = nf.PositiveSign;
            string thou = nf.NumberGroupSeparator;

            // leer ist erlaubt (auf das Fokus-Event wirft man es dann weg)
            if (s.Length == 0)
            {
                // Empty text is accepted so the user can clear the field; CommitOrRevert then sets
                // Value to null.
                return true;
            }

            // Vorzeichen allein (auch Dezimaltrennzeichen erlaubt)
            if (s == neg || s == pos)
            {
                // A lone sign, or a sign followed by the decimal separator (for example "-" or
                // "-."), is allowed as an intermediate state while typing.
                return true;
            }
            if (s == (neg + dec) || s == (pos + dec))
            {
                return true;
            }

            string decEsc = Regex.Escape(dec);
            string signGroup = $@"({Regex.Escape(neg)}|{Regex.Escape(pos)})?";
            string thouEsc = Regex.Escape(thou);

            string pattern =
                $@"^{signGroup}" +
                @"(" +
                // alle validen Mengen, egal ob nur Zahlen oder negativ o.Ä.
                $@"((\d{{1,3}}({thouEsc}\d{{3}})*|\d+)({decEsc}\d{{0,{MaxDecimalPlaces}}})?)" +
                // Wenn keine Zahlen angegeben wurden, sondern direkt mit Dezimaltrennzeichen eingegeben wurde, auch akzeptieren
                $@"|({decEsc}\d{{0,{MaxDecimalPlaces}}})" +
                $@")$";

            // Examples with en-US and MaxDecimalPlaces 9: "1,234.5", "12." and ".5" match; "1,23"
            // and a number with ten decimal places do not.
            return Regex.IsMatch(s, pattern);
        }

        // Sagt, was im Text vorliegen kann, wenn man ihn eintippt und man die Eingabe abfängt.
        private string GetUserText(string insertedText)
        {
            // Aktuellen Text holen
            string current = Text ?? string.Empty;
            // The caret and selection are read before the edit, because PreviewTextInput and
            // pasting fire before the TextBox changes its text.
            int caret = SelectionStart;
            int sel = SelectionLength;

            // Falls Text selektiert ist, ersetze Selektion
            if (sel > 0)
            {
                // The selection is removed first, the same way the TextBox replaces selected text
                // with the input.
                current = current.Remove(caret, sel);
            }

            // Zeichen filtern: nur Ziffern, Dezimaltrennzeichen und Minuszeichen erlauben
            insertedText = new string(insertedText.Where(c =>
                char.IsDigit(c) ||
                (Culture.NumberFormat.NumberDecimalSeparator +
                 Culture.NumberFormat.NegativeSign).Contains(c)
            ).ToArray());

            // Only digits, the culture's decimal separator and its negative sign survive the
            // filter, so a typed positive sign or group separator is dropped and the input is
            // rejected.
            return current.Insert(caret, insertedText);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(PropertyName) || DataContext == null)
            {
                return;
            }

            // Without an EvdaniaObjekt behind the DataContext, no bindings are set up at all.
            var evdaniaObj = ControlBindingHelper.GetEvdaniaObjektFromDataContext(DataContext);
            if (evdaniaObj == null)
            {
                return;
            }

            var props = System.ComponentModel.TypeDescriptor.GetProperties(evdaniaObj);
            // The lookup only confirms that the property exists and reads its read-only flag; the
            // bindings themselves resolve against DataContext.
            var info = props.Find(PropertyName ?? "", false);
            if (info == null)
            {
                return;
            }

            // StringFormat binden
            SetBinding(FormatStringProperty, new Binding("EvdaniaObjekt")
            {
                Converter = new PropertyFractionalDigitsFormatStringConverter(),
                ConverterParameter = PropertyName,
                ValidatesOnDataErrors = false,
                ValidatesOnNotifyDataErrors = false,
            });

            // Value binden
            bool info_IsReadOnly = info.IsReadOnly;
            // A read-only property is bound OneWay. Validation errors from the source are reported
            // and shown through the error template set below.
            SetBinding(ValueProperty, new Binding(PropertyName)
            {
                Mode = info_IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText,
                ValidatesOnDataErrors = true,
                ValidatesOnNotifyDataErrors = true,
                NotifyOnValidationError = true
            });

            // Tooltip ignorieren (beibehalten) oder binden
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

            // Background ignorieren (beibehalten) oder binden
            if (!OverrideBackground)
            {
                SetBinding(BackgroundProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyOptionalHighlightConverter(),
                    ConverterParameter = PropertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false
                });
            }

            // IsEnabled ignorieren (beibehalten) oder binden
            if (!OverrideIsEnabled)
            {
                SetBinding(IsEnabledProperty, new Binding("EvdaniaObjekt")
                {
                    Converter = new PropertyGUIReadOnlyConverter(),
                    ConverterParameter = PropertyName,
                    ValidatesOnDataErrors = false,
                    ValidatesOnNotifyDataErrors = false,
                });
            }

            // Fehlertemplate binden
            Validation.SetErrorTemplate(this, (ControlTemplate)FindResource("FormErrorTemplate"));
        }
    }
}
