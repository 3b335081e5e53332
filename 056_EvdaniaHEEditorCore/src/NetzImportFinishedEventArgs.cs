/*
 * Carries the outcome of an import to event handlers: the database name, the object type, the new
 * business entities, the ENetzImport kind and whether to show a message.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    public class NetzImportFinishedEventArgs : EventArgs
    {
        public NetzImportFinishedEventArgs( string databaseName, Type typ, IEnumerable<IBusinessEntity> newEnts, ENetzImport netzImportType, bool showMessage)
        {
            // The enumerable is stored by reference as given, with no null check or copy.
            NewEntities = newEnts;
            DatabaseName = databaseName;
            ObjectType = typ;
            ShowMessage = showMessage;
            NetzImportType = netzImportType;
        }

        public ENetzImport NetzImportType { get; set; }

        public IEnumerable<IBusinessEntity> NewEntities { get; set; }

        public string DatabaseName { get; set; }

        public Type ObjectType { get; set; }

        public bool ShowMessage { get; set; }
    }
}
