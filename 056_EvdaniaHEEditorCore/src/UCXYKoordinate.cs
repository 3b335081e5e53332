/*
 * Lets the user set an entity's X and Y coordinates either by typing into the two bound fields or
 * by clicking a point in a map view after pressing the button. The button handler picks one of
 * three paths by host: in the Acad host it passes GetMouseClickCoord as a callback to GetCoords;
 * in the FogPro host it hands a lambda to the dialog's custom actions; otherwise it starts a
 * main-window tool and enters a waiting state. Every path ends in SetCoordiantesWithQuestion,
 * which may ask whether connected pipe lengths should be updated, writes the point and refreshes
 * both fields. Mouse moves over the control or its form keep the button's enabled state current
 * while no pick is pending.
 */
using System;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public partial class UCXYKoordinate : EvdaniaControlContainer
    {
        /// <summary>
        /// True only between a successful StartToolWaitForMouseClickCoord and the end of that pick;
        /// decides whether a button click starts or cancels.
        /// </summary>
        private bool isWaiting = false;
        /// <summary>
        /// Cleared once by DisableSetButton and never set again, so from then on the button stays
        /// disabled even when the waiting state or a mouse move would enable it.
        /// </summary>
        private bool allowEnable = true;
        #region constructors
        public UCXYKoordinate() 
        {
            InitializeComponent();
        }
        #endregion

        public void DisableSetButton()
        {
            this.btnSetMouseCoord.Enabled = false;
            this.allowEnable = false;
        }

        #region private methods
        private void UCXYKoordinate_Load(object sender, EventArgs e)
        {
            this.isWaiting = false;
            this.toolTip1.SetToolTip(this.btnSetMouseCoord, Resources.UcXYKoor_TooltipSetMouseCoordDefault);

            // The parent form exists only at run time; subscribing to its MouseMove refreshes the
            // button state anywhere on the form, and FormClosing stops a pending pick.
            if(!DesignMode)
            {
                ParentForm.MouseMove += new MouseEventHandler(UCXYKoordinate_MouseMove);
                ParentForm.FormClosing += new FormClosingEventHandler(UCXYKoordinate_Closing);
            }
        }

        /// <summary>
        /// Resets the main window's view tool first, then acts as a toggle: a second click while
        /// waiting cancels the pick.
        /// </summary>
        private void btnSetMouseCoord_Click(object sender, EventArgs e)
        {
            if (EditorManager.MainWindow != null)
            {
                EditorManager.MainWindow.SetViewToolDefault();
            }

            if (this.isWaiting)
            {
                this.StopWaitingForCoords();
            }
            else
            {
                BusinessEntity entity = this.CurrentEntity;
                if (entity != null)
                {
                    if (EditorManager.Manager.IsAcad)
                    {
                        //netzplan aktion
                        HelperClassDialog.GipsCallingFormHelper helper = new HelperClassDialog.GipsCallingFormHelper(ParentForm);
                        // Brackets GetCoords with NetzplanAktion(true) and NetzplanAktion(false).
                        helper.NetzplanAktion(true);

                        using (new ResourceSwitcherGips())
                        {
                            // The current coordinates are handed to GetCoords; with "as double?" a
                            // missing or non-double value becomes null.
                            double? x = entity.GetPropertyValue("XKoordinate") as double?;
                            double? y = entity.GetPropertyValue("YKoordinate") as double?;

                            EditorManager.MainWindow.GetCoords(GetMouseClickCoord, this.ParentForm, x, y);
                        }

                        //netzplan aktion
                        helper.NetzplanAktion(false);
                    }
                    else if (EditorManager.Manager.IsFogPro)
                    {
                        var customActions = ((ParentForm as IFrmObjektDialog)?.CustomActions);
                        if (customActions != null)
                        {
                            // This path never enters the waiting state; the lambda writes the
                            // picked point directly, and the text passed along is the entity's
                            // Objektart and Name.
                            customActions.StartPickingCoordinate((x, y) =>
                                this.SetCoordiantesWithQuestion(entity, x, y), 
                                entity.Objektart+" "+ entity.Name);
                        }
                    }
                    else
                    {
                        // The waiting state is entered only if the tool actually started;
                        // otherwise the button stays unchanged.
                        bool isOk = EditorManager.MainWindow.StartToolWaitForMouseClickCoord(GetMouseClickCoord);
                        if (isOk)
                        {
                            this.SetStateIsWaiting(true);
                            EditorManager.MainWindow.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callback for the Acad and default paths; anything other than a TransactionResultArgs
        /// with OK set is ignored, and in that case the waiting state is left as it is.
        /// </summary>
        private void GetMouseClickCoord(object sender, EventArgs e)
        {
            BusinessEntity tmpEntity = this.CurrentEntity;
            if (tmpEntity == null)
            {
                return;
            }

            if (e is TransactionResultArgs)
            {
                TransactionResultArgs curArg = e as TransactionResultArgs;
                if (!curArg.OK) return;

                SetCoordiantesWithQuestion(tmpEntity, curArg.xWert, curArg.yWert);

                //Nur da Map-Control-Manager-Tool verwendet wird, um das GetMouseClickCoord-Tool auszuschalten.
                if (! EditorManager.Manager.IsAcad)
                {
                    this.SetStateIsWaiting(false);
                    this.ParentForm.Focus();
                }
            }
        }

        /// <summary>
        /// Cancel leaves the entity unchanged; Yes sets the static RohrDO flag only for the
        /// duration of SetCoords and resets it afterwards, while No moves the point with the flag
        /// left false.
        /// </summary>
        private void SetCoordiantesWithQuestion(BusinessEntity entity, double? x, double? y)
        {
            DialogResult answer = this.CheckAktualisiereHaltungslaengenVorMoveSchacht();

            if (answer == DialogResult.Cancel)
            {
                return;
            }
            else if (answer == DialogResult.Yes)
            {
                RohrDO.UserAnswer_DoAktualisiereLaenge = true;
            }

            this.SetCoords(entity, x, y);
            RohrDO.UserAnswer_DoAktualisiereLaenge = false;
        }

        /// <summary>
        /// Asks only for a KnotenDO that has connected pipes with a custom length; every other case
        /// counts as No without a dialog.
        /// </summary>
        private DialogResult CheckAktualisiereHaltungslaengenVorMoveSchacht()
        {
            DialogResult rslt = DialogResult.No;
            if (!(this.CurrentEntity is KnotenDO))
            { return rslt;}

            if (!KnotenDO.CheckHatAngschlHaltungenMitCustomLaenge(this.CurrentEntity as KnotenDO))
            { return rslt;}

            rslt = MessageBox.Show(Resources.Frage_alleHaltungslaengenAktualisieren, Resources.MoveSchachtTitle, MessageBoxButtons.YesNoCancel);
            return rslt;
        }

        private void SetCoords(BusinessEntity entity, double? xWert, double? yWert)
        {
            // Both values are needed; if either is null nothing is written.
            if (!xWert.HasValue || !yWert.HasValue) return;

            // Point-geometry entities set their coordinates themselves; any other entity gets a
            // new point in its Geometry property.
            IPunctualGeometry pEntity = entity as IPunctualGeometry;
            if (pEntity != null)
            {
                pEntity.SetCoords(xWert.Value, yWert.Value);
            }
            else
            {
                entity.SetPropertyValue("Geometry", GeometryUtils.CreatePoint(xWert.Value, yWert.Value));
            }

            // The fields do not follow the entity change on their own, so both bindings are
            // refreshed to show the new values.
            ucXKoordinate.RefreshDataBinding();
            ucYKoordinate.RefreshDataBinding();
        }

        /// <summary>
        /// Tells the parent dialog about the waiting state, then switches cursor, tooltip and
        /// button style: a crosshair and flat button mean a click on the button cancels.
        /// </summary>
        private void SetStateIsWaiting(bool wait)
        {
            (this.ParentForm as IFrmObjektDialog)?.SetStateIsWaitingForNetzansichtKoord(wait);

            this.btnSetMouseCoord.Enabled = this.allowEnable;
            this.SetCursor(Cursors.Default);

            this.isWaiting = wait;
            if (wait)
            {
                this.SetCursor(Cursors.Cross);
                this.toolTip1.SetToolTip(this.btnSetMouseCoord, Resources.UcXYKoor_TooltipSetMouseCoordAbbrechen);
                this.btnSetMouseCoord.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                this.SetCursor(Cursors.Default);
                this.toolTip1.SetToolTip(this.btnSetMouseCoord, Resources.UcXYKoor_TooltipSetMouseCoordDefault);
                this.btnSetMouseCoord.FlatStyle = FlatStyle.Standard;
            }
        }

        private void SetCursor(Cursor cursor)
        {
            // In the FogPro host the cursor is never changed.
            if (!EditorManager.Manager.IsFogPro)
            {
                this.Cursor = cursor;
            }
        }

        private void UCXYKoordinate_MouseMove(object sender, MouseEventArgs e)
        {
            if (EditorManager.MainWindow == null)
            {
                return;
            }

            // Leaves the button alone while waiting so it stays clickable for cancelling;
            // otherwise it is enabled only if the main window tool is idle, allowEnable is set
            // and, inside an IFrmObjektDialog, an entity is loaded.
            if (!this.isWaiting)
            {
                bool canEnable = !EditorManager.MainWindow.Is_ToolWaitForMouseClickCoord_Busy;

                if (canEnable)
                {
                    canEnable = this.allowEnable;

                    if (this.ParentForm is IFrmObjektDialog && this.CurrentEntity == null)
                    {
                        canEnable = false;
                    }
                }
                this.btnSetMouseCoord.Enabled = canEnable;
            }
        }

        private void UCXYKoordinate_Closing(object sender, FormClosingEventArgs e)
        {
            if (this.isWaiting)
            {
                this.StopWaitingForCoords();
            }
        }

        /// <summary>
        /// Without a main window nothing is stopped and the waiting state stays set.
        /// </summary>
        private void StopWaitingForCoords()
        {
            if (EditorManager.MainWindow == null)
            {
                return;
            }

            EditorManager.MainWindow.StopToolWaitForMouseClickCoord();
            this.SetStateIsWaiting(false);
        }
        #endregion        
    }
}
