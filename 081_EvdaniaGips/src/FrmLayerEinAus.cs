/*
 * Shows the project's layers as a two-level checkable tree so the user can switch them on and off,
 * then writes the choices back to the layers. The constructor only prepares the layers;
 * SetObjekttyp must be called afterwards to fill the tree, either with one root per object
 * configuration or, for area objects, with fixed category roots. Layer nodes always sit on the
 * second level, which is the only level that SetOptimalHeight, Uebernehmen and the Activated
 * handler walk. Checking a node cascades to its children and recomputes its parent, and Activated
 * reloads each layer's state from the `AcadDatabase` of the network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Acad;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    public partial class FrmLayerEinAus : Form
    {
        /// <summary>
        /// Stays null until SetObjekttyp runs. AddLayerNode strips the type name from node text
        /// only when this is set and is not AreaObject, and SetOptimalHeight reserves an extra row
        /// and a minimum width for AreaObject.
        /// </summary>
        private Gips7Classes? objekttyp = null;

        /// <summary>
        /// Supplies layers and configurations through Daten, and the database, focus call and
        /// change handler through Netz.
        /// </summary>
        private GipsProject projekt;

        /// <summary>
        /// Initializes a new instance of the FrmLayerEinAus class.
        /// </summary>
        public FrmLayerEinAus(GipsProject projekt)
        {
            this.InitializeComponent();
            this.projekt = projekt;

            // Runs CheckVerwendung on every layer of the project before any tree is built.
            projekt.Daten.GetList<GipsLayerDO>().ForEach(
                                delegate(GipsLayerDO ent)
                                {
                                    ent.CheckVerwendung();
                                });
        }

        /// <summary>
        /// Builds five category roots: area, other, graph, symbol and label. Each root holds that
        /// type's layers sorted by display text. A null list is passed to AddLayerNode because no
        /// leftover layers are tracked here.
        /// </summary>
        private void SetObjekttypFlaeche()
        {
            // Prefixes the title, so each call adds the prefix again.
            this.Text = Resources.Flaechenobjekte + " " + this.Text;

            List<GipsLayerDO> layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                elem.Objekttyp == Gips7Classes.AreaObject);
            layerList.Sort(new ListLayerSortComparer());

            // Only the area root uses a localized resource text when the language is "de". Every
            // other root and every other language uses the type's display name.
            TreeNode nodeArea = treeView.Nodes.Add(GipsManager.Manager.Language == "de" ? Resources.Einzelflaeche : GipsProject.ObjektTypDisplayName(Gips7Classes.AreaObject));
            foreach (GipsLayerDO layer in layerList)
            {
                this.AddLayerNode(nodeArea, layer, null);
            }
            // A category root starts checked only if all its layers are on. A category with no
            // layers starts unchecked because hasTrue stays false.
            SetRootChecked(nodeArea);

            layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                elem.Objekttyp == Gips7Classes.OtherObject);
            layerList.Sort(new ListLayerSortComparer());
            TreeNode nodeOther = treeView.Nodes.Add(GipsProject.ObjektTypDisplayName(Gips7Classes.OtherObject));
            foreach (GipsLayerDO layer in layerList)
            {
                this.AddLayerNode(nodeOther, layer, null);
            }
            SetRootChecked(nodeOther);

            layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                elem.Objekttyp == Gips7Classes.Graph);
            layerList.Sort(new ListLayerSortComparer());
            TreeNode nodeGraph = treeView.Nodes.Add(GipsProject.ObjektTypDisplayName(Gips7Classes.Graph));
            foreach (GipsLayerDO layer in layerList)
            {
                this.AddLayerNode(nodeGraph, layer, null);
            }
            SetRootChecked(nodeGraph);

            layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                elem.Objekttyp == Gips7Classes.Symbol);
            layerList.Sort(new ListLayerSortComparer());
            TreeNode nodeSymbol = treeView.Nodes.Add(GipsProject.ObjektTypDisplayName(Gips7Classes.Symbol));
            foreach (GipsLayerDO layer in layerList)
            {
                this.AddLayerNode(nodeSymbol, layer, null);
            }
            SetRootChecked(nodeSymbol);

            layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                elem.Objekttyp == Gips7Classes.Label);
            layerList.Sort(new ListLayerSortComparer());
            TreeNode nodeLabel = treeView.Nodes.Add(GipsProject.ObjektTypDisplayName(Gips7Classes.Label));
            foreach (GipsLayerDO layer in layerList)
            {
                this.AddLayerNode(nodeLabel, layer, null);
            }
            SetRootChecked(nodeLabel);

            treeView.ExpandAll();

            SetOptimalHeight();
        }

        /// <summary>
        /// Fills the tree for one object type. Calling it again adds a second title prefix and
        /// appends nodes without clearing the existing ones.
        /// </summary>
        public void SetObjekttyp(Gips7Classes typ)
        {
            this.objekttyp = typ;
            if (typ == Gips7Classes.AreaObject)
            {
                this.SetObjekttypFlaeche();
                return;
            }

            this.Text = GipsProject.ObjektTypDisplayName(typ) + " " + this.Text;

            // Creates one root per configuration of this type. Its Tag holds the configuration,
            // not a layer, so SetNode leaves it unchanged.
            foreach (var config in projekt.Daten.GetList<GipsObjectConfigurationDO>(elem =>
                elem.Objekttyp == typ))
            {
                TreeNode node = new TreeNode(config.Name);
                node.Tag = config;
                treeView.Nodes.Add(node);

                // Collects every layer that references the configuration. The known layers added
                // in the switch remove themselves from this list, so the loop after it adds only
                // the leftovers and no layer appears twice.
                List<GipsLayerDO> layerList = projekt.Daten.GetList<GipsLayerDO>(elem =>
                    elem.ListRefs.Contains(config));

                // Types not listed in any case add nothing here, and their layers come only from
                // the leftover loop.
                switch (this.objekttyp)
                {
                    // Pipes list the main layer, then their label layers, then the incline arrow,
                    // flow direction arrow, Sohlhoehe and profile layers in that order.
                    case Gips7Classes.RohrDO:
                        GipsLineConfigurationDO confHaltung = config as GipsLineConfigurationDO;
                        if (confHaltung != null)
                        {
                            this.AddLayerNode(node, confHaltung.LayerRef, layerList);
                            List<IGipsLabelConfiguration> listLabelHaltung = confHaltung.ListLabelConfiguration;
                            this.AddLabelNodes(node, listLabelHaltung, layerList);
                            this.AddLayerNode(node, confHaltung.LayerInclineArrowRef, layerList);
                            this.AddLayerNode(node, confHaltung.LayerFlowDirectionArrowRef, layerList);
                            this.AddLayerNode(node, confHaltung.LayerSohlhoeheRef, layerList);
                            this.AddLayerNode(node, confHaltung.LayerProfilRef, layerList);
                        }
                        break;
                    case Gips7Classes.Entwaesserungsrinne:
                    case Gips7Classes.Leitungskanten:
                    case Gips7Classes.Strassenkante_links:
                    case Gips7Classes.Strassenkante_rechts:
                    case Gips7Classes.Grundstuecksbegrenzung:
                    case Gips7Classes.Hoehenlinie:
                    case Gips7Classes.Gelaendeprofilpfad:
                    case Gips7Classes.LineObject:
                        GipsLineConfigurationDO confLine = config as GipsLineConfigurationDO;
                        if (confLine != null)
                        {
                            this.AddLayerNode(node, confLine.LayerRef, layerList);
                            List<IGipsLabelConfiguration> listLabelLine = confLine.ListLabelConfiguration;
                            this.AddLabelNodes(node, listLabelLine, layerList);
                        }
                        break;
                    case Gips7Classes.Regenwasser:
                    case Gips7Classes.Schmutzwasser:
                    case Gips7Classes.Mischwasser:
                    case Gips7Classes.Strasseneinlauf:
                    case Gips7Classes.Strassenablauf:
                    case Gips7Classes.Label:
                    case Gips7Classes.Versickerung:
                    case Gips7Classes.Drainage:
                    case Gips7Classes.PointObject:
                    case Gips7Classes.Wasseruhr:
                    case Gips7Classes.Hydrant:
                    case Gips7Classes.SchieberDO:
                        // When the configuration is not a point configuration, nothing is added
                        // here and its layers fall through to the leftover loop.
                        GipsPointConfigurationDO confPoint = config as GipsPointConfigurationDO;
                        if (confPoint != null)
                        {
                            this.AddLayerNode(node, confPoint.LayerRef, layerList);
                            List<IGipsLabelConfiguration> listLabelPoint = confPoint.ListLabelConfiguration;
                            this.AddLabelNodes(node, listLabelPoint, layerList);
                            if (this.objekttyp == Gips7Classes.Drainage)
                            {
                                // Finds the drainage polygon layer by name: the type's main layer
                                // name followed by Postfix_POLY. The node is added only if a layer
                                // of that name exists.
                                GipsLayerDO layerPolygon = projekt.Daten.GetByName<GipsLayerDO>(projekt.ObjectConfigManager.MainLayer(typ, null) + GipsLayer.Postfix_POLY);
                                if (layerPolygon != null) this.AddLayerNode(node, layerPolygon, layerList);
                            }
                            if (this.objekttyp == Gips7Classes.Hydrant)
                            {
                                // Finds the hydrant connection layer by name: the configuration's
                                // layer name followed by Postfix_CONN.
                                GipsLayerDO layerPolygon = projekt.Daten.GetByName<GipsLayerDO>(config.Layer + GipsLayer.Postfix_CONN);
                                if (layerPolygon != null) this.AddLayerNode(node, layerPolygon, layerList);
                            }
                            if (this.objekttyp == Gips7Classes.PointObject)
                            {
                                if (config is GipsPointConfigurationDO configPoint)
                                {
                                    // Adds the polygon and connection layers of point objects,
                                    // each only when it is set.
                                    if (configPoint.LayerPolygonRef != null) this.AddLayerNode(node, configPoint.LayerPolygonRef, layerList);
                                    if (configPoint.LayerConnectionRef != null) this.AddLayerNode(node, configPoint.LayerConnectionRef, layerList);
                                }
                            }
                        }
                        break;
                }

                // Adds the remaining referencing layers after the known ones, in the order GetList
                // returned them.
                foreach (GipsLayerDO layer in layerList)
                {
                    this.AddLayerNode(node, layer, null);
                }
                SetRootChecked(node);
            }

            treeView.ExpandAll();

            SetOptimalHeight();
        }

        /// <summary>
        /// Hoehe der Form wird so eingestellt, dass alle Nodes sichtbar sind.
        /// </summary>
        private void SetOptimalHeight()
        {
            // Counts root rows plus their direct children, caps the count at 40 and adds one spare
            // row, or two for area objects. For example, with an ItemHeight of 16 and 3 roots of 4
            // layers each, 15 rows give 16 × 16 = 256 pixels.
            int nodeHeight = treeView.ItemHeight;
            int heightCount = treeView.Nodes.Count;
            foreach (object node in treeView.Nodes)
            {
                heightCount += (node as TreeNode).Nodes.Count;
            }
            if (heightCount > 40) heightCount = 40;
            int treeviewHeight = nodeHeight * (heightCount + 1);
            if (this.objekttyp == Gips7Classes.AreaObject)
                treeviewHeight = nodeHeight * (heightCount + 2);
            // Changes the form height by the difference between the target tree height and the
            // current tree height.
            int formHeight = this.Height + (treeviewHeight - treeView.Height);
            this.Height = formHeight;
            if (this.objekttyp == Gips7Classes.AreaObject && this.Width < 350)
                this.Width = 350;
        }

        /// <summary>
        /// Checks a parent only when it has at least one child and every child is checked. Mixed or
        /// empty children leave it unchecked.
        /// </summary>
        private void SetRootChecked(TreeNode node)
        {
            bool hasTrue = false, hasFalse = false;
            if (node == null) return;
            foreach (object childEl in node.Nodes)
            {
                TreeNode childNode = childEl as TreeNode;
                if (childNode != null)
                {
                    if (childNode.Checked)
                    {
                        hasTrue = true;
                    }
                    else
                    {
                        hasFalse = true;
                    }
                }
            }
            // Setting Checked in code raises AfterCheck with TreeViewAction.Unknown, which the
            // handler ignores, so this does not cascade back to the children.
            node.Checked = hasTrue && (! hasFalse);
        }

        /// <summary>
        /// Adds a checkbox node for one layer with its current OnOff state. It skips a null layer
        /// or one without a name. When a list is given, the added layer is removed from it so the
        /// caller's leftover loop skips it.
        /// </summary>
        private void AddLayerNode(TreeNode confNode, GipsLayerDO layer, List<GipsLayerDO> layerList)
        {
            Layer.GetPropertiesFromLayer(projekt.Netz.AcadDatabase, layer);
            if (layer != null && !string.IsNullOrEmpty(layer.Name))
            {
                string displayText;
                // Falls back to the layer name when no display text is set. The tooltip always
                // shows the name.
                if (string.IsNullOrEmpty(layer.DisplayText))
                {
                    displayText = layer.Name;
                }
                else
                {
                    displayText = layer.DisplayText;
                }
                if (this.objekttyp != null && this.objekttyp != Gips7Classes.AreaObject)
                {
                    // Removes the type's display name from the text. For example, with display
                    // name "Hydrant", the text "Hydrant Beschriftung" becomes " Beschriftung",
                    // keeping the leading space.
                    displayText = displayText.Replace(GipsProject.ObjektTypDisplayName(this.objekttyp.Value), "");
                }
                TreeNode node = new TreeNode(displayText);
                node.ToolTipText = layer.Name;
                node.Tag = layer;
                node.Checked = layer.OnOff;
                confNode.Nodes.Add(node);

                if (layerList != null && layerList.Contains(layer))
                    layerList.Remove(layer);
            }
        }

        private void AddLabelNodes(TreeNode confNode, List<IGipsLabelConfiguration> listLabel, List<GipsLayerDO> layerList)
        {
            // Sorts the list it is given by Nr and calls Validate on each label configuration
            // before reading its LayerRef.
            listLabel.Sort(new LabelSortComparer());
            foreach (IGipsLabelConfiguration label in listLabel)
            {
                GipsLabelConfigurationDO labelConfig = label as GipsLabelConfigurationDO;
                if (labelConfig != null)
                {
                    labelConfig.Validate();
                    this.AddLayerNode(confNode, labelConfig.LayerRef, layerList);
                }
            }
        }

        #region Button

        /// <summary>
        /// OK applies the changes and closes. Cancel only closes, so changes already applied with
        /// Übernehmen stay in effect.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Uebernehmen();
            this.Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsLayerEinAus);
        }

        #endregion Button
        #region TreeView

        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignores changes made in code, such as the cascade below or SetRootChecked. Only user
            // clicks reach the rest of this handler, which prevents recursion through the child
            // updates.
            if (e.Action == TreeViewAction.Unknown)
                return;
            // A checked or unchecked root pushes its state to every child.
            if (e.Node.Nodes.Count > 0)
            {
                foreach (object child in e.Node.Nodes)
                {
                    (child as TreeNode).Checked = e.Node.Checked;
                }
            }
            if (e.Node.Parent != null)
            {
                // A changed child makes its parent checked only when all of its siblings are
                // checked as well.
                this.SetRootChecked(e.Node.Parent);
            }
        }

        #endregion TreeView

        private void btnUebernehmen_Click(object sender, EventArgs e)
        {
            this.Uebernehmen();
        }

        /// <summary>
        /// Writes each second-level node's checkbox into its layer's OnOff. Category and
        /// configuration roots carry no layer and are never written.
        /// </summary>
        private void Uebernehmen()
        {
            // The network's change handler is subscribed only while the OnOff values are written,
            // so these writes reach it. It is removed afterwards so the next call does not
            // subscribe it a second time.
            this.AddPropertyChangedEventhandler(true);

            foreach (object rootNode in treeView.Nodes)
            {
                if (rootNode is TreeNode)
                {
                    foreach (object confNode in (rootNode as TreeNode).Nodes)
                    {
                        if (confNode is TreeNode)
                        {
                            GipsLayerDO layer = (confNode as TreeNode).Tag as GipsLayerDO;
                            if (layer != null)
                            {
                                layer.OnOff = (confNode as TreeNode).Checked;
                            }
                        }
                    }
                }
            }

            this.AddPropertyChangedEventhandler(false);

            // Gives focus to the drawing first and then back to this form.
            projekt.Netz.SetFocusAutoCAD();
            this.Focus();
        }

        /// <summary>
        /// Passing true adds the network's PropertyChanged handler to every second-level layer, and
        /// passing false removes it. The node set must stay the same between the two calls for each
        /// removal to match an addition.
        /// </summary>
        private void AddPropertyChangedEventhandler(bool AddRemove)
        {
            foreach (object rootNode in treeView.Nodes)
            {
                if (rootNode is TreeNode)
                {
                    foreach (object confNode in (rootNode as TreeNode).Nodes)
                    {
                        if (confNode is TreeNode)
                        {
                            GipsLayerDO layer = (confNode as TreeNode).Tag as GipsLayerDO;
                            if (layer != null)
                            {
                                if (AddRemove)
                                {
                                    layer.PropertyChanged += projekt.Netz.aPropertyChangedEventHandler;
                                }
                                else
                                {
                                    layer.PropertyChanged -= projekt.Netz.aPropertyChangedEventHandler;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void FrmLayerEinAus_Activated(object sender, EventArgs e)
        {
            // Rereads the layer states each time the form is activated, so changes made outside
            // the form show up in the checkboxes.
            foreach (TreeNode rootnode in treeView.Nodes)
            {
                this.SetNode(rootnode);
                foreach (TreeNode confNode in rootnode.Nodes)
                {
                    this.SetNode(confNode);
                }
            }
        }

        private void SetNode(TreeNode node)
        {
            // Only nodes whose Tag is a layer are updated. Category and configuration roots keep
            // their current check state.
            if (node.Tag is GipsLayerDO)
            {
                GipsLayerDO layer = node.Tag as GipsLayerDO;
                Layer.GetPropertiesFromLayer(projekt.Netz.AcadDatabase, layer);
                node.Checked = layer.OnOff;
            }
        }

        #region Sortierung
        /// <summary>
        /// Orders labels by ascending Nr. For example, Nr 2 against Nr 1 returns 1. If either Nr is
        /// null, the pair counts as equal.
        /// </summary>
        private class LabelSortComparer : IComparer<IGipsLabelConfiguration>
        {
            public int Compare(IGipsLabelConfiguration a, IGipsLabelConfiguration b)
            {
                if (a.Nr != null && b.Nr != null)
                {
                    if (b.Nr > a.Nr) return -1;
                    if (a.Nr == b.Nr) return 0;
                    return 1;
                }
                return 0;
            }
        }

        private class ListLayerSortComparer : IComparer<GipsLayerDO>
        {
            public int Compare(GipsLayerDO a, GipsLayerDO b)
            {
                // Uses String.Compare, which is culture-sensitive and sorts a null DisplayText
                // before any text.
                return String.Compare(a.DisplayText, b.DisplayText);
            }
        }
        #endregion
    }
}
