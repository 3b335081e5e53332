/*
 * Writes the special profiles into a fixed-column text file through a FortranWriter. WriteFile
 * puts out five header lines, then one block for each profile that is not an
 * OffenesSonderprofilDO, then a closing line of asterisks. WriteProfil lays out each block to
 * match the header. Close releases the writer and nulls it, so a repeated call does nothing.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert die Sonderprofile in eine dat-Datei.
    /// </summary>
    public class ExportSonderprofile : ExportBasis
    {
        /// <summary>
        /// Opened only in WriteFile and null until then, which Close relies on.
        /// </summary>
        FortranWriter datei;
        private const string Endekennung = "**********";

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dateiname">Pfad der Datei die zu exportieren ist.</param>
        /// <param name="system">gültiges EvdaniaSystem</param>
        public ExportSonderprofile(string dateiname, Business.Framework.EvdaniaSystem system)
            : base(dateiname, system)
        {
        }

        /// Schreibt die Datei
        protected override void WriteFile()
        {
            datei = new FortranWriter(Dateiname, false);
            datei.WriteLine("           KLAS O N KURZBZ");
            datei.WriteLine("LANGBZ");
            datei.WriteLine("ANORM  ( 1.. 8)  /  ( 9..16)  /  (17..24)  /  (25..26)");
            datei.WriteLine("HRNORM ( 1.. 8)  /  ( 9..16)  /  (17..24)  /  (25..26)");
            datei.WriteLine("TWNORM ( 1.. 8)  /  ( 9..16)  /  (17..24)  /  (25..26)");
            SonderprofilDO.HoechsteNummer(this.ExtranSystem);
            foreach (SonderprofilDO profil in
                ExtranSystem.GetList<SonderprofilDO>(p => !(p is OffenesSonderprofilDO))
                )
            {
                WriteProfil(datei, profil);

            }
            datei.WriteLine(Endekennung);
        }

        private void WriteProfil(FortranWriter datei, SonderprofilDO profil)
        {
            datei.X(10);
            // The first line of a block has ten blanks and the number in five columns. Then come
            // the open flag (1 when not closed, 0 when closed) and the normed flag (1 or 0), two
            // columns each, then one blank and the short name in up to 100 columns. A null short
            // name leaves the rest of the line empty.
            datei.I(5, profil.Nummer);
            if (profil.Geschlossen)
            {
                datei.I(2, 0);
            }
            else
            {
                datei.I(2, 1);
            }
            if (profil.Normiert)
            {
                datei.I(2, 1);
            }
            else
            {
                datei.I(2, 0);
            }
            datei.X(1);
            if (profil.Kurzbezeichnung != null)
            {
                datei.A(100, profil.Kurzbezeichnung);
            }
            datei.NextLine();
            if (profil.Langbezeichnung != null)
            {
                datei.A(150, profil.Langbezeichnung);
            }
            datei.NextLine();
            // The conversion runs even when Tabelle is null. If there is no table or no conversion
            // result, the block gets three rows of zeros instead.
            He6Profil He6 = profil.SWMM2Extran();
            if (profil.Tabelle != null && He6 != null)
            {
                // Each of the three value rows holds 26 numbers, ten columns wide with four
                // decimals, with a break after every eighth. They fall on lines of 8, 8, 8 and 2,
                // as in the header's ranges, and the NextLine after the loop ends the line of two.
                for (int i = 0; i < 26; i++)
                {
                    // The order is area, hydraulic radius, then surface width, the same order as
                    // ANORM, HRNORM and TWNORM in the header.
                    datei.F(10, 4, He6.Querschnittsflaeche[i]);
                    if ((i + 1) % 8 == 0)
                    {
                        datei.NextLine();
                    }
                }
                datei.NextLine();

                for (int i = 0; i < 26; i++)
                {
                    datei.F(10, 4, He6.HydraulischerRadius[i]);
                    if ((i + 1) % 8 == 0)
                    {
                        datei.NextLine();
                    }
                }
                datei.NextLine();

                for (int i = 0; i < 26; i++)
                {
                    datei.F(10, 4, He6.Oberflaechenbreite[i]);
                    if ((i + 1) % 8 == 0)
                    {
                        datei.NextLine();
                    }
                }
                datei.NextLine();
            }

            else
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int i = 0; i < 26; i++)
                    {
                        datei.F(10, 4, 0f);
                        if ((i + 1) % 8 == 0)
                        {
                            datei.NextLine();
                        }
                    }
                    datei.NextLine();
                }
            }
        }


        ///<summary>
        /// Schliesst die Datei explizit (ist mittels using gekapselt)
        ///</summary>
        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

    }
}
