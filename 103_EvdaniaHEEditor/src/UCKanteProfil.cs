/*
 * Edits the profile settings of one pipe entity at a time. EntityChanged binds the entity and
 * subscribes to its PropertyChanged, so later edits re-run the same setup. That setup decides
 * which geometry fields are enabled, how the second geometry field is labelled and coloured, which
 * special profiles the reference combo lists, and which roughness display and radio button are
 * active. Init and InitRauheitsbeiwert also write back to the entity by clearing geometry values
 * or resetting Rauigkeitsansatz, and those writes can raise PropertyChanged again. The
 * recalculation button runs a pipe check and shows any exception text in a message box.
 */
using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public partial class UCKanteProfil : EvdaniaControlContainer
    {
        /// <summary>
        /// The bound entity; it is kept so its PropertyChanged handler can be removed when another
        /// entity is bound.
        /// </summary>
        BusinessEntity currentEntity;

        public UCKanteProfil()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Reads currentEntity without a null check, so it is only reached from EntityChanged with
        /// a non-null entity or from that entity's PropertyChanged.
        /// </summary>
        private void Init()
        {
            RohrDO entity = currentEntity as RohrDO;

            ucGeometrie1.Enabled = true;
            // Set when height and width were copied from a non-standardized special profile, so
            // the clearing step below keeps Geometrie2 even though its field is disabled.
            bool geometrieValueInitDone = false;
            // Profiltyp9.AllgemeinesProfil belongs to a separate enum, so it is compared through
            // its int value.
            if (entity.Profiltyp == EProfiltyp.UserProfil 
                || entity.Profiltyp == EProfiltyp.UserProfil2Dopp
                || (int)entity.Profiltyp == (int)Profiltyp9.AllgemeinesProfil)
            {
                ucSonderprofilbezeichnung.Enabled = true;
                ucGeometrie2.Enabled = false;
                ucGeometrie3.Enabled = false;
                ucGeometrie4.Enabled = false;

                ucGeometrie2.DisplayName = Properties.Resources.Profilbreite;
                ucGeometrie2.KeineEinheit = false;

                // For these two types the height comes entirely from the referenced open profile,
                // so geometry 1 is locked as well.
                if (entity.Profiltyp == EProfiltyp.UserProfil2Dopp || (int)entity.Profiltyp == (int)Profiltyp9.AllgemeinesProfil)
                {
                    ucGeometrie1.Enabled = false;
                }
                else if (entity.SonderprofilbezeichnungRef != null)
                {
                    // A standardized special profile lets the user enter the height. Otherwise
                    // height and width are taken from the profile itself.
                    ucGeometrie1.Enabled = entity.SonderprofilbezeichnungRef.Normiert;
                    if (!entity.SonderprofilbezeichnungRef.Normiert)
                    {
                        entity.Geometrie1 = entity.SonderprofilbezeichnungRef.Profilhoehe;
                        entity.Geometrie2 = entity.SonderprofilbezeichnungRef.Profilbreite;
                        geometrieValueInitDone = true;
                    }
                }
            }            
            else //alle anderen Profilttypen sind entweder implizit definiert (wird nicht um Feld Sonderprofilbezeichnung eingeschränkt) oder über fixe Zahlenwerte definiert
            {
                ucSonderprofilbezeichnung.Enabled = false;
                // A trapezoid enables geometry 2, 3 and 4 together. Every other type enables only
                // a subset of them below.
                bool enableForTrapez = (int)entity.Profiltyp == (int)Profiltyp9.TrapezProfil;
                ucGeometrie3.Enabled = enableForTrapez;
                ucGeometrie4.Enabled = enableForTrapez;
                ucGeometrie2.Enabled = enableForTrapez;

                // Example: Rohrschuh enables geometry 2 and 3, while geometry 4 stays disabled
                // from the line above.
                if (!enableForTrapez)
                {
                    if (entity.Profiltyp == EProfiltyp.KreisProfil
                        || entity.Profiltyp == EProfiltyp.UserProfilKeinKreis
                        || entity.Profiltyp == EProfiltyp.Gerader_Duker
                        || entity.Profiltyp == EProfiltyp.DreieckProfil
                        || entity.Profiltyp == EProfiltyp.Schlitzaufsatz
                        || entity.Profiltyp == EProfiltyp.EggProfil
                        || entity.Profiltyp == EProfiltyp.GewoelbteilKreiszylinder
                        || entity.Profiltyp == EProfiltyp.HalbrundProfil
                        || entity.Profiltyp == EProfiltyp.MaulProfil
                        || entity.Profiltyp == EProfiltyp.UnbekanntProfil)
                    {
                        ucGeometrie2.Enabled = true;
                    }
                    else if (entity.Profiltyp == EProfiltyp.Rohrschuh || entity.Profiltyp == EProfiltyp.LinkerProfilschuh
                        || entity.Profiltyp == EProfiltyp.RechterProfilschuh)
                    {
                        ucGeometrie2.Enabled = true;
                        ucGeometrie3.Enabled = true;
                    }
                    else
                    {
                        ucGeometrie2.Enabled = false;
                    }
                }

                // For this type the second field holds a unitless roughness value instead of a
                // width, so its label and unit flag are switched.
                if (entity.Profiltyp == EProfiltyp.UserProfilKeinKreis)
                {
                    ucGeometrie2.DisplayName = Properties.Resources.RauheitC;
                    ucGeometrie2.BackColor = EvdaniaUserControl.NotOptionalColor;
                    ucGeometrie2.KeineEinheit = true;
                }
                else
                {
                    ucGeometrie2.DisplayName = Properties.Resources.Profilbreite;
                    ucGeometrie2.KeineEinheit = false;
                    if (entity.Profiltyp == EProfiltyp.KreisProfil)
                    {
                        ucGeometrie2.BackColor = EvdaniaUserControl.NotOptionalColor;
                    }
                    else
                    {
                        ucGeometrie2.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
                    }
                }                
            }

            // Values behind disabled fields are set to null so they cannot stay stale. Example:
            // switching from trapezoid to circle profile disables geometry 3 and 4, so Geometrie3
            // and Geometrie4 become null while Geometrie2 is kept. For Profiltyp None nothing is
            // cleared.
            if (entity.Profiltyp != EProfiltyp.None)
            {
                if (!ucGeometrie2.Enabled && !geometrieValueInitDone)
                {
                    entity.Geometrie2 = null;
                }
                if (!ucGeometrie3.Enabled)
                {
                    entity.Geometrie3 = null;
                }
                if (!ucGeometrie4.Enabled)
                {
                    entity.Geometrie4 = null;
                }
            }

            InitRauigkeitsbeitwertUnit();
            InitSonderprofilRefCombo();
        }        
        
        /// <summary>
        /// Aktualisieren
        /// </summary>
        /// <param name="be"></param>
        public void EntityChanged(BusinessEntity be)
        {
            // Detaches the previous entity so its changes no longer drive this control.
            if (currentEntity != null )
            {
                currentEntity.PropertyChanged -= be_PropertyChanged;
            }

            currentEntity = be;

            if (be != null)
            {
                be.PropertyChanged += be_PropertyChanged;         
                
                // The combo filter is set before Init, and Init sets it once more at its end. The
                // radio buttons are synchronized last, after Init.
                InitSonderprofilRefCombo();
                Init();
                InitRauheitsbeiwert();
                btnReCalc.Enabled = true;
            }
            else
            {
                btnReCalc.Enabled = false;
            }
        }

        void be_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A Profiltyp change first refreshes the combo filter. A change of either Profiltyp or
            // the special profile then re-runs the enable logic and the roughness sync.
            if (e.PropertyName == "Profiltyp")
            {
                InitSonderprofilRefCombo();                                
            }
            if (e.PropertyName == "Profiltyp" || e.PropertyName == "Sonderprofilbezeichnung")
            {
                Init();
                InitRauheitsbeiwert();
            }

            // Rauigkeitsansatz can change through the radio button or through InitRauheitsbeiwert.
            // Either way the unit display and the radio state are refreshed.
            if (e.PropertyName == "Rauigkeitsansatz")
            {
                InitRauigkeitsbeitwertUnit();
                InitRauheitsbeiwert();
            }
        }        


        private void btnReCalc_Click(object sender, EventArgs e)
        {            
            ExtranSimulationManager extranSimulationManager = new ExtranSimulationManager();

            try
            {
                // Removes any error stored under the cross-section rule before the check runs
                // again.
                currentEntity.ClearError(RohrDO.ruleRohrQuerschnitt.HashCodeRule);
                extranSimulationManager.CheckRohr(currentEntity as RohrDO);
            }
            catch (Exception ex)
            {
                // Any failure of the check is shown to the user instead of propagating out of the
                // click handler.
                MessageBox.Show(this, ex.Message, String.Empty);
            }

        }
        #region Rauheitsbeiwert

        /// <summary>
        /// For the general and double user profiles the roughness group is locked and the flag is
        /// forced to false. Otherwise the radio button matching the flag is checked. Checking
        /// Manning-Strickler unchecks Prandtl-Colebrook in the same group, whose handler then
        /// writes false back to the entity.
        /// </summary>
        private void InitRauheitsbeiwert()
        {
            if (currentEntity == null) return;
            RohrDO entity = currentEntity as RohrDO;

            if ((int)entity.Profiltyp == (int)Profiltyp9.AllgemeinesProfil
                || entity.Profiltyp == EProfiltyp.UserProfil2Dopp)
            {
                gbRauheit.Enabled = false;
                entity.Rauigkeitsansatz = false;
            }
            else
            {
                gbRauheit.Enabled = true;

                if (entity.Rauigkeitsansatz == true)
                {
                    rdPrantlColebrook.Checked = true;
                }
                else
                {
                    rdManningStrickler.Checked = true;
                }
            }
        }
        /// <summary>
        /// True shows the mm roughness field and false shows the other roughness field; exactly one
        /// of them is visible.
        /// </summary>
        private void InitRauigkeitsbeitwertUnit()
        {
            if (currentEntity == null) return;
            RohrDO entity = currentEntity as RohrDO;

            ucRauhigkeitAnzeigeMM.Visible = entity.Rauigkeitsansatz;
            ucRauhigkeitAnzeigeM13S.Visible = !entity.Rauigkeitsansatz;            
        }
        #endregion

        /// <summary>
        /// Limits the reference combo by exact runtime type, so subclasses of the listed type are
        /// excluded. Profile types not listed here keep whatever filter was set before.
        /// </summary>
        private void InitSonderprofilRefCombo()
        {
            KanteProfilDO entity = currentEntity as KanteProfilDO;

            if (entity == null)
            {
                return;
            }
            switch (entity.Profiltyp)
            {
                case EProfiltyp.UserProfil:
                    ucSonderprofilbezeichnung.RefCombo_EntityInListCondition = (ent) => ent.GetType() == typeof(Extran.Data.DataObjects.SonderprofilDO);
                    break;
                case EProfiltyp.UserProfil2Dopp:
                case (EProfiltyp)Profiltyp9.AllgemeinesProfil:
                    ucSonderprofilbezeichnung.RefCombo_EntityInListCondition = (ent) => ent.GetType() == typeof(Extran.Data.DataObjects.OffenesSonderprofilDO);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Wired to geometry 1 to 4 and the roughness-approach field. Enabled fields get the
        /// required-field colour, disabled ones the plain window colour.
        /// </summary>
        private void uc_EnabledChanged(object sender, EventArgs e)
        {
            EvdaniaUserControl uc = sender as EvdaniaUserControl;

            if (uc == null)
            {
                return;
            }

            if (uc.Enabled)
            {
                uc.SetControlBackColor(EvdaniaUserControl.NotOptionalColor);
            }
            else
            {
                uc.SetControlBackColor(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window));
            }
        }

        /// <summary>
        /// Only this button is wired. With two radio buttons in one group, its Checked state alone
        /// encodes the choice, and selecting Manning-Strickler shows up here as an uncheck.
        /// </summary>
        private void rdPrantlColebrook_CheckedChanged(object sender, EventArgs e)
        {
            RohrDO rohr = currentEntity as RohrDO;
            if (rohr == null)
            {
                return;
            }
            rohr.Rauigkeitsansatz = rdPrantlColebrook.Checked;
        }

    }
}
