/*
 * Imports channel cross-section points from a text file into the open special profiles of an idbf
 * database. Both import methods turn each accepted row into a GerinnePunkt and group the points by
 * station id in m_lstGerinne: the first row of an id creates a Gerinne, and later rows append to
 * it. After reading, each Gerinne is converted with the height-adjustment flag. Its Tabelle is
 * then written to the profile of the same name, and the database is saved. DoWork reads a
 * tab-separated file with a header line, while Dowork2 reads through CSVReaderMitException; in
 * both, any exception is shown in a message box and becomes false.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HeTools.GerinneImport
{
    public class GerinneReader
    {
        #region Protected Fields

        /// <summary>
        /// Number format used by every double.Parse here, with '.' as the decimal separator, so
        /// "12.5" parses as twelve and a half whatever the installed UI language.
        /// </summary>
        protected NumberFormatInfo m_ni;
        #endregion Protected Fields

        #region Private Fields

        /// <summary>
        /// Points grouped by station id. The dictionary lives as long as the reader, so a second
        /// import on the same instance adds to the earlier groups and converts and writes all of
        /// them again.
        /// </summary>
        private Dictionary<string, Gerinne> m_lstGerinne = new Dictionary<string, Gerinne>();
        #endregion Private Fields
        #region Public Constructors

        public GerinneReader()
        {
            System.Globalization.CultureInfo currentCulture = CultureInfo.InstalledUICulture;
            // Cloning gives a writable copy, so setting the separator does not touch the culture
            // object itself.
            m_ni = (NumberFormatInfo)currentCulture.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ".";
        }
       
        
        #endregion Public Constructors
        #region Public Methods

        public bool Dowork2(string strInputFile, string strIdbf, bool bHoehenAngleichen)
        {
            try
            {
                Datenbank db = null;
                using (CSVReaderMitException reader = new CSVReaderMitException(strInputFile, Encoding.Default))
                {
                    // jumped stays true until the first accepted row, which seeds lastStationId.
                    bool jumped = true;
                    string lastStationId = "";
                    while (!reader.EOF)
                    {

                        // Rows that begin with three empty fields, or that are two characters or
                        // shorter after trimming, are skipped without reading any field.
                        if (!reader.CurrentLine.StartsWith(",,,") && reader.CurrentLine.Trim().Length > 2)
                        {

                           // Fields are read in order: station id here, then Y and Z further down.
                           string StationId = reader.ReadString();
                          
                            if (jumped)
                            {
                                lastStationId = StationId;
                                jumped = false;

                            } 
                            // A blank station id continues the previous profile: a row ",3.0,4.0"
                            // after "P1,1.0,2.0" adds its point to P1. If the very first accepted
                            // row is blank, the blank id itself becomes a group key.
                            if (StationId.Trim().Length == 0)
                            {
                                StationId = lastStationId;
                            }
                          
                            // Keeps lastStationId at the most recent non-blank id, so that later
                            // blank rows attach to it.
                            if (StationId != lastStationId)
                            {
                                //neues Profil
                                lastStationId = StationId;
                            }
                            {
                                Gerinne g = null;
                                if (m_lstGerinne.ContainsKey(StationId))
                                {
                                    m_lstGerinne.TryGetValue(StationId, out g);
                                }
                                else
                                {
                                    g = new Gerinne(StationId);
                                    m_lstGerinne.Add(g.StationID, g);
                                }
                                GerinnePunkt gp = new GerinnePunkt();
                                g.GerinnePunkte.Add(gp);
                                gp.StationId = StationId;
                                // double.Parse throws on a missing or non-numeric field, and the
                                // catch below then ends the whole import before the database is
                                // opened.
                                gp.Y = double.Parse(reader.ReadString(), m_ni);
                                gp.Z = double.Parse(reader.ReadString(), m_ni);
                            }
                              
                        }
                        reader.NextLine();
                    }
                }
                foreach (KeyValuePair<string, Gerinne> k in m_lstGerinne)
                {
                    // All groups are converted before the database is opened, so a failing
                    // conversion means nothing is saved.
                    k.Value.Convert(bHoehenAngleichen);
                }
                //Datenbank
                db = new Datenbank();
                db.Open(strIdbf, false);
                foreach (KeyValuePair<string, Gerinne> kErgebnisfile in m_lstGerinne)
                {
                    OffenesSonderprofilDO sProfil = db.System.GetByName<OffenesSonderprofilDO>(kErgebnisfile.Key, true);
                    sProfil.Tabelle = kErgebnisfile.Value.Tabelle;
                }

                // Only this call stores the assigned tables; an exception in the loop above skips
                // it.
                db.SaveIdbf();

            }
            catch (Exception ex)
            {
                // File, parse and database failures all end here as a message box and false, so
                // callers never see the exception.
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        public bool DoWork(string strInputFile, string strIdbf, bool bHoehenAngleichen)
        {
            try
            {
                Datenbank db = null;
                using (BaseTextReader reader = new FortranReaderMitException(strInputFile, Encoding.Default))
                {
                    reader.NextLine(); // ignoriere Kopfleiste
                    while (!reader.EOF)
                    {
                        if (reader.CurrentLine.Trim().Length > 2)
                        {
                            // Columns by index: 0 station id, 2 Y, 3 Z, 4 KZ, optional 5 RK;
                            // column 1 is not read.
                            string[] sLine = reader.CurrentLine.Split('\t');
                            // Rows with fewer than five fields are ignored. Index 5 is read
                            // further down only when the row has it.
                            if (sLine.Length > 4)
                            {
                                Gerinne g = null;
                                if (m_lstGerinne.ContainsKey(sLine[0]))
                                {
                                    m_lstGerinne.TryGetValue(sLine[0], out g);
                                }
                                else
                                {
                                    g = new Gerinne(sLine[0]);
                                    m_lstGerinne.Add(g.StationID, g);
                                }
                                GerinnePunkt gp = new GerinnePunkt();
                                g.GerinnePunkte.Add(gp);
                                gp.StationId = sLine[0];
                                gp.Y = double.Parse(sLine[2], m_ni);
                                gp.Z = double.Parse(sLine[3], m_ni);
                                gp.KZ = sLine[4];
                                if (sLine.Length > 5)
                                {
                                    gp.RK = sLine[5];
                                }
                            }
                        }
                        reader.NextLine();
                    }
                }
                foreach (KeyValuePair<string, Gerinne> k in m_lstGerinne)
                {
                    k.Value.Convert(bHoehenAngleichen);
                }
                //Datenbank
                db = new Datenbank();
                db.Open(strIdbf, false);
                foreach (KeyValuePair<string, Gerinne> kErgebnisfile in m_lstGerinne)
                {
                    OffenesSonderprofilDO sProfil = db.System.GetByName<OffenesSonderprofilDO>(kErgebnisfile.Key, true);
                    sProfil.Tabelle = kErgebnisfile.Value.Tabelle;
                }

                db.SaveIdbf();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        #endregion Public Methods
    }
}
