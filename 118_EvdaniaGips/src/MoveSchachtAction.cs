/*
 * Moves a node object (KnotenDO) to a new position in the model and redraws it. An action is built
 * either from a picked point or from an offset added to the node's stored X/Y. Before execution it
 * asks for confirmation only when the map reports the element as moved. During Execute it may ask
 * whether the lengths of connected pipes should be recalculated. It passes that answer to the
 * model through a static flag on RohrDO that is set only around SetCoords. Both Cancel and Execute
 * end by redrawing the node through an ActionAsAcadCommand.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gips.Properties;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using static System.Windows.Forms.DialogResult;

namespace Evdania.Gips
{
    public class MoveSchachtAction : GipsAction
    {
        private KnotenDO schacht;
        private Point3d pickpoint;
        /// <summary>
        /// Pending-change handler for SchachtDO, fetched once per action; Execute marks the node as
        /// pending for the span of its coordinate change.
        /// </summary>
        protected IEntityPendingChangeEventHandling _EntityPendingChangedEventHandling = GipsManager.Manager
            .GetEntityPendingChangedEventHandling<SchachtDO>();

        public MoveSchachtAction(GipsMap gipsMap, ObjectId objectId, KnotenDO schacht, Point3d pickpoint) :
            base(gipsMap, objectId)
        {
            this.schacht = schacht;
            this.pickpoint = pickpoint;
        }

        public MoveSchachtAction(GipsMap gipsMap, ObjectId objectId, KnotenDO schacht, Vector3d offset) : base(gipsMap,
            objectId)
        {
            this.schacht = schacht;
            // Null coordinates count as 0, so a node without X/Y plus offset (5, 3, 0) goes to (5,
            // 3, 0).
            var point = new Point3d(this.schacht.XKoordinate.GetValueOrDefault(),
                this.schacht.YKoordinate.GetValueOrDefault(), 0);
            this.pickpoint = point + offset;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(schacht) + " ID:" + schacht.Id + ". " + Resources.MoveSchacht_VerschiebeNach +
                   " "
                   + FormatHelper.ToString(pickpoint) + ".";
        }

        public override void Cancel()
        {
            // Cancel leaves the model data alone and only asks the command to redraw the node.
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UpdateEntity(schacht, true);
        }

        public override bool AskForExecute()
        {
            var execute = false;
            // Without a detected move nothing is asked: a message shows the target position and
            // false is returned.
            if (Drawing.HasMapElementMoved(ObjectId, schacht)) execute = AskQuestion(GetQuestion());
            else
                System.Windows.Forms.MessageBox.Show(
                    Resources.KeineAenderungen + " " + Resources.Schachtposition + ": " +
                    FormatHelper.ToString(pickpoint), "GIPS", System.Windows.Forms.MessageBoxButtons.OK);
            return execute;
        }

        public override string GetQuestion()
        {
            string message;
            // The first matching type picks the resource text, and other node types get their
            // object name plus a generic question; the node's Name is format argument 0.
            if (schacht is SchachtDO)
                message = Resources.moveSchachtQuestion;
            else if (schacht is SpeicherschachtDO)
                message = Resources.moveSpeicherschachtQuestion;
            else if (schacht is AuslassDO)
                message = Resources.moveAuslassQuestion;
            else
                message = GipsProject.ObjektName(schacht) + "." + Resources.FrageObjektVerschieben;
            return string.Format(message, schacht.Name);
        }

        public override string GetTitle()
        {
            string message;
            if (schacht is SchachtDO)
                message = Resources.moveSchachtTitle;
            else if (schacht is SpeicherschachtDO)
                message = Resources.moveSpeicherschachtTitle;
            else if (schacht is AuslassDO)
                message = Resources.moveAuslassTitle;
            else
                message = Resources.moveObjektTitle;
            return message;
        }

        public override void Execute()
        {
            _EntityPendingChangedEventHandling.AddEntityChangePending(this, schacht);
            // Choosing Cancel in the length dialog skips only the coordinate change; the pending
            // mark is still removed and the node redrawn.
            var ans = CheckAktualisiereHaltungslaengenVorMoveSchacht();
            if (ans != System.Windows.Forms.DialogResult.Cancel)
            {
                // Only Yes sets the flag, and it is cleared right after SetCoords so later moves
                // do not inherit the answer.
                if (ans == Yes)
                    RohrDO.UserAnswer_DoAktualisiereLaenge = true;
                // Only X and Y are written, so any Z of the target point is ignored.
                schacht.SetCoords(pickpoint.X, pickpoint.Y);
                RohrDO.UserAnswer_DoAktualisiereLaenge = false;
            }

            _EntityPendingChangedEventHandling.RemoveEntityChangePending(this, schacht);
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UpdateEntity(schacht, true);
        }

        private System.Windows.Forms.DialogResult CheckAktualisiereHaltungslaengenVorMoveSchacht()
        {
            // When no connected pipe has a custom length there is nothing to ask, and No is
            // returned without a dialog.
            var custanglen = !KnotenDO.CheckHatAngschlHaltungenMitCustomLaenge(schacht);
            if (custanglen) return No;
            return System.Windows.Forms.MessageBox.Show(Resources.Frage_alleHaltungslaengenAktualisieren, GetTitle(),
                System.Windows.Forms.MessageBoxButtons.YesNoCancel);
        }

        /// <summary>
        /// Uses the pick-point constructor, so the node goes to pickpoint; a map object without a
        /// KnotenDO is logged and gives null.
        /// </summary>
        public static GipsAction CreateAction(GipsMap gipsMap, DBObject dbo, Vector3d offset, Point3d pickpoint)
        {
            GipsAction ret = null;
            var schacht = gipsMap.GetElement<KnotenDO>(dbo.ObjectId);
            if (schacht != null)
                ret = new MoveSchachtAction(gipsMap, dbo.ObjectId, schacht, pickpoint);
            else
                LogError("MoveSchachtAction.CreateAction",
                    "Zugehöriger Schacht für Object " + dbo.ObjectId + " nicht gefunden !");
            return ret;
        }
    }
}
