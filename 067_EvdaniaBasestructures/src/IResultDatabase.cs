/*
 * Declares a result database exposing an IDirectDatabase, a file name, product names and result
 * configurations; ActiveResultType is settable, while ActiveResultconfig is read-only.
 */
using System.Collections.Generic;
using Evdania.Basestructures;

namespace Evdania.Basestructures
{
    public interface IResultDatabase
    {
       IResultConfig ActiveResultconfig { get; }
        string Dateiname { get; set; }
        IDirectDatabase DataBase { get; set; }
        List<string> Produktnamen { get; }

        List<IResultConfig> ListResultConfigs { get; }

        string ActiveResultType { get; set; }
    }
}
