/*
 * Fills one link record from the current row of a DbDataReader. Each column goes through the typed
 * Get helpers, so DBNull, a wrong type or an out-of-range value leaves the local default in place.
 * The element type and Art are read by column position 0 and 1, the rest by column name.
 */
using System.Data.Common;

namespace Evdania.Viewer.KosimViewer
{
    public class KosimLinkValues : KosimValuesHelper
    {
        public KosimViewerLink_ElementtypNummer ElementtypNummer { get; set; }
        public string Art { get;  set; }
        public int Id { get;  set; }
        public string Bezeichnung { get;  set; }
        public int IdZiel { get;  set; }
		public bool Rueckstaugefaehrdet { get; set; }
		public TransportmodusKind Transportmodus { get; set; }
		#region Konstruktor

		/// <param name="reader"></param>
		public KosimLinkValues(DbDataReader reader)
        {
            // An exception, such as a missing column name, is logged and swallowed. Properties
            // after the failing step keep their type defaults, e.g. Id stays 0 rather than -1.
            try
            {
                KosimViewerLink_ElementtypNummer elementtypNr = KosimViewerLink_ElementtypNummer.Haltung;
                // Haltung stays when column 0 is null, not an int, or outside 0..2.
                this.ElementtypNummer = Get(ref elementtypNr, reader[0]);

                string art = "";
                this.Art = Get(ref art, reader[1]);

                int id = -1;
                // The value -1 marks a row without a usable ID.
                this.Id = Get(ref id, reader["ID"]);

                string bezeichnung = "";
                this.Bezeichnung = Get(ref bezeichnung, reader["BEZEICHNUNG"]);

                int idZiel = -1;
                this.IdZiel = Get(ref idZiel, reader["IDZIEL"]);

				bool rueckstaugefaehrdet = false;
				this.Rueckstaugefaehrdet = Get(ref rueckstaugefaehrdet, reader["RUECKSTAUGEFAEHRDET"]);

				TransportmodusKind transportmodus = TransportmodusKind.Retention;
				this.Transportmodus = Get(ref transportmodus, reader["TRANSPORTMODUS"]);
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }
        #endregion Konstruktor
    }
}
