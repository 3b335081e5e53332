using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Gips.Interface;

namespace Evdania.Gips
{
	/// <summary>Ableitungsklasse für die GIPS-Objekte</summary>
	public abstract class MapElement
	{
		/// <summary>Container für Objektdaten</summary>
		public object Data = null;
		/// <summary>Konfigurationsobjekt für GIPS-Objekt</summary>
		private IGipsObjectConfiguration konfiguration;
		/// <summary>Gips-Nummer des Objektes</summary>
		protected short gipsNo = 0;
		/// <summary>Name des Objektes</summary>
		protected string name = null;
		/// <summary>GIPS-ID des Objektes</summary>
		protected int id = 0;
		/// <summary>Zugriff auf GIPS-Objektdaten</summary>
		public MapObjectConfig_GetObjects GetObjects
		{
			get;
			set;
		}

		/// <summary>AutoCAD-Zeichnung</summary>
		public Drawing Zeichnung
		{
			set;
			get;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="zeichnung">Drawing</param>
		/// <param name="gipsNo">Gips-Nr.</param>
		/// <param name="name">Name</param>
		/// <param name="iD">GIPS-ID</param>
		public MapElement(Drawing zeichnung, short gipsNo, String name, int iD)
		{
			// GipsNo and Name go through their properties, while the id is written to the field
			// directly; both routes store the same values.
			this.Zeichnung = zeichnung;
			this.GipsNo = gipsNo;
			this.Name = name;
			this.id = iD;
		}

		/// <summary>
		/// Only the drawing is set here; number, name and id keep their defaults 0, null and 0
		/// until assigned.
		/// </summary>
		public MapElement(Drawing zeichnung)
		{
			this.Zeichnung = zeichnung;
		}

		~MapElement()
		{
		}

		/// <summary>
		/// This base implementation holds nothing to release; subclasses that own drawing entities
		/// override it.
		/// </summary>
		public virtual void Dispose()
		{
		}

		/// <summary>GIPS-Konfigurationsobjekt zum Typ des Elementes</summary>
		public IGipsObjectConfiguration Konfiguration
		{
			set { konfiguration = value; }
			get { return konfiguration; }
		}

		/// <summary>Gips-Nummer des Bezugspunkteobjektes</summary>
		public short GipsNo
		{
			set { gipsNo = value; }
			get { return gipsNo; }
		}

		/// <summary>Name des Bezugspunkteobjektes</summary>
		public String Name
		{
			set { name = value; }
			get { return name; }
		}

		/// <summary>Gips-ID des Bezugspunkteobjektes</summary>
		public int Id
		{
			set { id = value; }
			get { return id; }
		}

		public virtual void Create()
		{
		}

		/// <summary>Aktualisiert den Status des MapElement-Objektes
		/// </summary>
		/// <returns>Ja/Nein</returns>
		public virtual bool Update()
		{
			// The base versions of Update, Erase, SetColor and ResetColor always report success,
			// so callers cannot tell them apart from a real change.
			return true;
		}

		/// <summary>Prüft, ob sich die Position des MapObjektes geändert hat.
		/// </summary>
		/// <returns>Ja/Nein</returns>
		public virtual bool HasMoved()
		{
			// The base element never counts as moved; only overriding classes can report a change
			// of position.
			return false;
		}

		/// <summary>Löscht das Polygonobjekt des MapElement-Objektes</summary>
		/// <returns>Ja/Nein</returns>
		public virtual bool Erase()
		{
			return true;
		}

		/// <summary>Setzt die Farbe des Gips-Objektes auf die als Parameter
		/// übergebene Farbe
		/// </summary>
		/// <param name="color">Zielfarbe</param>
		/// <returns>Ja/Nein</returns>
		public virtual bool SetColor(Color color)
		{
			return true;
		}

		/// <summary>Setzt die Farbe des GIPS-Objektes auf die Farbe im Gips-Layer
		/// zurück
		/// </summary>
		/// <returns>Ja/Nein</returns>
		public virtual bool ResetColor()
		{
			return true;
		}
	}
}
