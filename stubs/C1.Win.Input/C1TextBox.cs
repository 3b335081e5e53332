// Stand-in for the text input box of the outside component library C1.Win.Input (not served by a
// registry): a Windows Forms TextBox that holds a typed Value (DataType), shows it formatted in its text
// and reads it back from the text on validation. Text it cannot read as DataType, or an empty text where
// PostValidation forbids a null value, raises ValidationError. Only the members its callers use.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.Input
{
    public enum FormatType
    {
        DefaultFormat,
        CustomFormat,
        Integer,
        Custom = CustomFormat,
    }

    [Flags]
    public enum FormatInfoInheritProperties
    {
        None = 0,
        Currency = 1,
        DateTime = 2,
        Invariants = 4,
        Numeric = 8,
        Percent = 16,
        String = 32,
        CustomFormat = 64,
        All = 127,
    }

    /// <summary>The format used while the text is edited; its own CustomFormat counts once it no longer inherits it.</summary>
    public class FormatInfo
    {
        private string _customFormat = "";
        public FormatInfoInheritProperties Inherit { get; set; } = FormatInfoInheritProperties.All;
        public string CustomFormat
        {
            get => _customFormat;
            set { _customFormat = value ?? ""; Inherit &= ~FormatInfoInheritProperties.CustomFormat; }
        }
    }

    [Flags]
    public enum PostValidationInheritProperties
    {
        None = 0,
        AllowDbNull = 1,
    }

    /// <summary>Checks the value read from the text: whether it may be null.</summary>
    public class PostValidation
    {
        public bool AllowDbNull { get; set; } = true;
        public string ErrorMessage { get; set; } = "";
        public PostValidationInheritProperties Inherit { get; set; }
    }

    /// <summary>What an input box shows when its text is not valid.</summary>
    public class ErrorInfo
    {
        public string ErrorMessage { get; set; } = "";
        public string ErrorMessageCaption { get; set; } = "";
        public bool ShowErrorMessage { get; set; } = true;
        public bool CanLoseFocus { get; set; }

        internal ErrorInfo Copy() => (ErrorInfo)MemberwiseClone();
    }

    public enum ErrorReason
    {
        None,
        OnTextBox,
        PostValidation,
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(ErrorReason reason, ErrorInfo errorInfo)
        {
            Reason = reason;
            ErrorInfo = errorInfo;
        }

        public ErrorReason Reason { get; }
        public ErrorInfo ErrorInfo { get; }
    }

    public class C1TextBox : TextBox, ISupportInitialize
    {
        private object _value = DBNull.Value;
        private Type _dataType = typeof(string);
        private FormatType _formatType;
        private string _customFormat = "";
        private string _nullText = "";

        public ButtonsSettings ButtonsSettings { get; } = new ButtonsSettings();
        public ErrorInfo ErrorInfo { get; } = new ErrorInfo();
        public PostValidation PostValidation { get; } = new PostValidation();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public CultureInfo CultureInfo { get; set; } = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        public bool EmptyAsNull { get; set; }
        /// <summary>Kept; the box is bound through its DataBindings.</summary>
        public object DataSource { get; set; }

        public event EventHandler ValueChanged;
        public event EventHandler<ValidationErrorEventArgs> ValidationError;

        public Type DataType
        {
            get => _dataType;
            set { _dataType = value ?? typeof(string); Value = _value; }
        }

        public FormatType FormatType
        {
            get => _formatType;
            set { _formatType = value; ShowValue(); }
        }

        public string CustomFormat
        {
            get => _customFormat;
            set { _customFormat = value ?? ""; ShowValue(); }
        }

        public string NullText
        {
            get => _nullText;
            set { _nullText = value ?? ""; ShowValue(); }
        }

        /// <summary>The value, of DataType; DBNull when empty.</summary>
        [Bindable(true)]
        public object Value
        {
            get => _value;
            set
            {
                object converted = Convert(value);
                bool changed = !Equals(converted, _value);
                _value = converted;
                ShowValue();
                if (changed)
                    OnValueChanged(EventArgs.Empty);
            }
        }

        private object Convert(object value)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            Type target = Nullable.GetUnderlyingType(_dataType) ?? _dataType;
            if (target.IsInstanceOfType(value))
                return value;
            if (value is string text)
                return TryParse(text, out object parsed) ? parsed : DBNull.Value;
            return System.Convert.ChangeType(value, target, CultureInfo);
        }

        /// <summary>The text shown for the value.</summary>
        protected virtual string FormatValue(object value)
        {
            if (value is DBNull)
                return NullText;
            string format = null;
            if (Focused && (EditFormat.Inherit & FormatInfoInheritProperties.CustomFormat) == 0)
                format = EditFormat.CustomFormat;
            else if (_formatType == FormatType.CustomFormat)
                format = _customFormat;
            else if (_formatType == FormatType.Integer)
                format = "0";
            if (value is IFormattable formattable)
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo);
            return value.ToString();
        }

        /// <summary>Reads text as DataType.</summary>
        protected virtual bool TryParse(string text, out object value)
        {
            Type target = Nullable.GetUnderlyingType(_dataType) ?? _dataType;
            value = null;
            if (target == typeof(string))
            {
                value = text;
                return true;
            }
            if (target == typeof(DateTime))
            {
                if ((_formatType == FormatType.CustomFormat && DateTime.TryParseExact(text, _customFormat, CultureInfo, DateTimeStyles.None, out DateTime exact))
                    || DateTime.TryParse(text, CultureInfo, DateTimeStyles.None, out exact))
                {
                    value = exact;
                    return true;
                }
                return false;
            }
            if (target.IsPrimitive || target == typeof(decimal))
            {
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo, out decimal number)
                    && !(target == typeof(double) || target == typeof(float)))
                    return false;
                try
                {
                    value = target == typeof(double) || target == typeof(float)
                        ? System.Convert.ChangeType(double.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo), target, CultureInfo)
                        : System.Convert.ChangeType(number, target, CultureInfo);
                    return true;
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    return false;
                }
            }
            TypeConverter converter = TypeDescriptor.GetConverter(target);
            try
            {
                value = converter.ConvertFromString(null, CultureInfo, text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ShowValue()
        {
            string text = FormatValue(_value);
            if (base.Text != text)
                base.Text = text;
        }

        /// <summary>Reads the text into Value; raises ValidationError when it can't.</summary>
        public void UpdateValueWithCurrentText()
        {
            ReadText();
        }

        private bool ReadText()
        {
            string text = Text;
            if (text.Length == 0 || text == NullText || (EmptyAsNull && text.Trim().Length == 0))
            {
                if (!PostValidation.AllowDbNull)
                    return Fail(ErrorReason.PostValidation, PostValidation.ErrorMessage);
                Value = DBNull.Value;
                return true;
            }
            if (!TryParse(text, out object parsed))
                return Fail(ErrorReason.OnTextBox, null);
            Value = parsed;
            return true;
        }

        private bool Fail(ErrorReason reason, string message)
        {
            ErrorInfo info = ErrorInfo.Copy();
            if (!string.IsNullOrEmpty(message))
                info.ErrorMessage = message;
            var args = new ValidationErrorEventArgs(reason, info);
            OnValidationError(args);
            return info.CanLoseFocus;
        }

        protected virtual void OnValidationError(ValidationErrorEventArgs e)
        {
            ValidationError?.Invoke(this, e);
            if (e.ErrorInfo.ShowErrorMessage && !string.IsNullOrEmpty(e.ErrorInfo.ErrorMessage))
                MessageBox.Show(this, e.ErrorInfo.ErrorMessage, e.ErrorInfo.ErrorMessageCaption);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!ReadText())
                e.Cancel = true;
            base.OnValidating(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            ShowValue();
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            ShowValue();
        }

        public void BeginInit() { }

        public void EndInit() { ShowValue(); }
    }
}
