/*
 * Holds three integer fields and one boolean flag, all public and mutable, with no checks.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public class LZReportEventArgs
    {
        public int AnzahlEreignisse;
        public int BearbeiteteEreignisse;
        public int EreignisNr;
        public bool Abbruch;
    }

}
