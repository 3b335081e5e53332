/*
 * Reads survey points from the first worksheet of an Excel workbook with EPPlus. It groups them
 * into one ProfilQuellWertListe per profile name, stored in alleQuellProfile. Rows are read from
 * row 2 down until column 1 is empty. Columns 1 to 6 give number, Rechtswert, Hochwert, Hoehe,
 * profile name and an optional Gewaesser value. The idbf path is only checked for existence here;
 * ProfilConverter takes the resulting list as its input.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.HeTools.GerinneImportExcel
{
    /// <summary>
    /// Einlesen der Bachkonzepte aus der Exceldatei
    /// </summary>
    public class ExcelProfilReader
    {
        private string m_strExcelFile;

        private string m_strIdbfFile;

        /// <summary>
        /// Replaced by a new, empty list at the start of every Read, so it holds only the last
        /// workbook read; it is null before the first Read.
        /// </summary>
        public AlleProfilQuellListe alleQuellProfile { get; set;}
      
        /// <summary>
        /// Einlesen der Bachkonzepte aus der Exceldatei
        /// </summary>
        /// <param name="strExcelFile"></param>
        /// <param name="strIdbfFile"></param>
        public ExcelProfilReader(string strExcelFile, string strIdbfFile)
        {

            m_strExcelFile = strExcelFile;
            m_strIdbfFile = strIdbfFile;
        }

        public bool Read(bool StrapNames)
        {
            // Both files must exist before anything is read; a missing one raises
            // FileNotFoundException naming its path.
            if (!File.Exists(m_strExcelFile))
            {
                throw new FileNotFoundException("Die Datei " + m_strExcelFile + " existiert nicht!");
            }
            if (!File.Exists(m_strIdbfFile))
            {
                throw new FileNotFoundException("Die Datei " + m_strIdbfFile + " existiert nicht!");
            }

            alleQuellProfile = new AlleProfilQuellListe();

           
            using (var pck = new ExcelPackage(new FileInfo(m_strExcelFile)))
            {
                var wb = pck.Workbook;
                // If the package has no workbook, Read returns true with an empty list.
                if (wb != null)
                {
                    if (wb.Worksheets.Count > 0)
                    {
                        var worksheet = wb.Worksheets.ElementAt(0);
                        bool bisLetzterEintrag = true;
                        int Index = 2;
                    ProfilQuellWertListe currentQuellListe = null;
                        while (bisLetzterEintrag)
                        {

                            // The first row with an empty column 1 ends the loop, so a gap in that
                            // column cuts off all rows below it.
                            if (worksheet.Cells[Index, 1].Value != null)
                            {
                                // Rows with column 1 set but column 5 empty are skipped unchecked,
                                // and reading goes on.
                                if (worksheet.Cells[Index, 5].Value != null)
                                {
                                ProfilQuellWerte pqw = new ProfilQuellWerte();

                                // Columns 2 to 4 must hold numbers. EPPlus keeps numeric cells as
                                // double, so a number stored as text throws here with the row
                                // number.
                                if (!(worksheet.Cells[Index, 2].Value is double) ||
                                        !(worksheet.Cells[Index, 3].Value is double) ||
                                        !(worksheet.Cells[Index, 4].Value is double))
                                {
                                        throw new Exception("Einer der Werte in Zeile " + Index.ToString() + " ist nicht vom benötigten Typ.");
                                    }


                                CheckValueTypesOfRow<double>(worksheet, Index, 2);
                                    CheckValueTypesOfRow<double>(worksheet, Index, 3);
                                    CheckValueTypesOfRow<double>(worksheet, Index, 4);
                               // Text is the displayed form of the cell, so a numeric cell comes
                               // out as formatted in the sheet.
                               pqw.Nummer = (worksheet.Cells[Index, 1].Text);
                               
                                pqw.Rechtswert = (double)worksheet.Cells[Index, 2].Value;
                                pqw.Hochwert = (double)worksheet.Cells[Index, 3].Value;
                                pqw.Hoehe = (double)worksheet.Cells[Index, 4].Value;
                                if (StrapNames)
                                {
                                    // With StrapNames the name cell must hold a string of the form
                                    // name-number: "Bach-12" gives Name "Bach" and NamenNummer 12.
                                    // Parts after a second '-' are ignored.
                                    string[] cn = ((string)worksheet.Cells[Index, 5].Value).Split('-');
                                    pqw.Name = cn[0];
                                    pqw.NamenNummer = long.Parse(cn[1]);
                                }
                                else
                                {
                                    pqw.Name = worksheet.Cells[Index, 5].Text;
                                }
                                // Consecutive rows with the same name stay in the current list.
                                // When the name changes, an existing list with that name is
                                // reused, so names A, A, B, A give two lists: A with three points
                                // and B with one.
                                if (currentQuellListe == null)
                                {
                                    currentQuellListe = new ProfilQuellWertListe();
                                    currentQuellListe.ProfilName = pqw.Name;
                                    alleQuellProfile.Add(currentQuellListe);
                                }
                                else
                                {
                                    if (currentQuellListe.ProfilName != pqw.Name)
                                    {
                                        List<ProfilQuellWertListe> lstPQWL = alleQuellProfile.Where(pqwl => pqwl.ProfilName == pqw.Name).ToList();
                                        if (lstPQWL.Count == 0)
                                        {
                                            currentQuellListe = new ProfilQuellWertListe();
                                            currentQuellListe.ProfilName = pqw.Name;
                                            alleQuellProfile.Add(currentQuellListe);
                                        }
                                        else
                                        {
                                            currentQuellListe = lstPQWL[0];
                                        }
                                    }
                                }
                                // A filled column 6 overwrites the list's Gewaesser, so the last
                                // such value of a profile wins; the cast needs a text cell.
                                if (worksheet.Cells[Index, 6].Value != null)
                                {
                                    currentQuellListe.Gewaesser = (string)worksheet.Cells[Index, 6].Value;
                                }

                                currentQuellListe.Add(pqw);


                            }
                            }
                            else
                            {
                                bisLetzterEintrag = false;
                            }
                            Index++;

                        }

                    }
                    else
                    {
                        throw new Exception("Die Exceldatei enthält keine Tabellenblätter.");
                    }
                }


            }


            // Reaching the end always returns true; failures are reported only by exceptions.
            return true;



        }

        /// <summary>
        /// Throws with row and column when the cell value is not a T; an empty cell, whose Value is
        /// null, fails too.
        /// </summary>
        private void CheckValueTypesOfRow<T>(ExcelWorksheet sheet, int Index, int col)
        {
            if (!(sheet.Cells[Index, col].Value is T ))
            {
                throw new Exception(string.Format("Der Wert in Zeile {0} und Spalte {1} entspricht nicht dem Benötigten Typ.", Index, col));
            }
        }
    }
}
