/*
 * Declares a contract for two-way lookup between entries and titles, plus lists of all and default
 * entries.
 */
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    public interface IEntryDictionary
    {
        /// <summary>
        /// Reports success through the return value and passes the found title back through the ref
        /// parameter.
        /// </summary>
        bool GetTitleForEntry(string entry, ref string title);
        bool GetEntryForTitle(string title, ref string entry);
        List<string> GetAllEntries();
        List<string> GetDefaultEntries();
    }
}
