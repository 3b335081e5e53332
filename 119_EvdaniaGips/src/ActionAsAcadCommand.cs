using System;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf;
using System.Collections.Generic;

namespace Evdania.Gips
{
	/// <summary>
	/// Mit dieser Klasse werden alle Funktionen bündelt, die als Kommando einsetzbar sind.
	/// </summary>
	internal class ActionAsAcadCommand
	{
		/// <summary>
		/// Aktuelle Gips Projekt.
		/// </summary>
		private GipsProject _projekt;
		/// <summary>
		/// Static, so every instance shares the window set by the two-argument constructor; an
		/// instance built with only a project still passes the last window set to
		/// SetPolygonGeometry.
		/// </summary>
		private static IViewModelForFensterliste _activeWindow;

		/// <summary>
		/// Liste ignorierter Objekte.
		/// </summary>
		public static List<EvdaniaObjektDO> ListIgnoredObjects;

		/// <summary>
		/// Initialisiert eine neue Instanz der ActionAsAcadCommand-Klasse.
		/// </summary>
		/// <param name="projekt">Das Projekt, auf das die Klasse angewendet wird.</param>
		/// <param name="activeWindow">Das aktive Fenster, das für die Fensterliste verwendet wird.</param>
		internal ActionAsAcadCommand(GipsProject projekt, IViewModelForFensterliste activeWindow)
			: this(projekt) => _activeWindow = activeWindow;

		/// <summary>
		/// Initialisiert eine neue Instanz der ActionAsAcadCommand-Klasse.
		/// </summary>
		/// <param name="projekt">Das Projekt, auf das die Klasse angewendet wird.</param>
		internal ActionAsAcadCommand(GipsProject projekt) => _projekt = projekt;

		/// <summary>
		/// Command for ShowObjectDialog.
		/// </summary>
		/// <param name="args">DataArgs for Id as int.</param>
		[ActionAsCad("GIPS_SHOWOBJECTDIALOG", "Shows dialog if more windows should be opend at ones.", true)]
		public void ShowObjectDialog(ResultBuffer args)
		{
			if (args == null)
				return;
			var vargs = args.AsArray();
			if (vargs == null)
				return;

			// Only the first argument is read; an empty argument array would fail on this index.
			var id = 0;
			// The id arrives from the LISP call either as a 32-bit int (5010) or as a 16-bit short
			// (5003); any other type code ends the command silently.
			if (vargs[0].TypeCode == 5010)
				id = (int)vargs[0].Value;
			else if (vargs[0].TypeCode == 5003)
				id = (short)vargs[0].Value;
			else
				return;

			// Unknown ids and objects that are not EvdaniaObjektDO end the command without a
			// message.
			var entity = _projekt.Daten.GetById(id) as EvdaniaObjektDO;
			if (entity == null)
				return;

			entity.ShowDialog();
		}

		/// <summary>
		/// Command for SetPolygonGeometry.
		/// </summary>
		/// <param name="args">DataArgs for Id as int.</param>
		[ActionAsCad("GIPS_SETPOLYGONGEOMETRY", "Sets a polygons geometry to a (accessidble) autocad wire.", true)]
		public void SetPolygonGeometry(ResultBuffer args)
		{
			if (args == null)
				return;
			TypedValue[] vargs = args.AsArray();
			if (vargs == null)
				return;

			var id = 0;
			if (vargs[0].TypeCode == 5010)
				id = (int)vargs[0].Value;
			else if (vargs[0].TypeCode == 5003)
				id = (short)vargs[0].Value;
			else
				return;
			var entity = _projekt.Daten.GetById(id) as EvdaniaObjektDO;
			if (entity == null)
				return;

			// A new SetPolygonGeometry is built per call and gets the shared static window.
			var cmdSPO = new SetPolygonGeometry(_projekt, _activeWindow);
			cmdSPO.Go(entity);
		}

		/// <summary>
		/// Adds an object to the list of ignored objects.
		/// </summary>
		/// <param name="obj">Object to add.</param>
		internal static void AddToListIgnoredObjects(EvdaniaObjektDO obj)
		{
			// The list is created lazily on first use; duplicates are not checked, so adding the
			// same object twice stores it twice.
			ListIgnoredObjects ??= new List<EvdaniaObjektDO>();
			ListIgnoredObjects.Add(obj);
		}

		/// <summary>
		/// Command for RemoveElement.
		/// </summary>
		/// <param name="args">DataArgs for Id as int.</param>
		[ActionAsCad("GIPS_REMOVEELEMENT",
			 "Removes deleted Element from DB and report this to GIPS.",
			 true)]
		public void RemoveElement(ResultBuffer args)
		{
			if (args == null)
				return;
			var vargs = args.AsArray();
			if (vargs == null)
				return;

			var id = 0;
			if (vargs[0].TypeCode == 5010)
				id = (int)vargs[0].Value;
			else if (vargs[0].TypeCode == 5003)
				id = (short)vargs[0].Value;
			else
				return;

			var entity = _projekt.Daten.GetById(id) as EvdaniaObjektDO;
			if (entity == null)
				return;

			// Only the data object is deleted here; the drawing entity is not touched by this
			// command.
			_projekt.Daten.Delete(entity);
		}

