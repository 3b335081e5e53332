/*
 * Wraps a KOSIM node in the generic diagram node and builds the drawable node that belongs to it.
 * The constructor stores the position from the node values. It then looks up the concrete node
 * class for the element type number in the static table. Finally it creates that class by
 * reflection, passing the values and this wrapper, so every listed class needs a matching
 * two-argument constructor.
 */
using System;
using Northwoods.Go;
using System.Drawing;

namespace Evdania.Viewer.KosimViewer
{
	class DiagramNodeKosim<T> : DiagramNode<T> where T : GoNode, IViewerNode
	{
		#region Konstruktor
		public DiagramNodeKosim(NetzansichtView view, int elementtypNumber, string art, string name, KosimNodeValues kosimValues)
			: base(view, elementtypNumber, art, name)
		{
			// The origin is copied from the values before the node is built, so it is set even if
			// creating the node throws.
			originX = kosimValues.Position.X;
			originY = kosimValues.Position.Y;

			object[] param = new object[] {
				kosimValues,
				this };
			// Activator.CreateInstance picks a constructor matching (KosimNodeValues, this
			// wrapper) in that order and throws MissingMethodException if none exists. The cast
			// throws InvalidCastException if the created class is not a T.
			this.Node = (T)Activator.CreateInstance(elementTypes[elementtypNumber], param);
		}

		/// <summary>
		/// The color from the settings is ignored and black is always used for KOSIM nodes.
		/// </summary>
		protected override Color GetFarbeAusEinstellungen()
		{
			return Color.Black;
		}


		#endregion Konstruktor
		#region static member

		/// <summary>
		/// Zuordnung zu einem Elementtyp
		/// </summary>
		public static Elementtypes elementTypes = new Elementtypes()
			{
				{ (int)KosimViewerNode_ElementtypNummer.Gebiet,					   typeof(KosimNodeGebiet) },
				{ (int)KosimViewerNode_ElementtypNummer.AussenGebiet,			   typeof(KosimNodeAussengebiet) },
				{ (int)KosimViewerNode_ElementtypNummer.Flaeche,				   typeof(KosimNodeFlaeche) },
				{ (int)KosimViewerNode_ElementtypNummer.Einzeleinleiter,		   typeof(KosimNodeEinzeleinleiter) },
				{ (int)KosimViewerNode_ElementtypNummer.Schacht,				   typeof(KosimNodeSchacht) },
				{ (int)KosimViewerNode_ElementtypNummer.Knoten,					   typeof(KosimNodeKnoten) },
				{ (int)KosimViewerNode_ElementtypNummer.Verzweigung,			   typeof(KosimNodeVerzweigung) },
				{ (int)KosimViewerNode_ElementtypNummer.Mulde,					   typeof(KosimNodeMulde) },
				{ (int)KosimViewerNode_ElementtypNummer.Rigole,					   typeof(KosimNodeRigole) },
				{ (int)KosimViewerNode_ElementtypNummer.Regenwassernutzung,					   typeof(KosimNode_RWN) },
				{ (int)KosimViewerNode_ElementtypNummer.Regenrueckhaltebecken,					   typeof(KosimNode_RRB) },
				{ (int)KosimViewerNode_ElementtypNummer.Regenwasserbehandlung,					   typeof(KosimNode_RWB) },
				{ (int)KosimViewerNode_ElementtypNummer.Regenklaerbecken,					   typeof(KosimNode_RKB) },
				{ (int)KosimViewerNode_ElementtypNummer.Klaeranlage,			   typeof(KosimNode_Klaeranlage) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBH,					   typeof(KosimNode_DBH) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBN,					   typeof(KosimNode_DBN) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_SKUE,					   typeof(KosimNode_SKUE) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_SKOE,					   typeof(KosimNode_SKOE) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_RUE,					   typeof(KosimNode_RUE) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_FBN,					   typeof(KosimNode_FBN) },
				{ (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_FBH,					   typeof(KosimNode_FBH) }
			};

		#endregion static member
	}
}
