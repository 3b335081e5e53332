/*
 * Writes H and Q regulators into IsyBau XML by reusing the pipe writer it inherits from, and
 * chooses the layout by the configured norm. For the 2006-11-10 norm, the regulator's master data
 * goes out as a pipe: a fixed comment text, an information message, the inherited Kante group and
 * the inherited hydraulic Haltung group. A Q regulator also gets a second installation object that
 * models a gate. For every other norm, the master data keeps the plain inherited layout, and the
 * hydraulic part gets a dedicated Regler group that names the inflow and outflow nodes and holds
 * the H or Q limits.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Data.Net;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
	/// <summary>
	/// Für das Exportieren eines H- oder Q-Reglers
	/// </summary>
	internal class WriterHQRegler : WriterHaltung
	{

		/// <summary>
		/// Konstruktor der Klasse <see cref="WriterHQRegler"/>
		/// </summary>
		/// <param name="system">Elbe-Anwendung</param>
		/// <param name="xw">Das Stammdatenobjekt</param>
		/// <param name="bKeepProfilIds">Profil-IDs schreiben</param>
		/// <param name="norm">Norm des IsyBaus</param>
		public WriterHQRegler(EvdaniaSystem system, Isy06XmlWriter xw, bool bKeepProfilIds, IsyBauNorm norm) : base(system, xw, bKeepProfilIds, norm) { }

		/// <summary>
		/// Schreibt die Stammdaten des Datenobjektes
		/// </summary>
		/// <param name="ent">Das Datenobjekt</param>
		public override void WriteSD(EvdaniaObjektDO ent)
		{
			// Only the 2006-11-10 norm takes the older layout; every other norm value falls
			// through to WriteSD2013.
			if (m_norm == IsyBauNorm.ABWASSER_2006_11_10)
			{
				WriteSD2006(ent);
			}
			else
			{
				WriteSD2013(ent);
			}
		}

		private void WriteSD2006(EvdaniaObjektDO ent)
		{
			m_xw.WriteStartElement("AbwassertechnischeAnlage");
			// The H or Q comment resource is passed as the root comment, and any other entity type
			// uses the one-argument overload without a fixed comment text.
			if (ent is HReglerDO)
			{
				WriteRootProperties(ent, Properties.Resources.KommentHRegler);
			}
			else if (ent is QReglerDO)
			{
				WriteRootProperties(ent, Properties.Resources.KommentQRegler);
			}
			else
			{
				WriteRootProperties(ent);
			}

			// This virtual call goes to this class's override, which logs the export-as-pipe
			// message before the inherited Kante group is written.
			WriteObjectDependendStammDaten(ent);

			WriteLage(ent);
			WriteUmweltparameter(ent);
			WriteGeometrie(ent);

			// The regulator's own installation element must be closed here, so that the gate
			// object below becomes a sibling and not a child.
			m_xw.WriteEndElement();

			// Only Q regulators get this extra object, whose name is the regulator name plus "_S"
			// (for example "QR7" becomes "QR7_S"). It points back to the regulator by the plain
			// name through UebergeordnetesBauwerk.
			if (ent is QReglerDO)
			{
				m_xw.WriteStartElement("AbwassertechnischeAnlage");

				m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name + "_S");
				m_xw.WriteValueWithTag("Objektart", 2);

				// Knoten anlegen
				m_xw.WriteStartElement("Knoten");
				m_xw.WriteValueWithTag("KnotenTyp", 2);

				// Schieber anlegen
				m_xw.WriteStartElement("Bauwerk");
				m_xw.WriteValueWithTag("Bauwerkstyp", 9);
				m_xw.WriteStartElement("Schieber");

				// QRegler übergeordnete Anlage
				m_xw.WriteStartElement("UebergeordnetesBauwerk");
				m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name);
				m_xw.WriteValueWithTag("Anlagentyp", 1); //Wert 1 für Speicherbauwerk

				// The five closes undo the five opens above in reverse order; dropping one would
				// leave the writer nested inside the gate for every later object.
				m_xw.WriteEndElement(); // UebergeordnetesBauwerk
				m_xw.WriteEndElement(); // Schieber
				m_xw.WriteEndElement(); // Bauwerk
				m_xw.WriteEndElement(); // Knoten
				m_xw.WriteEndElement(); // AbwassertechnischeAnlage
			}
		}

		/// <summary>
		/// The newer layout writes no fixed comment text and no extra gate object, so H and Q
		/// regulators produce one installation element each.
		/// </summary>
		private void WriteSD2013(EvdaniaObjektDO ent)
		{
			m_xw.WriteStartElement("AbwassertechnischeAnlage");
			WriteRootProperties(ent);
				
			WriteObjectDependendStammDaten(ent);
			
			WriteLage(ent);
			WriteUmweltparameter(ent);
			WriteGeometrie(ent);

			m_xw.WriteEndElement();
		}

		/// <summary>
		/// The information messages are logged only under the 2006-11-10 norm and only for H or Q
		/// regulators; the inherited Kante group follows in every case.
		/// </summary>
		protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
		{
			if (m_norm == IsyBauNorm.ABWASSER_2006_11_10)
			{
				if (ent is QReglerDO)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Information, "", "", string.Format(Resources.ExportQReglerAlsHaltung, ent.Name), "EXPORT");
				}
				else if (ent is HReglerDO)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Information, "", "", string.Format(Resources.ExportHReglerAlsHaltung, ent.Name), "EXPORT");
				}
			}
			base.WriteObjectDependendStammDaten(ent);
		}

		public override void WriteHD(EvdaniaObjektDO ent)
		{
			m_xw.WriteStartElement("HydraulikObjekt");
			m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name);
			m_xw.WriteValueWithTag("HydObjektTyp", (int) EvdaniaObj2HydrObjectTyp(ent));

			if (m_norm == IsyBauNorm.ABWASSER_2006_11_10)
			{
                if (ent is HReglerDO)
                {
                    m_xw.WriteValueWithTag("Kommentar", Resources.KommentHRegler);
                }
                else if (ent is QReglerDO)
                {
                    m_xw.WriteValueWithTag("Kommentar", Resources.KommentQRegler);
                }
				// Under the old norm the inherited Haltung hydraulic group is written instead of
				// the Regler group, which matches the export of master data as a pipe.
				base.WriteObjectDependendHydDaten(ent);
            }
            else
            {
				// A blank or whitespace-only comment is left out rather than written as an empty
				// tag.
				if (!string.IsNullOrWhiteSpace(ent.Kommentar))
				{
					m_xw.WriteValueWithTag("Kommentar", ent.Kommentar);
				}
                // This calls the override below, so newer norms get the Regler group.
                WriteObjectDependendHydDaten(ent);
			}

			m_xw.WriteEndElement(); // HydraulikObjekt
		}

		protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
		{
			KanteDO regler = ent as KanteDO;
			m_xw.WriteStartElement("Regler");

			// ReglerTyp is 1 for HReglerDO, and any other entity gets 2 and is handled as a Q
			// regulator in the else branch.
			m_xw.WriteValueWithTag("ReglerTyp", ent is HReglerDO ? 1 : 2);
			m_xw.WriteValueWithTag("SchachtZulauf", regler.SchachtOben);
			m_xw.WriteValueWithTag("SchachtAblauf", regler.SchachtUnten);

			if (ent is HReglerDO)
			{
				HReglerDO hRegler = ent as HReglerDO;

				m_xw.WriteStartElement("HRegler");
				m_xw.WriteValueWithTag("maxWasserstandUnten", hRegler.Maximum, 6, 3);
				m_xw.WriteValueWithTag("Aenderungsmass", hRegler.Aenderungsmass, 4, 2);
				m_xw.WriteEndElement();
			}
			else
			{
				QReglerDO qRegler = ent as QReglerDO;

				m_xw.WriteStartElement("QRegler");
				m_xw.WriteValueWithTag("maxDurchfluss", qRegler.Maximum, 6, 3);
				m_xw.WriteValueWithTag("maxDurchflussUmkehr", qRegler.MaxRueckfluss, 6, 3);
				m_xw.WriteValueWithTag("Aenderungsmass", qRegler.Aenderungsmass, 4, 2);
				m_xw.WriteEndElement();
			}

			m_xw.WriteEndElement();
		}

	}
}
