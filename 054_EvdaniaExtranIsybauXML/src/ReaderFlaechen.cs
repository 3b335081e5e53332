/*
 * Imports catchment areas (Gebiete) and surfaces (Flaechen) from an ISYBAU XML document into the
 * system's data objects. Read drives the whole run. It imports the areas first and reports unnamed
 * or wrongly assigned surfaces to m_system.Validator. It then groups the remaining non-main
 * surfaces by hydraulic object name in m_dictFlaechen and sends each group down either the
 * total-area path or the single-surface path. Surfaces attached to other surfaces are imported
 * after that, with no pipe. From the ISYBAU_URBAN norm on, the dictionary is cleared and refilled
 * with main surfaces, whose child surfaces and any leftover difference area are created against
 * the pipe.
 */
#region Using directives

using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;
using Evdania.Gis.Base;

#endregion

namespace Evdania.Extran.IsybauXML
{
	/// <summary>
	/// Reads the surface part of one hydraulic data collection. It relies on ReaderIsybauXml
	/// members such as m_doc, m_nsMan, m_system, m_ni, m_strHydraulikdaten and node queries like
	/// GetFlaechenOfTypes and GetFlaechenVonFlaeche.
	/// </summary>
	internal class ReaderFlaechen : ReaderIsybauXml
	{
		#region Attribute

		/// <summary>
		/// Import switches: Norm decides whether main surfaces are processed, and the HoG, HmG and
		/// HauptFl flags decide which surface kinds each path imports.
		/// </summary>
		private FlaechImportOptionen m_ImpoOpt;
		/// <summary>
		/// Surface nodes keyed by the Objektbezeichnung of their hydraulic object. Read fills it
		/// for the standard pass, then ImportHauptFlaechen clears and refills it with main
		/// surfaces, so the two uses must stay in this order.
		/// </summary>
		private Dictionary<string, List<XmlNode>> m_dictFlaechen;
		/// <summary>
		/// Surfaces that hang on another surface rather than on a pipe; ImportFlaechen imports them
		/// last, without a pipe.
		/// </summary>
		private List<XmlNode> m_listFlaechenAnFlaechen;
		
		#endregion 

		#region Konstruktor

		public ReaderFlaechen(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten, FlaechImportOptionen opt)
			: base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
		{
			m_ImpoOpt = opt;
            m_dictFlaechen = new Dictionary<string, List<XmlNode>>();
            m_listFlaechenAnFlaechen = new List<XmlNode>();
		}

		#endregion 

		#region public Funktionen
		
