/*
 * Fills a TreeView with fixed label hierarchies that have no parts or database behind them.
 * SaveToDb always reports no change. SetEinfach builds one "alle" root with ten children, and
 * SetKnotenKante builds six category roots with their parts. SetKonfiguration builds three groups
 * of element types, each type holding named objects with part leaves. SetStandard gives the same
 * tree as SetKnotenKante. Each Set method clears the tree first. No AfterCheck handler is
 * attached, so checking a node never cascades to its children or parent.
 */
using System.Windows.Forms;

namespace Evdania.Gips {
	public class EinfaerbenPartsTreeManagerFake : IGipsEinfaerbenPartsTreeManager {
		private TreeView _treeParts;

		public EinfaerbenPartsTreeManagerFake( TreeView tree ) {
			_treeParts = tree;
		}

		public void SaveToDb( out bool hasChanged ) {
			// Nothing is stored, so the caller is always told there was no change.
			hasChanged = false;
		}

		public void SetEinfach() {
			_treeParts.Nodes.Clear();

			// The root is checked only after it is added, and all ten children below start
			// checked.
			TreeNode tn = new TreeNode( "alle" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;

			// The labels carry the owning object type in brackets because they all share one root.
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Zeiger Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );
			AddNode( tn, "Beschriftung2", true );
			AddNode( tn, "Infobox (Haltung)", true );
			AddNode( tn, "Gefällepfeil (Haltung)", true );
			AddNode( tn, "Fließrichtungspfeil (Haltung)", true );
			AddNode( tn, "Profil (Haltung)", true );
			AddNode( tn, "Verbindungslinie (Fläche)", true );
			_treeParts.ExpandAll();
		}

