/*
 * Submits each selected parameter set as its own job through the job client, after first checking
 * that no two sets write to the same result file. Execute calls HasDuplicates, which refills the
 * shared Duplikate list. Only when that list is empty does it set up the job admin and, for each
 * set, open a model database handle on the copied database, create a job whose type is chosen from
 * T, and close the handle. A failed creation stops the loop and shows the error, and jobs created
 * before it are not undone here.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using VRClient = Evdania.VerteiltesRechnen.Client;
using VRCore = Evdania.VerteiltesRechnen.Core;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Evdania.HE_Editor.Core
{
    public class AuswahlAktionTabelleVR<T> : AuswahlAktionTabelle<T> where T : EvdaniaObjektDO
    {
        /// <summary>
        /// Names of the sets whose result file clashes with another set. It is rebuilt on every
        /// HasDuplicates call, so it only reflects the latest Execute.
        /// </summary>
        private List<string> Duplikate = new();

        private readonly ExtranSystem _system;

        public AuswahlAktionTabelleVR(ExtranSystem system)
        {
            _system = system;
        }

        public override void Execute(List<string> objekte)
        {
            if (!HasDuplicates(objekte))
            {
                VRClient.Modelldatenbank vrModellDatenbank = null;
                try
                {
                    // The job admin is a single shared instance, and its search flag is set from
                    // the editor's IsFogPro value on every run.
                    VRClient.JobAdmin.Instance.SearchExtranInstallation = EditorManager.Manager.IsFogPro;
                    VRClient.JobAdmin.Instance.CheckLocalRunning();

                    foreach (string name in objekte)
                    {
                        // A new model database handle is opened for every set and closed once
                        // its job has been created.
                        vrModellDatenbank = new VRClient.Modelldatenbank(this.CopyIdbm);
                        vrModellDatenbank.Open();

                        // new job for parameterset
                        VRClient.CreateNewJob jobCreator = new VRClient.CreateNewJob();
                        Guid result;
                        string error;
                        // Starts as enum value 0, and any T other than the three checked below
                        // leaves it there. The provider only builds this action for those three
                        // types.
                        VRCore.EParameterTyp job = 0;
                        if (typeof(T) == typeof(ExtranParametersatzDO))
                        {
                            //Extran-Rechenlauf
                            job = VRCore.EParameterTyp.Extran;
                        }
                        if (typeof(T) == typeof(LangzeitParametersatzDO))
                        {
                            //Langzeit-Rechenlauf
                            job = VRCore.EParameterTyp.Langzeit;
                        }
                        if (typeof(T) == typeof(OtterKoenigerParametersatzDO))
                        {
                            //Otter-Koeniger-Rechenlauf
                            job = VRCore.EParameterTyp.OtterKoeniger;
                        }
                        // Success is reported through result. An empty Guid means no job was made,
                        // and the returned error text becomes the exception message shown by the
                        // catch block.
                        error = jobCreator.Create(
                            job,
                            vrModellDatenbank,
                            System.IO.Path.GetFullPath(this.CopyIdbm),
                            name,
                            null,
                            (short)VRCore.JobPrioritaeten.NORMAL,
                            out result);
                        if (result == Guid.Empty)
                        {
                            throw new Exception(error);
                        }
                        // Setting the variable to null after closing stops the catch block from
                        // closing the same handle a second time.
                        vrModellDatenbank.Close();
                        vrModellDatenbank = null;
                    }//foreach
                    // Shown once after the loop. With an empty selection the loop does nothing and
                    // this message still appears.
                    MessageBox.Show(Properties.Resources.AnVRuebergeben);
                }
                catch (Exception ex)
                {
                    vrModellDatenbank?.Close();

                    // An EndpointNotFoundException gets the fixed connection text, while any other
                    // error shows its own message.
                    MessageBox.Show(ex is EndpointNotFoundException ? Properties.Resources.KeineVerbindung : ex.Message);
                }
            }//if
            else
            {
                // The clashing names are joined with commas into the resource text, and no job is
                // created for any set.
                MessageBox.Show(string.Format(Properties.Resources.ErgebnisDuplikate, string.Join(", ", Duplikate)));
            }
        }

        /// <summary>
        /// pr√ºft, ob der Ergebnisdateiname der ausgew√§hlten Parameters√§tze eindeutig ist
        /// </summary>
        /// <param name="ParameterListe">Parameters√§tze</param>
        /// <returns></returns>
        private bool HasDuplicates(List<string> ParameterListe)
        {
            //Liste leeren
            if (Duplikate.Count > 0)
            {
                Duplikate.Clear();
            }//if

            //Dictionary der Parameterdateinamen (ohne Suffix) nach den Ergebnisnamen erstellen
            Dictionary<string, List<string>> dublicateResultDictionary = new Dictionary<string, List<string>>();
            foreach (string parameter in ParameterListe)
            {
                IRechenlaufParametersatz parsatz = (IRechenlaufParametersatz)_system.GetByName<T>(parameter);
                string ergebnisAusgabeDatei = parsatz.ErgebnisAusgabedatei;
                // Sets with no result file are skipped and can never count as duplicates.
                if (ergebnisAusgabeDatei != null)
                {
                    if (!dublicateResultDictionary.ContainsKey(ergebnisAusgabeDatei))
                    {
                        dublicateResultDictionary.Add(ergebnisAusgabeDatei, new List<string>());
                    }//if
                    // Names are grouped by result file using the dictionary's default ordinal,
                    // case-sensitive comparison. For example, A and B both naming out1 give out1 →
                    // [A, B], while C naming out2 gives out2 → [C].
                    dublicateResultDictionary[ergebnisAusgabeDatei].Add(parameter);
                }//if
            }//foreach

            //pr√ºfe Dictionary nach Duplikaten, wenn keine Ergebnisdatei angegeben ist, wird der Name des Parametersatz als Ergebnisname angenommen. 
            //Das trifft zu, wenn die Parameterdatei ohne Pr√§fix und Suffix ist.
            foreach (KeyValuePair<string, List<string>> item in dublicateResultDictionary.Where(item => item.Value.Count > 1))
            {
                // Only groups of two or more are added, so in the example Duplikate becomes A, B
                // and the method returns true.
                Duplikate.AddRange(item.Value);
            }//foreach

            return Duplikate.Any();
        }
    }
}
