using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Übersicht der angeschlossenen Kanten an einem Knoten.
    /// </summary>
    public class UCAngeschlosseneKanten : UserControl, IEvdaniaUserControl
    {
        #region --Membervariables--

        private ErrorProvider warningProvider;
        private ErrorProvider errorProvider;
        private BindingSource MyDataSource;
        eObenUnten obenUnten = eObenUnten.Alle;

        #endregion

        #region --Properties--

        public ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }
        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }
        public void SetNull()
        {
            MyDataSource = null;
        }

        public void SetErrorProvider()
        {
            if (MyDataSource == null)
            {
                return;
            }

            string icaption = "";
            switch (obenUnten)
            {
                case eObenUnten.Oben:
                    icaption = "SchachtOben";
                    break;

                case eObenUnten.Unten:
                    icaption = "SchachtUnten";
                    break;

                case eObenUnten.Alle:
                    break;
            }

            HelperClass.SetErrorProviderTextAndIcon(MyDataSource.Current as BusinessEntity, icaption, this, errorProvider, warningProvider);

        }

        /// <summary>
        /// Wird im MasterGrid benötigt für den Zugriff auf den, von den hier aufgerufenen Eigenschaftsseiten der Kante, gleichzeitig noch geladenen anderen Knoten
        /// </summary>
        public event ShowHEDialogEventHandler ShowHEDialog;

        public eObenUnten ObenUnten
        {
            get
            {
                return this.obenUnten;
            }
            set
            {
                obenUnten = value;
            }
        }
        public string Labeltext
        {
            get { return lblKanten.Text; }
            set { lblKanten.Text = value; }
        }

        #endregion

        public UCAngeschlosseneKanten()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instanziiert das Grid, stellt Zugriffs-Methoden und Eigenschaftsseiten bereit.
        /// </summary>
        /// <param name="dataSource"></param>
        public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            errorProvider = errorProv;
            warningProvider = warningProv;
            this.MyDataSource = dataSource;

            switch (obenUnten)
            {
                case eObenUnten.Oben:
                    evdaniaRefGrid1.Init(dataSource, new ShowObjekt(ShowObereKante), true, null);
                    break;

                case eObenUnten.Unten:
                    evdaniaRefGrid1.Init(dataSource, new ShowObjekt(ShowUntereKante), true, null);
                    break;

                case eObenUnten.Alle:
                    evdaniaRefGrid1.Init(dataSource, new ShowObjekt(ShowAlle), true, null);
                    break;
            }
        }

        /// <summary>
        /// Filter: Kanten, deren unterer Schacht der aktuelle Knoten ist.
        /// </summary>
        /// <param name="entity"></param>
        public bool ShowObereKante(BusinessEntity entity)
        {
            var source = (BusinessEntity)MyDataSource.Current;

            if (entity is KanteDO)
            {
                if ((entity as KanteDO).SchachtUnten == source.Name)
                    return true;
            }

            return false;
        }

        public bool ShowUntereKante(BusinessEntity entity)
        {
            var source = (BusinessEntity)MyDataSource.Current;
            
            if (entity is KanteDO)
            {
                var k = entity as KanteDO;
                if (k.SchachtOben == source.Name)
                    return true;
            }

            return false;
        }

        public bool ShowAlle(BusinessEntity entity)
        {
            if (entity is KanteDO)
            {
                return true;
            }
            return false;
        }


        #region Designer

        private Label lblKanten;
        private EvdaniaRefGrid evdaniaRefGrid1;
        private System.ComponentModel.IContainer components;


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAngeschlosseneKanten));
            this.lblKanten = new System.Windows.Forms.Label();
            this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKanten
            // 
            resources.ApplyResources(this.lblKanten, "lblKanten");
            this.lblKanten.Name = "lblKanten";
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
            this.evdaniaRefGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.DynamicDisplay;
            this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings")));
            this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // UCAngeschlosseneKanten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.evdaniaRefGrid1);
            this.Controls.Add(this.lblKanten);
            this.Name = "UCAngeschlosseneKanten";
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion


        #region IEvdaniaUserControl Members

        bool IEvdaniaUserControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        #endregion


        public enum eObenUnten
        {
            Oben,
            Unten,
            Alle
        }
    }
}
