/*
 * Moves a node element (a KnotenDO such as a Schacht, Speicherschacht or Auslass) to a target
 * point. Confirmation is asked only when the drawing reports that the element has moved. Execution
 * writes the new coordinates into the data object, possibly after asking whether connected pipe
 * lengths should be recomputed, and then redraws the entity from the data. Cancel redraws the
 * entity from the unchanged data object, which puts the AutoCAD geometry back to the stored
 * position. CreateAction builds the action from a drawing object and logs when no node belongs to
 * it.
 */
#region Using Directives
using Evdania.Extran.Data.DataObjects;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.Facade.Enums;
using Evdania.Gips.Forms;
using Evdania.Gips.UI;
using Gips.Interface;
using Evdania.Extran.Data.Extensions;
using Evdania.Gips.Properties;
using Evdania.Business.Framework;
#endregion

namespace Evdania.Gips
{
    public class MoveSchachtAction : GipsAction
    {
        private KnotenDO schacht;
        private Point3d pickpoint;

        /// <summary>
        /// The initializer runs for every instance and always requests the handler registered for
        /// SchachtDO, even when schacht is a different KnotenDO subtype.
        /// </summary>
        protected IEntityPendingChangeEventHandling _EntityPendingChangedEventHandling = GipsManager.Manager.GetEntityPendingChangedEventHandling< SchachtDO > ();

        public MoveSchachtAction(GipsMap gipsMap, ObjectId objectId, KnotenDO schacht, Point3d pickpoint)
            : base(gipsMap, objectId)
        {
            this.schacht = schacht;
            this.pickpoint = pickpoint;
        }

        /// <summary>
        /// Target = stored coordinates + offset, with a missing X or Y taken as 0 and the stored Z
        /// fixed at 0. Example: a node at (100, 50) with offset (2, -3, 0) gives pickpoint (102,
        /// 47, 0).
        /// </summary>
        public MoveSchachtAction(GipsMap gipsMap, ObjectId objectId, KnotenDO schacht, Vector3d offset)
            : base(gipsMap, objectId)
        {
            this.schacht = schacht;
            Point3d pointOld = new Point3d(this.schacht.XKoordinate.GetValueOrDefault(), this.schacht.YKoordinate.GetValueOrDefault(), 0);
            pickpoint = pointOld + offset;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(schacht) + " ID:" + schacht.Id.ToString() + ". " + Evdania.Gips.Properties.Resources.MoveSchacht_VerschiebeNach + " " + FormatHelper.ToString(pickpoint) + ".";
        }

        public override void Cancel()
        {
            // Reset AutoCAD-Geometry...
            ActionAsAcadCommand actionAsAcadCommand = new ActionAsAcadCommand (Drawing.Projekt);
            actionAsAcadCommand.UpdateEntity(schacht, true);
        }

        public override bool AskForExecute()
        {
            bool answer = false;

            // When the element has not moved, an info box shows the target position and false is
            // returned, so the move is not carried out.
            if (Drawing.HasMapElementMoved(ObjectId, schacht))
            {
                // Frage nur wenn sich seit dem Öffnen des GIPS-Plans der Schacht verändert hat
                // d.h ein geänderter Schachtname macht auf keinen fall einen dialog auf
                answer = AskQuestion(GetQuestion());
            }
            else
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.KeineAenderungen + " " + Evdania.Gips.Properties.Resources.Schachtposition + ": " + FormatHelper.ToString(pickpoint), "GIPS", MessageBoxButtons.OK);
            }

            return answer;
        }

        public override string GetQuestion()
        {
            string message = null;

            if (schacht is SchachtDO)
            {
                message = Evdania.Gips.Properties.Resources.moveSchachtQuestion;
            }
            else if (schacht is SpeicherschachtDO)
            {
                message = Evdania.Gips.Properties.Resources.moveSpeicherschachtQuestion;
            }
            else if (schacht is AuslassDO)
            {
                message = Evdania.Gips.Properties.Resources.moveAuslassQuestion;
            }
            else
            {
                // For node types not covered above, the object name is put in front of a generic
                // question text.
                message = GipsProject.ObjektName(schacht) + "." + Evdania.Gips.Properties.Resources.FrageObjektVerschieben;
            }

            // Each chosen text is used as a composite format string; the node name fills the {0}
            // placeholder if the text has one.
            return String.Format(message, schacht.Name);
        }

        public override string GetTitle()
        {
            string result = null;

            if (schacht is SchachtDO)
            {
                result = Evdania.Gips.Properties.Resources.moveSchachtTitle;
            }
            else if (schacht is SpeicherschachtDO)
            {
                result = Evdania.Gips.Properties.Resources.moveSpeicherschachtTitle;
            }
            else if (schacht is AuslassDO)
            {
                result = Evdania.Gips.Properties.Resources.moveAuslassTitle;
            }
            else
            {
                result = Evdania.Gips.Properties.Resources.moveObjektTitle;
            }

            return result;
        }

        public override void Execute()
        {
            // The node is marked as pending before any coordinate change and unmarked afterwards,
            // whatever the user answered, so the SetCoords call is always enclosed by the pair.
            _EntityPendingChangedEventHandling.AddEntityChangePending(this, schacht);
            var answer = CheckAktualisiereHaltungslaengenVorMoveSchacht();
            // Cancel in the length dialog skips SetCoords, but the entity is still redrawn below,
            // which returns the drawing to the stored coordinates.
            if ( answer != DialogResult.Cancel )
            {
                if ( answer == DialogResult.Yes )
                {
                    // This static flag is set only for the SetCoords call and reset right after
                    // it, so a Yes does not carry over to later moves.
                    RohrDO.UserAnswer_DoAktualisiereLaenge = true;
                }
                schacht.SetCoords(pickpoint.X, pickpoint.Y);
                RohrDO.UserAnswer_DoAktualisiereLaenge = false;
            }
            _EntityPendingChangedEventHandling.RemoveEntityChangePending(this, schacht);

            var actionAsAcadCommand = new ActionAsAcadCommand(Drawing.Projekt);
            actionAsAcadCommand.UpdateEntity(schacht, true);
        }
        /// <summary>
        /// The question is asked only when a connected pipe has a custom length. Otherwise No is
        /// returned, and the move goes ahead without updating lengths.
        /// </summary>
        private DialogResult CheckAktualisiereHaltungslaengenVorMoveSchacht()
        {
            if (!KnotenDO.CheckHatAngschlHaltungenMitCustomLaenge(schacht))
            {
                return DialogResult.No;
            }
            return MessageBox.Show(Evdania.Gips.Properties.Resources.Frage_alleHaltungslaengenAktualisieren, GetTitle(), MessageBoxButtons.YesNoCancel);
        }


        /// <summary>
        /// Looks up the KnotenDO that maps to the object and builds the pickpoint variant. When no
        /// node is found, it logs the problem and returns null.
        /// </summary>
        public static GipsAction CreateAction(GipsMap gipsMap, DBObject dbo, Vector3d offset, Point3d pickpoint)
        {
            GipsAction result = null;

            KnotenDO schacht = gipsMap.GetElement<KnotenDO>(dbo.ObjectId);

            if (schacht != null)
            {
                result = new MoveSchachtAction(gipsMap, dbo.ObjectId, schacht, pickpoint);
            }
            else
            {
                GipsAction.LogError("MoveSchachtAction.CreateAction", "Zugehöriger Schacht für Object " + dbo.ObjectId.ToString() + " nicht gefunden !");
            }

            return result;
        }
    }
}
