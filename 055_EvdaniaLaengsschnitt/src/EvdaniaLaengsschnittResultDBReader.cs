/*
 * Turns a list of names into the quoted, comma-separated body of an SQL IN list, e.g. a and b give
 * 'a' ,'b'.
 */
using System.Collections.Generic;
using System.Text;

namespace Evdania.Laengsschnitt
{
    internal class EvdaniaLaengsschnittResultDBReader
    {
        public static string CreateSQLInString(List<string> lstNames)
        {
            StringBuilder stringBuilder = new StringBuilder();

            bool firstrun = true;
            foreach (string name in lstNames)
            {
                if (firstrun)
                {
                    firstrun = false;
                }
                else
                {
                    stringBuilder.Append(" ,");
                }

                stringBuilder.Append("'");
                // Single quotes are doubled, so O'B becomes 'O''B'. A null name adds nothing and
                // yields '', and an empty list returns an empty string.
                stringBuilder.Append(name?.Replace("'", "''"));
                stringBuilder.Append("'");
            }
            return stringBuilder.ToString();
        }
    }
}
