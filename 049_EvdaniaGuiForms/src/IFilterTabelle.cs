using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Filters are comma-joined strings. The generic overload lists Idbm values; the other lists a
    /// chosen property, Name by default.
    /// </summary>
    public interface IFilterTabelle
    {
        /// <summary>
        /// Liefert den String für den Netzansichts-Filter im Format 
        ///  "IDbm1,IDbm2,...,IDbmn"
        /// </summary>
        /// <returns></returns>
        string SelectionAsFilter<T>() where T : BusinessEntity;
        
        /// <summary>
        /// Liefert den String für den Netzansichts-Filter im Format 
        ///  "Name1,Name2,...,Namen"
        /// </summary>
        /// <returns></returns>
        string SelectionAsFilter(string className, string property = "Name");

        /// <summary>
        /// Check this before calling SelectionAsFilter with a class name.
        /// </summary>
        bool CanFilter(string className);

        bool ExistsSelection { get; }

        Form? CurrentForm { get; set; }

        bool SaveSelection { get; set; }

    }
}
