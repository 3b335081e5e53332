/*
 * A database settings page that configures object coloring through a checkable tree of parts. The
 * constructor looks up the first GipsColoringPartsDO set to ObjektFarbe, deletes it if it has no
 * ColoringPartsObjekte, and passes the remaining record as ColoringParts, together with the tree
 * view, to EinfaerbenPartsTreeManager. SaveToDB lets the tree manager write to the database, reads
 * the record again, sets it on the map as the standard and redraws only when the tree manager
 * reported changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.HE_Editor.Core;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
  public class UCEinstellungenGipsColoringObjectParts : UCEinstellungenDatenbank
  {
    /// <summary>
    /// Taken from projekt.Netz; SaveToDB checks it for null before updating the map.
    /// </summary>
    private readonly GipsMap _map;
    private IGipsEinfaerbenPartsTreeManager _treeManager;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TreeView treeParts;
    private System.Windows.Forms.RadioButton optKonfiguration;
    private System.Windows.Forms.Button btnStandard;
    private System.Windows.Forms.RadioButton optKnotenKante;
    private System.Windows.Forms.RadioButton optEinfach;

    public UCEinstellungenGipsColoringObjectParts(GipsProject projekt)
      : base(projekt.Daten)
    {
      InitializeComponent();

      _map = projekt.Netz;

      ColoringParts coloringParts = null;
      GipsColoringPartsDO gcDO = GetGipsColoringPartsDo();
      // A record without part objects is deleted, so the tree manager starts with null coloring
      // parts in that case.
      if (gcDO != null && gcDO.ColoringPartsObjekte == null)
      {
        projekt.Daten.Delete(gcDO);
        gcDO = null;
      }
      if (gcDO != null)
      {
        coloringParts = new ColoringParts(gcDO);
      }

      _treeManager = new EinfaerbenPartsTreeManager(projekt.Daten, treeParts, coloringParts);
      _treeManager.SetKnotenKante();
    }

    #region UCEinstellungenDatenbank

    protected override string Description
    {
      get
      {
        return Gips.Properties.Resources.KonfigurationObjektEinfaerbung;
      }
    }

    protected override bool CheckValues()
    {
      return true;
    }

    protected override bool SaveToDB()
    {
      bool changed = false;
      _treeManager.SaveToDb(out changed);

      if (_map != null)
      {
        GipsColoringPartsDO gcDO = GetGipsColoringPartsDo();
        if (gcDO != null)
        {
          // A record without part objects clears the map's standard instead of being set as it.
          _map.ColoringPartsDoStandard = gcDO.ColoringPartsObjekte != null ? gcDO : null;
        }

        if (changed)
        {
          _map.RedrawColor();
        }
      }
      return true;
    }

    #endregion UCEinstellungenDatenbank

    private GipsColoringPartsDO GetGipsColoringPartsDo()
    {
      GipsColoringPartsDO gcDO = null;
      // Returns the first match or null; CheckOldVersion runs on the found record before it is
      // returned.
      List<GipsColoringPartsDO> list = ExtranSystem.GetList<GipsColoringPartsDO>(ent => ent.ColoringPartsEinstellung == EGipsColoringPartsEinstellung.ObjektFarbe);
      if (list.Count > 0)
      {
        gcDO = list[0];
        GipsColoringPartsDO_Ext.CheckOldVersion(ExtranSystem, gcDO);
      }
      return gcDO;
    }

    private void btnStandard_Click(object sender, EventArgs e)
    {
      GipsColoringPart.Test();
      // Resets the tree to the node/edge layout.
      _treeManager.SetKnotenKante();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenGipsColoringObjectParts));
      label1 = new System.Windows.Forms.Label();
      treeParts = new System.Windows.Forms.TreeView();
      optKonfiguration = new System.Windows.Forms.RadioButton();
      btnStandard = new System.Windows.Forms.Button();
      optKnotenKante = new System.Windows.Forms.RadioButton();
      optEinfach = new System.Windows.Forms.RadioButton();
      SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // treeParts
      // 
      treeParts.CheckBoxes = true;
      resources.ApplyResources(treeParts, "treeParts");
      treeParts.Name = "treeParts";
      // 
      // optKonfiguration
      // 
      resources.ApplyResources(optKonfiguration, "optKonfiguration");
      optKonfiguration.Name = "optKonfiguration";
      optKonfiguration.TabStop = true;
      optKonfiguration.UseVisualStyleBackColor = true;
      // 
      // btnStandard
      // 
      resources.ApplyResources(btnStandard, "btnStandard");
      btnStandard.Name = "btnStandard";
      btnStandard.UseVisualStyleBackColor = true;
      btnStandard.Click += new System.EventHandler(btnStandard_Click);
      // 
      // optKnotenKante
      // 
      resources.ApplyResources(optKnotenKante, "optKnotenKante");
      optKnotenKante.Checked = true;
      optKnotenKante.Name = "optKnotenKante";
      optKnotenKante.TabStop = true;
      optKnotenKante.UseVisualStyleBackColor = true;
      // 
      // optEinfach
      // 
      resources.ApplyResources(optEinfach, "optEinfach");
      optEinfach.Name = "optEinfach";
      optEinfach.UseVisualStyleBackColor = true;
      // 
      // UCEinstellungenGipsColoringObjectParts
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(optKonfiguration);
      Controls.Add(btnStandard);
      Controls.Add(optKnotenKante);
      Controls.Add(optEinfach);
      Controls.Add(label1);
      Controls.Add(treeParts);
      Name = "UCEinstellungenGipsColoringObjectParts";
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
