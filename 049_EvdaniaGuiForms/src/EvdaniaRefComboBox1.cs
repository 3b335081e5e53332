/*
 * Lets the user pick, for one property of the current business entity, the name of a referenced
 * entity, with the property's text two-way bound to the data source. Init sets up look, read-only
 * state and the binding, but the choices load lazily. On the first drop-down, FillCombo uses
 * reflection to find the type of the entity's property named after the bound property plus "Ref".
 * It asks the entity's system for entities of that type and keeps their names. SetListenElemente
 * then rebuilds the shared binding list, and setting EntityInListCondition forces that reload at
 * any time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;

namespace Evdania.Gui.Forms
{
    public class EvdaniaRefComboBox1 : EvdaniaComboBoxBase
    {
        /// <summary>
        /// Holds one Value/Show pair per name; the same instance is reused so that it stays the
        /// bound DataSource.
        /// </summary>
        private List<HelperClassForBinding> aListeForBinding;
        private List<string> listenElemente;
        private Func<IBusinessEntity, bool> aEntityInListCondition;
        private bool m_FillComboWithChild;

        public EvdaniaRefComboBox1()
            : base()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        private void SetListenElemente(List<string> list)
        {
            listenElemente = list;
            // Clearing the list instead of replacing it keeps the object DataSource points to, so
            // a later DataManager.Refresh shows the new items.
            if (aListeForBinding == null)
            {
                aListeForBinding = new List<HelperClassForBinding>();
            }
            else
            {
                aListeForBinding.Clear();
            }

            foreach (string s in listenElemente)
            {
                // Value and display are both the name, so the bound Text receives the chosen name
                // itself.
                aListeForBinding.Add(new HelperClassForBinding(s, s));
            }
        }

        protected override void SetDataSource()
        {
            DataSource = aListeForBinding;
            DataBindings.Clear();
            // Binds Text rather than SelectedValue, so with the DropDown style a typed name is
            // written back too, on every change.
            DataBindings.Add("Text", MyDataSource, Manager.property, false, DataSourceUpdateMode.OnPropertyChanged);
            DisplayMember = "Show";
            ValueMember = "Value";
            DropDownWidthAnpassen();
        }

        public override void Init()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            MyDataSource = manager.myDataSource;

            string property = manager.property;

            EvdaniaObjektDO aObjekt = manager.entity;
            if (manager.description.Length == 0)
            {
                manager.description = aObjekt.GetDisplayName(property);
            }
            manager.tooltip.SetToolTip(this, manager.description);

            // Only fields that are required, not calculated and editable get the highlight colour.
            if (!aObjekt.GetOptional(property) && (!aObjekt.GetCalculated(property)) && (!aObjekt.GetGUIReadOnly(property)))
            {
                //NotOptionalColor ist eine statische Variable der Basisklasse EvdaniaUserControl
                //Die Farbe wird unter anderem für nicht optionale Felder in der Combobox gesetzt
                BackColor = EvdaniaUserControl.NotOptionalColor;
            }

            // At this point the list may still be null; it is filled on first drop-down.
            DataSource = aListeForBinding;
            DisplayMember = "Show";
            ValueMember = "Value";
            DropDownWidthAnpassen();

            bGUIReadOnly = aObjekt.GetGUIReadOnly(property);
            if (bGUIReadOnly)
            {
                Enabled = false;
            }

            DataBindings.Clear();
            DataBindings.Add("Text", MyDataSource, property, false, DataSourceUpdateMode.OnPropertyChanged);            
        }

        protected void FillCombo(bool bForce)
        {
            try
            {
                var businessEntity = MyDataSource.Current as BusinessEntity;
                // For bound property "Kunde", this reads the type name of property "KundeRef" on
                // the current entity; a missing property or null current entity throws and ends up
                // in the catch.
                string refEntityString = businessEntity.GetType().GetProperty(manager.property + "Ref").PropertyType.Name;
                // The list is reloaded when it is empty or when a reload is forced, so a new
                // filter always takes effect.
                if ((listenElemente == null || listenElemente.Count == 0) | (bForce == true))
                {
                    IEnumerable<IBusinessEntity> aReflist = businessEntity.EvdaniaSystem.GetEnum(refEntityString, m_FillComboWithChild);
                    if (EntityInListCondition != null)
                    {
                        // The filter is applied lazily while the names are collected below.
                        aReflist = aReflist.Where(EntityInListCondition);
                    }
                    if (listenElemente == null)
                    {
                        listenElemente = new List<string>();
                    }
                    else
                    {
                        listenElemente.Clear();
                    }
                    foreach (var aRef in aReflist)
                    {
                        listenElemente.Add(aRef.Name);
                    }
                }
                SetListenElemente(listenElemente);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the names and binding list keep their earlier contents.
                Logger.Log.Message(ex);
            }
        }

        public Func<IBusinessEntity, bool> EntityInListCondition
        {
            get => aEntityInListCondition;
            set
            {
                aEntityInListCondition = value;
                // Forces a reload so that items excluded by the new filter disappear at once.
                FillCombo(true);
                if (DataSource != null && DataManager != null)
                {
                    DataManager.Refresh();
                    DropDownWidthAnpassen();
                }
            }
        }

        protected override void DropDownWidthAnpassen()
        {
            Graphics g = this.CreateGraphics();

            float maxStrLen = 0, strLen;
            foreach (object item in this.Items)
            {
                if (item is HelperClassForBinding helper)
                {
                    strLen = g.MeasureString(helper.Show, this.Font).Width;
                }
                else
                {
                    strLen = g.MeasureString(item as string, this.Font).Width;
                }

                if (strLen > maxStrLen)
                    maxStrLen = strLen;
            }
            // Widest item plus 10 pixels; a widest text of 93.7 gives a width of 103.
            this.DropDownWidth = (int)maxStrLen + 10;
            // A tooltip is wanted only when the control is narrower than its longest item.
            bSetToolTip = (Width < maxStrLen);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The list is built once, on first opening; later filter changes reload it through
            // EntityInListCondition.
            if (aListeForBinding == null)
            {
                FillCombo(false);
                SetDataSource();
            }
            base.OnDropDown(e);
        }

        [Description("Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)")]
        public bool FillComboWithChild
        {
            get
            {
                return m_FillComboWithChild;
            }
            set
            {
                // Takes effect only on the next reload; it does not refill the list by itself.
                m_FillComboWithChild = value;
            }
        }

        public class HelperClassForBinding
        {
            public string Value { get; set; }
            public string Show { get; set; }
            public HelperClassForBinding(string a, string b)
            {
                Value = a;
                Show = b;
            }
        }
    }
}
