/*
 * Edits one GipsLayerDO in a dialog whose controls are built by InitializeComponent. Init fills
 * the line-type combo, puts a color picker in place of the color index text box, sets up the usage
 * grid and hooks the binding source, so each change of the current record runs
 * SetAfterCurrentChanged. The picker and the entity's ColorIndex are kept in step both ways:
 * SetColorIndex pushes the entity value into the picker, and colorPicker_ColorChanged writes
 * picker changes back. ShowVerwendung can only make the form taller, up to a height fixed in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gips.Core.Interface;
using System.Data.SqlTypes;
using Gips.Interface;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmGipsLayer : ObjectGipsLayerDO
    {
        private PropertyChangedEventHandler propertyChangedEventHandler;
        CtrlColorPicker colorPicker = null;
        /// <summary>
        /// Target height for ShowVerwendung, set to the designer height plus 40 pixels; it stays 0
        /// in design mode.
        /// </summary>
        private int showHeight;

        public FrmGipsLayer()
        {
            InitializeComponent();
            if (!DesignMode) showHeight = Size.Height + 40;
            propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);
        }

        protected override void Init()
        {
            base.Init();
            // Without a line-type list, the combo is left unfilled.
            if (GipsLayerDO.listLineType != null)
            {
                evdaniaPropertyPanel_Linientyp.SetListCombo(GipsLayerDO.listLineType, "");
            }
            InitColorIndex();
            SetColorIndex();

            // Column schema handed to the usage grid; Objekttyp has no caption set here, so it
            // uses its column name as the caption.
            List<DataColumn> bandedColumns = new List<DataColumn>();
            DataColumn dc;
            dc = new DataColumn("Objekttyp", typeof(Gips7Classes));
            bandedColumns.Add(dc);
            dc = new DataColumn("Objektkonfiguration", typeof(string));
            dc.Caption = "Objektkonfiguration";
            bandedColumns.Add(dc);
            dc = new DataColumn("ContentType", typeof(string));
            dc.Caption = "Beschriftung";
            bandedColumns.Add(dc);

            evdaniaRefGridVerwendung.Init(bindingSource1, null, true, false, bandedColumns, true, null);
            // The handler is attached only after the grid is initialised, so the direct call below
            // is what shows the record that is already current at that point.
            bindingSource1.CurrentChanged += new System.EventHandler(bindingSource1_CurrentChanged);
            SetAfterCurrentChanged();
        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            SetAfterCurrentChanged();
        }


        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Reloads the picker so it shows a ColorIndex that was changed somewhere other than
            // the picker.
            if (e.PropertyName == "ColorIndex")
            {
                SetColorIndex();
            }
            if (e.PropertyName == "LineType")
            {
                MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.AenderungDesLinientyps);
            }
        }

        private void SetAfterCurrentChanged()
        {
            if (bindingSource1.Current != null)
            {
                SetColorIndex();
                ShowVerwendung();
            }
        }

        protected void InitColorIndex()
        {
            // Nur einmal
            if (colorPicker != null)
            {
                return;
            }

            // Both Init and SetColorIndex can reach this point, which is why the guard above keeps
            // a second picker from being added.
            colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();

            Controls.Add(colorPicker);

            // The picker takes the text box's place, with the same bounds, location and tab index;
            // the text box is hidden and disabled so only the picker takes input.
            colorPicker.Bounds = txtColorIndex.Bounds;
            colorPicker.Location = txtColorIndex.Location;
            colorPicker.TabIndex = txtColorIndex.TabIndex;
            colorPicker.ByLayer = false;

            txtColorIndex.Visible = false;
            txtColorIndex.Enabled = false;

            colorPicker.ColorChanged += new PropertyChangedEventHandler(colorPicker_ColorChanged);
        }

        private void SetColorIndex()
        {
            // Creating the picker lazily lets this run before Init has called InitColorIndex.
            if (colorPicker == null)
            {
                InitColorIndex();
            }

            // When no GipsLayerDO is current, the picker keeps its previous value.
            if (currentEntity is GipsLayerDO)
            {
                colorPicker.ColorIndex = currentEntity.ColorIndex;
            }
        }

        private void colorPicker_ColorChanged(object sender, PropertyChangedEventArgs e)
        {
            if (currentEntity is GipsLayerDO)
            {
                // The picker reports the new index as text in PropertyName, and it is parsed back
                // to a short here.
                currentEntity.ColorIndex = short.Parse(e.PropertyName);
            }
        }

        public void ShowVerwendung()
        {
            var layerDO = bindingSource1.Current as GipsLayerDO;

            // The form is enlarged only when CheckVerwendung returns false, and only if it is
            // shorter than showHeight; this method never shrinks it.
            if (layerDO != null && !layerDO.CheckVerwendung())
            {
                if (Size.Height < showHeight)
                {
                    Size = new Size(Size.Width, showHeight);
                }
            }
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsLayer);
        }
    }
}
