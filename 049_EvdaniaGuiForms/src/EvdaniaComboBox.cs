using System;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Collections.Generic;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gui.Controls;

    #region ComboBoxEnumEvdaniaKlasse

    /// <summary>
    ///		ComboBox
    ///	to select enum values bound to an EvdaniaObjektDO.
    ///	With ManagedControl - functionality.
    ///	</summary>
    public class EvdaniaComboBox : ComboBox, IManagedEvdaniaControl
    {
        // use this to name new controls created in the designer:
        /// <summary>
        /// name prefix
        /// </summary>
        static string _PrefixControlName = "icbo";
        // MyDataSource wird zum binden mantched/unmanaged benutzt
        BindingSource MyDataSource;

        // Der ControlManager
        private EvdaniaControlManager manager;

        private List<TypEnumWertepaar> listenElemente = null;

        private List<TypEnumWertePaarAdv> listComboEnums = null;

        /// <summary>
        /// ControlManager known by interface <see cref="IEvdaniaControl"/>.
        /// </summary>
        public EvdaniaControlManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// get the list of shown enums
        /// </summary>
        /// <returns>list of shown enums</returns>
        public List<TypEnumWertePaarAdv> GetListComboEnums()
        {
            return (listComboEnums);
        }

        /// <summary>
        /// set the list of shown enums
        /// </summary>
        /// <param name="list">list of enums</param>
        public void SetListComboEnums(List<TypEnumWertePaarAdv> list)
        {
            // Bindings are dropped first, so swapping the item list cannot push a transient
            // SelectedValue into the bound object.
            SetNull();
            listComboEnums = list;
            SetDataSource();
        }

        bool bSetToolTip = false;

        /// <summary>
        /// Property for enabling or disabling of control.
        /// </summary>
        public bool Enabled
        {
            set
            {
                if (bGUIReadOnly)
                {
                    base.Enabled = false;
                    return;
                }

                base.Enabled = value;
            }
            get
            {
                return base.Enabled;
            }
        }

        /// <summary>
        /// gibt das aktuelle Designkatalog von XmlHelper zurück.
        /// </summary>
        public static Katalogdefinition Katalog => XmlHelper.Katalog;


        /// <summary>
        /// Namensprefix (für automatische Namensvergabe, wird vom Designer gesetzt)
        /// </summary>
        public string PrefixControlName
        {
            get { return _PrefixControlName; }
        }

        /// <summary>
        /// Komponentenname (wird zur Bindung an den Tabellennamen verwendet)
        /// </summary>
        [EditorAttribute(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
        public string NameEvdaniaComponent
        {
            get { return _nameEvdaniaCompontent; }
            set { _nameEvdaniaCompontent = value; }
        }

        public bool bGUIReadOnly = false;

        private string _nameEvdaniaCompontent;


        #region Konstruktor

        /// <summary>
        /// Constructor
        /// </summary>
        public EvdaniaComboBox()
        {
            // The manager is bound to this instance and supplies the data source, property,
            // description and tooltip used by Init.
            manager = new EvdaniaControlManager(this);
        }
        #endregion //Konstruktor

        #region Methoden

        internal void InternalValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (MyDataSource == null)
                return;

            // Errors from committing the edit are swallowed, so the business validation and error
            // display below still run.
            try
            {
                // Abschluss der Daten-Bindung (DataBindings Current)
                MyDataSource.EndEdit();
            }
            catch (Exception)
            {
            }


            // If the current item is not a BusinessEntity, neither validation nor the error
            // display runs.
            BusinessEntity businessObject = MyDataSource.Current as BusinessEntity;

            if (businessObject == null)
                return;

            // Validieren
            businessObject.Validate();

            // Rückgabewert kann verwendet werden, um
            // bei nicht erfolgreicher Validierung die Änderung an den
            // Daten abzuweisen.
            // Der Wert im Control wird aber gesetzt, da die DataBindings
            // auf Event OnValidating ausgelöst werden.

            manager.SetError();
        }
        // InternalValidating

        internal void InternalValidated(System.EventArgs e)
        {
            manager.SetError();
        }
        // InternalValidated

        #endregion // Methoden

        #region geerbt

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Validation runs before the base event, so external Validating handlers already see
            // the committed value.
            InternalValidating(e);

            // Ablauf: z.B:
            // -> InternalValidating
            // -> base.Validating wegen evt. anderer Handler bzw Event-Handling in abgeleiteten Controls
            // -> base.Validated
            // -> Problemanzeige (ErrorProvider).
            // -> InternalValidated
            base.OnValidating(e);
        }
        // OnValidating

        protected override void OnValidated(System.EventArgs e)
        {
            // The error display is refreshed after the base Validated handlers have run.
            base.OnValidated(e);
            InternalValidated(e);
        }
        // OnValidated

        protected override void OnTextChanged(System.EventArgs e)
        {
            // The base OnTextChanged is not called, so TextChanged subscribers of this control
            // receive no event.
            if(bSetToolTip)
            {
                manager.tooltip.SetToolTip(this, this.Text);
            }

        }

        #endregion //methods TextBoxBase

        #region Overrides ComboBox

        /// <summary>
        /// SetNull löscht alle DataBindings.
        /// </summary>
        public void SetNull()
        {
            // Only the bindings are removed, the items and DataSource stay. A later SetDataSource
            // adds a fresh SelectedValue binding on top of this clean state.
            base.DataBindings.Clear();
        }

        private void SetDataSource()
        {
            // The items are assigned before the SelectedValue binding is added, so the binding
            // finds its matching item. If MyDataSource is still null, before Init ran, adding the
            // binding fails.
            base.DataSource = listComboEnums;

            base.DataBindings.Add("SelectedValue", MyDataSource, manager.property, false, DataSourceUpdateMode.OnPropertyChanged);
            base.DisplayMember = "DisplayName";
            // "EnumObject" holds the boxed enum value, so SelectedValue round-trips with an
            // enum-typed property. An int Wert would not match it.
            base.ValueMember = "EnumObject";
            
            DropDownWidthAnpassen();
        }

        /// <summary>
        /// Init übernimmt das Binden des entsprechenden Eigenschaftfeldes
        /// der zuweisbaren Daten (DataSource).
        /// </summary>
        public void Init()
        {
            MyDataSource = manager.myDataSource;

            string sPropertyName = manager.property;
            EvdaniaObjektDO businessObject = manager.entity;

            // A description set beforehand wins over the catalog display name.
            if (string.IsNullOrEmpty(manager.description))
                manager.description = businessObject.GetDisplayName(sPropertyName);

            manager.tooltip.SetToolTip(this, manager.description);

            // Only fields that are required, not calculated and not GUI-read-only get the
            // required-field color.
            if (!businessObject.GetOptional(sPropertyName)
                    && !businessObject.GetCalculated(sPropertyName)
                    && !businessObject.GetGUIReadOnly(sPropertyName))
            {
                this.BackColor = EvdaniaUserControl.NotOptionalColor;
            }

            // Falls eine ENUM als Single Enum Box
            // definiert wird, für was anderes als
            // die Anzeige... ;-)
            System.Type t = businessObject.GetType().GetProperty(sPropertyName).PropertyType;

            if (t.IsEnum)
            {
                foreach (TypEnum enume in XmlHelper.Katalog.Enum)
                {
                    // The match is by simple type name only, so two enums with the same name in
                    // different namespaces share a catalog entry.
                    if (enume.Name == t.Name)
                    {
                        listenElemente = enume.Wertepaar;
                        break;
                    }
                }

                Array arItems = Enum.GetValues(t);

                listComboEnums = new List<TypEnumWertePaarAdv>();
                if(listenElemente == null)
                {
                    foreach (object item in arItems)
                    {
                        TypEnumWertePaarAdv wertepaar = new TypEnumWertePaarAdv();
                        // The cast to int assumes the enum's underlying type is int. For another
                        // underlying type the unboxing throws InvalidCastException.
                        wertepaar.Wert = (int)item;
                        wertepaar.EnumObject = item;
                        // Without a catalog entry the raw enum name is shown with a trailing "x",
                        // e.g. "Offen" becomes "Offenx". The tooltip then carries a note as well.
                        wertepaar.DisplayName = string.Format("{0}x", Enum.GetName(t, item));

                        listComboEnums.Add((wertepaar));
                    }
                    manager.tooltip.SetToolTip(this, string.Format("{0} (noch keine Enum in HE-GUI-Katalog definiert...( ", manager.description));
                }
                else if (listenElemente != null)
                {
                    foreach (TypEnumWertepaar item in listenElemente)
                    {
                        TypEnumWertePaarAdv wertepaar = new TypEnumWertePaarAdv();
                        wertepaar.DisplayName = item.DisplayName;
                        wertepaar.Wert = item.Wert;

                        // A catalog value with no matching enum member keeps EnumObject null.
                        // Selecting it writes null into the bound property.
                        foreach(object o in arItems)
                        {
                            if (item.Wert == (int)o)
                            {
                                wertepaar.EnumObject = o;
                                break;
                            }
                        }
                        listComboEnums.Add(wertepaar);
                    }
                }
                base.DataSource = listComboEnums;

                base.DisplayMember = "DisplayName";
                base.ValueMember = "EnumObject";

                DropDownWidthAnpassen();
            }

            // The flag is set before Enabled is assigned, so the overridden setter locks the
            // control. Once true, later Enabled = true calls still disable it.
            bGUIReadOnly = businessObject.GetGUIReadOnly(sPropertyName);
            if (bGUIReadOnly)
                this.Enabled = false;
            // Any earlier binding is removed, so repeated Init calls never add a duplicate
            // "SelectedValue" binding, which would throw.
            base.DataBindings.Clear();
            base.DataBindings.Add("SelectedValue", MyDataSource, sPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void DropDownWidthAnpassen()
        {
            System.Drawing.Graphics graphics = this.CreateGraphics();
            float width;
            float MaximaleTextBreite = 0f;

            // Every item is cast to TypEnumWertePaarAdv. Items of another type throw here.
            foreach (TypEnumWertePaarAdv item in Items)
            {
                width = graphics.MeasureString(item.DisplayName, this.Font).Width;
                if (width > MaximaleTextBreite)
                    MaximaleTextBreite = width;
            }

            // Adding 10 pixels leaves a margin for the dropdown border. With no items the width
            // falls to 10.
            this.DropDownWidth = (int)MaximaleTextBreite + 10;

            // The full-text tooltip is used only when the widest entry does not fit the closed
            // box.
            bSetToolTip = (this.Width < MaximaleTextBreite);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // EvdaniaComboBox
            //
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
        #endregion //Overrides ComboBox

    }

    /// <summary>
    /// Liste von Enums
    /// </summary>
    public class TypEnumWertePaarAdv : TypEnumWertepaar
    {

        /// <summary>
        /// EnumObject direkt aus EvdaniaObjektDO
        /// </summary>
        public object EnumObject { get; set; } = null;
    }
    #endregion //Klasse
}
