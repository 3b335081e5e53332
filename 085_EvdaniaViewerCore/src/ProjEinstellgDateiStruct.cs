/*
 * A value struct that groups an integer id, a name, a relative file path, a comment and a
 * last-modified timestamp.
 */
using System;

namespace Evdania.Viewer.Core
{
    internal struct ProjEinstellgDateiStruct
    {
        public int Id;
        public string Name;
        public string RelDateipfad;
        public string Kommentar;
        public DateTime LastModified;
    }
}
