using System;
using Evdania.Extran.Business.EvdaniaObjects;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
	/// <summary>
	/// Speziallisierte Konfiguration der Karte für DrainagepunktDO und KnotenDO.
	/// </summary>
	public class MapPointConfig_GetObjects : MapObjectConfig_GetObjects
	{
		/// <summary>
        /// Collection zum Abruf der Planungsstatus.
        /// </summary>
		MapObjectConfig_Planungsstatus pstatus = new MapObjectConfig_Planungsstatus();

		/// <summary>
        /// Liefert den von Content gewünschten Typ.
        /// </summary>
        protected override object GetObject(string content, object dataObjekt)
		{
			// An empty string is the default label for unknown keys, objects that are not
			// EvdaniaObjektDO, and missing values.
			string erg = "";
			var dataObj = dataObjekt as EvdaniaObjektDO;
			if (content == "pstatus")
			{
				var knd = dataObj as KnotenDO;
				var rb = dataObj as RegenwasserbehandlungDO;
				// Only KnotenDO and RegenwasserbehandlungDO carry a Planungsstatus; for any other
				// object ps stays null and the label stays empty.
				EPlanungsstatus? ps = knd?.Planungsstatus ?? rb?.Planungsstatus;
				if (ps != null)
				{
					// The enum value is used as an index into the Planungsstatus collection, so
					// every EPlanungsstatus value needs an entry there.
					erg = pstatus.Planungsstatus[(int)ps];
				}
			}
			else if (content == "hbs")
			{
				erg = ((dataObj?.EvdaniaSystem as ExtranSystem)?.HoehenbezugssystemDisplay);
			}
            else if (content == "htgs2" || content == "htgs3")
            {
                // Unlike the other keys, "htgs2" and "htgs3" return the object from
                // GetGipsProperties directly instead of a string, and they need a SchachtDO.
                var schacht = dataObjekt as SchachtDO;
                if (schacht != null)
                    return schacht.GetGipsProperties(content);
            }
			else if (dataObj != null)
			{
				erg = dataObj.GetGipsProperty(content);
			}

			return erg;
		}

	}

	/// <summary>
	/// Speziallisierte Konfiguration der Karte für NotizDO.
	/// </summary>
	public class MapNotizConfig_GetObjects : MapObjectConfig_GetObjects
	{
		/// <summary>
		/// Collection zum Abruf der Notiztypen.
		/// </summary>
		MapObjectConfig_Enums enumTyp;

		/// <summary>
		/// Liefert den von Content gewünschten Typ.
		/// </summary>
		protected override object GetObject(string content, object dataObjekt)
		{
			string erg = "";

			var notiz = dataObjekt as NotizDO;
			if (notiz != null)
			{
				switch (content)
				{
					case ("name"):
						erg = notiz.Name;
						break;
					case ("bearb1"):
						erg = notiz.BearbeiterKommentar1;
						break;
					case ("bearb2"):
						erg = notiz.BearbeiterKommentar2;
						break;
					case ("text1"):
						erg = notiz.TextKommentar1;
						break;
					case ("text2"):
						erg = notiz.TextKommentar2;
						break;
					case ("el"):
						if (notiz.ElementRef != null)
							erg = notiz.Element;
						break;
					case ("eltyp"):
						if (notiz.ElementRef != null)
							erg = notiz.ElementtypDisplay;
						break;
					case ("typ"):
						// The enum collection is built on first use of "typ" and reused for later
						// notes.
						if (enumTyp == null)
							enumTyp = new MapObjectConfig_Enums("ENotizTyp");
						// Types with no entry in the collection leave the label empty.
						if (notiz?.Typ is {} typ && enumTyp.Values.ContainsKey((int)typ))
							erg = enumTyp.Values[(int)typ];
						break;
					case ("erl"):
						erg = notiz.ErledigtNot0 ? Resources.Ja : Resources.Nein;
						break;
					case ("datum1"):
						erg = GetDatumNotiz(notiz.DatumKommentar1);
						break;
					case ("datum2"):
						erg = GetDatumNotiz(notiz.DatumKommentar2);
						break;
				}
			}
			return erg;
		}

		/// <summary>
		/// Behandelt DateTime-Datum, sodass es im Datumsformat lesbar ist.
		/// </summary>
		private string GetDatumNotiz(DateTime dateTime)
		{
			// The default DateTime counts as unset and yields an empty label; set dates use the
			// short date pattern of the current culture.
			if (dateTime != new DateTime())
				return dateTime.ToString("d");
			return "";
		}

		/// <summary>
		/// Behandelt DateTime?-Datum, sodass es im Datumsformat lesbar ist.
		/// </summary>
		private string GetDatumNotiz(DateTime? dateTime)
		{
			// A null date gives an empty label, the same as the default DateTime.
			if (!dateTime.HasValue)
				return String.Empty;

			if (dateTime.Value != new DateTime())
				return dateTime.Value.ToString("d");
			return "";
		}
	}
}
