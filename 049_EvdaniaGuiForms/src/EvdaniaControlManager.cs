using System;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Bindet das Tooltip, ermittelt den Fehler.
    /// </summary>
    public class EvdaniaControlManager
    {
        /// <summary>
        /// Konstruktor. Liefert eine neue Instanz der Klasse. Den Parameter control
        /// muss das Control erhalten, für das er Tooltip und Fehler anzeigen soll.
        /// </summary>
        /// <param name="control"></param>
        public EvdaniaControlManager(IManagedEvdaniaControl control)
        {
            this.control = control;
        }


        /// <summary>
        /// Initialisieren eines EvdaniaControlManager
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        /// <param name="tt"></param>
        /// <param name="entitaet"></param>
        /// <param name="parent"></param>
        public void Init(BindingSource dataSource,
                         string dataMember,
                         ToolTip tt,
                         Extran.Data.DataObjects.EvdaniaObjektDO entitaet,
                         IEvdaniaUserControl parent)
        {
            this.myDataSource = dataSource;
            this.property = dataMember;
            this.entity = entitaet;
            this.tooltip = tt;
            // Init assumes a non-null entity; the description is read before the tooltip is set,
            // and with no tooltip it is still stored.
            description = entity.GetDescription(property);

            if (tooltip != null)
            {
                tooltip.SetToolTip(control as Control, description);
            }
            this.parentUserControl = parent;
            
            // The control's own Init reads myDataSource, property and entity from this manager, so
            // those fields must be assigned before this call.
            control.Init();
        }


        /// <summary>
        /// Setzt das Errorprovider für das Control, den Warningprovider.
        /// </summary>
        public void SetError()
        {
            // Without a parent user control there are no error or warning providers, so nothing
            // can be shown.
            if (parentUserControl == null)
            {
                return;
            }

            //Abfangen, wenn Datensatz leer ist
            if (myDataSource == null)
            {
                SetErrorProviders(EFehlertyp.None, "");
                return;
            }

            var entity = myDataSource.Current as Evdania.Business.Framework.BusinessEntity;

            //wenn ein anderes Grid aktiv, so sind auch die entsprechenden Inputfelder gelöscht
            //-> Exception vermeiden
            if (entity == null)
            {
                SetErrorProviders(EFehlertyp.None, "");
                return;
            }

            EFehlertyp typ = EFehlertyp.None;
            // The entity indexer returns the error text for the property; an empty string means no
            // error.
            string msg = entity[property];

            // Errors take precedence: the warning is only looked up when there is no error
            // message.
            if (msg.Length > 0)
            {
                //Error wird zuerst zurückgegeben
                typ = EFehlertyp.Error;
            }
            else
            {
                msg = entity.GetColumnWarning(property);
                if (msg.Length > 0)
                {
                    typ = EFehlertyp.Warning;
                }
            }
            SetErrorProviders(typ, msg);
        }


        /// <summary>
        /// Setzt das Errorprovider bzw. das Warningprovider
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="msg"></param>
        internal void SetError(EFehlertyp typ, string msg)
        {
            if (parentUserControl == null)
            {
                return;
            }
            SetErrorProviders(typ, msg);
        }


        /// <summary>
        /// Setzt in Abhängigkeit zum Fehlertyp das Errorprovider bzw. das Warningprovider
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="msg"></param>
        private void SetErrorProviders(EFehlertyp typ, string msg)
        {
            Control ctrl = control as Control;

            //ist das übergeordnete UserControl auf GesamteBreite gesetzt, so wird der Fehler dort angezeigt
            if (ctrl.Parent != null && ctrl.Parent.Parent is EvdaniaUserControl)
            {
                EvdaniaUserControl uctrl = ctrl.Parent.Parent as EvdaniaUserControl;
                if (uctrl.GesamteBreite)
                {
                    ctrl = uctrl;
                }
            }

            switch (typ)
            {
                // Each branch clears the other provider so an error and a warning are never shown
                // on the same control at once.
                case EFehlertyp.Error:
                    parentUserControl.ErrorProvider.SetError(ctrl, msg);
                    parentUserControl.WarningProvider.SetError(ctrl, "");
                    break;

                case EFehlertyp.Warning:
                    parentUserControl.ErrorProvider.SetError(ctrl, "");
                    parentUserControl.WarningProvider.SetError(ctrl, msg);
                    break;

                case EFehlertyp.None:
                default:
                    parentUserControl.ErrorProvider.SetError(ctrl, "");
                    parentUserControl.WarningProvider.SetError(ctrl, "");
                    break;
            }
        }


        #region Felder

        /// <summary>
        /// Steuerelement
        /// </summary>
        private IManagedEvdaniaControl control;

        /// <summary>
        /// Verbindung zum aufgerufenen Usercontrol
        /// </summary>
        private IEvdaniaUserControl parentUserControl;


        /// <summary>
        /// aktuelle Entität
        /// </summary>
        public Extran.Data.DataObjects.EvdaniaObjektDO entity;


        /// <summary>
        /// Datenquelle
        /// </summary>
        public BindingSource myDataSource;

        /// <summary>
        /// gebundenes Dataobjektfeld
        /// </summary>
        public string property;

        /// <summary>
        /// Tooltip des Dataobjektfeldes
        /// </summary>
        public ToolTip tooltip;

        /// <summary>
        /// Beschreibung des Dataobjektfeldes
        /// </summary>
        public string description;


        #endregion
    }
}
