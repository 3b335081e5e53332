/*
 * Converts a pipe object to and from XML and builds or adjusts its geometry, writes log entries
 * shared through a static holder, and converts polygons to and from XML. On read, `CLeitungType`
 * lets the base class read the common part first, then fills the pipe fields from the first
 * `Leitung` element below the node. On write, it first rebuilds its geometry from the object's
 * coordinates, then writes the base's leading part, a `Leitung` element and the base's trailing
 * part, and logs the outcome. `CGlobal` keeps one `CLogFile`, which `StartLog` must create before
 * any export logs through `CGlobal.LogFile`. `CLogFile` counts entries by level and appends a
 * summary of those counts when `CloseLog` runs.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Windows.Forms;

namespace Evdania.ISYLtg {
    #region LeitungType

/// <summary>
/// Wraps an `IsyLeitungDO` and adds the pipe-specific XML elements, connection data and geometry
/// handling on top of the common edge type.
/// </summary>
public class CLeitungType : CStammKanteType, IReadWriteIsyXml
{
	/// <summary>
	/// Rebuilt on each read that finds an `Anschlussdaten` child and on each write where
	/// `AnschlObjekt` is set; it always wraps the same data object as this instance.
	/// </summary>
	private CStammAnschlussType anschlussdaten;

	#region Properties

	/// <summary>
	/// Hides the base property with a typed view of the base field `innerObject`; the getter's cast
	/// throws if that field holds an object of another type.
	/// </summary>
	new private IsyLeitungDO InnerObject
	{
		get => (IsyLeitungDO)innerObject;
		set => innerObject = value;
	}
	#endregion

	#region Constructors

	/// <summary>
	/// Overwrites whatever `Typ` the passed object had with 1.
	/// </summary>
	public CLeitungType(IsyLeitungDO leitung) : base(leitung)
	{
		InnerObject.Typ = 1;
	}

	#endregion

	#region Public Methods

        /// <summary>
        /// Returns false at once when the base read fails, leaving the pipe fields untouched, and
        /// returns false when no `Leitung` element exists. After a successful base read, only the
        /// connection-data read can change the result.
        /// </summary>
        public override bool ReadIsyXml(XmlNode node)
	{
		bool bOk = false;
		bool bObligatorisch = true;

		bOk = base.ReadIsyXml(node);
		if (!bOk)
			return false;

		// The descendant axis finds the first `Leitung` element at any depth below the node, not
		// only a direct child.
		XmlNode nLeitung = node.SelectSingleNode("descendant::Leitung");

		if (nLeitung != null)
		{
			// LeitungsFunktion
			InnerObject.LeitungsFunktion = getChildNodeValue(nLeitung, "LeitungsFunktion", InnerObject.LeitungsFunktion, ref bObligatorisch);
			// Innenschutz
			InnerObject.Innenschutz = getChildNodeValue(nLeitung, "Innenschutz", InnerObject.Innenschutz, ref bObligatorisch);
			// Auskleidung
			InnerObject.Auskleidung = getChildNodeValue(nLeitung, "Auskleidung", InnerObject.Auskleidung, ref bObligatorisch);
			// MaterialAuskleidung
			InnerObject.MaterialAuskleidung = getChildNodeValue(nLeitung, "MaterialAuskleidung", InnerObject.MaterialAuskleidung, ref bObligatorisch);
			// Nenndruck
			InnerObject.Nenndruck = getChildNodeValue(nLeitung, "Nenndruck", InnerObject.Nenndruck, ref bObligatorisch);
			// Druckverfahren
			InnerObject.Druckverfahren = getChildNodeValue(nLeitung, "Druckverfahren", InnerObject.Druckverfahren, ref bObligatorisch);
			// Only a direct child named `Anschlussdaten` is used here.
			XmlNode nAnschluss = nLeitung.SelectSingleNode("child::Anschlussdaten");
			if (nAnschluss != null)
			{
				// The helper shares this pipe's data object, so the connection values it reads
				// land directly on the pipe.
				anschlussdaten = new CStammAnschlussType(InnerObject);
				bOk = anschlussdaten.ReadIsyXml(nAnschluss);
			}

            InnerObject.Rueckstausicherung = getChildNodeValue(nLeitung, "Rueckstausicherung", InnerObject.Rueckstausicherung, ref bObligatorisch);

        }
        else
		{
            bOk = false;
        }
		return bOk;
	}

	/// <summary>
	/// Each later step is written as `call &amp;&amp; bOk`, so every element is still written after
	/// an earlier failure, and any single failure makes the result false.
	/// </summary>
	public override bool WriteIsyXml(XmlWriter writer)
	{
		bool bOk = true;

		// Replaces `Geometriedaten` from the object's coordinates before anything is written, so
		// earlier changes to `Geometriedaten` do not reach the output when coordinates exist.
		SetGeometrieStandard();
		bOk = WriteIsyXml1(writer);   // Stammschema Node

		writer.WriteStartElement("Leitung");
		bOk = WriteLeitungsfunktion(writer, "LeitungsFunktion", InnerObject.LeitungsFunktion) && bOk;
		bOk = writeIsyXml(writer, "Innenschutz", InnerObject.Innenschutz) && bOk;
		bOk = WriteAuskleidung(writer, "Auskleidung", InnerObject.Auskleidung) && bOk;
		bOk = writeIsyXml(writer, "MaterialAuskleidung", InnerObject.MaterialAuskleidung) && bOk;
		bOk = writeIsyXml(writer, "Nenndruck", InnerObject.Nenndruck) && bOk;
		bOk = writeIsyXml(writer, "Druckverfahren", InnerObject.Druckverfahren) && bOk;
		if (InnerObject.AnschlObjekt != null)
		{
			anschlussdaten = new CStammAnschlussType(InnerObject);
			bOk = anschlussdaten.WriteIsyXml(writer) && bOk;
		}
		// The backflow-protection element is written only for the Isybau2024 format.
		if (CIsyXMLLtg.Format == EIsybauFormat.Isybau2024)
		{
			bOk = writeIsyXml(writer, "Rueckstausicherung", InnerObject.Rueckstausicherung) && bOk;
		}
		writer.WriteEndElement();

		// The base's trailing part comes after `Leitung` is closed, so it sits as a sibling of
		// that element.
		bOk = WriteIsyXml2(writer) && bOk;      // Stammschema Node

		string logMsg;

		if (bOk)
		{
			logMsg = string.Format(Properties.Resources.Leitung + " {0} Id {1} " + Properties.Resources.ObjektExportiert, InnerObject.Name, InnerObject.Id);
			CGlobal.LogFile.WriteComment(logMsg);
		}
		else
		{
			logMsg = string.Format(Properties.Resources.Leitung + " {0} Id {1} " + Properties.Resources.ObjektNichtUnvollstaendigExportiert, InnerObject.Name, InnerObject.Id);
			// Logging at error level also raises the log's error counter, whereas the success line
			// above goes through `WriteComment` and is not counted.
			CGlobal.LogFile.WriteLine(logMsg, ErrorLevel.Fehler);
		}
		return bOk;
	}

	/// <summary>
	/// For formats whose enum value is below 2, a function code above 2 is written as null. For
	/// example, with a format value of 1, code 3 becomes null and code 2 is written unchanged.
	/// Formats 2 and above write every value.
	/// </summary>
	private bool WriteLeitungsfunktion(XmlWriter writer, string name, byte? leitungsfunktion)
	{
		if ((int)CIsyXMLLtg.Format < 2 && leitungsfunktion.HasValue && leitungsfunktion.Value > 2)
		{
			return writeIsyXml(writer, name, (byte?)null);
		}
		return writeIsyXml(writer, name, leitungsfunktion);
	}

	/// <summary>
	/// For formats whose enum value is below 2, lining code 0 is written as null; every other value
	/// and every newer format is written unchanged.
	/// </summary>
	private bool WriteAuskleidung(XmlWriter writer, string name, byte? auskleidung)
	{
		if ((int)CIsyXMLLtg.Format < 2 && auskleidung.HasValue && auskleidung.Value == 0)
		{
			return writeIsyXml(writer, name, (byte?)null);
		}
		return writeIsyXml(writer, name, auskleidung);
	}

	#endregion

	#region Protected/Internal Methods

	/// <summary>
	/// Works only when both node references are set; otherwise it returns false without logging. An
	/// existing edge list is kept and the new edge is appended, so each call adds one more edge.
	/// Any exception is logged as an error and gives false.
	/// </summary>
	public bool CreateGeometrie(ExtranSystem evdaniaSystem)
	{
		bool bOk = false;

		try
		{
			if (InnerObject.KnotenZulaufRef != null && InnerObject.KnotenAblaufRef != null)
			{
				// Both points are created without coordinates, and nothing in this method assigns
				// them any.
				IsyGeomPunktDO startPkt = new IsyGeomPunktDO();
				IsyGeomPunktDO endPkt = new IsyGeomPunktDO();

				if (InnerObject.Geometriedaten == null)
				{
					InnerObject.Geometriedaten = new IsyGeometriedaten();
				}

				InnerObject.GeoObjektart = 5;
				InnerObject.GeoObjekttyp = 1;
				InnerObject.Kommentar = string.Format(Properties.Resources.GeometriedatenGenerietAusDenKnoten + " " + Properties.Resources.KnotenZulauf + " {0} , " + Properties.Resources.KnotenAblauf + " {1}", InnerObject.KnotenZulauf, InnerObject.KnotenAblauf);
				if (InnerObject.Geometriedaten.Kanten == null)
				{
					InnerObject.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();
				}

				IsyGeomKanteDO geomKante;
				geomKante = new IsyGeomKanteDO();
				geomKante.Start = startPkt;
				geomKante.Ende = endPkt;
				InnerObject.Geometriedaten.Kanten.Add(geomKante);
				InnerObject.HasGeometriedaten = true;

				// This warning raises the log's warning counter and shows `GeomKommentar`, a
				// different property from the `Kommentar` set above.
				string logMsg = string.Format(Properties.Resources.Leitung + " {0} : {1}", InnerObject.Name, InnerObject.GeomKommentar);
				CGlobal.LogFile.WriteLine(logMsg, ErrorLevel.Warnung);
				bOk = true;
			}
		}
		catch (Exception)
		{
			string logMsg = string.Format(Properties.Resources.Leitung + " {0} : " + Properties.Resources.FehlerBeimHerstellenVonGeometriedatenAusDenKnotenpositionen, InnerObject.Name);
			CGlobal.LogFile.WriteLine(logMsg, ErrorLevel.Fehler);
			bOk = false;
		}

		return bOk;
	}

	/// <summary>
	/// Kontrolle Geometrie Leitung
	/// </summary>
	protected void checkLeitungsgeometrie()
	{
		// Fills only missing values: geometry kind 5, geometry type 1 and polygon kind 3. Values
		// already set stay as they are, and nothing happens when the pipe has no geometry.
		if (InnerObject.Geometriedaten != null)
		{
			if (InnerObject.GeoObjektart == null)
				InnerObject.GeoObjektart = 5;

            if (InnerObject.GeoObjekttyp == null)
				InnerObject.GeoObjekttyp = 1;

			if ((InnerObject.Geometriedaten != null) && (InnerObject.Geometriedaten.Polygone != null) && (InnerObject.Geometriedaten.Polygone.Count > 0))
			{
				foreach (IsyGeomPolygonDO pgon in InnerObject.Geometriedaten.Polygone)
				{
					if (pgon.Polygonart == null)
						pgon.Polygonart = 3;
				}
			}
		}
	}

	/// <summary>
	/// Geometrie der Leitung anpassen
	/// </summary>
	/// <param name="bObenUnten">true, wenn Knoten oben anzuhängen</param>
	public bool GeometrieAnpassen(IsyStammKnotenTypeDO knoten, bool bObenUnten, bool bMitLaenge)
	{
		bool bOk = true;

		try
		{
			if (!bObenUnten)
			{
				// unten anhängen
				InnerObject.KnotenAblauf = knoten.Name;

				// If the node has no type, the previous end type is kept.
				if (knoten.KnotenTyp.HasValue)
					InnerObject.KnotenAblaufTyp = knoten.KnotenTyp.Value;

				if (InnerObject.Geometriedaten != null)
				{
					if ((InnerObject.Geometriedaten.Kanten != null) && (InnerObject.Geometriedaten.Kanten.Count > 0))
					{
						InnerObject.Geometriedaten.Kanten[0].Ende = knoten.Geometriedaten.Punkte[0];
						if (bMitLaenge)
							InnerObject.Laenge = Math.Round(InnerObject.Geometriedaten.Kanten[0].Laenge2d.Value, 2);
					}
					else
					{
						if ((InnerObject.Geometriedaten.Polygone != null) && (InnerObject.Geometriedaten.Polygone.Count > 0) && (InnerObject.Geometriedaten.Polygone[0].CheckPunkte()))
						{
							// Inserting at index `Count` appends the node point after the last
							// polygon point.
							InnerObject.Geometriedaten.Polygone[0].Punkte.Insert(InnerObject.Geometriedaten.Polygone[0].Punkte.Count, knoten.Geometriedaten.Punkte[0]);
							// Rebuilding the edges after the insert makes the polygon length
							// include the new segment.
							InnerObject.Geometriedaten.Polygone[0].createKanten();
							if (bMitLaenge)
								InnerObject.Laenge = Math.Round(InnerObject.Geometriedaten.Polygone[0].Laenge2d.Value, 2);
						}
					}
				}
			}
			else
			{
				// oben anhängen
				InnerObject.KnotenZulauf = knoten.Name;
				if (knoten.KnotenTyp.HasValue)
					InnerObject.KnotenZulaufTyp = knoten.KnotenTyp.Value;

				if (InnerObject.Geometriedaten != null)
				{
					if ((InnerObject.Geometriedaten.Kanten != null) && (InnerObject.Geometriedaten.Kanten.Count > 0))
					{
						InnerObject.Geometriedaten.Kanten[0].Start = knoten.Geometriedaten.Punkte[0];
						if (bMitLaenge)
							InnerObject.Laenge = Math.Round(InnerObject.Geometriedaten.Kanten[0].Laenge2d.Value, 2);
					}
					else
					{
						if ((InnerObject.Geometriedaten.Polygone != null) && (InnerObject.Geometriedaten.Polygone.Count > 0) && (InnerObject.Geometriedaten.Polygone[0].CheckPunkte()))
						{
							// Inserting at index 0 makes the node point the polygon's new first
							// point.
							InnerObject.Geometriedaten.Polygone[0].Punkte.Insert(0, knoten.Geometriedaten.Punkte[0]);
							InnerObject.Geometriedaten.Polygone[0].createKanten();
							if (bMitLaenge)
								InnerObject.Laenge = Math.Round(InnerObject.Geometriedaten.Polygone[0].Laenge2d.Value, 2);
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any exception here shows a message box and returns false. The node name assigned
			// before the failure stays changed, for example when the node has no points or the
			// length is missing.
			MessageBox.Show(string.Format(Properties.Resources.FehlerBeimAnpassenDerGeometrie + " {0}. {1}", innerObject.Name, ex.Message));
			bOk = false;
		}

		return bOk;
	}

	/// <summary>
	/// Discards the existing `Geometriedaten` whenever there are at least two coordinates. More
	/// than two coordinates become one polygon of kind 3 with one point per coordinate and n−1
	/// edges, so 4 coordinates give 4 points and 3 edges. Exactly two become a single edge. Fewer
	/// than two leave the geometry unchanged.
	/// </summary>
	public void SetGeometrieStandard()
	{
		IsyLeitungDO leitung = InnerObject;
		if (leitung != null)
		{

			if (leitung.Geometry.Coordinates.Length > 2)
			{
				InnerObject.Geometriedaten = new IsyGeometriedaten();
				InnerObject.Geometriedaten.Polygone = new List<IsyGeomPolygonDO>();
				IsyGeomPolygonDO polygon = new IsyGeomPolygonDO() { Polygonart = 3, Punkte = new List<IsyGeomPunktDO>() };
				InnerObject.Geometriedaten.Polygone.Add(polygon);

				foreach (Coordinate coord in leitung.Geometry.Coordinates)
				{
					// A Z value of NaN is stored as a missing height instead of NaN.
					polygon.Punkte.Add(new IsyGeomPunktDO() { Rechtswert = coord.X, Hochwert = coord.Y, Punkthoehe = double.IsNaN(coord.Z) ? null : coord.Z, PktattrAbw = "LHP" });
				}
				for (int i = 0; i < polygon.Punkte.Count - 1; i++)
				{
					// Each edge references the same point objects held in `Punkte`, so
					// neighbouring edges share their common point.
					polygon.Kante.Add(new IsyGeomKanteDO() { Start = polygon.Punkte[i], Ende = polygon.Punkte[i + 1] });
				}
			}
			else if (leitung.Geometry.Coordinates.Length == 2)
			{
				InnerObject.Geometriedaten = new IsyGeometriedaten();
				InnerObject.Geometriedaten.Kanten = new List<IsyGeomKanteDO>();
				InnerObject.Geometriedaten.Kanten.Add(new IsyGeomKanteDO()
				{
					Start = new IsyGeomPunktDO()
					{
						Rechtswert = leitung.Geometry.Coordinates[0].X,
						Hochwert = leitung.Geometry.Coordinates[0].Y,
						Punkthoehe = double.IsNaN(leitung.Geometry.Coordinates[0].Z) ? null : leitung.Geometry.Coordinates[0].Z,
						PktattrAbw = "LHP"
					},
					Ende = new IsyGeomPunktDO()
					{
						Rechtswert = leitung.Geometry.Coordinates[1].X,
						Hochwert = leitung.Geometry.Coordinates[1].Y,
						Punkthoehe = double.IsNaN(leitung.Geometry.Coordinates[1].Z) ? null : leitung.Geometry.Coordinates[1].Z,
						PktattrAbw = "LHP"
					}
				});
			}
		}
	}

        #endregion
    }

    #endregion


    #region Utility

    #region CGlobal

/// <summary>
/// Process-wide static holder. The log and progress bar stay null until a caller assigns or starts
/// them.
/// </summary>
public static class CGlobal
{
	#region Fields (2) 

	private static CLogFile m_logfile = null;
	private static ProgressBar m_prgBar = null;

	#endregion Fields 

	#region Properties (2) 

	public static CLogFile LogFile
	{
		get => m_logfile;
		set => m_logfile = value;
	}

	public static ProgressBar Progress
	{
		get => m_prgBar;
		set => m_prgBar = value;
	}
	#endregion Properties 

	#region Methods (3) 

	// Public Methods (3) 

	public static void ProgressInc()
	{
		// Every exception is swallowed, including one for an unset bar or for a value past the
		// bar's maximum, so progress updates never interrupt the caller.
		try
		{
			m_prgBar.Value++;
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Schließt das Logfile , muss aufgerufen werden um Dateien zu entsperren
	/// </summary>
	/// <returns>true, wenn erfolgreich</returns>
	public static bool CloseLog()
	{
		// Returns false when no log was started. The field is not reset afterwards, so a later
		// `StartLog` still finds a log and returns false.
		if (m_logfile != null)
		{
			m_logfile.CloseLog();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Erstellt das Logfile
	/// </summary>
	/// <param name="strDateiname">Name,Pfad des Logfiles</param>
	/// <returns>true,wenn erfolgreich</returns>
	public static bool StartLog(string strDateiname, bool bAppend)
	{
		// Refuses to replace an existing log. A newly created `CLogFile` stays assigned even if
		// opening its file fails.
		if (m_logfile != null)
		{
			return false;
		}
		m_logfile = new CLogFile();
		return m_logfile.OpenLog(strDateiname, bAppend);
	}

	/// <summary>
	/// Uses the overload that does not append, so an existing file is overwritten.
	/// </summary>
	public static bool StartLog(string strDateiname)
	{
		if (m_logfile != null)
		{
			return false;
		}
		m_logfile = new CLogFile();
		return m_logfile.OpenLog(strDateiname);
	}
	#endregion Methods 
}
#endregion

#region CLogfile

/// <summary>
/// Writes log lines to one file and counts notes, warnings and errors until the counts are reset.
/// </summary>
public class CLogFile
{
	#region Fields (6) 

	private short m_sTracelevel = 0;
	/// <summary>
	/// Only `WriteLine` raises these counters, each by one per entry of its level; fatal entries
	/// are not counted.
	/// </summary>
	private int m_iLoggedFehler = 0;
	private int m_iLoggedHinweis = 0;
	private int m_iLoggedWarnung = 0;
	/// <summary>
	/// Null before opening, after any close and after a failed open. Every write checks for null,
	/// so lines sent at those times are silently dropped.
	/// </summary>
	private StreamWriter m_LogStream = null;
	private string m_strDateiName = "";

	#endregion Fields 

	#region Properties (5) 

	public short Tracelevel
	{
		get => m_sTracelevel;
		set => m_sTracelevel = value;
	}

	public int AnzahlFehler
	{
		get => m_iLoggedFehler;
		set => m_iLoggedFehler = value;
	}

	public int AnzahlHinweise
	{
		get => m_iLoggedHinweis;
		set => m_iLoggedHinweis = value;
	}

	public int AnzahlWarnungen
	{
		get => m_iLoggedWarnung;
		set => m_iLoggedWarnung = value;
	}

	public string Dateiname
	{
		get => m_strDateiName;
		set => m_strDateiName = value;
	}
	#endregion Properties 

	#region Methods (8) 

	// Public Methods (8) 

	/// <summary>
	/// Erstellen des LogFiles
	/// </summary>
	/// <param name="strDateiName">Name,Pfad Dateiname des Logfiles</param>
	/// <returns>true,wenn erfolgreich</returns>
	public bool OpenLog(string strDateiName)
	{
		return OpenLog(strDateiName, false);
	}

	/// <summary>
	/// Appends ".log" to the given name, so "export" becomes "export.log". The file uses code page
	/// 28591. With `bAppend` true, lines are added to an existing file; with false, the file is
	/// overwritten. The four caught exception types show a message and return false, while
	/// exceptions of other types propagate.
	/// </summary>
	public bool OpenLog(string strDateiName, bool bAppend)
	{
		bool result = true;
		m_strDateiName = strDateiName + ".log";
		try
		{
			m_LogStream = new StreamWriter(m_strDateiName, bAppend, System.Text.Encoding.GetEncoding(28591));
		}
		catch (UnauthorizedAccessException ex)
		{
			MessageBox.Show(ex.Message);
			result = false;
		}
		catch (PathTooLongException ex)
		{
			MessageBox.Show(ex.Message);
			result = false;
		}
		catch (System.Security.SecurityException ex)
		{
			MessageBox.Show(ex.Message);
			result = false;
		}
		catch (IOException ex)
		{
			MessageBox.Show(ex.Message);
			result = false;
		}

		return result;
	}

	/// <summary>
	/// Schließt den LogStream und den Logfile
	/// </summary>
	public void CloseLog()
	{
		// Writes the summary before closing. Both close methods null the stream, so calling either
		// one again does nothing.
		if (m_LogStream != null)
		{
			WriteResume();
			m_LogStream.Close();
			m_LogStream.Dispose();
			m_LogStream = null;
		}
	}

	/// <summary>
	/// Schließt nur den LogStream, ohne Zusammenfassung
	/// </summary>
	public void Close()
	{
		if (m_LogStream != null)
		{
			m_LogStream.Close();
			m_LogStream.Dispose();
			m_LogStream = null;
		}
	}

	/// <summary>
	/// Setzt die Zähler für Fehler, Warnungen und Hinweise zurück
	/// </summary>
	public void ResetLog()
	{
		// Clears only the counters; nothing is written and the file stays open.
		m_iLoggedFehler = 0;
		m_iLoggedWarnung = 0;
		m_iLoggedHinweis = 0;
	}

	public void WriteComment(string strComment)
	{
		// Writes the text unchanged, with no level prefix and no counting.
		if (m_LogStream != null)
		{
			m_LogStream.WriteLine(strComment);
		}
	}

	/// <summary>
	/// schreibt einen Protokolleintrag
	/// </summary>
	/// <param name="strLine">der Text des Eintrags</param>
	/// <param name="errorLevel">Art des Eintrags Fehler,Fatal,Hinweis,Warnung</param>
	public void WriteLine(string strLine, ErrorLevel errorLevel)
	{

		string sLine = "";

		// An error level not listed here leaves the line empty, so nothing is written or counted.
		switch (errorLevel)
		{
			case ErrorLevel.Hinweis:
				sLine = Properties.Resources.Hinweis + " : " + strLine;
				m_iLoggedHinweis++;
				break;
			case ErrorLevel.Warnung:
				sLine = Properties.Resources.Warnung + " : " + strLine;
				m_iLoggedWarnung++;
				break;
			case ErrorLevel.Fehler:
				sLine = Properties.Resources.Fehler + " : " + strLine;
				m_iLoggedFehler++;
				break;
			case ErrorLevel.Fatal:
				sLine = Properties.Resources.Fatal + " : " + strLine;
				break;

		}

		if ((sLine.Length > 0) && (m_LogStream != null))
		{
			m_LogStream.WriteLine(sLine);
		}
	}
	/// <summary>
	/// schreibt Zusammenfassung
	/// </summary>
	public void WriteResume()
	{
		// The counts reflect entries since the last `ResetLog` or since the object was created;
		// fatal entries do not appear.
		if (m_LogStream != null)
		{
			m_LogStream.WriteLine("---------------------------------------------------------------------");
			m_LogStream.WriteLine(Properties.Resources.Zusammenfassung + ":");
			m_LogStream.WriteLine(Properties.Resources.AnzahlHinweise + " : " + m_iLoggedHinweis.ToString());
			m_LogStream.WriteLine(Properties.Resources.AnzahlWarnungen + " : " + m_iLoggedWarnung.ToString());
			m_LogStream.WriteLine(Properties.Resources.AnzahlFehler + " : " + m_iLoggedFehler.ToString());
			m_LogStream.WriteLine("---------------------------------------------------------------------");
		}
	}
	#endregion Methods 
}

#endregion

#region CPolygonType
/// <summary>
/// Converts one polygon and its edges to and from a `Polygon` XML element.
/// </summary>
public class CPolygonType : CXmlHelper
{
	#region Properties
	public IsyGeomPolygonDO InnerObject { get; set; }
	#endregion

	#region Constructors
	public CPolygonType(IsyGeomPolygonDO polygon)
	{
		InnerObject = polygon;
		// Called on the given polygon at construction; its result is not used.
		InnerObject.CheckPunkte();
	}
	public CPolygonType() : this(new IsyGeomPolygonDO())
	{
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Replaces the edge list with every direct `Kante` child that reads successfully and silently
	/// skips the rest. The result is the flag left by the `Polygonart` read, forced to false when
	/// no edge was read.
	/// </summary>
	public bool ReadIsyXml(XmlNode node)
	{
		bool bObligatorisch = true;
		InnerObject.Polygonart = getChildNodeValue(node, "Polygonart", (short?)null, ref bObligatorisch);
		XmlNodeList nKanten = node.SelectNodes("Kante");
		if (nKanten == null) { return false; }

		InnerObject.Kante = new List<IsyGeomKanteDO>();
		foreach (XmlNode kn in nKanten)
		{
			CKanteType kante = new CKanteType();
			if (kante.ReadIsyXml(kn)) { InnerObject.Kante.Add(kante.InnerObject); }
		}

		if (InnerObject.Kante.Count < 1)
			bObligatorisch = false;
		return bObligatorisch;
	}

	/// <summary>
	/// Only the polygon kind and its edges are written; points reach the output solely through
	/// their edges. An edge failure makes the result false but does not stop the remaining edges
	/// from being written.
	/// </summary>
	public bool WriteIsyXml(XmlWriter writer)
	{
		bool bOk = true;

		writer.WriteStartElement("Polygon");
		bOk = writeIsyXml(writer, "Polygonart", InnerObject.Polygonart);
		foreach (IsyGeomKanteDO kn in InnerObject.Kante)
		{
			CKanteType kante = new CKanteType(kn);
			bOk = kante.WriteIsyXml(writer) && bOk;
		}
		writer.WriteEndElement();
		return bOk;
	}

	#endregion
}
#endregion CPolygonType

#endregion
}
