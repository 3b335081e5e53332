/*
 * Stores named groups, and the elements assigned to them, in the GRUPPE and GRUPPENZUORDNUNG
 * tables through a DirectDatabase. A group is created or reused by a case-insensitive name match,
 * and its old assignments are deleted. Then one GRUPPENZUORDNUNG row is inserted per element, with
 * the element's id looked up by name in the tables for its object type and the stored type string
 * chosen through ElementTypen. Element ids are cached per object type, new ids come from a lazily
 * fetched update helper, and Commit commits the database and then saves the next-id counter. The
 * read methods swallow errors and return empty results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Evdania.Extran.Database.Properties;

namespace Evdania.Extran.Database
{
	/// <summary>
	/// One row of GRUPPENZUORDNUNG. The Is properties classify ElementTyp through ElementTypen, so
	/// a null or unknown type gives false for all of them.
	/// </summary>
	public struct Gruppenzuordnung
	{
		public string ElementName;
		public int ElementID;
		public string ElementTyp;
		public string ElementTypDisplay;

		public bool IsKnoten { get { return ElementTypen.IstKnoten(ElementTyp); } }
		public bool IsKante { get { return ElementTypen.IstKante(ElementTyp); } }
		public bool IsEinzelflaeche { get { return ElementTypen.IstEinzelflaeche(ElementTyp); } }
		public bool IsEinzugsflaeche { get { return ElementTypen.IstEinzugsflaeche(ElementTyp); } }
		public bool IsFlurstueck { get { return ElementTypen.IstFlurstueck(ElementTyp); } }
        public bool IsRegenschreiber { get { return ElementTypen.IstRegenschreiber(ElementTyp); } }
        public bool IsRegenwasserbehandlung { get { return ElementTypen.IstRegenwasserbehandlung(ElementTyp); } }
        public bool IsBauwerk { get { return ElementTypen.IstBauwerk(ElementTyp); } }
	}

	public class GruppenzuordnungsListe : List<Gruppenzuordnung>
	{
		public GruppenzuordnungsListe(string gruppe)
		{
			Gruppe = gruppe;
		}

		public string Gruppe { get; set; }
	}

	public class GruppenHelper
	{
		private DirectDatabase db;
		private UpdateHelper updateHelper;
		/// <summary>
		/// Maps an object type such as "Kante" to a map from element name to id. It is filled on
		/// the first request per type and never refreshed, so elements added later are not found by
		/// this helper.
		/// </summary>
		private Dictionary<string, Dictionary<string, int>> dictTypElemente = new Dictionary<string, Dictionary<string, int>>();

		public GruppenHelper(DirectDatabase db)
		{
			this.db = db;
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal, e.g. "a'b" becomes "a''b";
		/// null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns the group names sorted; a null reader or any exception yields an empty list.
		/// </summary>
		public List<string> GetList()
		{
			var result = new List<string>();
			try
			{
				using (var reader = db.ReadSelect("SELECT NAME FROM GRUPPE"))
				{
					if (reader == null) { return result; }
					while (reader.Read())
					{
						result.Add(reader.GetString(0));
					}
				}
			}
			catch
			{
				result = new List<string>();
			}
			result.Sort();
			return result;
		}

		/// <summary>
		/// Compares every name case-sensitively in memory; any exception, including one from a null
		/// reader, makes it return false.
		/// </summary>
		public bool Exist(string gruppe)
		{
			var result = false;
			try
			{
				using (var reader = db.ReadSelect("SELECT NAME FROM GRUPPE"))
				{
					while (reader.Read())
					{
						if (reader.GetString(0) == gruppe)
						{
							result = true;
							break;
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Reads all assignment rows for the group by name. On any error, the rows read so far are
		/// dropped and an empty list named "" is returned instead of one with the requested name.
		/// </summary>
		public GruppenzuordnungsListe GetGruppe(string gruppe)
		{
            var result = new GruppenzuordnungsListe(gruppe);
			try
			{
                var sql = String.Format("SELECT ELEMENT, ELEMENTREF, ELEMENTTYP, ELEMENTTYPDISPLAY FROM GRUPPENZUORDNUNG WHERE GRUPPE = '{0}'", EscapeSql(gruppe));
				using (var reader = db.ReadSelect(sql))
				{
					while (reader.Read())
					{
						Gruppenzuordnung gz;
						gz = new Gruppenzuordnung();
						gz.ElementName = reader.GetString(0);
						gz.ElementID = reader.GetInt32(1);
						gz.ElementTyp = reader.GetString(2);
						gz.ElementTypDisplay = reader.GetString(3);
						result.Add(gz);
					}
				}
			}
			catch
			{
                result = new GruppenzuordnungsListe("");
			}
			return result;
		}

		public int CreateGruppe(string bezeichnung, string kommentar)
		{
			var newCount = db.RowCountTable("GRUPPE");

			if (updateHelper == null) { updateHelper = db.GetUpdateHelper(); }

			System.Data.Common.DbCommand gruppenBuilder;
			int gruppeID;

			// Gruppe mit Name "bezeichnung" bereits vorhanden => aktualisieren
			bool exists;
			int existID = 0;
			using (var existReader = db.ReadSelect(String.Format("SELECT ID, NAME FROM GRUPPE WHERE LOWER(NAME)='{0}'", EscapeSql(bezeichnung.ToLower()))))
			{
				exists = existReader != null && existReader.HasRows && existReader.Read();
				if (exists) { existID = existReader.GetInt32(0); }
			}
			if (exists)
			{
				gruppenBuilder = db.GetUpdateCommand("GRUPPE");
				gruppeID = existID;

				// Alte Zuordnungen löschen
				db.ExecuteDirectNonQuery(String.Format("DELETE FROM GRUPPENZUORDNUNG WHERE GRUPPEREF={0}", gruppeID));

				gruppenBuilder.Parameters["@Original_Id"].Value = gruppeID;
			}
			else
			{
				gruppenBuilder = db.GetInsertCommand("GRUPPE");
				gruppeID = updateHelper.GetNextId();
				++newCount;
			}

			gruppenBuilder.Parameters["@Id"].Value = gruppeID;
			gruppenBuilder.Parameters["@Name"].Value = bezeichnung;
			if (!string.IsNullOrEmpty(kommentar))
				gruppenBuilder.Parameters["@Kommentar"].Value = kommentar;

			gruppenBuilder.Parameters["@LastModified"].Value = DateTime.Now;
			if (gruppenBuilder.Parameters.Contains("@Aktiv"))
				gruppenBuilder.Parameters["@Aktiv"].Value = false;
			gruppenBuilder.ExecuteNonQuery();

			// For an updated group, newCount is still the count read at the start, so the stored
			// count stays the same.
			db.SetRowCountTable("GRUPPE", newCount);

			return gruppeID;
		}

		/// <summary>
		/// Reads NAME and ID from each table into one map. If a table fails, for example because it
		/// is missing or holds a name already added, reading that table stops silently and the
		/// entries read before remain.
		/// </summary>
		private Dictionary<string, int> GetElementIds(List<string> tabellen)
		{
			var elementIds = new Dictionary<string, int>();

			// Bestimmung der Element-ids:
			foreach (var snr in tabellen)
			{
				try
				{
					var sql = String.Format("SELECT NAME, ID FROM {0}", snr);
					var reader = db.ReadSelect(sql);
					while (reader.Read())
					{
						var elemName = reader.GetString(0);
						var elemId = reader.GetInt32(1);
						elementIds.Add(elemName, elemId);
					}
					reader.Close();
				}
				catch
				{
				}
			}
			return elementIds;
		}

		/// <summary>
		/// Creates or reuses the group first, then adds the elements; the group's old assignments
		/// are removed in CreateGruppe.
		/// </summary>
		public void CreateGruppenzuordnung(string objektTyp, string gruppe, string kommentar, List<string> elemente, string tabelle)
		{
			var gruppeId = CreateGruppe(gruppe, kommentar);
			CreateZuordnungBase(gruppeId, objektTyp, gruppe, elemente, tabelle);
		}

        /// <summary>
        /// An unknown objektTyp writes nothing. Every element name must exist in the looked-up
        /// tables, otherwise the dictionary indexer throws KeyNotFoundException after the earlier
        /// elements were already inserted.
        /// </summary>
        private void CreateZuordnungBase(int gruppeId, string objektTyp, string gruppe, List<string> elemente, string tabelle)
        {
            var elementIds = GetElementIds(objektTyp);
            if (elementIds == null) return;
            var type = GetTypFromTabelle(objektTyp, tabelle);
            var displayType = GetDisplayTyp(objektTyp);

            foreach (var element in elemente)
			{
				var elementId = elementIds[element];
				CreateGruppenzuordnungDB(gruppe, gruppeId, element, elementId, type, displayType);
			}
		}

		/// <summary>
		/// Takes a stored type string such as "RohrDO", reads table "Rohr" without caching and
		/// skips names not found there. Returns how many rows were written, e.g. 2 when 2 of 3
		/// names are found.
		/// </summary>
		public int CreateGruppenzuordnung(int gruppeId, string gruppe, string type, string displayType, List<string> elemente)
        {
            var tabelle = ElementTypen.GetTabelleName(type);
            var elementIds = GetElementIds(new List<string>() { tabelle });
            var count = 0;
            foreach (var element in elemente)
            {
                if (elementIds.ContainsKey(element))
                {
                    count++;
                    var elementId = elementIds[element];
                    CreateGruppenzuordnungDB(gruppe, gruppeId, element, elementId, type, displayType);
                }
            }
            return count;
        }

		/// <summary>
		/// Kante and Knoten cover every link or node table; the other types use one fixed table,
		/// and unknown types give null.
		/// </summary>
		private List<string> GetTabellen(string objektTyp)
		{
			List<string> tabellen = null;
			switch (objektTyp)
			{
				case "Kante":
					tabellen = ElementTypen.KantenTabellen();
					break;
				case "Knoten":
					tabellen = ElementTypen.KnotenTabellen();
					break;
				case "Einzelflaeche":
					tabellen = new List<string> { "Flaeche" };
					break;
				case "Regenwasserbehandlung":
					tabellen = new List<string> { "Regenwasserbehandlung" };
					break;
				case "Bauwerk":
					tabellen = new List<string> { "Bauwerk" };
					break;
				case "Regenschreiber":
					tabellen = new List<string> { "Regenschreiber" };
					break;
				case "Aussengebiet":
					tabellen = new List<string> { "Aussengebiet" };
					break;
				case "Einzugsflaeche":
					tabellen = new List<string> { "GIPSEINZUGSFLAECHE" };
					break;
				case "Einzeleinleiter":
					tabellen = new List<string> { "Einzeleinleiter" };
					break;
			}
			return tabellen;
		}

        /// <summary>
        /// Localized label stored as ElementTypDisplay; null for unknown types.
        /// </summary>
        private string GetDisplayTyp(string objektTyp)
        {
            string displayTyp = null;
            switch (objektTyp)
            {
                case "Kante":
                    displayTyp = Resources.Kante;
                    break;
                case "Knoten":
                    displayTyp = Resources.Knoten;
                    break;
                case "Einzelflaeche":
                    displayTyp = Resources.Einzelflaeche;
                    break;
                case "Regenwasserbehandlung":
                    displayTyp = Resources.Regenwasserbehandlung;
                    break;
                case "Bauwerk":
                    displayTyp = Resources.Bauwerk;
                    break;
                case "Regenschreiber":
                    displayTyp = Resources.Regenschreiber;
                    break;
                case "Aussengebiet":
                    displayTyp = Resources.Aussengebiet;
                    break;
                case "Einzugsflaeche":
                    displayTyp = Resources.Einzugsflaeche;
                    break;
                case "Einzeleinleiter":
                    displayTyp = Resources.Einzeleinleiter;
                    break;
            }
            return displayTyp;
        }

		/// <summary>
		/// The tables are read only on the first call per objektTyp; later calls return the same
		/// dictionary.
		/// </summary>
		private Dictionary<string, int> GetElementIds(string objektTyp)
		{
			//Liefert zu objektTyp die elementIds zu den Elementen
			var tabellen = GetTabellen(objektTyp);

			if (tabellen == null)
				return null;

			Dictionary<string, int> elementIds = null;

			if (!dictTypElemente.TryGetValue(objektTyp, out elementIds))
			{
				elementIds = GetElementIds(tabellen);
				dictTypElemente.Add(objektTyp, elementIds);
			}
			return elementIds;
		}

        /// <summary>
        /// For Kante and Knoten, the concrete type comes from the table name, with "RohrDO" or
        /// "SchachtDO" when the name is not recognised; other object types map to one fixed type.
        /// </summary>
        private string GetTypFromTabelle(string objektTyp, string tabelle)
		{
			string type = null;
			switch (objektTyp)
			{
                case "Kante":
                    type = ElementTypen.TypFromKantenTabelle(tabelle);
					break;
				case "Knoten":
                    type = ElementTypen.TypFromKnotenTabelle(tabelle);
					break;
				case "Einzelflaeche":
                    type = "FlaecheDO";
					break;
				case "Regenwasserbehandlung":
                    type = "RegenwasserbehandlungDO";
					break;
				case "Bauwerk":
                    type = "BauwerkDO";
					break;
				case "Regenschreiber":
                    type = "RegenschreiberDO";
					break;
				case "Aussengebiet":
                    type = "AussengebietDO";
					break;
				case "Einzugsflaeche":
                    type = "GipsEinzugsflaecheDO";
					break;
				case "Einzeleinleiter":
                    type = "EinzeleinleiterDO";
					break;
			}
			return type;
		}

		public void CreateGruppenzuordnungKanten(string gruppe, int gruppeId, List<string> kanten, string tabelle)
		{
			CreateZuordnungBase(gruppeId, "Kante", gruppe, kanten, tabelle);
		}

		public void CreateGruppenzuordnungKnoten(string gruppe, int gruppeId, List<string> knoten, string tabelle)
		{
			CreateZuordnungBase(gruppeId, "Knoten", gruppe, knoten, tabelle);
		}

		/// <summary>
		/// Each assignment gets a fresh id and a name built from it, e.g. id 1234 gives "GZ1234"; a
		/// new insert command is requested for every row.
		/// </summary>
		private int CreateGruppenzuordnungDB(string gruppe, int gruppeId, string element, int elementId, string elementTyp, string display)
		{
			if (updateHelper == null) { updateHelper = db.GetUpdateHelper(); }

			var gzBuilder = db.GetInsertCommand("GRUPPENZUORDNUNG");
			var nextId = updateHelper.GetNextId();

			gzBuilder.Parameters["@Id"].Value = nextId;
			gzBuilder.Parameters["@Gruppe"].Value = gruppe;
			gzBuilder.Parameters["@GruppeRef"].Value = gruppeId;
			gzBuilder.Parameters["@Element"].Value = element;
			gzBuilder.Parameters["@ElementRef"].Value = elementId;
			gzBuilder.Parameters["@Elementtyp"].Value = elementTyp;
			gzBuilder.Parameters["@ElementtypDisplay"].Value = display;
			gzBuilder.Parameters["@LastModified"].Value = DateTime.Now;
			gzBuilder.Parameters["@Name"].Value = String.Format("GZ{0}", nextId);
			gzBuilder.ExecuteNonQuery();

			return nextId;
		}

		/// <summary>
		/// Deletes by exact name in both tables, the group first; nothing is committed here.
		/// </summary>
		public void DeleteGruppe(string gruppe)
		{
			// Gruppe:
			var cmd1 = db.NewCommand("DELETE FROM Gruppe WHERE Name = '" + EscapeSql(gruppe) + "'");
			cmd1.ExecuteNonQuery();

			// Gruppenzuordnungen:
			var cmd2 = db.NewCommand("DELETE FROM Gruppenzuordnung WHERE Gruppe = '" + EscapeSql(gruppe) + "'");
			cmd2.ExecuteNonQuery();
		}

		/// <summary>
		/// The next-id counter is saved after the commit, and only if an update helper was fetched,
		/// which happens in CreateGruppe or when an assignment is inserted.
		/// </summary>
		public void Commit()
		{
			db.Commit();
			if (updateHelper != null)
				updateHelper.SaveNextId();
		}
	}
}
