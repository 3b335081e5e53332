/*
 * Connects program code with the drawing's command line in two directions. Methods taking an
 * object or ObjectId build a LISP call such as "(GIPS_UPDATEENTITY 42)\n" and queue it on the
 * active document with SendStringToExecute. Methods taking a ResultBuffer accept arguments of the
 * same shape, either an integer object id or a list of hexadecimal handle strings. They resolve
 * the id or handles through the project, then show a dialog, set polygon geometry, delete, update
 * or unerase. The window shared through a static field is set by the two-argument constructor and
 * used when polygon geometry is set.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using evdania.Gui.Wpf;
using Evdania.BaseStructures;

namespace Evdania.Gips
{
    internal class ActionAsAcadCommand
    {
        #region Fields

        /// <summary>
        /// Provides Daten for id lookup and deletion and Netz for the drawing database, updating
        /// and erasing.
        /// </summary>
        private GipsProject _projekt;
        /// <summary>
        /// Static, so the most recent two-argument construction sets it for every instance; it
        /// stays null if only the one-argument constructor has run.
        /// </summary>
        private static IViewModelForFensterliste _activeWindow;

        /// <summary>
        /// Static and null until the first AddToListIgnoredObjects call.
        /// </summary>
        public static List<EvdaniaObjektDO> ListIgnoredObjects;


        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the one-argument constructor, so _projekt is set before the window is stored.
        /// </summary>
        internal ActionAsAcadCommand(GipsProject projekt, IViewModelForFensterliste activeWindow) : this(projekt)
        {
            _activeWindow = activeWindow;
        }

        internal ActionAsAcadCommand(GipsProject projekt)
        {
            _projekt = projekt;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts the id as a 32- or 16-bit LISP integer, with the short widened to int; a null
        /// buffer, another type or an id that does not resolve to an EvdaniaObjektDO ends without
        /// any message.
        /// </summary>
        public void ShowObjectDialog(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            var values = args.AsArray();
            if (values == null)
            {
                return;
            }
            int oid;
            switch (values[0].TypeCode)
            {
                case (int)LispDataType.Int32:
                    oid = (int)values[0].Value;
                    break;
                case (int)LispDataType.Int16:
                    oid = (short)values[0].Value;
                    break;
                default:
                    return;
            }
            var entity = _projekt.Daten.GetById(oid) as EvdaniaObjektDO;

            if (entity == null)
            {
                return;
            }
            entity.ShowDialog();
        }

        /// <summary>
        /// Uses the same id parsing as ShowObjectDialog, then runs the geometry action with the
        /// window from the static field.
        /// </summary>
        public void SetPolygonGeometry(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            var values = args.AsArray();
            if (values == null)
            {
                return;
            }
            int oid;
            switch (values[0].TypeCode)
            {
                case (int)LispDataType.Int32:
                    oid = (int)values[0].Value;
                    break;
                case (int)LispDataType.Int16:
                    oid = (short)values[0].Value;
                    break;
                default:
                    return;
            }
            var entity = _projekt.Daten.GetById(oid) as EvdaniaObjektDO;

            if (entity == null)
            {
                return;
            }
            new SetPolygonGeometry(_projekt, _activeWindow).Go(entity);
        }

        /// <summary>
        /// Creates the list lazily; duplicates are not filtered.
        /// </summary>
        internal static void AddToListIgnoredObjects(EvdaniaObjektDO obj)
        {
            if (ListIgnoredObjects == null)
            {
                ListIgnoredObjects = new List<EvdaniaObjektDO>();
            }
            ListIgnoredObjects.Add(obj);
        }


        /// <summary>
        /// Removes the resolved object from the project data; the id parsing matches
        /// ShowObjectDialog.
        /// </summary>
        public void RemoveElement(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            var values = args.AsArray();
            if (values == null)
            {
                return;
            }
            int oid;
            switch (values[0].TypeCode)
            {
                case (int)LispDataType.Int32:
                    oid = (int)values[0].Value;
                    break;
                case (int)LispDataType.Int16:
                    oid = (short)values[0].Value;
                    break;
                default:
                    return;
            }
            var entity = _projekt.Daten.GetById(oid) as EvdaniaObjektDO;

            if (entity == null)
            {
                return;
            }
            _projekt.Daten.Delete(entity);
        }
        /// <summary>
        /// Always passes true for both UpdateEntity flags.
        /// </summary>
        public void UpdateEntity(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            var values = args.AsArray();
            if (values == null)
            {
                return;
            }
            int oid;
            switch (values[0].TypeCode)
            {
                case (int)LispDataType.Int32:
                    oid = (int)values[0].Value;
                    break;
                case (int)LispDataType.Int16:
                    oid = (short)values[0].Value;
                    break;
                default:
                    return;
            }
            var entity = _projekt.Daten.GetById(oid) as EvdaniaObjektDO;

            if (entity == null)
            {
                return;
            }
            _projekt.Netz.UpdateEntity(entity, true, true);
        }

        /// <summary>
        /// Each Text argument is read as a handle; other types and handles that resolve to a null
        /// id are skipped, and EraseEntities is called with false even when no ids remain.
        /// </summary>
        public void UnEraseEntities(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            var values = args.AsArray();
            if (values == null)
            {
                return;
            }

            var objectIds = new List<ObjectId>();
            foreach (var value in values)
            {
                if (value.TypeCode == (int)LispDataType.Text)
                {
                    var objectId = Drawing.ObjectIdFromHandle(_projekt.Netz.AcadDatabase, (string)value.Value);
                    if (!objectId.IsNull)
                    {
                        objectIds.Add(objectId);
                    }
                }
            }
            _projekt.Netz.EraseEntities(objectIds, false);
        }


        /// <summary>
        /// If queuing fails, a message with the command in progress is written instead of throwing.
        /// </summary>
        public void RemoveElement(EvdaniaObjektDO evdaniaObject)
        {
            var command = $"(GIPS_REMOVEELEMENT {evdaniaObject.Id})\n";
            try
            {
                // Sends the string to the command line, where it runs after this call rather than
                // inside it.
                Drawing.MdiActiveDocument.SendStringToExecute(command, false, true, false);
            }
            catch (System.Exception)
            {
                Drawing.MdiActiveDocument.Editor.WriteMessage($@"{Resources.BefehlBeenden} {Drawing.MdiActiveDocument.CommandInProgress}.");
            }
        }

        /// <summary>
        /// Wraps the single id so the list overload builds the command.
        /// </summary>
        public void UneraseEntity(ObjectId eId)
        {
            var idsList = new List<ObjectId>();
            idsList.Add(eId);
            UneraseEntities(idsList);
        }

        /// <summary>
        /// Each handle is written as uppercase hexadecimal in quotes, e.g. handle 0x2A1 gives
        /// (GIPS_UNERASEENTITIES "2A1")\n, the Text form UnEraseEntities turns back into ids; an
        /// empty list gives (GIPS_UNERASEENTITIES)\n.
        /// </summary>
        public void UneraseEntities(List<ObjectId> ids)
        {
            var commandString = "(GIPS_UNERASEENTITIES";
            ids.ForEach(ent => commandString += " \"" + ent.Handle.Value.ToString("X") + "\"");
            commandString += ")\n";
            try
            {
                Drawing.MdiActiveDocument.SendStringToExecute(commandString, false, true, false);
            }
            catch (System.Exception)
            {
                Drawing.MdiActiveDocument.Editor.WriteMessage($@"{Resources.BefehlBeenden} {Drawing.MdiActiveDocument.CommandInProgress}.");
            }
        }

        /// <summary>
        /// Only the id goes into the command.
        /// </summary>
        public void UpdateEntity(EvdaniaObjektDO entity, bool redrawEntities)
        {
            var command = "(GIPS_UPDATEENTITY";
            command += $" {entity.Id}";
            command += ")\n";
            try
            {
                Drawing.MdiActiveDocument.SendStringToExecute(command, false, true, false);
            }
            catch (System.Exception)
            {
                Drawing.MdiActiveDocument.Editor.WriteMessage($@"{Resources.BefehlBeenden} {Drawing.MdiActiveDocument.CommandInProgress}.");
            }
        }

        /// <summary>
        /// Produces the call that ShowObjectDialog(ResultBuffer) parses.
        /// </summary>
        public void ShowObjectDialg(EvdaniaObjektDO entity)
        {
            var command = "(GIPS_SHOWOBJECTDIALOG";
            command += $" {entity.Id}";
            command += ")\n";
            try
            {
                Drawing.MdiActiveDocument.SendStringToExecute(command, false, true, false);
            }
            catch (System.Exception)
            {
                Drawing.MdiActiveDocument.Editor.WriteMessage($@"{Resources.BefehlBeenden} {Drawing.MdiActiveDocument.CommandInProgress}.");
            }
        }

        /// <summary>
        /// Produces the call that SetPolygonGeometry(ResultBuffer) parses.
        /// </summary>
        public void SetPolygonGeometry(EvdaniaObjektDO entity)
        {
            var command = "(GIPS_SETPOLYGONGEOMETRY";
            command += $" {entity.Id}";
            command += ")\n";
            try
            {
                Drawing.MdiActiveDocument.SendStringToExecute(command, false, true, false);
            }
            catch (System.Exception)
            {
                Drawing.MdiActiveDocument.Editor.WriteMessage($@"{Resources.BefehlBeenden} {Drawing.MdiActiveDocument.CommandInProgress}.");
            }
        }

        #endregion
    }
}