		public void SetKnotenKante() {
			_treeParts.Nodes.Clear();

			TreeNode tn = new TreeNode( "Haltung" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );
			AddNode( tn, "Beschriftung2", true );
			AddNode( tn, "Infobox", true );
			AddNode( tn, "Gefällepfeil", true );
			AddNode( tn, "Fließrichtungspfeil", true );
			AddNode( tn, "Profil", true );


			// The same variable is reused for each category root. Each root is added and checked
			// before its children.
			tn = new TreeNode( "Schacht" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Zeiger Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );
			AddNode( tn, "Beschriftung2", true );


			tn = new TreeNode( "andere Transportelemente" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );

			tn = new TreeNode( "andere Schachtelemente" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Zeiger Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );
			AddNode( tn, "Beschriftung2", true );


			tn = new TreeNode( "Flächen" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Verbindungslinie", true );

			tn = new TreeNode( "Sonstige" );
			_treeParts.Nodes.Add( tn );
			tn.Checked = true;
			AddNode( tn, "Hauptobjekt", true );
			AddNode( tn, "Beschriftung Name", true );
			AddNode( tn, "Beschriftung1", true );
		}

		/// <summary>
		/// A null parent adds the node at the top level. The node is returned so callers can hang
		/// further nodes under it.
		/// </summary>
		private TreeNode AddNode( TreeNode nodeMain, string objekt, bool check ) {
			TreeNode node = new TreeNode( objekt );
			node.Checked = check;
			if( nodeMain == null )
				_treeParts.Nodes.Add( node );
			else
				nodeMain.Nodes.Add( node );
			return node;
		}
		/// <summary>
		/// Builds three levels: group, element type, then named object with part leaves. The group
		/// and object nodes are left unchecked, while type nodes and leaves are checked.
		/// </summary>
		public void SetKonfiguration() {
			_treeParts.Nodes.Clear();
			AddSchachtelemente();
			AddTransportelemente();
			AddSonstige();
		}

		private void AddSchachtelemente() {
			TreeNode tn = new TreeNode( "Schachtelemente" );
			_treeParts.Nodes.Add( tn );

			TreeNode tni = AddNode( tn, "Schacht", true );
			// Point objects get five leaves, including the name-label pointer.
			AddPointNode( tni, "Schacht" );

			tni = AddNode( tn, "Speicherschacht", true );
			AddPointNode( tni, "Speicherschacht" );

			tni = AddNode( tn, "Auslassschacht", true );
			AddPointNode( tni, "Auslassschacht" );
		}

		private void AddTransportelemente() {
			TreeNode tn = new TreeNode( "Transportelemente" );
			_treeParts.Nodes.Add( tn );


			TreeNode tni = AddNode( tn, "Haltung", true );
			// Haltung has three named variants, each with eight leaves including Infobox, arrows
			// and profile.
			AddHaltungNode( tni, "Std. Haltung MW" );
			AddHaltungNode( tni, "Std. Haltung RW" );
			AddHaltungNode( tni, "Std. Haltung SW" );

			tni = AddNode( tn, "Pumpe", true );
			// Line elements get three leaves: main object, name label and Beschriftung1.
			AddLineNode( tni, "Std. Pumpe" );

			tni = AddNode( tn, "Wehr", true );
			AddLineNode( tni, "Std. Wehr" );

			tni = AddNode( tn, "Grund-/Seitenauslass", true );
			AddLineNode( tni, "Std. Grundseitenauslass" );

			tni = AddNode( tn, "Schieber", true );
			AddLineNode( tni, "Std. Schieber" );

			tni = AddNode( tn, "Drossel", true );
			AddLineNode( tni, "Std. Drossel" );


			tni = AddNode( tn, "Q-Regler", true );
			AddLineNode( tni, "Std. Q-Regler" );

			tni = AddNode( tn, "H-Regler", true );
			AddLineNode( tni, "Std. H-Regler" );
		}

		private void AddSonstige() {
			TreeNode tn = new TreeNode( "Sonstige" );
			_treeParts.Nodes.Add( tn );

			// Fläche goes straight under Sonstige, with no element-type node between.
			AddFlaecheNode( tn, "Fläche" );

			TreeNode tni = AddNode( tn, "Regenschreiber", true );
			AddSonstigePointNode( tni, "Std. Regenschreiber" );

			tni = AddNode( tn, "Anschlusspunkt", true );
			AddSonstigePointNode( tni, "Std. Anschlusspunkt" );

			tni = AddNode( tn, "Bauwerk", true );
			AddSonstigePointNode( tni, "Std. Bauwerk" );

			tni = AddNode( tn, "Leitung", true );
			AddSonstigeNode( tni, "Std. Leitung" );

		}

		/// <summary>
		/// Needs a non-null parent; unlike the line, other and area helpers, it has no top-level
		/// fallback.
		/// </summary>
		private void AddPointNode( TreeNode nodeMain, string objekt ) {
			TreeNode hn = nodeMain.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Zeiger Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Beschriftung1" ).Checked = true;
			hn.Nodes.Add( "Beschriftung2" ).Checked = true;
		}
		private void AddHaltungNode( TreeNode nodeMain, string objekt ) {
			TreeNode hn = nodeMain.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Beschriftung1" ).Checked = true;
			hn.Nodes.Add( "Beschriftung2" ).Checked = true;
			hn.Nodes.Add( "Infobox" ).Checked = true;
			hn.Nodes.Add( "Gefällepfeil" ).Checked = true;
			hn.Nodes.Add( "Fliessrichtungspfeil" ).Checked = true;
			hn.Nodes.Add( "Profil" ).Checked = true;
		}
		private void AddLineNode( TreeNode nodeMain, string objekt ) {
			// A null parent puts the object node at the top level.
			TreeNode hn = nodeMain != null ? nodeMain.Nodes.Add( objekt ) : _treeParts.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Beschriftung1" ).Checked = true;
		}
		private void AddSonstigeNode( TreeNode nodeMain, string objekt ) {
			TreeNode hn = nodeMain != null ? nodeMain.Nodes.Add( objekt ) : _treeParts.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Beschriftung1" ).Checked = true;
		}
		/// <summary>
		/// Like AddPointNode but without Beschriftung2, giving four leaves.
		/// </summary>
		private void AddSonstigePointNode( TreeNode nodeMain, string objekt ) {
			TreeNode hn = nodeMain.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Zeiger Beschriftung Name" ).Checked = true;
			hn.Nodes.Add( "Beschriftung1" ).Checked = true;
		}
		/// <summary>
		/// Areas get two leaves: main object and connecting line.
		/// </summary>
		private void AddFlaecheNode( TreeNode nodeMain, string objekt ) {
			TreeNode hn = nodeMain != null ? nodeMain.Nodes.Add( objekt ) : _treeParts.Nodes.Add( objekt );
			hn.Nodes.Add( "Hautobjekt" ).Checked = true;
			hn.Nodes.Add( "Verbindungslinie" ).Checked = true;
		}

		/// <summary>
		/// Delegates, so the standard layout always equals the node/edge layout.
		/// </summary>
		public void SetStandard() {
			SetKnotenKante();
		}
	}
}
