/*
 * Fixes an id, a name, a treatment object and an overflow flag at construction; every setter is
 * private, so nothing here changes them afterwards.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Hilfsobjekt für die fiktiven Schächten von Anlagen
    /// </summary>
    class FiktiverRwbSchacht
    {
        public FiktiverRwbSchacht(int iId, string strName, RegenwasserbehandlungDO RegWasserBehndlg, bool bIsMRSMuldeUeberlauf)
        {
            Id = iId;
            Name = strName;
            Rwb = RegWasserBehndlg;
            IsMRSMuldeUeberlauf = bIsMRSMuldeUeberlauf;
        }

        /// <summary>
        /// Same as the four-argument constructor with the flag set to false.
        /// </summary>
        public FiktiverRwbSchacht(int iId, string strName, RegenwasserbehandlungDO RegWasserBehndlg)
        {
            Id = iId;
            Name = strName;
            Rwb = RegWasserBehndlg;
            IsMRSMuldeUeberlauf = false;
        }

        public int Id { get; private set; }

        public bool IsMRSMuldeUeberlauf { get; private set; }

        public String Name { get; private set; }

        public RegenwasserbehandlungDO Rwb { get; private set; }
    }
}