		/// <summary>
		/// Areas are imported before surfaces so that SetRohrTezgOfFlaecheNode can find
		/// Teileinzugsgebiet objects by Gebietskennung; it only looks them up and never creates
		/// them.
		/// </summary>
		public override void Read()
		{
			#region Gebiete
			foreach (XmlNode nod in GetGebietsNodes())
			{
				ImportGebiet(nod);
			}
			#endregion

			#region GetUnassignedFlaechen

			// Checks every Flaeche of the selected hydraulic data collection for a
			// Flaechenbezeichnung. Unnamed ones are only reported; they are not removed from later
			// processing.
			XmlNodeList nodList = m_doc.SelectNodes(string.Format("/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/def:Flaeche", m_strHydraulikdaten), m_nsMan);
			foreach (XmlNode nod in nodList)
			{
				XmlNode nodFlaechenBezeichnung = nod.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);

				if (string.IsNullOrEmpty(nodFlaechenBezeichnung?.InnerText))
					m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", Properties.Resources.ImportFlaecheNoName, "IMPORT");
			}
			// A surface assigned to an object other than Haltung is reported only when its name,
			// object name and type are all present and the type text is not "3". Incomplete
			// entries pass without a message.
			XmlNodeList mdLeft = GetFlaechenOfTypeOtherThan(HydrObjectTyp.Haltung);
			if (mdLeft.Count > 0)
				foreach (XmlNode nod in mdLeft)
				{
					XmlNode nodFlBez = nod.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
					XmlNode nodHyDatObjName = nod.SelectSingleNode("def:HydraulikObjekt/def:Objektbezeichnung", m_nsMan);
					XmlNode nodHyDatObjTyp = nod.SelectSingleNode("def:HydraulikObjekt/def:HydObjektTyp", m_nsMan);

					if (nodFlBez != null && !String.IsNullOrEmpty(nodFlBez.InnerText) && nodHyDatObjName != null && nodHyDatObjTyp != null
						&& !String.IsNullOrEmpty(nodHyDatObjName.InnerText) && !String.IsNullOrEmpty(nodHyDatObjTyp.InnerText)
						&& nodHyDatObjTyp.InnerText != "3")
						m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.ImportFlaecheNichtHaltungZugeordnet, nodFlBez.InnerText, nodHyDatObjTyp.InnerText, nodHyDatObjName.InnerText), "IMPORT");
				}

			// For surfaces attached to other surfaces, an error is raised only when
			// Hauptflaeche/Flaechennummer is missing entirely, so txt is then always "(not set)".
			XmlNodeList mdFlAn = GetFlaechenZugeordneteFlaechen();
			if (mdFlAn.Count > 0)
				foreach (XmlNode nod in mdFlAn)
				{
					XmlNode nodFlBez = nod.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
					XmlNode nodFlaechenummer = nod.SelectSingleNode("def:Hauptflaeche/def:Flaechennummer", m_nsMan);
					if (nodFlaechenummer == null)
					{
						var txt = nodFlaechenummer == null ? "(not set)" : String.IsNullOrEmpty(nodFlaechenummer.InnerText) ? "(not set)" : nodFlaechenummer.InnerText;
						m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.ImportFlaecheFlaechenZugeordnet, nodFlBez.InnerText, txt), "IMPORT");
					}
				}
			// Working set for the standard pass: surfaces on Haltung or Gerinne, plus the
			// unassigned ones.
			List<XmlNode> mdFlaechenHaltungGerinne = GetFlaechenOfTypes(HydrObjectTyp.Haltung, HydrObjectTyp.Gerinne);
			foreach (XmlNode nod in GetUnassignedFlaechen())
			{
				mdFlaechenHaltungGerinne.Add(nod);
			}
			foreach (XmlNode nod in mdFlaechenHaltungGerinne)
			{
				XmlNode nodHyDatObjName = nod.SelectSingleNode("def:HydraulikObjekt/def:Objektbezeichnung", m_nsMan);
				XmlNode nodFlArt = (nod.SelectSingleNode("def:Flaechenart", m_nsMan));
				// Main surfaces are left out here because ImportHauptFlaechen handles them;
				// int.Parse throws on a non-numeric Flaechenart.
				if ((nodFlArt != null) && (int.Parse(nodFlArt.InnerText) == (int)Flaechenart.Haupt))
					continue;
				
				// A surface without HydraulikObjekt/Objektbezeichnung gets no key and is therefore
				// dropped from this pass.
				string sName = null;
				if (nodHyDatObjName != null)
					sName = nodHyDatObjName.InnerText;
				if (sName != null)
				{
					// Groups surfaces by object name; for example, three surfaces naming pipe H1
					// end up in one list under key H1.
					if (!m_dictFlaechen.ContainsKey(sName))
					{
						m_dictFlaechen[sName] = new List<XmlNode>() { nod };
					}
					else
					{
						m_dictFlaechen[sName].Add(nod);
					}
				}
			}

			m_listFlaechenAnFlaechen = GetFlaechenOfFlaeche();
			#endregion
			
			// ImportFlaechen consumes both m_dictFlaechen and m_listFlaechenAnFlaechen, so it must
			// run after both are filled.
			ImportFlaechen();

			#region Hauptfläche

			// The dictionary is cleared first because ImportHauptFlaechen reuses it as its own
			// grouping of main surfaces by pipe.
			if (m_ImpoOpt.Norm >= IsybauNorm.ISYBAU_URBAN)
			{
				m_dictFlaechen.Clear();
				ImportHauptFlaechen();
			}

			#endregion
		}

		#endregion

		#region Hauptflächen

		/// <summary>
		/// Creates the GipsEinzugsflaecheDO for one main surface and ties it to the pipe
		/// haltungName. A missing name or size gives only a warning, and nothing is created.
		/// </summary>
		private void CreateEinzugsflaechenFromHauptflaeche(XmlNode nodFlaeche, string haltungName)
		{
			//**Einzugsfläche abspeichern
			XmlNode nodFlaechenbezeichnung = nodFlaeche.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
			XmlNode nodFlaechengroesse = nodFlaeche.SelectSingleNode("def:Flaechengroesse", m_nsMan);
			string bezeichnung = (nodFlaechenbezeichnung != null) ? nodFlaechenbezeichnung.InnerText : null;

			if (nodFlaechenbezeichnung == null || nodFlaechengroesse == null || String.IsNullOrEmpty(bezeichnung))
			{
				var txt = nodFlaechenbezeichnung != null ? nodFlaechenbezeichnung.InnerText : string.Empty;
				m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", String.Format(Properties.Resources.FlaechMissingPropertyNoImport, txt), "IMPORT");
				return;
			}

			// Called with the create flag true, the same form the code uses elsewhere after a
			// lookup with false returned null.
			GipsEinzugsflaecheDO flaechedo = m_system.GetByName<GipsEinzugsflaecheDO>(bezeichnung, true);
			flaechedo.IsEinzugsflaeche = true;
				
			// Looked up without creation, so HaltungRef may end up null.
			RohrDO rohrdo = m_system.GetByName<RohrDO>(haltungName, false);				
			flaechedo.HaltungRef = rohrdo;

			double dGroesse;
			// TryParse with NumberStyles.Any means an unparseable size leaves Groesse untouched
			// instead of throwing.
			if (double.TryParse(nodFlaechengroesse.InnerText, NumberStyles.Any, m_ni, out dGroesse))
				flaechedo.Groesse = dGroesse;

			flaechedo.Layer = "GIPS_HALTUNGSFLAECHE";

			XmlNodeList nodesFlaechengeom = nodFlaeche.SelectNodes("./def:Flaechengeometrie", m_nsMan);
			if (nodesFlaechengeom != null && nodesFlaechengeom.Count > 0)
			{
				try
				{
					// A geometry failure is reported as an error, and the object keeps the values
					// already set.
					flaechedo.Geometry = GetFlaecheGeometrie(nodesFlaechengeom);
				}
				catch (Exception ex)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.FehlerHauptflaecheEzgbImport, flaechedo.Name, rohrdo?.Name, ex.Message), "IMPORT");
				}
			}
		}

		/// <summary>
		/// Runs in two phases. First, each main surface on a Haltung gets its catchment object and
		/// is grouped by pipe name. Then, for each group, the child surfaces are created and any
		/// area not covered by them becomes an extra surface.
		/// </summary>
		private void ImportHauptFlaechen()
		{
			var nodsHaupt = GetFlaechenOfArt(Flaechenart.Haupt);
			foreach (XmlNode nodFlaeche in nodsHaupt)
			{
				XmlNode nodFlBez = nodFlaeche.SelectSingleNode("def:HydraulikObjekt/def:Objektbezeichnung", m_nsMan);
				XmlNode nodHydObjTyp = nodFlaeche.SelectSingleNode("def:HydraulikObjekt/def:HydObjektTyp", m_nsMan);

				// A missing HydObjektTyp defaults to Haltung; any other type skips the surface
				// completely.
				HydrObjectTyp type = HydrObjectTyp.Haltung;
				if ((nodHydObjTyp != null) && (nodHydObjTyp.InnerText != null))
					type = (HydrObjectTyp)int.Parse(nodHydObjTyp.InnerText);
				//Haltung
				if (type == HydrObjectTyp.Haltung)
				{
					string hal = (nodFlBez != null) ? nodFlBez.InnerText : null;

					//Flaeche erstellen, falls eine Haupftläche vorliegt (keine Profilnummer in isybau -> fehlende Flaechennummer)
					CreateEinzugsflaechenFromHauptflaeche(nodFlaeche, hal);

					// CreateEinzugsflaechenFromHauptflaeche has already run even when hal is null,
					// but grouping needs the name.
					if (hal != null)
					{
						if (!m_dictFlaechen.ContainsKey(hal))
						{
							m_dictFlaechen[hal] = new List<XmlNode>() { nodFlaeche };
						}
						else
						{
							m_dictFlaechen[hal].Add(nodFlaeche);
						}
					}
				}
			}

			#region FlaechenAnHaltungHauptfl
			foreach (KeyValuePair<string, List<XmlNode>> kvp in m_dictFlaechen)
			{
				//HydraulikObjekt nach Haltung oder Schacht befragen
				RohrDO rohr = m_system.GetByName<RohrDO>(kvp.Key, false);

				foreach (XmlNode nodFlaeche in kvp.Value)
				{
					XmlNode nodFlaechennummer = nodFlaeche.SelectSingleNode("def:Flaechennummer", m_nsMan);
					XmlNode nodFlaechenbezeichnung = nodFlaeche.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
					XmlNode nodFlaechengroesse = nodFlaeche.SelectSingleNode("def:Flaechengroesse", m_nsMan);

					// Main surfaces lacking a number, name or size are skipped without a message.
					if ((nodFlaechennummer == null) || (nodFlaechenbezeichnung == null) || (nodFlaechengroesse == null))
						continue;

					double dGroesse = double.Parse(nodFlaechengroesse.InnerText, m_ni);
					double dGroesseTeilkinder = 0.0;
					// This number is the link to the child surfaces returned by
					// GetFlaechenVonFlaeche.
					int nNrFl = int.Parse(nodFlaechennummer.InnerText);

					foreach (XmlNode nodSubFlaeche in GetFlaechenVonFlaeche(nNrFl))
					{
						Flaechenart fArt = Flaechenart.EinzelOderElementar;
						Flaecheneigenschaft fAbfl = Flaecheneigenschaft.KeineInfo;
						Flaechenfunktion fFunk = Flaechenfunktion.unbekannt;
						XmlNode nodSubFlaechenart = nodSubFlaeche.SelectSingleNode("def:Flaechenart", m_nsMan);
						XmlNode nodSubFlaecheneigenschaft = nodSubFlaeche.SelectSingleNode("def:Flaecheneigenschaft", m_nsMan);
						XmlNode nodSubFlaechenfunktion = nodSubFlaeche.SelectSingleNode("def:Flaechenfunktion", m_nsMan);
						XmlNode nodSubFlaechenbezeichnung = nodSubFlaeche.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
						XmlNode nodSubFlaechengroesse = nodSubFlaeche.SelectSingleNode("def:Flaechengroesse", m_nsMan);

						if (nodSubFlaechenbezeichnung == null || nodSubFlaechengroesse == null)
						{
							var txt = nodSubFlaechenbezeichnung != null ? nodSubFlaechenbezeichnung.InnerText : string.Empty;
							m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", String.Format(Properties.Resources.FlaechMissingPropertyNoImport, txt), "IMPORT");
							continue;
						}

						if (nodSubFlaechenart != null)
							fArt = (Flaechenart)int.Parse(nodSubFlaechenart.InnerText);

						// A main surface nested inside another main surface is rejected with a
						// warning.
						if (fArt == Flaechenart.Haupt)
						{
							m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", String.Format(Properties.Resources.HauptInHauptFlaecheNichtMoeglich, nodSubFlaechenbezeichnung.InnerText), "IMPORT");
							continue;
						}

						if (nodSubFlaecheneigenschaft != null)
							fAbfl = GetEnumValue(nodSubFlaecheneigenschaft.InnerText, fAbfl);

						if (nodSubFlaechenfunktion != null)
							fFunk = GetEnumValue(nodSubFlaechenfunktion.InnerText, fFunk);

						// Only children whose kind is enabled in the options count toward
						// dGroesseTeilkinder, so children of disabled kinds end up inside the
						// difference area.
						if ((m_ImpoOpt.m_bHauptFlImportEinzelFl && fArt == Flaechenart.EinzelOderElementar)
							 || (m_ImpoOpt.m_bHauptFlImportSammelFl && fArt == Flaechenart.Sammel))
						{
							double dSubGroesse = double.Parse(nodSubFlaechengroesse.InnerText, m_ni);

							dGroesseTeilkinder += CreateSubFlaeche(fAbfl, fFunk, rohr, dSubGroesse, nodSubFlaeche);
						}
					}

					//eventuelle Differenzflaeche erzeugen
					double dDifferenz = Math.Round((dGroesse - dGroesseTeilkinder), 4);
					if (dDifferenz < 0)
					{
						m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", String.Format(Properties.Resources.HauptFlaecheGrosserSumTeilflaechen, nodFlaechenbezeichnung.InnerText), "IMPORT");
						continue;
					}
					else if (dDifferenz > 0)
					{
						// The difference note is added only when at least one child was imported.
						// With no children, the whole main area becomes one surface without that
						// note.
						string sKommDiff = (dGroesseTeilkinder > 0) ? Properties.Resources.DifferenzFlaecheIsybauImport : string.Empty;
						// Passing nodFlaeche makes CreateSubFlaeche take the name, comment, slope
						// and geometry from the main surface itself.
						CreateSubFlaeche(Flaecheneigenschaft.unbefestigt, Flaechenfunktion.Gruen, rohr, dDifferenz, nodFlaeche, sKommDiff);
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Creates or updates the FlaecheDO named by the node and attaches it to rohr. The size
		/// passed in wins over the node's own Flaechengroesse. Returns that size when the node has
		/// a Flaechenbezeichnung and 0 otherwise, which is the value the caller sums.
		/// </summary>
		private double CreateSubFlaeche(Flaecheneigenschaft eigensch, Flaechenfunktion funktion, RohrDO rohr, double dGroesse, XmlNode nodSubFlaeche, string strKommentar = "")
		{
			double res = 0;

			XmlNode nodFlbez = nodSubFlaeche.SelectSingleNode("def:Flaechenbezeichnung", m_nsMan);
			XmlNode nodKomm = nodSubFlaeche.SelectSingleNode("./def:Kommentar", m_nsMan);
			XmlNode nodNeigung = nodSubFlaeche.SelectSingleNode("./def:Neigungsklasse", m_nsMan);
			XmlNode nodBefKlasse = nodSubFlaeche.SelectSingleNode("./def:AbflussparameterBezeichnung", m_nsMan);
			XmlNodeList nodesFlaechengeom = nodSubFlaeche.SelectNodes("./def:Flaechengeometrie", m_nsMan);

			XmlNode nodFlAnteilImTezg = nodSubFlaeche.SelectSingleNode("./def:FlaechengruppeDWA102", m_nsMan);

			if (nodFlbez != null)
			{
				FlaecheDO flaechembo = m_system.GetByName<FlaecheDO>(nodFlbez.InnerText, true);
				flaechembo.HaltungRef = rohr;
				res = flaechembo.Groesse = dGroesse;

				// Eigenschaft KeineInfo leaves the parameter set reference as it was.
				if (eigensch != Flaecheneigenschaft.KeineInfo)
					flaechembo.ParametersatzRef = AbflussParameterDO.GetFirstExistungOrCreateNew(m_system, Enums.GetETypFlaechenArt(eigensch));
				if (funktion == Flaechenfunktion.unbekannt || funktion == Flaechenfunktion.sonstige)
					flaechembo.SetStandardFlaechentyp();
				else
					flaechembo.Flaechentyp = Enums.GetFlaechentyp(funktion);
				// The slope class defaults to drei when absent; int.Parse throws on non-numeric
				// text.
				if (nodNeigung != null)
					flaechembo.Neigungsklasse = (ENeigungsklasse)(int.Parse(nodNeigung.InnerText));
				else
					flaechembo.Neigungsklasse = ENeigungsklasse.drei;
				if (nodKomm != null)
					flaechembo.Kommentar = nodKomm.InnerText;

				if (nodBefKlasse != null)
				{
					flaechembo.Parametersatz = nodBefKlasse.InnerText;

					// With this option the call only ensures that a parameter set of that name
					// exists; ParametersatzRef keeps the value set from eigensch.
					if (m_ImpoOpt.CreateMissingAbflussparameterOnImport)
					{
						m_system.GetByName<AbflussParameterDO>(nodBefKlasse.InnerText, true);
					}
				}

				// Enum.Parse accepts member names case-insensitively as well as numeric text. Any
				// value it rejects is swallowed, and Flaechengruppe keeps its previous value.
				if (nodFlAnteilImTezg != null)
				{
					try
					{
						flaechembo.Flaechengruppe = (EFlaechengruppe)Enum.Parse(typeof(EFlaechengruppe), nodFlAnteilImTezg.InnerText, true);
					}
					catch
					{
						// ignore exception, if value is out of range of EFlaechengruppe enum
					}
				}

				// The extra comment is appended on a new line after any comment taken from the
				// node.
				if (!string.IsNullOrEmpty(strKommentar))
					flaechembo.Kommentar += (string.IsNullOrEmpty(flaechembo.Kommentar) ? string.Empty : Environment.NewLine) + strKommentar;

				//evtl Flaechengeom
				if (nodesFlaechengeom != null && nodesFlaechengeom.Count > 0)
				{
					try
					{
						flaechembo.Geometry = GetFlaecheGeometrie(nodesFlaechengeom);
						if (flaechembo.Geometry != null)
							flaechembo.IstPolygonalflaeche = true;
					}
					catch (Exception ex)
					{
						m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.FehlerSubflaecheImport, flaechembo.Name, rohr?.Name, ex.Message), "IMPORT");
					}
				}

				//Abflussbeiwert:
				AddAbflussBeiwertAsComment(flaechembo, nodSubFlaeche);
			}

			return res;
		}

		/// <summary>
		/// Adds the node's Abflussbeiwert to the comment as a formatted note; an empty comment
		/// simply takes the note. Otherwise the note is appended on a new line, and a result longer
		/// than 200 is cut to 199 characters. Example: a 190-character comment plus separator plus
		/// a 20-character note keeps 199 characters, which can cut the note. double.Parse throws on
		/// unparsable text.
		/// </summary>
		private void AddAbflussBeiwertAsComment(FlaecheDO flaeche, XmlNode nod)
        {
            XmlNode nodAbflussbeiwert = nod.SelectSingleNode("./def:Abflussbeiwert", m_nsMan);
            if (nodAbflussbeiwert != null)
            {
                var value = double.Parse(nodAbflussbeiwert.InnerText, m_ni);
                var extra = string.Format(Properties.Resources.AbflussbeiwertAusISYBAUImport, value);
                if (string.IsNullOrEmpty(flaeche.Kommentar))
                {
                    flaeche.Kommentar = extra;
                }
                else
                {
                    extra = flaeche.Kommentar + Environment.NewLine + extra;
                    if (extra.Length > 200)
                    {
                        flaeche.Kommentar = extra.Substring(0, 199);
                    }
                    else
                    {
                        flaeche.Kommentar = extra;
                    }
                }
            }
        }

        #endregion

        #region IsybauImportFunktions

        #region Gebiete

        /// <summary>
        /// Imports one Teileinzugsgebiet keyed by Gebietskennung; area nodes without one are
        /// ignored.
        /// </summary>
        private void ImportGebiet(XmlNode nodGebiet)
		{
			XmlNode nodGebName = nodGebiet.SelectSingleNode("./def:Gebietsname", m_nsMan);
			XmlNode nodGebKennung = nodGebiet.SelectSingleNode("./def:Gebietskennung", m_nsMan);
			if (nodGebKennung == null)
				return;
			
			TeileinzugsgebietDO gebdo = m_system.GetByName<TeileinzugsgebietDO>(nodGebKennung.InnerText, true);

			XmlNode nodKommentar = nodGebiet.SelectSingleNode("./def:Kommentar", m_nsMan);
			if (nodKommentar != null)
				gebdo.Kommentar = nodKommentar.InnerText;

			// An Einwohnerwerte entry is not imported; its presence only adds an error message
			// naming the area.
			XmlNode nodEinwohnerwert = nodGebiet.SelectSingleNode("./def:Einwohnerwerte", m_nsMan);
			if (nodEinwohnerwert != null)
			{
				m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.KeinEWWertImport, gebdo.Name));
			}

			XmlNode nodEinwohnerdichte = nodGebiet.SelectSingleNode("./def:Einwohnerdichte", m_nsMan);
			if (nodEinwohnerdichte != null)
				gebdo.Einwohnerdichte = double.Parse(nodEinwohnerdichte.InnerText, m_ni);


			XmlNode nodTWetter = nodGebiet.SelectSingleNode("./def:Trockenwetterkennung", m_nsMan);
			if (nodTWetter != null)
			{
				// GetTrWetter resolves the dry-weather key to its definition node.
				// Wasserverbrauch, TagesspitzeX (stored as Stundenmittel) and Fremdwasseranteil
				// are copied when present, and an unknown key is reported.
				XmlNode nodWettArt = GetTrWetter(nodTWetter.InnerText);
				if (nodWettArt != null)
				{
					XmlNode nodTWAtt = nodWettArt.SelectSingleNode("./def:Wasserverbrauch", m_nsMan);
					if (nodTWAtt != null)
						gebdo.Wasserverbrauch = double.Parse(nodTWAtt.InnerText, m_ni);
					nodTWAtt = nodWettArt.SelectSingleNode("./def:TagesspitzeX", m_nsMan);
					if (nodTWAtt != null)
						gebdo.Stundenmittel = double.Parse(nodTWAtt.InnerText, m_ni);
					nodTWAtt = nodWettArt.SelectSingleNode("./def:Fremdwasseranteil", m_nsMan);
					if (nodTWAtt != null)
						gebdo.Fremdwasseranteil = double.Parse(nodTWAtt.InnerText, m_ni);
				}
				else
				{
					m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.TrockenwetterExistNot, nodTWetter.InnerText));
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns true if any surface in the group has signature 250 (see GetSignatur); the loop
		/// still visits all nodes.
		/// </summary>
		private bool HatGesamtFlaeche(KeyValuePair<string, List<XmlNode>> kvp)
		{
			bool gesamt = false;

			foreach (XmlNode nodFlaeche in kvp.Value)
			{
				if (GetSignatur(nodFlaeche) == 250)
					gesamt = true;
			}

			return gesamt;
		}

		/// <summary>
		/// Each pipe group takes exactly one path: groups containing a signature-250 surface go to
		/// the total-area path, the rest to the single-surface path. Surfaces on surfaces follow
		/// with no pipe, which makes DoImportFlaeche link them by Flaechennummer instead.
		/// </summary>
		private void ImportFlaechen()
		{
			foreach (KeyValuePair<string, List<XmlNode>> kvp in m_dictFlaechen)
			{
				if (HatGesamtFlaeche(kvp))
				{
					//Flaechen in aussparungen eintragen
					AddHaltungenMitGesamtflaechen(kvp);
				}
				else
				{
					AddEinzelFlaechen(kvp);
				}
			}
			ReadFlaecheNode(m_listFlaechenAnFlaechen, true, null);
		}

		/// <summary>
		/// Handles a group with total surfaces. Signature-250 entries are split off and the
		/// remaining paved surfaces are imported and summed. If the totals exceed that sum, the
		/// rest becomes one new partially paved surface.
		/// </summary>
		private void AddHaltungenMitGesamtflaechen(KeyValuePair<string, List<XmlNode>> kvp)
		{
			bool bTezgWarnung = false;
			RohrDO rohr = null; 
			if ((kvp.Key != null))
			{
				// Dictionary keys are never null, so this lookup always runs; an unknown pipe
				// stops the whole group with one error.
				rohr = m_system.GetByName<RohrDO>(kvp.Key, false);
				if (rohr == null)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.RohrAusFlaechenExistNot, kvp.Key, kvp.Value.Count), "IMPORT");
					return;
				}
			}

			#region Gesamt- oder Nicht-Pflasterbezeichnung
			const string BEZ_PFL = "_unbef";
			List<XmlNode> mdPflaster = new List<XmlNode>();

			//Pflaste extrahieren:
			foreach (XmlNode nod in kvp.Value)
			{
				if (GetSignatur(nod) == 250)
					mdPflaster.Add(nod);
			}
			//Pflaster aus Liste löschen
			foreach (XmlNode nod in mdPflaster)
			{
				// This removes the nodes from the list stored in m_dictFlaechen itself, so the
				// group no longer contains them after this call.
				kvp.Value.Remove(nod);
			}

			double dGroesseGesamt = 0;
			//befestigte Teilflächen an Haltung binden

			//evtl ag flächen an Haltung anhängen
			foreach (XmlNode nod in kvp.Value)
			{
				Flaecheneigenschaft fAbfl = Flaecheneigenschaft.KeineInfo;
				XmlNode nodFlEig = nod.SelectSingleNode("./def:Flaecheneigenschaft", m_nsMan);
				
				if (nodFlEig != null)             
					fAbfl = (Flaecheneigenschaft)int.Parse(nodFlEig.InnerText);

				// Only surfaces marked befestigt are imported here; any other or missing
				// Flaecheneigenschaft gets a warning and is skipped.
				if (fAbfl != Flaecheneigenschaft.befestigt)
				{
					XmlNode nodFlBez = nod.SelectSingleNode("./def:Flaechenbezeichnung", m_nsMan);
					string sFlBez = (rohr != null) ? String.Format(Properties.Resources.TeilflaecheNichtBefestigt, nodFlBez.InnerText, rohr.Name) : String.Format(Properties.Resources.NichtBefestigteTeilflaecheKannNichtImportiertWerden, nodFlBez.InnerText);
					m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", sFlBez, "IMPORT");
					continue;
				}

				Flaechenart fArt = Flaechenart.EinzelOderElementar;

				XmlNode nodArt = nod.SelectSingleNode("./def:Flaechenart", m_nsMan);
				if (nodArt != null)
					fArt = (Flaechenart)int.Parse(nodArt.InnerText);

				if ((fArt == Flaechenart.Sammel && m_ImpoOpt.m_bHmGImportSammelflaechenInAg)
					|| (fArt == Flaechenart.EinzelOderElementar && m_ImpoOpt.m_bHmGImportEinzelflaechenInAg))
				{
					// DoImportFlaeche adds the size of each imported surface to dGroesseGesamt
					// through the ref parameter.
					DoImportFlaeche(rohr, nod, fAbfl, ref bTezgWarnung, ref dGroesseGesamt);
				}
			}

			//Pflaster-abfluss nach DIN 1986
			string sPflName = "";
			double dGroesseBef = 0;
			double dNeigungKlasse = 0;

			//befestigte Teilflächen an Haltung binden
			foreach (XmlNode nod in mdPflaster)
			{
				double dFlGr = 0;

				XmlNode nodFlBez = nod.SelectSingleNode("./def:Flaechenbezeichnung", m_nsMan);
				if (nodFlBez != null)
					sPflName = nodFlBez.InnerText;
				XmlNode nodFlGr = nod.SelectSingleNode("./def:Flaechengroesse", m_nsMan);
				if (nodFlGr != null)
				{
					dFlGr = double.Parse(nodFlGr.InnerText, m_ni);
					dGroesseBef += dFlGr;
				}
				XmlNode nodFlNeigung = nod.SelectSingleNode("./def:Neigungsklasse", m_nsMan);
				if (nodFlNeigung != null) dNeigungKlasse += double.Parse(nodFlNeigung.InnerText, m_ni) * dFlGr;

				if (rohr != null)
				{
					SetRohrTezgOfFlaecheNode(rohr, nod, ref bTezgWarnung);
				}
			}

			//Differenzfläche Befestigung
			if (dGroesseBef - dGroesseGesamt > 0)
			{
				string sPflBezUnBef = sPflName + BEZ_PFL;
				// The name is the last total surface's name plus "_unbef". If that is taken,
				// suffixes 0 to 4 are tried and the first free one is created; if all five exist,
				// a GUID becomes the name.
				FlaecheDO fl = m_system.GetByName<FlaecheDO>(sPflBezUnBef, false);
				if (fl != null)
				{
					//die NAme Teilfl_unbef + i schon vorhanden?
					//dann (irgendeine) Aenderung an Namen vornehmen! (Watch out: Endlosliste moeglich!)
					const int NR_CHANGE = 5;
					for (int i = 0; i < NR_CHANGE; i++)
					{
						fl = m_system.GetByName<FlaecheDO>(sPflBezUnBef + i.ToString(), false);
						if (fl == null)
						{
							fl = m_system.GetByName<FlaecheDO>(sPflBezUnBef + i.ToString(), true);
							// Setting i to NR_CHANGE ends the loop after the first free name is
							// found.
							i = NR_CHANGE;
						}
					}
					if (fl == null)
						fl = m_system.GetByName<FlaecheDO>(Guid.NewGuid().ToString(), true);
				}
				else
					fl = m_system.GetByName<FlaecheDO>(sPflBezUnBef, true);

				fl.Kommentar = String.Format(Properties.Resources.DifferenzFlaeche, sPflName);
				fl.Groesse = dGroesseBef - dGroesseGesamt;
				fl.HaltungRef = rohr;
				fl.ParametersatzRef = AbflussParameterDO.GetDefaultSatz(m_system, ETypFlaechenArt.Teilbefestigt);

				// Math.Round rounds midpoints to even here, so a weighted average of 2.5 becomes
				// class 2.
				if (dGroesseBef > 0)
					fl.Neigungsklasse = (ENeigungsklasse)((int)Math.Round(dNeigungKlasse / dGroesseBef, 0));
				else
					fl.Neigungsklasse = ENeigungsklasse.eins;
			}
			else if (dGroesseBef - dGroesseGesamt < 0)
			{
				if (rohr != null)
					m_system.Validator.AddErrorMessage(ValidationType.Warning, "", "", string.Format(Properties.Resources.GesamtKleinerAlsBefFlaeche, rohr.Name), "IMPORT");
			}
			#endregion
		}

		/// <summary>
		/// Imports a group without total surfaces; as in the total path, an unknown pipe name
		/// aborts the group with one error.
		/// </summary>
		private void AddEinzelFlaechen(KeyValuePair<string, List<XmlNode>> kvp)
        {
	        bool bTezgWarnung = false;
	        RohrDO rohr = null;
	        if (kvp.Key != null)
	        {
		        rohr = m_system.GetByName<RohrDO>(kvp.Key, false);
		        if (rohr == null)
		        {
			        m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.RohrAusFlaechenExistNot, kvp.Key, kvp.Value.Count), "IMPORT");
			        return;
		        }
	        }

            ReadFlaecheNode(kvp.Value, bTezgWarnung, rohr);
        }

        /// <summary>
        /// Imports each node whose kind is enabled by the HoG options. The first exception from
        /// DoImportFlaeche is reported and ends the loop, so later nodes in the list are skipped.
        /// Parsing Flaechenart or Flaecheneigenschaft happens outside the try and throws to the
        /// caller.
        /// </summary>
        private void ReadFlaecheNode(List<XmlNode> nodes, bool bTezgWarnung, RohrDO rohr)
        {
	        foreach (XmlNode nod in nodes)
	        {
		        XmlNode nodFlbez = nod.SelectSingleNode("./def:Flaechenbezeichnung", m_nsMan);
		        string flaechenbezeichnung = nodFlbez?.InnerText;

		        Flaechenart fArt = Flaechenart.EinzelOderElementar;
		        Flaecheneigenschaft fAbfl = Flaecheneigenschaft.KeineInfo;

		        XmlNode nodElNr = nod.SelectSingleNode("./def:Flaechenart", m_nsMan);
		        if (nodElNr != null)
			        fArt = (Flaechenart)int.Parse(nodElNr.InnerText);

		        bool import = (m_ImpoOpt.m_bHoGImportSammelflaechen && fArt == Flaechenart.Sammel) || (m_ImpoOpt.m_bHoGImportEinzelflaechen && fArt == Flaechenart.EinzelOderElementar);
		        XmlNode nodAbflPar = nod.SelectSingleNode("./def:Flaecheneigenschaft", m_nsMan);

		        if (nodAbflPar != null)
			        fAbfl = (Flaecheneigenschaft)int.Parse(nodAbflPar.InnerText);

		        if (import)
		        {
			        try
			        {
				        DoImportFlaeche(rohr, nod, fAbfl, ref bTezgWarnung);
			        }
			        catch (Exception ex)
			        {
				        m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", String.Format(Properties.Resources.FehlerFlaechenImportNeu, flaechenbezeichnung, ex.Message), "IMPORT");
				        return;
			        }
		        }
	        }
        }

        /// <summary>
        /// Overload for callers that do not need the running size total.
        /// </summary>
        private void DoImportFlaeche(RohrDO rohr, XmlNode nod, Flaecheneigenschaft eigen, ref bool bTezgWarnung)
        {
            double dGroesse = 0d;
            DoImportFlaeche(rohr, nod, eigen, ref bTezgWarnung, ref dGroesse);
        }

		/// <summary>
		/// Creates or updates the FlaecheDO named by Flaechenbezeichnung (nothing happens without a
		/// name) and fills it from the node, adding the parsed size to dSize. Parsing and geometry
		/// exceptions are not caught here.
		/// </summary>
		private void DoImportFlaeche(RohrDO rohr, XmlNode nod, Flaecheneigenschaft eigen, ref bool bTezgWarnung, ref double dSize)
		{
			XmlNode nodFlGr = nod.SelectSingleNode("./def:Flaechengroesse", m_nsMan);
			XmlNode nodFlbez = nod.SelectSingleNode("./def:Flaechenbezeichnung", m_nsMan);
			XmlNode nodFlFunk = nod.SelectSingleNode("./def:Flaechenfunktion", m_nsMan);
			XmlNode nodFlNeigung = nod.SelectSingleNode("./def:Neigungsklasse", m_nsMan);
			XmlNode nodFlkomm = nod.SelectSingleNode("./def:Kommentar", m_nsMan);
			XmlNodeList nodesFlaechengeom = nod.SelectNodes("./def:Flaechengeometrie", m_nsMan);
			XmlNode nodSLZeit = nod.SelectSingleNode("./def:Schwerpunktlaufzeit", m_nsMan);
			XmlNode nodFlAnteilImTezg = nod.SelectSingleNode("./def:FlaechengruppeDWA102", m_nsMan);
            XmlNode nodBefKlasse = nod.SelectSingleNode("./def:AbflussparameterBezeichnung", m_nsMan);
			
			if (nodFlbez == null) return;
			FlaecheDO flaechedo = m_system.GetByName<FlaecheDO>(nodFlbez.InnerText, true);


			if (nodFlGr != null) 
				dSize += flaechedo.Groesse = double.Parse(nodFlGr.InnerText, m_ni);

			if (nodFlNeigung != null)
				flaechedo.Neigungsklasse = (ENeigungsklasse)(int.Parse(nodFlNeigung.InnerText, m_ni));

			// With a pipe, the surface is attached to it. Without one, it is linked to the surface
			// whose number is in Flaechenobjekt/Flaechennummer, provided that number parses.
			if (rohr != null)
			{
				flaechedo.HaltungRef = rohr;
			}
			else
			{
				XmlNode nodFllink = nod.SelectSingleNode("./def:Flaechenobjekt/def:Flaechennummer", m_nsMan);
				int nKehl;
				if (nodFllink != null && int.TryParse(nodFllink.InnerText, out nKehl))
					flaechedo.Einzelflaeche = GetNameOfFlaechenNummer(nKehl);
			}

            // A named parameter set takes precedence: the Eigenschaft-based default below is
            // applied only when Parametersatz is still empty.
            if (nodBefKlasse != null)
            {
                flaechedo.Parametersatz = nodBefKlasse.InnerText;

                if (m_ImpoOpt.CreateMissingAbflussparameterOnImport)
                {
                    flaechedo.ParametersatzRef = m_system.GetByName<AbflussParameterDO>(nodBefKlasse.InnerText, true);
                }
            }

			if (eigen != Flaecheneigenschaft.KeineInfo)
			{
				if (string.IsNullOrEmpty(flaechedo.Parametersatz))
					flaechedo.ParametersatzRef = AbflussParameterDO.GetFirstExistungOrCreateNew(m_system, Enums.GetETypFlaechenArt(eigen));
			}

			// Comments of 200 characters or more are cut to 199, the same limit
			// AddAbflussBeiwertAsComment applies when it appends on the next line.
			if (nodFlkomm != null)
				flaechedo.Kommentar = ((nodFlkomm.InnerText.Length < 200) ?  nodFlkomm.InnerText : nodFlkomm.InnerText.Substring(0, 199));
			AddAbflussBeiwertAsComment(flaechedo, nod);
			if (nodSLZeit != null)
			{
				flaechedo.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Direkt;
				flaechedo.Schwerpunktlaufzeit = double.Parse(nodSLZeit.InnerText, m_ni);
			}

			if (nodFlAnteilImTezg != null)
			{
				try
				{
					flaechedo.Flaechengruppe = (EFlaechengruppe) Enum.Parse(typeof(EFlaechengruppe), nodFlAnteilImTezg.InnerText, true);
				}
				catch 
				{
					// ignore Exceptions
				}
			}

			Flaechenfunktion fFunk = Flaechenfunktion.unbekannt;
			if (nodFlFunk != null)
			{
				int nElNr;
				if (int.TryParse(nodFlFunk.InnerText, out nElNr))
				{
					// The function text becomes the comment only when neither Kommentar nor
					// Abflussbeiwert has filled it.
					if (string.IsNullOrEmpty(flaechedo.Kommentar))
						flaechedo.Kommentar = Enums.GetFlaechenfunktionString((Flaechenfunktion)nElNr);
				}
				// Numbers outside Flaechenfunktion map to unbekannt through GetEnumValue, so the
				// surface gets the standard type.
				fFunk = GetEnumValue(nodFlFunk.InnerText, Flaechenfunktion.unbekannt);
			}

			if (fFunk == Flaechenfunktion.unbekannt || fFunk == Flaechenfunktion.sonstige)
				flaechedo.SetStandardFlaechentyp();
			else
				flaechedo.Flaechentyp = Enums.GetFlaechentyp(fFunk);

			if (rohr != null)
			{
				// Teileinzugsgebiet setzen
				SetRohrTezgOfFlaecheNode(rohr, nod, ref bTezgWarnung);
			}

			//evtl Flaechengeom
			if (nodesFlaechengeom != null && nodesFlaechengeom.Count > 0)
			{
				// Unlike in CreateSubFlaeche, a geometry error is not caught here and reaches the
				// caller.
				flaechedo.Geometry = GetFlaecheGeometrie(nodesFlaechengeom);
				if (flaechedo.Geometry != null)
					flaechedo.IstPolygonalflaeche = true;
			}
		}

		/// <summary>
		/// Sets the pipe's Teileinzugsgebiet to the existing area named by the surface's
		/// Gebietskennung. Unknown names are ignored and nothing is created; each later surface of
		/// the same pipe overwrites the value.
		/// </summary>
		private void SetRohrTezgOfFlaecheNode(RohrDO rohr, XmlNode nod, ref bool bTezgWarnung)
		{
			if (rohr == null) return;

			XmlNode nodGbtID = nod.SelectSingleNode("./def:Gebietskennung", m_nsMan);
			if (nodGbtID != null)
			{
				var tezgdo = m_system.GetByName<TeileinzugsgebietDO>(nodGbtID.InnerText, false);
				if (tezgdo != null)
				{
					rohr.TeileinzugsgebietRef = tezgdo;
				}
			}
		}

		/// <summary>
		/// Builds a MultiPolygon from the Flaechengeometrie nodes. Each outer ring is made
		/// counter-clockwise and each PolygonInnen ring clockwise before they are joined into one
		/// polygon with holes. Nodes without a Polygon child, or whose ring does not build, are
		/// skipped.
		/// </summary>
		private MultiPolygon GetFlaecheGeometrie(XmlNodeList nodes)
		{
			List<Polygon> lPolys = new List<Polygon>();

			foreach (XmlNode nodFlGeoms in nodes)
			{
				// The XmlNode indexer matches by element name without the namespace manager,
				// unlike the def:-prefixed XPath queries.
				XmlNode nodePol = nodFlGeoms["Polygon"];
				if (nodePol != null)
				{					
					Polygon pol = GetPolygon(nodePol);
					if (pol == null)
						continue;

					if (!pol.Shell.IsCCW)
						pol = pol.Reverse() as Polygon;

					XmlNodeList nodesInnen = nodFlGeoms.SelectNodes("./def:PolygonInnen", m_nsMan);
					List<Polygon> polsInnen = new List<Polygon>();
					if ((nodesInnen != null) && (nodesInnen.Count > 0))
					{
						foreach (XmlNode nodPol in nodesInnen)
						{
							Polygon polInnen = GetPolygon(nodPol);
							if (polInnen != null)
							{
								if (polInnen.Shell.IsCCW)
									polInnen = polInnen.Reverse() as Polygon;
								polsInnen.Add(polInnen);
							}
						}
					}
					if (polsInnen.Any())
						pol = GeometryUtils.CreatePolygon(pol.Shell, polsInnen.Select(p => p.Shell));

					lPolys.Add(pol);
				}
			}

			return GeometryUtils.CreateMultiPolygon(lPolys.ToArray());
		}

		/// <summary>
		/// Turns the Kante children of a ring node into a closed coordinate list. Every Start point
		/// is taken, the Ende point only from the last child, and the first point is appended if
		/// the ring is still open. Example: edges A→B, B→C, C→A give A,B,C,A; with no final Ende,
		/// A,B,C is closed to A,B,C,A.
		/// </summary>
		private Polygon GetPolygon(XmlNode node)
		{
			XmlNodeList nodes = node.ChildNodes;

			//	Für die Darstellung als Shape ist es erforderlich, die Punkte in ihrer Reihenfolge zu belassen.
			//	Die Polygone weisen keine topologischen Bezüge untereinander auf, während die Linien straffrei  
			//	z.B. über ihre Endknoten im selben Punkt verbunden sein müssen.
			List<Coordinate> coords = new List<Coordinate>();

			for (int i = 0; i < nodes.Count; ++i)
			{
				XmlNode nodekante = nodes[i];

				if (nodekante.Name != "Kante")
					continue;

				XmlNode nodeStart = nodekante["Start"];
				if (nodeStart != null)
				{
					Coordinate coord = GetCoordinate(nodeStart);
					if (coord != null)
						coords.Add(coord);
					//	Ende nur rausschreiben wenn letzter
					if (i == nodes.Count - 1)
					{
						XmlNode nodeEnde = nodekante["Ende"];
						if (nodeEnde != null)
						{
							Coordinate coord1 = GetCoordinate(nodeEnde);
							if (coord1 != null)
								coords.Add(coord1);
						}
					}
				}
			}
			if (coords.Count > 0)
            {
			 	if (! coords[0].Equals2D(coords[coords.Count - 1]))
					coords.Add(coords[0]);
            }

			return GeometryUtils.CreatePolygon(coords.ToArray());
		}

		private Coordinate GetCoordinate(XmlNode node)
		{
			XmlNode nodeHoch = node["Rechtswert"];
			XmlNode nodeRight = node["Hochwert"];
							
			if (nodeHoch == null || nodeHoch.InnerText == null || nodeRight == null || nodeRight.InnerText == null)
				return null;
							
			return new Coordinate(Convert.ToDouble(nodeHoch.InnerText, CultureInfo.InvariantCulture), Convert.ToDouble(nodeRight.InnerText, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Signature = Flaechenart × 100 + Flaecheneigenschaft × 10, each counting as 0 when its
		/// node is missing. For example, Flaechenart 2 with Flaecheneigenschaft 5 gives 250, the
		/// value the total-area checks test for.
		/// </summary>
		private long GetSignatur(XmlNode nodFlaeche)
		{
			long sign = 0;
			XmlNode nodFlNr = nodFlaeche.SelectSingleNode("./def:Flaechenart", m_nsMan);
			XmlNode nodFlRg = nodFlaeche.SelectSingleNode("./def:Flaecheneigenschaft", m_nsMan);
			XmlNode nodFlFu = nodFlaeche.SelectSingleNode("./def:Flaechenfunktion", m_nsMan);
			if (nodFlNr != null) sign = int.Parse(nodFlNr.InnerText) * 100;
			if (nodFlRg != null) sign += int.Parse(nodFlRg.InnerText) * 10;

			return sign;
		}

		/// <summary>
		/// Returns the member of T whose numeric value equals aString, or defValue if the text is
		/// not an integer or matches no member; for example, "7" with no member 7 gives defValue.
		/// The (int) cast requires T to be an int-based enum.
		/// </summary>
		private T GetEnumValue<T>(string aString, T defValue)
		{
			int nr;
			if (int.TryParse(aString, out nr))
			{
				foreach (object value in Enum.GetValues(typeof(T)))
				{
					if (nr == (int )value)
						return (T)value;
				}
			}
			return defValue;
		}

		#endregion

	}
}
