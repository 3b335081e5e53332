/*
 * Builds a WinForms tree of coloring parts and keeps it in step with the parts' Einfaerben flags.
 * SetKnotenKante clears the tree and adds six fixed category roots, each tagged with a
 * Gips7Classes or EGipsBeschriftungObject value. It then adds one node per GipsColoringPart under
 * the root whose tag matches that part. The AfterCheck handler copies checkbox changes into the
 * parts. A user check on a category cascades to its children, and each child's change updates its
 * parent. SaveToDb hands persistence to the ColoringParts instance.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Gips.Properties;

namespace Evdania.Gips {
	public class EinfaerbenPartsTreeManager : IGipsEinfaerbenPartsTreeManager {
		private TreeView _treeParts;
		private ColoringParts _partsKategorie;
		private ExtranSystem _extranSystem;

		public EinfaerbenPartsTreeManager( ExtranSystem extranSystem, TreeView tree, ColoringParts parts ) {
			_extranSystem = extranSystem;
			_treeParts = tree;
			_treeParts.AfterCheck += _treeParts_AfterCheck;
			// Supplied parts are kept only in Konfiguration mode with a Parts list; otherwise
			// SetKnotenKante creates its own.
			if( parts != null && parts.Parts != null && parts.Einstellung == EGipsColoringPartsEinstellung.Konfiguration )
				_partsKategorie = parts;
		}

		void _treeParts_AfterCheck( object sender, TreeViewEventArgs e ) {
			TreeNode nodeParent = e.Node;
			if( nodeParent.Tag == null )
				return;

			if( nodeParent.Tag is EGipsBeschriftungObject || nodeParent.Tag is Gips7Classes ) {
				// Cascades only for user actions. Setting the children's Checked below raises
				// AfterCheck with TreeViewAction.Unknown, so those child events do not cascade
				// again.
				if( e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse ) {
					foreach( object o in nodeParent.Nodes ) {
						( (TreeNode)o ).Checked = nodeParent.Checked;
					}
				}
			}
			else if( nodeParent.Tag is GipsColoringPart ) {
				( (GipsColoringPart)nodeParent.Tag ).Einfaerben = nodeParent.Checked;
			}
			// Example: three checked parts under one root, and the user unchecks one, so the root
			// is unchecked. If that part is checked again, all three are checked and the root is
			// rechecked. Setting the root here is programmatic, so its children are not touched.
			if( nodeParent.Parent != null ) {
				if( nodeParent.Parent.Checked != nodeParent.Checked ) {
					if( !nodeParent.Checked ) {
						nodeParent.Parent.Checked = false;
						return;
					}
					bool hasAllNodes = true;
					foreach( TreeNode child in nodeParent.Parent.Nodes ) {
						if( !child.Checked )
							hasAllNodes = false;
					}
					if( hasAllNodes )
						nodeParent.Parent.Checked = true;
				}
			}
		}

		public void SaveToDb( out bool hasChanged ) {
			_partsKategorie.SaveToDb( out hasChanged );
		}

		public void AddNode( TreeNode? node, GipsColoringPart part, ColoringParts parts ) {
			// Without the part's own DisplayString, the label is looked up by ColoringPart in the
			// collection's DisplayStrings.
			TreeNode tn = new TreeNode( part.DisplayString ?? parts.DisplayStrings[ part.ColoringPart ] );
			if( node == null ) {
				// BeschriftungObject takes priority over Gips7Classes. If no root matches, the
				// node goes to the top level.
				if( part.BeschriftungObject != EGipsBeschriftungObject.NichtVorhanden )
					node = FindNode( part.BeschriftungObject );
				else if( part.Gips7Classes.HasValue )
					node = FindNode( part.Gips7Classes.Value );
			}
			if( node != null )
				node.Nodes.Add( tn );
			else
				_treeParts.Nodes.Add( tn );
			// Tag is assigned after Checked. If AfterCheck fires here, the handler sees a null Tag
			// and returns without touching the part.
			tn.Checked = part.Einfaerben;
			tn.Tag = part;

		}

		/// <summary>
		/// Searches top-level nodes only and returns null when none matches. The nullable casts
		/// make a tag of another type compare as null, so it cannot match.
		/// </summary>
		TreeNode FindNode( object tag ) {
			TreeNode result = null;
			foreach( TreeNode node in _treeParts.Nodes ) {
				if( tag is Gips7Classes ) {
					if( node.Tag as Gips7Classes? != tag as Gips7Classes? )
						continue;
					return node;
				}
				if( tag is EGipsBeschriftungObject ) {
					if( node.Tag as EGipsBeschriftungObject? != tag as EGipsBeschriftungObject? )
						continue;
					return node;
				}
			}
			return result;
		}

		public void SetKnotenKante() {
			// Clearing first lets repeated calls rebuild rather than duplicate the tree.
			_treeParts.Nodes.Clear();


			if( _partsKategorie == null )
				_partsKategorie = new ColoringParts( _extranSystem, EGipsColoringPartsEinstellung.Konfiguration );
			// Roots are tagged after being checked, so the handler ignores their initial check.
			AddNode( null, Resources.EinfaerbenParts_Haltung, true ).Tag = Gips7Classes.cHaltung;
			AddNode( null, Resources.EinfaerbenParts_Schacht, true ).Tag = Gips7Classes.cSchacht;
			AddNode( null, Resources.EinfaerbenParts_AndereTransportelemente, true ).Tag = EGipsBeschriftungObject.Hauptobjekt;
			AddNode( null, Resources.EinfaerbenParts_AndereSchachtelemente, true ).Tag = EGipsBeschriftungObject.Anschlusspunkt;
			AddNode( null, Resources.EinfaerbenParts_Flaeche, true ).Tag = EGipsBeschriftungObject.AnschlussEinzelflaeche;
			AddNode( null, Resources.EinfaerbenParts_Sonstige, true ).Tag = EGipsBeschriftungObject.nichtNetz;

			_partsKategorie.Parts.ForEach( ent => {
				AddNode( null, ent, _partsKategorie );
			} );

			_treeParts.ExpandAll();
		}

		private TreeNode AddNode( TreeNode nodeMain, string nameNode, bool check ) {
			TreeNode node = new TreeNode( nameNode );
			node.Checked = check;
			if( nodeMain == null )
				_treeParts.Nodes.Add( node );
			else
				nodeMain.Nodes.Add( node );
			return node;
		}
	}
}
