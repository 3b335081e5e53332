/*
 * Edits IsyAnschlusspunktDO records in a dialog built on the generic object dialog. It keeps the
 * geometry-data control in step with the entity being shown by re-initialising it in Init, in
 * InitDialog and on every data-source position change. Its IIsyForm geometry and drawing callbacks
 * do nothing.
 */
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    /// <summary>
    /// Form für "Anschlusspunkt".
    /// </summary>
    public partial class FrmIsyAnschlusspunkt : ObjectIsyAnschlusspunktDO, IIsyForm
    {
        public FrmIsyAnschlusspunkt()
        {
            InitializeComponent();
        }

        public SearchDelegateImpl SearchDelegates
        {
            // Search delegates are read from EditorManager on each access, not stored in this
            // form.
            get { return EditorManager.SearchDelegates; }
        }

        void IIsyForm.GeometrieChanged(bool bChanged)
        {
        }

        void IIsyForm.AktualisiereZeichnung(bool bClosed)
        {
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.IsyLtg_Anschlusspunkte);
        }

        protected override void Init()
        {
            base.Init();
            // The "as" cast yields null when the current entity is not an IsyAnschlusspunktDO.
            ucGeometriedaten2.InitGeometriedaten(GetCurrentEntity() as IsyAnschlusspunktDO);
        }

        public override void InitDialog(IsyAnschlusspunktDO entity, EvdaniaSystem ExtranSystem, INetzansichtOwner netzansichtOwner)
        {
            base.InitDialog(entity, ExtranSystem, netzansichtOwner);
            ucGeometriedaten2.InitGeometriedaten(entity);
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // This only reloads the geometry control for the newly selected record and leaves
            // bSetLastPosition unchanged.
            ucGeometriedaten2.InitGeometriedaten(GetCurrentEntity() as IsyAnschlusspunktDO);
        }
    }
}
