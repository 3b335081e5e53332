/*
 * Backs the colouring assistant. It opens FrmEinfaerbenAssistent with a result TextBox and a
 * DataTable, and in the acad case gives the form a converter that turns picked colours into
 * EvdaniaColor. StatistikBerechnen loads every entity of the criterion's class name and takes a
 * number from each ElementDO through TryGetEinfaerbePropertyValue. It keeps the count, sum,
 * minimum, maximum and mean in fields that the form reads through the properties. A value is
 * either one property turned into a double, with booleans as 1 and 0, or two properties combined
 * by the operator in TryBerechneValues. TextResources must be set before StatistikBerechnen runs,
 * because the result labels come from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.Drawing;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Manager für den Einfärbenassistenten im Editor.
    ///  </summary>
    internal class EinfaerbenAssistentManager : IEinfaerbenAssistentManager
    {
        /// <summary>
        /// summe, anzahl, min and max are reset at the start of each call of StatistikBerechnen,
        /// so each call reports only its own values.
        /// </summary>
        private double summe;

        /// <summary>
        /// Starts at the opposite extreme so that the first value found replaces it; it keeps this
        /// start value when nothing is found.
        /// </summary>
        private double minValue = double.MaxValue;

        private double maxValue = double.MinValue;

        /// <summary>
        /// Sum divided by count; stays 0 when no value is found.
        /// </summary>
        private double mittelwert;

        /// <summary>
        /// Counts only the elements that yielded a value.
        /// </summary>
        private int anzahl;

        private int anzahlNull;

        /// <summary>
        /// Rebuilt on each StatistikBerechnen run; null until the first run.
        /// </summary>
        private System.Text.StringBuilder statistikTextStringBuilder;

        /// <summary>
        /// Read by StatistikBerechnen for its labels, so it must be set before that call.
        /// </summary>
        private TextResources textResources;
        /// <summary>
        /// Setzt den TextResources Manager.
        /// </summary>
        public TextResources TextResources
        {
            set { textResources = value; }
        }

        private TextBox txtStatistik;
        private DataTable table;
        /// <summary>
        /// Its Klassenname selects the entities, and its Item decides how a value is obtained from
        /// each one.
        /// </summary>
        private TypEinfaerben typEinfaerben;
        /// <summary>
        /// The evdaniaSystem.
        /// </summary>
        private EvdaniaSystem extranSystem;

        /// <summary>
        /// Der DisplayName des Einfärbekriteriums.
        /// </summary>
        public string DisplayNameKriterium
        {
            get { return typEinfaerben.DisplayName; }
        }
        /// <summary>
        /// Der StatistikTextStringBuilder.
        /// </summary>
        public System.Text.StringBuilder StatistikTextStringBuilder
        {
            get { return statistikTextStringBuilder; }
        }
        /// <summary>
        /// Anzahl Null.
        /// </summary>
        public int AnzahlNull
        {
            get { return anzahlNull; }
        }
        /// <summary>
        /// Anzahl.
        /// </summary>
        public int Anzahl
        {
            get { return anzahl; }
        }
        /// <summary>
        /// MaxValue.
        /// </summary>
        public double MaxValue
        {
            get { return maxValue; }
        }
        /// <summary>
        /// MinValue.
        /// </summary>
        public double MinValue
        {
            get { return minValue; }
        }
        /// <summary>
        /// Mittelwert.
        /// </summary>
        public double Mittelwert
        {
            get { return mittelwert; }
        }


        /// <summary>
        /// Konvertiert eine System.Drawing.Color zu einer extran.DataObjects.EvdaniaColor.
        /// </summary>
        /// <param name="col">Die zu konvertierende Color.</param>
        /// <returns>Das ergebnis der Konvertierung.</returns>
        public object SetColor(Color col)
        {
            // Serves as the form's ChangeColor delegate in the acad case; it returns object to
            // match that delegate.
            return new EvdaniaColor(col);
        }

        /// <summary>
        /// Das Initialisieren des Managers (Konstruktor).
        /// </summary>
        /// <param name="textBoxStatistikErgebnis">Die TextBox, in der die Statistikdaten aufgelistet werden.</param>
        /// <param name="dataTable">Die DataTable, in der die einzelnen Attribute gespeichert werden.</param>
        /// <param name="typ">Der Typ.</param>
        /// <param name="evdaniaSystem"> </param>
        public EinfaerbenAssistentManager(
            TextBox textBoxStatistikErgebnis,
            DataTable dataTable,
            TypEinfaerben typ,
            EvdaniaSystem evdaniaSystem)
        {
            this.txtStatistik = textBoxStatistikErgebnis;
            this.table = dataTable;
            typEinfaerben = typ;
            extranSystem = evdaniaSystem;
        }

        /// <summary>
        /// Methode um das Einfärbengs-Assistent-Fenster zu modal anzuzeigen.
        /// </summary>
        internal void ShowDialog()
        {
            // The form receives this manager, so its statistics calls work on this manager's
            // fields.
            FrmEinfaerbenAssistent frmEinfaerbenAssistent = new FrmEinfaerbenAssistent(this, txtStatistik, table);
            if (EditorManager.Manager.IsAcad)
            {
                frmEinfaerbenAssistent.Icon = EditorManager.Manager.fensterListe.Icon;
                // In the acad case, colours picked in the form are converted to EvdaniaColor so
                // they match the column type that the acad path reads and writes.
                frmEinfaerbenAssistent.ChangeColor = new FrmEinfaerbenAssistent.ChangeColorDelegate(this.SetColor);
            }
            // Blocks until the user closes the assistant.
            frmEinfaerbenAssistent.ShowDialog();
        }

        /// <summary>
        /// Zeigt das Einfaerben-Assistent-Fenster zum Berechnen der Statistik an.
        /// </summary>
        internal void ShowStatistik()
        {
            // Builds the form the same way as ShowDialog, but does not show it here; only its
            // StatistikBerechnen is run.
            FrmEinfaerbenAssistent frmEinfaerbenAssistent = new FrmEinfaerbenAssistent(this, txtStatistik, table);
            if (EditorManager.Manager.IsAcad)
            {
                frmEinfaerbenAssistent.Icon = EditorManager.Manager.fensterListe.Icon;
                frmEinfaerbenAssistent.ChangeColor = new FrmEinfaerbenAssistent.ChangeColorDelegate(this.SetColor);
            }
            frmEinfaerbenAssistent.StatistikBerechnen();
        }

        /// <summary>
        /// Call the help.
        /// </summary>
        public void BtnHelpClick()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.EinfaerbenAssistent);
        }

        /// <summary>
        /// Statistidk wird berechnet.
        /// </summary>
        public void StatistikBerechnen()
        {
            statistikTextStringBuilder = new System.Text.StringBuilder();
            summe = 0;
            anzahl = 0;
            mittelwert = 0;
            minValue = double.MaxValue;
            maxValue = double.MinValue;
            // Elements that are not ElementDO, or that yield no value, are skipped and counted
            // nowhere.
            List<IBusinessEntity> elemente = extranSystem.GetList(typEinfaerben.Klassenname, true);
            foreach (IBusinessEntity element in elemente)
            {
                if (element is ElementDO)
                {
                    ElementDO elementDO = element as ElementDO;
                    double? val = TryGetEinfaerbePropertyValue(typEinfaerben, elementDO);
                    if (val != null)
                    {
                        summe += val.Value;
                        anzahl++;
                        // Minimum and maximum are checked separately, so a single value 5 sets
                        // both to 5.
                        if (val < minValue && val != null)
                        {
                            minValue = val.Value;
                        }
                        if (val > maxValue && val != null)
                        {
                            maxValue = val.Value;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }
            }

            // The count is always written, even 0. Minimum, maximum and mean follow only when at
            // least one value was found, which also avoids dividing by zero.
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, anzahl));
            if (anzahl > 0)
            {
                // Example: values 2, 4 and 9 give sum 15, count 3, mean 5, minimum 2 and maximum
                // 9.
                mittelwert = summe / anzahl;
                // #,0.0000 gives group separators and four decimals in the current culture, e.g.
                // 1234.5 shows as 1,234.5000 with comma grouping.
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Miminum, minValue));
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Maximum, maxValue));
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Mittelwert, mittelwert));
            }
        }

        /// <summary>
        /// Versucht den Value aus dem Element anhand des EinfärbenKriteriums zu holen.
        /// </summary>
        /// <param name="typEinf">TypEinfärben.</param>
        /// <param name="element">Das Element.</param>
        /// <returns>Wenn erfolgreich, dann der Wert, andernfalls null.</returns>
        public static double? TryGetEinfaerbePropertyValue(TypEinfaerben typEinf, ElementDO element)
        {
            // Stays null when the criterion item is neither kind, a property is null, or the value
            // cannot be read as a number.
            double? retVal = null;
            if (typEinf.Item is TypEinfaerbenProperty)
            {
                object value = element.GetPropertyValue((typEinf.Item as TypEinfaerbenProperty).PropertyName);
                if (value != null)
                {
                    // For enum criteria, a non-bool value is cast to its int code, so the parse
                    // below sees a number instead of a member name.
                    if (typEinf.IsEnum)
                    {
                        if (value.GetType() != typeof(bool))
                        {
                            value = (int)value;
                        }
                        else
                        {
                            value = (bool)value;
                        }
                    }
                    double val;
                    // Parses the text form of the value. Booleans fail this parse and fall through
                    // to the 1/0 branch, so true gives 1.
                    if (double.TryParse(value.ToString(), out val))
                    {
                        retVal = val;
                    }
                    else if (value is bool)
                    {
                        if ((bool)value)
                        {
                            retVal = 1;
                        }
                        else
                        {
                            retVal = 0;
                        }
                    }
                }
            }
            else if (typEinf.Item is TypBerechnenAusProperties)
            {
                object val1 = element.GetPropertyValue((typEinf.Item as TypBerechnenAusProperties).PropertyName1);
                object val2 = element.GetPropertyValue((typEinf.Item as TypBerechnenAusProperties).PropertyName2);
                double value1, value2, resultValue;
                // Both properties must be present and numeric, and the operator must be known;
                // otherwise the result stays null.
                if (val1 != null && val2 != null && double.TryParse(val1.ToString(), out value1)
                    && double.TryParse(val2.ToString(), out value2)
                    && TryBerechneValues((typEinf.Item as TypBerechnenAusProperties).MathZeichen, value1, value2, out resultValue))
                {
                    retVal = resultValue;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Accepts only the single characters -, +, * and /. Any other string, including a longer
        /// one, returns false with resultValue 0. Example: "-" with 7 and 2 gives 5.
        /// </summary>
        internal static bool TryBerechneValues(string mathZeichen, double val1, double val2, out double resultValue)
        {
            bool retVal = true;
            resultValue = 0;
            if (mathZeichen.Length == 1)
            {
                if (mathZeichen.Equals("-"))
                {
                    resultValue = val1 - val2;
                }
                else if (mathZeichen.Equals("+"))
                {
                    resultValue = val1 + val2;
                }
                else if (mathZeichen.Equals("*"))
                {
                    resultValue = val1 * val2;
                }
                else if (mathZeichen.Equals("/"))
                {
                    // When val2 is 0, double division yields infinity or NaN instead of throwing.
                    resultValue = val1 / val2;
                }
                else
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }
    }
}
