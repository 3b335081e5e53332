/*
 * Restricts a WinForms text box to numeric input and exposes its text as int, double or decimal
 * values. The decimal, group and negative-sign strings are read once from the current culture at
 * construction. Typed characters are filtered one at a time in OnKeyPress, while pasted text goes
 * through WndProc, which lets the paste happen and then restores the previous text if the result
 * breaks a rule. The Allow flags drive both paths, and FractionalDigits only affects how
 * DecimalValue writes the text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;


namespace Evdania.Gui.Controls
{

    public class NumericTextBox : TextBox
    {
        #region Consts

        /// <summary>
        /// Windows message that a text control receives when the user pastes, whether by shortcut
        /// or context menu.
        /// </summary>
        const int WM_PASTE = 0x302;

        #endregion

        #region Members

        /// <summary>
        /// Culture-specific strings are captured only in the constructor, so a later change of
        /// CurrentCulture does not reach an existing instance.
        /// </summary>
        string m_strDecimalSeparator;
        string m_strGroupSeparator;
        string m_strNegativeSign;
        bool m_bAllowDigits;
        bool m_bAllowNegativ;
        bool m_bAllowGroupSeperator;
        /// <summary>
        /// With -1 the DecimalValue setter writes the value unformatted; any other value selects an
        /// N-format with that many places.
        /// </summary>
        private int m_fractionalDigits = -1;

        #endregion

        #region Construction

        public NumericTextBox()
        {
            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            m_strDecimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            m_strGroupSeparator = numberFormatInfo.NumberGroupSeparator;
            m_strNegativeSign = numberFormatInfo.NegativeSign;
        }
        #endregion

        #region Properties
        [Category("Misc"),
        Description("Erlaube Dezimalzahlen"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowDigits
        {
            get { return m_bAllowDigits; }
            set { m_bAllowDigits = value; }
        }

        [Category("Misc"),
        Description("Erlaube negative Zahlen"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowNegativ
        {
            get { return m_bAllowNegativ; }
            set { m_bAllowNegativ = value; }
        }

        [Category("Misc"),
        Description("Erlaube Gruppierungszeichen"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowGroupSeperator
        {
            get { return m_bAllowGroupSeperator; }
            set { m_bAllowGroupSeperator = value; }
        }

        [Category("Misc"),
        Description("Anzahl der Nachkommastellen (Default= -1, d.h. unbegrenzt)"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int FractionalDigits
        {
            get { return m_fractionalDigits; }
            set { m_fractionalDigits = value; }
        }

        #endregion


        protected override void WndProc(ref Message m)
        {
            // The paste is applied first and judged afterwards, because the pasted string is only
            // known after the base control inserts it.
            if (m.Msg == WM_PASTE)
            {
                string sOldText = this.Text;
                base.WndProc(ref m);

                // Parsing uses the current culture, so text with thousands separators can pass
                // here and is only rejected by the group-separator check below.
                if (Double.TryParse(this.Text, out double d) == false)
                {
                    this.Text = sOldText;
                }

                // Each check compares the pasted result against the same saved text, so one
                // failing rule is enough to undo the paste.
                if (this.Text.Contains(m_strNegativeSign) && !m_bAllowNegativ)
                {
                    this.Text = sOldText;
                }

                if(this.Text.Contains(m_strDecimalSeparator) && !m_bAllowDigits)
                {
                    this.Text = sOldText;
                }

                if ((this.Text.Contains(m_strGroupSeparator) && !m_bAllowGroupSeperator))
                {
                    this.Text = sOldText;
                }

            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Zahlen immer OK
            if (Char.IsDigit(e.KeyChar) == true)
                return;

            // Prüfe ob Nachkommastellen erlaubt

            string sKeyChar = e.KeyChar.ToString();

            // When decimals are not allowed, the separator falls through and is rejected by the
            // final Handled assignment.
            if (sKeyChar.Equals(m_strDecimalSeparator) == true)
            {
                if (m_bAllowDigits == true)
                {
                    return;
                }
            }

            // Negatives Vorzeichen mit Prüfung an welcher Position es sein darf
            if (sKeyChar.Equals(m_strNegativeSign) == true)
            {
                if (m_bAllowNegativ)
                {
                    // Only the caret position is checked, so a sign can still be typed at position
                    // 0 in front of an existing one.
                    if (this.SelectionStart > 0) // Vorzeichen muss am Anfang sein
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (sKeyChar.Equals(m_strGroupSeparator) == true)
            {
                if (m_bAllowGroupSeperator == true)
                {
                    return;
                }
            }

            // Backspace
            if (e.KeyChar == (char)8)
                return;

            // Control-key combinations arrive as control characters, so they must be let through
            // here or the final line would suppress copy, cut and paste.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.KeyChar == (char)22)     // 22 = Strg-V Paste
                    return;
                if (e.KeyChar == (char)3)      // 3 = Strg-C Copy
                    return;
                if (e.KeyChar == (char)24)     // 24 = Strg-X Cut
                    return;
            }

            // Setting Handled stops the base text box from inserting any character that no branch
            // above accepted.
            e.Handled = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IntValue
        {
            get
            {
                // Unparsable text also yields 0; a parsed value is truncated by the int cast, so
                // 12.7 becomes 12 and -12.7 becomes -12.
                if (string.IsNullOrEmpty(this.Text))
                    return 0;
                else
                    return decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal dValue) ? (int)dValue : 0;
            }
            set
            {
                this.Text = value.ToString();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double DoublelValue
        {
            // Both directions go through DecimalValue; a double outside the decimal range makes
            // the cast throw OverflowException.
            get => (double)DecimalValue;
            set => DecimalValue = (decimal)value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal DecimalValue
        {
            get
            {
                // Unlike IntValue, this getter does not fall back to 0, so text that decimal.Parse
                // rejects throws.
                if (string.IsNullOrEmpty(this.Text))
                    return 0;
                else
                    return decimal.Parse(this.Text);

            }
            set
            {
                if (FractionalDigits == -1)
                {
                    this.Text = value.ToString();
                }
                else
                {
                    // With AllowDigits off, formatting uses no decimal places, whatever
                    // FractionalDigits says.
                    var nrDecimals = AllowDigits ? FractionalDigits : 0;
                    // The N format adds group separators, so 1234.5 with FractionalDigits 2
                    // becomes "1,234.50" under an en-US culture.
                    this.Text = value.ToString($"N{nrDecimals}");
                }
            }
        }
    }
}
