using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// The table of one object class as a control, for the multi-assignment window (103's FrmMehrfachzuweisung); no
    /// part held it. Written from its caller and <see cref="IEvdaniaUcTabelleMehrfachzuweisung"/>: the class's objects
    /// in an <see cref="EvdaniaGrid"/> (as the table dialog shows them), filtered by a filter expression or the
    /// selected rows, and a value assigned to a property of every object the filter shows (a value, the value changed
    /// by + - * /, or the value of another property). The grid shows a list of the class's own type (so it has the
    /// class's columns) holding the objects the filter lets through; the filters the window builds
    /// (<see cref="HelperClass.GetGridFilterAusdruck"/>: " Name in ('H1';'H2')") are applied here, as the object lists
    /// cannot filter.
    /// </summary>
    public class EvdaniaUcTabelle : UserControl, IEvdaniaUcTabelleMehrfachzuweisung
    {
        private readonly EvdaniaGrid grid = new EvdaniaGrid { Dock = DockStyle.Fill, Name = "grid" };
        private readonly BindingSource bindingSource = new BindingSource();
        private readonly EvdaniaBindingList<IBusinessEntity> liste;
        private readonly IAnsicht angezeigt;
        private readonly Action tabellenfussInfos;

        private EvdaniaUcTabelle(EvdaniaSystem system, string datentypName, EvdaniaObjektDO defaultEntity,
            KatalogdefinitionTabelle tabelle, Action tabellenfussInfos)
        {
            this.tabellenfussInfos = tabellenfussInfos;
            liste = system.GetBindingList(datentypName, !(tabelle?.TypeOnlyRestriction ?? false));
            angezeigt = (IAnsicht)Activator.CreateInstance(typeof(Ansicht<>).MakeGenericType(defaultEntity.GetType()));
            angezeigt.Zeigen(liste);
            bindingSource.DataSource = angezeigt;
            defaultEntity.EvdaniaSystem = system;
            grid.DefaultEntity = defaultEntity;
            grid.KatalogdefinitionTabelle = tabelle;
            grid.AllowAddNew = false;
            grid.SetDataBinding(bindingSource, null);
            Controls.Add(grid);
        }

        /// <summary>
        /// The table of the objects of the class <paramref name="datentypName"/>; null for a name that is no object
        /// class.
        /// </summary>
        public static EvdaniaUcTabelle CreateDialog(string datentypName, EvdaniaSystem system,
            KatalogdefinitionTabelle tabelle, Action tabellenfussInfos)
        {
            if (system == null || string.IsNullOrEmpty(datentypName))
                return null;
            if (!(BaseEntity.CreateEntity(datentypName) is EvdaniaObjektDO defaultEntity))
                return null;
            return new EvdaniaUcTabelle(system, datentypName, defaultEntity, tabelle, tabellenfussInfos);
        }

        public int AnzahlDatensaetze => liste.OriginalList.Count;

        public int AnzahlDatensaetzeGefiltert => bindingSource.Count;

        /// <summary>The visible columns with their header text.</summary>
        public Dictionary<C1DisplayColumn, string> ListeDisplayColumns
        {
            get
            {
                return grid.Splits[0].DisplayColumns.Where(c => c.Visible && !string.IsNullOrEmpty(c.DataColumn.DataField))
                    .ToDictionary(c => c, c => c.DataColumn.Caption);
            }
        }

        public void InitGridInhalt(MouseEventHandler mouseEventHandler)
        {
            if (mouseEventHandler != null)
                grid.MouseMove += mouseEventHandler;
        }

        public void SetColumnAsSelected(C1DisplayColumn displayColumn)
        {
            int index = grid.Splits[0].DisplayColumns.IndexOf(displayColumn);
            if (index < 0 || grid.RowCount == 0)
                return;
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells[index].Selected = true;
            grid.FirstDisplayedScrollingColumnIndex = index;
        }

        public void SetMehrfachzuweisung(string property, object value)
        {
            foreach (BaseEntity entity in AngezeigteObjekte())
                entity.SetPropertyValue(property, value);
            grid.Refresh();
        }

        public void SetMehrfachzuweisungMitMathOperation(string property, double value, char mathOperationszeichen)
        {
            foreach (BaseEntity entity in AngezeigteObjekte())
            {
                object alt = entity.GetPropertyValue(property);
                if (alt == null)
                    continue;
                double wert = Convert.ToDouble(alt);
                switch (mathOperationszeichen)
                {
                    case '+': wert += value; break;
                    case '-': wert -= value; break;
                    case '*': wert *= value; break;
                    case '/':
                        if (value == 0)
                            continue;
                        wert /= value;
                        break;
                    default: continue;
                }
                Type typ = entity.GetType().GetProperty(property).PropertyType;
                entity.SetPropertyValue(property, Convert.ChangeType(wert, Nullable.GetUnderlyingType(typ) ?? typ));
            }
            grid.Refresh();
        }

        public void SetMehrfachzuweisungWertAusAndererProperty(string zielProperty, string quellProperty)
        {
            foreach (BaseEntity entity in AngezeigteObjekte())
            {
                object wert = entity.GetPropertyValue(quellProperty);
                if (wert != null && entity.GetType().GetProperty(zielProperty)?.PropertyType == typeof(string))
                    wert = wert.ToString();
                entity.SetPropertyValue(zielProperty, wert);
            }
            grid.Refresh();
        }

        /// <summary>
        /// Shows the objects whose property is one of the list (" Name in ('H1';'H2')"); an empty filter shows all.
        /// </summary>
        public void SetFilter(string filterExpression)
        {
            Match filter = Regex.Match(filterExpression ?? string.Empty, @"^\s*(\w+)\s+in\s+\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (filter.Success)
            {
                string property = filter.Groups[1].Value;
                HashSet<string> werte = new HashSet<string>(Regex.Matches(filter.Groups[2].Value, "'([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value));
                angezeigt.Zeigen(liste.OfType<BaseEntity>().Where(o => werte.Contains(Convert.ToString(o.GetPropertyValue(property)))));
            }
            else
            {
                angezeigt.Zeigen(liste);
            }
            tabellenfussInfos?.Invoke();
        }

        /// <summary>Shows only the objects of the selected rows.</summary>
        public void ExecuteFilterAufGridAuswahl()
        {
            List<string> namen = AusgewaehlteZeilen().Select(r => (r.DataBoundItem as IBusinessEntity)?.Name)
                .Where(n => n != null).ToList();
            if (namen.Count > 0)
                SetFilter(HelperClass.GetGridFilterAusdruck(namen));
        }

        public int GetCountSelectedRows()
        {
            return AusgewaehlteZeilen().Count();
        }

        private IEnumerable<DataGridViewRow> AusgewaehlteZeilen()
        {
            return grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
                .Concat(grid.SelectedRows.Cast<DataGridViewRow>()).Distinct();
        }

        private List<BaseEntity> AngezeigteObjekte()
        {
            return bindingSource.Cast<object>().OfType<BaseEntity>().ToList();
        }

        private interface IAnsicht : IBindingList
        {
            void Zeigen(System.Collections.IEnumerable objekte);
        }

        /// <summary>The shown objects as a list of the class's type; taking a row out removes nothing from the model.</summary>
        private class Ansicht<T> : BindingList<T>, IAnsicht
        {
            public Ansicht()
            {
                AllowNew = false;
                AllowRemove = false;
            }

            public void Zeigen(System.Collections.IEnumerable objekte)
            {
                RaiseListChangedEvents = false;
                Clear();
                foreach (T objekt in objekte.OfType<T>())
                    Add(objekt);
                RaiseListChangedEvents = true;
                ResetBindings();
            }
        }
    }
}
