// Stand-in for the numeric input box of the outside component library C1.Win.Input (not served by a
// registry): a Windows Forms NumericUpDown without range limits that reports text it cannot read as a
// number through ValidationError. Only the members its callers use.
using System;
using System.Windows.Forms;

namespace C1.Win.Input
{
    public class C1NumericEdit : NumericUpDown
    {
        public C1NumericEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public ErrorInfo ErrorInfo { get; } = new ErrorInfo();

        public event EventHandler<ValidationErrorEventArgs> ValidationError;

        protected override void ValidateEditText()
        {
            if (UserEdit && !decimal.TryParse(Text, out _))
            {
                var args = new ValidationErrorEventArgs(ErrorReason.OnTextBox, ErrorInfo);
                ValidationError?.Invoke(this, args);
                if (!string.IsNullOrEmpty(ErrorInfo.ErrorMessage))
                    MessageBox.Show(ErrorInfo.ErrorMessage, ErrorInfo.ErrorMessageCaption);
            }
            base.ValidateEditText();
        }
    }

    /// <summary>What an input box shows when its text is not valid.</summary>
    public class ErrorInfo
    {
        public string ErrorMessage { get; set; }
        public string ErrorMessageCaption { get; set; }
    }

    public enum ErrorReason
    {
        None,
        OnTextBox,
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
}
