/*
 * Declares a grid table over C1 TrueDBGrid display columns that reports total and filtered record
 * counts. It can write to a named property in several ways: a fixed value, a math operation with a
 * double, or the value of another property.
 */
using System.Collections.Generic;
using C1.Win.TrueDBGrid;

namespace Evdania.Gui.Forms
{
    public interface IEvdaniaUcTabelleMehrfachzuweisung
    {
        int AnzahlDatensaetze { get; }
        int AnzahlDatensaetzeGefiltert { get; }

        Dictionary<C1DisplayColumn, string> ListeDisplayColumns { get; }

        void InitGridInhalt(System.Windows.Forms.MouseEventHandler mouseEventHandler);

        void SetColumnAsSelected(C1DisplayColumn displayColumn);

        void SetMehrfachzuweisung(string property, object value);

        /// <summary>
        /// The operation is passed as a single character that is applied together with the double
        /// value.
        /// </summary>
        void SetMehrfachzuweisungMitMathOperation(string property, double value, char mathOperationszeichen);

        void SetMehrfachzuweisungWertAusAndererProperty(string zielProperty, string quellProperty);

        void SetFilter(string filterExpression);

        void ExecuteFilterAufGridAuswahl();

        int GetCountSelectedRows();
    }
}
