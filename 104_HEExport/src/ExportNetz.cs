using Evdania.Extran.Data.ExtranIO;

namespace HE_Export
{
    /// <summary>
    /// Writes the network loaded in the shared IO manager to one target file. The IO manager must
    /// already be filled, as GetIOManager does.
    /// </summary>
    public class ExportNetz
    {
        /// <summary>
        /// Ziel Datei
        /// </summary>
        private string zielDatei;

        private ExtranIOManager ioManager;

        public ExportNetz(ExtranIOManager ioManager, string zielDatei)
        {
            this.ioManager = ioManager;
            this.zielDatei = zielDatei;
        }

        /// <summary>
        /// Type of file to export the network to
        /// </summary>
        public enum Art
        {
            Net,
            Mdb,
            Isybau96K,
            Isybau2006,
            Isybau2013,
            Isybau2017
        }

        /// <summary>
        /// Führt den Export des Netzes durch
        /// </summary>
        /// <param name="art">Art der Netzdatei</param>
        public void Export(Art art)
        {
            // Art values without a case here write nothing.
            switch (art)
            {
                case Art.Net:
                    ioManager.Export.Netzdatei(zielDatei);
                    break;

                case Art.Mdb:
                    ioManager.Export.NetzMdb(zielDatei);
                    break;

                case Art.Isybau96K:
                    ioManager.Export.Isybau96kDatei(zielDatei);
                    break;

                // The ISYBAU exports keep the profile ids stored in the database, as the editor's
                // export dialog does by default.
                case Art.Isybau2006:
                    ioManager.Export.Isybau2006Netz(zielDatei, true);
                    break;

                case Art.Isybau2013:
                    ioManager.Export.Isybau2013Netz(zielDatei, true);
                    break;

                case Art.Isybau2017:
                    ioManager.Export.Isybau2017Netz(zielDatei, true);
                    break;
            }
        }
    }
}
