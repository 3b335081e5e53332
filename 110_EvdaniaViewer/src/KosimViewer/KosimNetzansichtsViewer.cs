/*
 * Declares the contracts between the diagram objects drawn in the Go view and the plain viewer
 * nodes behind them. An IDiagramNode owns a GoNode and exposes its IViewerNode through
 * AViewerNode, while IViewerNode points back through NodeDaten, so each side can reach the other.
 * Colouring, tooltip and menu behaviour come in through IEvdaniaNetzElementEinfaerbbar and
 * IEvdaniaNetzElement, both inherited by IDiagramNode.
 */
using System;
using Evdania.IO.Logger;
using Evdania.Gui.Controls;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections.Generic;
using Evdania.Viewer.Core;
using Evdania.Viewer.ManagerInterface;
using Northwoods.Go;
using System.Drawing.Drawing2D;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.KosimViewer
{
	/// <summary>
	/// Taskelement des NetzansichtsViewers
	/// </summary>
	public interface IDiagramNode : IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement, IResetColor
	{
		void ResetMenueHandler(List<System.Xml.XmlNode> diagramme, List<Evdania.Basestructures.MenuInfoNode> infos);
		void ResetTooptip();
		void SetLocation(double x, double y);
		bool LayoutChilds(GoObject childchanged);

		/// <summary>
		/// The Kosim generator checks Node for null before adding it to the view document.
		/// </summary>
		GoNode Node { get; }
		IViewerNode AViewerNode { get; }

		GoContextMenu GetContextMenu(GoView view);
	}

	/// <summary>
	/// Interface für sichtbare Diagrammelemente
	/// </summary>
	public interface IDiagramVisibleElement
	{
		string Name { get; }

		bool Visible { get; set; }
	}

	/// <summary>
	/// Interface für Netzelemente der Netzansicht
	/// </summary>
	public interface IEvdaniaNetzElement
	{
		string StandardTooltipText { get; }

		string GetNetzElementToolTip(GoView view);

		void SetNetzElementToolTip(string tooltipText);

		string Art { get; }

		string Name { get; }

		DiagramMenuHandler MenueHandler { get; }
	}

	/// <summary>
	/// Interface für Diagrammelemete, die Einfaerben können
	/// </summary>
	public interface IEvdaniaNetzElementEinfaerbbar : IEvdaniaNetzElement, IResetColor
	{
		void SetColor(System.Drawing.Color farbe);
		void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht);
		void SwitchOn_Einfaerbung();
		void SwitchOff_DisplayStateHighDocScale();
		void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht);
		void HandleHighlightningInNetzansicht(bool doHighlightForThisObj);
	}

	/// <summary>
	/// Delegate für Mausereignisse an View-Tools.
	/// </summary>
	public delegate void ViewToolEvent(IGoTool sender, EventArgs e);

	/// <summary>
	/// Data side of a network node: name, type, element number, location, tooltip and colour, with
	/// NodeDaten leading back to the drawn IDiagramNode.
	/// </summary>
	public interface IViewerNode
	{
		string Name { get; set; }

		string Art { get; set; }

		int ElementtypNummer { get; set; }

		IDiagramNode NodeDaten { get; set; }

		/// <summary>
		/// Uses float coordinates, while SetLocation takes doubles.
		/// </summary>
		System.Drawing.PointF Location { get; set; }

		string ToolTipText { get; set; }

		void SetColor(System.Drawing.Color color);

		void ResetColor(System.Drawing.Color color);

		System.Drawing.Color GetColor();

		void SetLocation(double x, double y);
	}
}
