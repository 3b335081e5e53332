using System;
using System.Collections.Generic;
using System.Linq;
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
    /// by + - * /, or the value of another property).
    /// </summary>
    public class EvdaniaUcTabelle : UserControl, IEvdaniaUcTabelleMehrfachzuweisung
    {
        private readonly EvdaniaGrid grid = new EvdaniaGrid { Dock = DockStyle.Fill, Name = "grid" };
        private readonly BindingSource bindingSource = new BindingSource();
        private readonly EvdaniaBindingList<IBusinessEntity> liste;
        private readonly Action tabellenfussInfos;

        private EvdaniaUcTabelle(EvdaniaSystem system, string datentypName, EvdaniaObjektDO defaultEntity,
            KatalogdefinitionTabelle tabelle, Action tabellenfussInfos)
        {
            this.tabellenfussInfos = tabellenfussInfos;
            liste = system.GetBindingList(datentypName, !(tabelle?.TypeOnlyRestriction ?? false));
            bindingSource.DataSource = liste;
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

        public void SetFilter(string filterExpression)
        {
            bindingSource.Filter = string.IsNullOrEmpty(filterExpression) ? null : filterExpression;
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
    }
}
