/*
 * Grid control listing the edges connected to the node at the current BindingSource position.
 * ObenUnten chooses the filter: edges whose lower shaft is the current node, edges whose upper
 * shaft is the current node, or all edges. The filter is passed to the grid once, in
 * SetDataBinding. Each filter reads the data source's current entity on every call, so the list
 * follows the selected node by comparing names. SetErrorProvider marks the matching shaft property
 * of the current entity.
 */
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCAngeschlosseneKanten : System.Windows.Forms.UserControl, IEvdaniaUserControl
    {
        public enum eObenUnten
        {
            Oben = 0,
            Unten = 1,
            Alle = 2,
        }

        /// <summary>
        /// Must be set before SetDataBinding. Changing it later does not swap the filter already
        /// handed to the grid.
        /// </summary>
        private eObenUnten obenUnten = eObenUnten.Alle;
        private ErrorProvider warningProvider;
        private ErrorProvider errorProvider;
        private System.Windows.Forms.BindingSource MyDataSource;

        public ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        //Delegates
        public event ShowHEDialogEventHandler ShowHEDialog;

        #region Properties

        public eObenUnten ObenUnten
        {
            get { return obenUnten; }
            set { obenUnten = value; }
        }
        // Überschrift
        [Localizable(true)]
        public string Labeltext
        {
            get { return this.lblKanten.Text; }
            set { this.lblKanten.Text = value; }
        }

        #endregion


        public UCAngeschlosseneKanten()
        {
            InitializeComponent();
        }

        public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt,
            ErrorProvider errorProv, ErrorProvider warningProv)
        {
            errorProvider = errorProv;
            warningProvider = warningProv;
            MyDataSource = dataSource;

            switch (obenUnten)
            {
                case eObenUnten.Alle:
                    this.evdaniaRefGrid1.Init(dataSource, this.ShowAlle, true, null);
                    break;

                case eObenUnten.Oben:
                    this.evdaniaRefGrid1.Init(dataSource, this.ShowObereKante, true, null);
                    break;

                case eObenUnten.Unten:
                    this.evdaniaRefGrid1.Init(dataSource, this.ShowUntereKante, true, null);
                    break;
            }
        }

        /// <summary>
        /// Keeps an edge when its SchachtUnten equals the current node's name.
        /// </summary>
        public bool ShowObereKante(BusinessEntity entity)
        {
            BusinessEntity current = (BusinessEntity)MyDataSource.Current;

            if (entity is KanteDO)
            {
                if ((entity as KanteDO).SchachtUnten == current.Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps an edge when its SchachtOben equals the current node's name.
        /// </summary>
        public bool ShowUntereKante(BusinessEntity entity)
        {
            BusinessEntity current = (BusinessEntity)MyDataSource.Current;

            if (entity is KanteDO)
            {
                if ((entity as KanteDO).SchachtOben == current.Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps every edge, with no check against the current node.
        /// </summary>
        public bool ShowAlle(BusinessEntity entity)
        {
            if (entity is KanteDO)
                return true;

            return false;
        }

        public void SetErrorProvider()
        {
            if (MyDataSource == null)
                return;

            // For Alle, no specific property is targeted, so the helper gets an empty property
            // name.
            string property = "";
            switch (obenUnten)
            {
                case eObenUnten.Oben:
                    property = "SchachtOben";
                    break;

                case eObenUnten.Unten:
                    property = "SchachtUnten";
                    break;

                case eObenUnten.Alle:
                    break;
            }
            Gui.Forms.HelperClass.SetErrorProviderTextAndIcon(MyDataSource.Current as BusinessEntity, property, this, errorProvider, warningProvider);
        }

        /// <summary>
        /// After this, SetErrorProvider returns early until SetDataBinding is called again.
        /// </summary>
        public void SetNull()
        {
            MyDataSource = null;
        }
    }
}