		/// <summary>
		/// Command for UpdateEntity.
		/// </summary>
		/// <param name="args">DataArgs for Id as int.</param>
		[ActionAsCad("GIPS_UPDATEENTITY",
			 "Updates the entitiy with the given Id (UpdateID (int), UpdatePostID(int * -> list)).",
			 true)]
		public void UpdateEntity(ResultBuffer args)
		{
			if (args == null)
				return;
			var vargs = args.AsArray();
			if (vargs == null)
				return;

			var id = 0;
			if (vargs[0].TypeCode == 5010)
				id = (int)vargs[0].Value;
			else if (vargs[0].TypeCode == 5003)
				id = (short)vargs[0].Value;
			else
				return;

			var entity = _projekt.Daten.GetById(id) as EvdaniaObjektDO;
			if (entity == null)
				return;

			_projekt.Netz.UpdateEntity(entity, true, true);
		}

		/// <summary>
		/// Command for UneraseEntities.
		/// </summary>
		/// <param name="args">DataArgs for ObjectId.</param>
		[ActionAsCad("GIPS_UNERASEENTITIES",
			 "Uneraseds entities against ObjectIds in TypedValue Handles.",
			 true)]
		public void UnEraseEntities(ResultBuffer args)
		{
			if (args == null)
				return;
			var result = args.AsArray();
			if (result == null)
				return;

			var targetIds = new List<ObjectId>();

			foreach (var targetHandleAsArgument in result)
			{
				// Only handle strings (type code 5005) are used; other arguments are skipped, not
				// treated as errors.
				if (targetHandleAsArgument.TypeCode != 5005)
				{
					continue;
				}

				var targetObjectId = Drawing.ObjectIdFromHandle(
					_projekt.Netz.AcadDatabase,
					(string)targetHandleAsArgument.Value);

				// Handles that no longer resolve in the drawing are dropped, so the list may be
				// shorter than the arguments or empty.
				if (!targetObjectId.IsNull)
				{
					targetIds.Add(targetObjectId);
				}
			}

			// Passing false restores the entities instead of erasing them.
			_projekt.Netz.EraseEntities(targetIds, false);
		}

		/// <summary>
		/// Removes the object from the data base.
		/// </summary>
		/// <param name="evdaniaObject">Is the EvdaniaObject with which the data of the element are reported.</param>
		public void RemoveElement(EvdaniaObjektDO evdaniaObject)
		{
			_projekt.Daten.Delete(evdaniaObject);
		}

		/// <summary>
		/// Uneraseds entities against their ObjectIds.
		/// </summary>
		/// <param name="eId">Is the ObjectId, for witch to look in deleted objcts.</param>
		public void UneraseEntity(ObjectId eId)
		{
			_projekt.Netz.EraseEntity(eId, false);
		}

		/// <summary>
		/// Uneraseds entities against their ObjectIds.
		/// </summary>
		/// <param name="ids">Are the ObjectIds, for witch to look in deleted objcts.</param>
		public void UneraseEntities(List<ObjectId> ids)
		{
			_projekt.Netz.EraseEntities(ids, false);
		}

		/// <summary>
		/// Updates the entitiy with the given Id. UpdateID (int), UpdatePostID(int * - list).
		/// </summary>
		/// <param name="entity">Entity to update.</param>
		/// <param name="redrawEntities">True if redraw is necessary.</param>
		public void UpdateEntity(EvdaniaObjektDO entity, bool redrawEntities)
		{
			// The redraw flag is ignored; both flags are always passed as true.
			_projekt.Netz.UpdateEntity(entity, true, true);
		}

		/// <summary>
		/// Shows object dialog.
		/// </summary>
		/// <param name="entity">Entity to update.</param>
		public void ShowObjectDialg(EvdaniaObjektDO entity)
		{
			// Builds a LISP call such as "(GIPS_SHOWOBJECTDIALOG 42)\n" so the dialog opens
			// through the command queue; the trailing newline submits it.
			string cmd = "(GIPS_SHOWOBJECTDIALOG";
			cmd += $" {entity.Id}";
			cmd += ")\n";
			try
			{
				Drawing.MdiActiveDocument.SendStringToExecute(
						cmd,
						false,
						true,
						false);
			}
			catch (Exception)
			{
				// SendStringToExecute can throw while another command runs; the user is told which
				// command to end instead.
				Drawing.MdiActiveDocument.Editor.WriteMessage(
					Properties.Resources.BefehlBeenden + " " + Drawing.MdiActiveDocument.CommandInProgress + ".");
			}
		}

		/// <summary>
		/// Sets polygon geometry.
		/// </summary>
		/// <param name="entity">Entity to set.</param>
		public void SetPolygonGeometry(EvdaniaObjektDO entity)
		{
			// Same queued call pattern as ShowObjectDialg, e.g. "(GIPS_SETPOLYGONGEOMETRY 42)\n".
			string cmd = "(GIPS_SETPOLYGONGEOMETRY";
			cmd += $" {entity.Id}";
			cmd += ")\n";
			try
			{
				Drawing.MdiActiveDocument.SendStringToExecute(
						cmd,
						false,
						true,
						false);
			}
			catch (Exception)
			{
				Drawing.MdiActiveDocument.Editor.WriteMessage(
					Properties.Resources.BefehlBeenden + " " + Drawing.MdiActiveDocument.CommandInProgress + ".");
			}
		}
	}
}
