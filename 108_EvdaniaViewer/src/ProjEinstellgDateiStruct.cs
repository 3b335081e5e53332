/*
 * Holds an integer id, a name, a relative path, a comment and a modification time in an internal
 * struct, which is copied on assignment.
 */
using System;
using Evdania.IO.Hystem;
using Northwoods.Go;
using C1.Win.C1TrueDBGrid;
using System.Windows.Forms;
using Evdania.Gui.Controls.Extensions;
using C1.Win.C1Chart;

namespace Evdania.Viewer
{
    struct ProjEinstellgDateiStruct
    {
        public int Id;
        public string Name;
        public string RelDateipfad;
        public string Kommentar;
        public DateTime LastModified;
    }
}
