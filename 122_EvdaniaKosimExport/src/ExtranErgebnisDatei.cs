/*
 * Reads a throttle outflow value per structure from an EXTRAN or LZ-HE-SERIE result database into
 * a dictionary keyed by structure name. Read first seeds every given structure with 0, then
 * detects the database type from its program info and runs a type-specific query. Matching rows
 * overwrite the seeded values. GetDrosselWert returns the stored value, or 0 for unknown names.
 * CheckFile separately tests whether the file is of one of the two supported types and reports the
 * outcome in a message box.
 */
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Evdania.Extran.Database;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    internal class ExtranErgebnisDatei
    {
        #region Member

        /// <summary>
        /// Keyed by structure name, so structures with the same name share one entry.
        /// </summary>
        Dictionary<string, double> dictBwDrosselAbfluss = new Dictionary<string, double>();

        public string ErgebnisDatei
        {
            get;
            private set;
        }

        #endregion

        public ExtranErgebnisDatei(string strFile)
        {
            ErgebnisDatei = strFile;
        }

        public bool CheckFile()
        {
            bool bCheck = false;

            try
            {
                DirectDatabase ddb = new DirectDatabase();

                ddb.Open(this.ErgebnisDatei);

                List<EvdaniaProgInfo> lstResult = ddb.GetProgInfos();

                if (lstResult.Count > 0)
                {
                    foreach (EvdaniaProgInfo pgi in lstResult)
                    {
                        // Any matching entry makes the check pass, wherever it stands in the list.
                        if (pgi.Programm == "EXTRAN" ||
                           pgi.Programm == "LZ-HE-SERIE")
                        {
                            bCheck = true;
                        }
                    }
                }

                ddb.Close();

                if (!bCheck)
                {
                    // The message names the first entry's program, which need not be the one that
                    // was examined last.
                    MessageBox.Show(string.Format(Properties.Resources.MeldungErgebnisdatenbankNichtExtranOderLZSerie, lstResult.Count > 0 ? lstResult[0].Programm : Properties.Resources.UnbekannterTyp));
                }
            }
            catch (Exception ex)
            {
                // An open or read error is shown and the method returns false.
                MessageBox.Show(ex.Message);
            }

            return bCheck;
        }

        /// <summary>
        /// If several entries match, the last one wins; with none, the empty string matches no case
        /// in Read and all values stay 0.
        /// </summary>
        private string GetTypeDb(DirectDatabase directDatabase)
        {
            string strResult = string.Empty;
            List<EvdaniaProgInfo> lstResult = directDatabase.GetProgInfos();

            if (lstResult.Count > 0)
            {
                foreach (EvdaniaProgInfo pgi in lstResult)
                {
                    if (pgi.Programm == "EXTRAN" ||
                        pgi.Programm == "LZ-HE-SERIE")
                    {
                        strResult = pgi.Programm;
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// An unknown name returns 0, the same as a structure without a throttle value.
        /// </summary>
        public double GetDrosselWert(string NameBW)
        {
            if(dictBwDrosselAbfluss.ContainsKey(NameBW))
            {
                return dictBwDrosselAbfluss[NameBW];
            }

            return 0;
        }

        public bool Read(List<BauwerkDO> listBauwerke)
        {
            // Seeding gives every listed structure an entry; database rows whose names are not in
            // the list are skipped below.
            foreach(var bw in listBauwerke)
            {
                if(!dictBwDrosselAbfluss.ContainsKey(bw.Name))
                {
                    dictBwDrosselAbfluss.Add(bw.Name, 0);
                }
            }

            DirectDatabase ddb = null;
            try
            {
                ddb = new DirectDatabase();

                ddb.Open(this.ErgebnisDatei);

                string strStatement;
                string typeDb = GetTypeDb(ddb);

                switch (typeDb)
                {
                    case "EXTRAN":
                        strStatement = "SELECT BAUWERKMAX.NAME, BAUWERKMAX.VOLUMENDROSSELABFLUSS, BAUWERKMAX.DAUERDROSSELABFLUSS FROM BAUWERKMAX ";
                        {
                            System.Data.Common.DbDataReader bwValues = ddb.ReadSelect(strStatement);

                            if (bwValues != null)
                            {
                                try
                                {
                                    while (bwValues.Read())
                                    {
                                        string strBauwerkName = bwValues.GetString(0);

                                        if (dictBwDrosselAbfluss.ContainsKey(strBauwerkName))
                                        {
                                            try
                                            {
                                                double dVND = bwValues.GetDouble(1);
                                                double dDND = bwValues.GetDouble(2);

                                                // Both values must be positive so the division is
                                                // defined. For example, volume 120 and duration 10
                                                // give 120/10*1000/60 = 200.0, rounded to two
                                                // decimals.
                                                if (dVND > 0 && dDND > 0)
                                                {
                                                    dictBwDrosselAbfluss[strBauwerkName] = (Math.Round((dVND / dDND) * 1000.0 / 60.0, 2));
                                                }
                                                else
                                                {
                                                    dictBwDrosselAbfluss[strBauwerkName] = (0);
                                                }
                                            }
                                            catch
                                            {
                                                // A row whose values cannot be read as double, e.g.
                                                // a null column, sets that structure to 0 and the
                                                // loop continues.
                                                dictBwDrosselAbfluss[strBauwerkName] = (0);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A reader-level error ends the loop; rows already read keep
                                    // their values, and ErrorCount is not incremented in this
                                    // branch.
                                    Evdania.IO.Logger.Log.Message(ex);
                                }
                                finally
                                {
                                    bwValues.Close();
                                }
                            }
                        }
                        break;
                    case "LZ-HE-SERIE":
                        // Only edges of category 2 are joined. Column 0 is the structure, 1 the
                        // relief throttle outflow and 3 the maximum flow; columns 2 and 4 are not
                        // read.
                        strStatement = "WITH lzpar AS (SELECT JAHREREGENREIHE FROM LANGZEITPARAMETERSATZ) SELECT lz.BAUWERK, " +
                                        "lz.DROSSELABFLUSSENTLASTUNG, lz.DROSSELABFLUSSENTLASTUNGSTART, lau.DURCHFLUSS AS DROSSELABFLUSSMAXIMUM, RechnerischeEntleerdauer AS RECHN_ENTLEERDAUER " +
                                        "FROM lzpar, LZBILANZBAUWERK lz " +
                                        " INNER JOIN BAUWERKKANTE bwkante ON bwkante.BAUWERK = lz.BAUWERK " +
                                        " INNER JOIN LAU_MAX_EL lau ON lau.KANTE = bwkante.KANTE " +
                                        " WHERE bwkante.KATEGORIE = 2"; //Katgeorie 2: Abfluss Entlastung

                        {
                            System.Data.Common.DbDataReader bwValues = ddb.ReadSelect(strStatement);

                            if (bwValues != null)
                            {
                                try
                                {
                                    while (bwValues.Read())
                                    {
                                        string strBauwerkName = bwValues.GetString(0);

                                        if (dictBwDrosselAbfluss.ContainsKey(strBauwerkName))
                                        {
                                            double dABL = bwValues.GetDouble(1);

                                            //Auswertungstool liefert 0, wenn es keinen Überlauf gab.
                                            if (dABL <= 0)
                                            {//Auswertungsumfang und Maximum.....
                                                // A value of 0 or less falls back to the maximum
                                                // flow, e.g. 0 with a maximum of 0.085 gives 85.0
                                                // after the scaling below.
                                                dABL = bwValues.GetDouble(3);
                                            }

                                            dictBwDrosselAbfluss[strBauwerkName] = (Math.Round(dABL * 1000.0, 2));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Here any exception, including a row read error, ends the
                                    // loop and is counted in ErrorCount.
                                    Log.Message(ex);
                                    Export.ErrorCount++;
                                }
                                finally
                                {
                                    bwValues.Close();
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Open or query failures are only shown; Read still returns true, and unread
                // structures keep 0.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                System.Threading.Thread.Sleep(500);
                ddb.Close();
            }

            // Always true, so callers cannot tell a failed read from a successful one by the
            // result.
            return true;
        }
    }
}
