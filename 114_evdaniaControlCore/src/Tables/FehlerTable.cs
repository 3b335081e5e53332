/*
 * Turns a FluentValidation result into a DataTable for display, with one row per failure:
 * severity, the kind of object concerned, and the message. Column headers come from localized
 * resources. The constructor flags can leave out warnings and infos. The object kind comes from
 * the failure's CustomState. Model objects map to their element type string or to a resource
 * label, a plain string is used as is, and anything else leaves the column empty.
 */
using FluentValidation.Results;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

using System.Data;

namespace evdania.Control.Core.Tables
{
    public class FehlerTable
    {
        public DataTable DataTable { get; }

        public FehlerTable(ValidationResult validationResult, bool withWarnings = true, bool withInfos = true)
        {
            DataTable = new DataTable(Resources.Fehler);

            List<ValidationFailure> errors = validationResult.Errors;
            DataTable.Columns.Add(new DataColumn(Resources.Schweregrad, typeof(string)));
            DataTable.Columns.Add(new DataColumn(Resources.Objektart, typeof(string)));
            DataTable.Columns.Add(new DataColumn(Resources.Fehlermeldung, typeof(string)));

            foreach (ValidationFailure error in errors)
            {
                // Errors always pass. Warnings are dropped only when withWarnings is false, and
                // infos only when withInfos is false.
                if (withWarnings || error.Severity != FluentValidation.Severity.Warning)
                {
                    if (withInfos || error.Severity != FluentValidation.Severity.Info)
                    {
                        // Stays empty when CustomState is null or of a type not handled below.
                        string objektart = string.Empty;

                        if (error.CustomState != null)
                        {
                            // This check comes first, so an Element state always yields its own
                            // ElementTypString.
                            if (error.CustomState is Element element)
                            {
                                objektart = element.ElementTypString;
                            }
                            else
                            {
                                if (error.CustomState is Bereich bereich)
                                {
                                    // A Bereich is reported with the type string of the element it
                                    // belongs to.
                                    objektart = bereich?.Element.ElementTypString;
                                }
                                else
                            if (error.CustomState is Protokolldatei)
                                {
                                    objektart = Resources.Protokolldatei;
                                }
                                else if (error.CustomState is Regel || error.CustomState is Regelbedingung || error.CustomState is RegelZuweisung)
                                {
                                    // Rules share this label with their conditions and
                                    // assignments; packages and package conditions likewise share
                                    // the Regelpaket label.
                                    objektart = Resources.Regel;
                                }
                                else if (error.CustomState is Regelpaket || error.CustomState is Paketbedingung)
                                {
                                    objektart = Resources.Regelpaket;
                                }
                                else if (error.CustomState is Regelgruppe)
                                {
                                    objektart = Resources.Regelgruppe;
                                }
                                else if (error.CustomState is Regelinterpreter)
                                {
                                    objektart = Resources.Regelinterpreter;
                                }
                                else if (error.CustomState is ControlParameter)
                                {
                                    objektart = Resources.Controlparameter;
                                }
                                else
                                {
                                    // Any other CustomState is used only if it is a string;
                                    // otherwise the column stays empty.
                                    string str = error.CustomState as string;
                                    if (str != null)
                                    {
                                        objektart = str;
                                    }
                                }
                            }
                        }

                        // Cells are set by index in the order the columns were added: the severity
                        // name (such as Error or Warning), the object kind, then the message.
                        DataRow dataRow = DataTable.NewRow();
                        dataRow[0] = error.Severity.ToString();
                        dataRow[1] = objektart;
                        dataRow[2] = error.ErrorMessage;
                        DataTable.Rows.Add(dataRow);
                    }
                }
            }
        }
    }
}
