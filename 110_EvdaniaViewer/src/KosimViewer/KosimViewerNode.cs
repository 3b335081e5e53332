/*
 * Base class of the KOSIM diagram nodes in GoDiagram. The constructor copies type and name from
 * KosimNodeValues. It then runs the subclass Init to build the shapes, creates the ports the
 * subclass enables through the Has* properties, and places them by NodeOrient. Last, it removes
 * ports that were never placed. Ports are colored by whether the matching target id in the values
 * is positive. Connection attaches a link to the port whose id matches. Color changes, layout and
 * context menu requests are handled by the main shape or passed on to the NodeDaten wrapper.
 */
using Northwoods.Go;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections.Generic;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Viewer.KosimViewer
{
	public abstract class KosimViewerNode : GoNode, IViewerNode, IResetColor
	{
		/// <summary>
		/// Assigned in the constructor before Init, so Init and the port methods can read it.
		/// </summary>
		protected KosimNodeValues _values;

		#region members

		#region protected

		/// <summary>
		/// Must be set by Init: BoundingRect dereferences it, and the constructor uses it through
		/// SetPortPositions.
		/// </summary>
		protected GoObject _mainObjekt;
		
		protected GoText _goText;

		private ViewerPort _portZulauf;
		private ViewerPort _portAbfluss;
		private ViewerPort _portAbfluss2;
		private ViewerPort _portUeberlauf;
		private ViewerPort _portUeberlauf2;

		/// <summary>
		/// Returns -1 when no values are attached.
		/// </summary>
		public int Id
		{
			get
			{
				if (_values == null)
					return -1;
				else
					return _values.Id;
			}
		}

		#endregion protected
		#region virtual

		/// <summary>
		/// auch die Verbindungsports werden erstellt und gesetzt
		/// </summary>
		protected abstract void Init(PointF position);

		/// <summary>
		/// wahr, falls der Node einen Zulauf haben kann
		/// </summary>
		public virtual bool HasZulauf
		{
			get { return false; }
		}

		/// <summary>
		/// wahr, falls der Node einen Abfluss haben kann
		/// </summary>
		public virtual bool HasAbfluss
		{
			get { return false; }
		}

		/// <summary>
		/// All Has* properties default to false, so a subclass gets a port only by overriding the
		/// matching property.
		/// </summary>
		public virtual bool HasAbfluss2
		{
			get { return false; }
		}

		public virtual bool HasUeberlauf
		{
			get { return false; }
		}

		public virtual bool HasUeberlauf2
		{
			get { return false; }
		}

		#endregion
		#region public

		public ViewerPort Zulauf
		{
			get { return _portZulauf; }
		}

		public ViewerPort Abfluss
		{
			get { return _portAbfluss; }
		}

		public ViewerPort Abfluss2
		{
			get { return _portAbfluss2; }
		}

		public ViewerPort Ueberlauf
		{
			get { return _portUeberlauf; }
		}

		public ViewerPort Ueberlauf2
		{
			get { return _portUeberlauf2; }
		}
		#endregion

		#endregion members
		#region InitNode

		/// <param name="x">Location.X</param>
		/// <param name="y">Location.Y</param>
		protected PointF AsPointF(double x, double y)
		{
			return new PointF((float)x, (float)y);
		}

		#endregion InitNode
		#region constructor

		/// <summary>
		/// Init is abstract and called from this base constructor, so the subclass override runs
		/// before the subclass constructor body has set any of its own fields.
		/// </summary>
		public KosimViewerNode(KosimNodeValues values, IDiagramNode diagramNode)
		{
			Art = values.Art;
			Name = values.Bezeichnung;
			ElementtypNummer = (int)values.ElementtypNummer;
			this.NodeDaten = diagramNode;
			_values = values;
		
			Init(_values.Position);
			// Ports are created after Init because their placement needs the main object's bounds.
			// Removing unplaced ports must come last, after the positions have been set.
			CreatePorts();
			this.SetPortPositions();
			this.RemoveRedundantPorts();
		}

		#endregion constructor
		#region IViewerNode Member

		public string Art { get; set; }
		public string Name { get; set; }

		public IDiagramNode NodeDaten { get; set; }

		public int ElementtypNummer { get; set; }
		#endregion

		#region GoObject Member

		public override GoContextMenu GetContextMenu(GoView view)
		{
			return this.NodeDaten.GetContextMenu(view);
		}

		public override void LayoutChildren(GoObject childchanged)
		{
			if (this.NodeDaten == null)
			{
				base.LayoutChildren(childchanged);
				return;
			}
			// When a wrapper exists, it decides whether the default GoDiagram layout runs; without
			// one, the default layout always runs.
			if (this.NodeDaten.LayoutChilds(childchanged))
				base.LayoutChildren(childchanged);
		}

		/// <summary>
		/// setzt die Farbe des verschiebbaren Objektes (falls vorhanden!)
		/// </summary>
		/// <param name="color">Color</param>
		public virtual void SetColor(Color color)
		{
			// Only a GoShape main object can take a fill color; other kinds are left unchanged.
			GoShape shp = _mainObjekt as GoShape;
			if (shp != null)
				shp.BrushColor = color;
		}

		public virtual void ResetColor(Color color)
		{
			GoShape shp = _mainObjekt as GoShape;
			if (shp != null)
			{
				// Clearing the brush removes the fill; the given color is then used for the
				// outline only.
				shp.Brush = null;
				shp.PenColor = color;
			}
		}

		/// <summary>
		/// liefert die aktuelle Farbe des verschiebbaren Objektes (falls vorhanden!), ansonsten wird Black geliefert
		/// </summary>
		/// <returns>Color</returns>
		public virtual Color GetColor()
		{
			// A main object that is not a GoShape reports black.
			GoShape shp = _mainObjekt as GoShape;
			if (shp != null)
				return shp.BrushColor;
			else
				return Color.Black;
		}
		#endregion
		#region methods - protected

		protected GoObject getGoText(string text, PointF position)
		{
			return new GoText()
			{
				Text = text,
				Location = TextLocation(position),
				Selectable = false,
				Alignment = GoObject.MiddleTop,
				Editable = false,
				Wrapping = true,
				Multiline = true,
				FontSize = 9
			};
		}

		protected PointF TextLocation(PointF location)
		{
			// The text starts 5 units below the top edge of a standard-size box. For y = 100: 100
			// - 40/2 + 5 = 85.
			return new PointF(location.X, location.Y - _StdSize / 2 + 5);
		}


		/// <summary>
		/// setzt die Position des Nodes
		/// </summary>
		/// <param name="x">x-Position</param>
		/// <param name="y">y-Position</param>
		public virtual void SetLocation(double x, double y)
		{
			// The text and the main object are moved with the node so they stay aligned with it.
			this.Location = new PointF((float)x, (float)y);
			if (_goText != null)
				_goText.Location = this.TextLocation(this.Location);
			if (_mainObjekt != null)
				_mainObjekt.Location = this.Location;
		}

		/// <summary>
		/// liefert das umschreibende Rechteck des Objektes
		/// </summary>
		public RectangleF BoundingRect
		{
			get { return _mainObjekt.Bounds; }
		}
		#endregion methods - protected
		#region KE - Methoden


		/// <summary>
		/// Ports für Zu/Ab/Überlauf erstellen und dem Objekt hinzufügen
		/// </summary>
		protected void CreatePorts()
		{
			if (this.HasZulauf)
			{
				// The inflow port is created without a connected flag, so it stays light green.
				this._portZulauf = new ViewerPort(GoPortStyle.Ellipse);
				this.Add(_portZulauf);
			}
			if (this.HasAbfluss)
			{
				// The port shows as connected only when IdZiel > 0, so 0 or -1 leaves it green.
				// The other target ports below follow the same rule with their own ids.
				this._portAbfluss = new ViewerPort(GoPortStyle.Triangle, this._values.IdZiel > 0);
				this.Add(_portAbfluss);
			}
			if (this.HasAbfluss2)
			{
				this._portAbfluss2 = new ViewerPort(GoPortStyle.Triangle, this._values.IdZiel2 > 0);
				this.Add(_portAbfluss2);
			}
			if (this.HasUeberlauf)
			{
				this._portUeberlauf = new ViewerPort(GoPortStyle.Diamond, this._values.IdUeberlauf > 0);
				this.Add(_portUeberlauf);
			}
			if (this.HasUeberlauf2)
			{
				this._portUeberlauf2 = new ViewerPort(GoPortStyle.Diamond, this._values.IdUeberlauf2 > 0);
				this.Add(_portUeberlauf2);
			}

		}

		/// <summary>
		/// stellt die Positionen des Überlaufs ein
		/// </summary>
		protected void SetPortPositionUeberlaufStandard()
		{
			// A rectangle with the node's bounds serves as the reference for placing the spot.
			// Ueberlauf must exist here, so call this only when HasUeberlauf is true.
			var goRect = new GoRectangle();
			goRect.Bounds = this.BoundingRect;
			int i = 0;
			// Left and Right are taken relative to the flow from inflow to outflow. With
			// NodeOrient Top the flow runs upward, so Left maps to MiddleLeft. With Right the flow
			// runs rightward, so Left maps to MiddleTop.
			if (this._values.PortOrientUE1 == PositionKind.Left)
			{
				switch (this._values.NodeOrient)
				{
					case PositionKind.Top:
						i = GoObject.MiddleLeft;
						break;
					case PositionKind.Left:
						i = GoObject.MiddleBottom;
						break;
					case PositionKind.Right:
						i = GoObject.MiddleTop;
						break;
					case PositionKind.Bottom:
						i = GoObject.MiddleRight;
						break;
				}
			}
			else if (this._values.PortOrientUE1 == PositionKind.Right)
			{
				switch (this._values.NodeOrient)
				{
					case PositionKind.Top:
						i = GoObject.MiddleRight;
						break;
					case PositionKind.Left:
						i = GoObject.MiddleTop;
						break;
					case PositionKind.Right:
						i = GoObject.MiddleBottom;
						break;
					case PositionKind.Bottom:
						i = GoObject.MiddleLeft;
						break;
				}
			}
			this.Ueberlauf.SetSpotLocation(GoObject.Middle, goRect, i);
		}

		/// <summary>
		/// setzt die Positionen der Ports
		/// </summary>
		protected virtual void SetPortPositions()
		{
			var rect = new GoRectangle();
			rect.Bounds = this.BoundingRect;
			// Only the inflow and outflow ports are placed here, always on opposite sides, e.g.
			// Top puts the outflow on top and the inflow at the bottom. Any other orientation
			// places neither.
			switch (this._values.NodeOrient)
			{
				case PositionKind.Top:
					this.SetSpotLocation(this._portZulauf, GoObject.Middle, rect, GoObject.MiddleBottom);
					this.SetSpotLocation(this._portAbfluss, GoObject.Middle, rect, GoObject.MiddleTop);
					break;
				case PositionKind.Left:
					this.SetSpotLocation(this._portZulauf, GoObject.Middle, rect, GoObject.MiddleRight);
					this.SetSpotLocation(this._portAbfluss, GoObject.Middle, rect, GoObject.MiddleLeft);
					break;
				case PositionKind.Right:
					this.SetSpotLocation(this._portZulauf, GoObject.Middle, rect, GoObject.MiddleLeft);
					this.SetSpotLocation(this._portAbfluss, GoObject.Middle, rect, GoObject.MiddleRight);
					break;
				case PositionKind.Bottom:
					this.SetSpotLocation(this._portZulauf, GoObject.Middle, rect, GoObject.MiddleTop);
					this.SetSpotLocation(this._portAbfluss, GoObject.Middle, rect, GoObject.MiddleBottom);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// entfernt überflüssige Ports
		/// </summary>
		protected virtual void RemoveRedundantPorts()
		{
			// A port whose Location is still exactly (0,0) counts as unplaced and is taken out of
			// the node. This includes a port actually placed at the origin.
			var lowerLeft = new PointF(0, 0);
			if (_portAbfluss != null && _portAbfluss.Location == lowerLeft)
				this.Remove(_portAbfluss);
			if (_portAbfluss2 != null && _portAbfluss2.Location == lowerLeft)
				this.Remove(_portAbfluss2);
			if (_portUeberlauf != null && _portUeberlauf.Location == lowerLeft)
				this.Remove(_portUeberlauf);
			if (_portUeberlauf2 != null && _portUeberlauf2.Location == lowerLeft)
				this.Remove(_portUeberlauf2);
			if (_portZulauf != null && _portZulauf.Location == lowerLeft)
				this.Remove(_portZulauf);
		}


		protected void SetSpotLocation(ViewerPort port, int spot, GoRectangle rect, int otherspot)
		{
			if (port != null)
				port.SetSpotLocation(spot, rect, otherspot);
		}

		/// <summary>
		/// Returns a square of _StdSize centered on the main object, e.g. center (100,100) gives
		/// bounds 80..120 on both axes. The center is assigned last, so the resize does not move
		/// it.
		/// </summary>
		protected GoRectangle InnerSmallerSquare()
		{
			//eine in StandardGroesse zum Ring zentrierten Reck (Dreieck,Kreisecken) liefern 
			//das dann gedreht werden kann
			PointF ptCenter = _mainObjekt.Center;

			GoRectangle myRectangle =  new GoRectangle()
			{
				Bounds = _mainObjekt.Bounds,
				Width = _StdSize,
				Height = _StdSize,
				Center = ptCenter,
			};

			return myRectangle;
		}

		/// <summary>
		/// legt die Verbindung fest
		/// </summary>
		/// <param name="link">Link</param>
		public bool Connection(DiagramLinkKosim link)
		{
			// The first matching id wins, in the order outflow, overflow, second outflow, second
			// overflow. If none matches, FromPort is left as it was, and the result is true only
			// if the link already had a port.
			if (HasAbfluss && link.Id == _values.IdZiel)
				link.FromPort = Abfluss;
			else if (HasUeberlauf && link.Id == _values.IdUeberlauf)
				link.FromPort = Ueberlauf;
			else if (HasAbfluss2 && link.Id == _values.IdZiel2)
				link.FromPort = Abfluss2;
			else if (HasUeberlauf2 && link.Id == _values.IdUeberlauf2)
				link.FromPort = Ueberlauf2;
			return (link.FromPort != null);
		}

		#region Rotate
		/// <summary>
		/// Dreieck drehen
		/// </summary>
		public GoTriangle Rotate(GoTriangle myTriangle)
		{
			// The passed triangle is changed in place and returned; no copy is made.
			var rotiert = myTriangle;
			var ptPoint1 = myTriangle.A;
			var ptPoint2 = myTriangle.B;
			var ptPoint3 = myTriangle.C;

			// Midway between the heights of C and B, e.g. B.Y = 40 and C.Y = 0 give 20.
			float vertikalFixe = ptPoint3.Y + (ptPoint2.Y - ptPoint3.Y) / 2; //Höhe über Unterkante dazwischen

			// Bottom and any other orientation leave the triangle unchanged.
			switch (this._values.NodeOrient)
			{
				case PositionKind.Left:
					rotiert.A = new PointF(ptPoint1.X, vertikalFixe);
					rotiert.B = ptPoint2;
					rotiert.C = new PointF(ptPoint2.X, ptPoint3.Y);
					break;
				case PositionKind.Right:
					rotiert.A = new PointF(ptPoint2.X, vertikalFixe);
					rotiert.B = ptPoint1;
					rotiert.C = new PointF(ptPoint1.X, ptPoint3.Y);
					break;
				case PositionKind.Top:
					rotiert.A = new PointF(ptPoint3.X, ptPoint1.Y);
					rotiert.B = new PointF(ptPoint1.X, ptPoint3.Y);
					rotiert.C = new PointF(ptPoint2.X, ptPoint3.Y);
					break;
				default:
					break;
			}
			return rotiert;
		}

		/// <summary>
		/// Kopie der Zeichnung drehen
		/// </summary>
		public GoDrawing Rotate(GoDrawing goObj)
		{
			// Unlike the triangle overload, this rotates a copy, so the original drawing is
			// untouched. Bottom is not rotated.
			var rotated = goObj.Copy() as GoDrawing;
			switch (this._values.NodeOrient)
			{
				case PositionKind.Left:
					rotated.Rotate(rotated.Center, 90);
					break;
				case PositionKind.Right:
					rotated.Rotate(rotated.Center, 270);
					break;
				case PositionKind.Top:
					rotated.Rotate(rotated.Center, 180);
					break;
				default:
					break;
			}
			return rotated;
		} 
		#endregion Rotate

		/// <summary>
		/// A static shared by all nodes, used by TextLocation and InnerSmallerSquare.
		/// </summary>
		protected static int _StdSize = 40;

		protected static float faktor_plus = 1.8F;

		protected static float faktor_minus = 0.9F;

		/// <summary>
		/// Does nothing by default; subclasses may override it.
		/// </summary>
		public virtual void SetRueckstau()
		{
		}

		/// <summary>
		/// This parameterless overload passes the reset to the wrapper, while ResetColor(Color)
		/// changes only the main shape.
		/// </summary>
		public void ResetColor()
		{
			NodeDaten.ResetColor();
		}
		#endregion KE
	}
}
