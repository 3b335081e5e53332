/*
 * Edits one IsyLeitungDO record through a tabbed dialog and keeps three derived displays in step
 * with the current entity: the node-type labels, the connection edge type in the connection tab
 * and the geometry data tab. Init and every change of the binding position refresh all three,
 * while entity property changes refresh only the view tied to the changed property name. The two
 * pick buttons share SetZuAblauf, which runs a node search, writes the chosen node into the inflow
 * or outflow reference and then refreshes the labels and geometry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    /// <summary>
    /// Bearbeitungsdialog für DO IsyLeitung
    /// </summary>
    public partial class FrmIsyLeitung : ObjectIsyLeitungDO, IIsyForm
    {
        #region Felder

        protected UCGeometrieAllgemein m_ucGeometrie;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only pass-through to EditorManager.SearchDelegates; SetZuAblauf uses it to let the
        /// user choose a node.
        /// </summary>
        public SearchDelegateImpl SearchDelegates
        {
            get
            {
                return EditorManager.SearchDelegates;
            }
        }

        #endregion

        #region Form-Konstruktoren und -Destruktoren

        /// <summary>
        /// Konstruktor der Klasse FrmIsyLeitung.
        /// </summary>
        public FrmIsyLeitung()
        {
            InitializeComponent();
        }

        #endregion

        #region Methoden

        protected override void Init()
        {
            base.Init();
            InitKnotentypLabels();
            ucIsyAnschlussdaten1.InitAnschlKantentyp();
            ucGeometriedaten2.InitGeometriedaten((GetCurrentEntity() as IsyLeitungDO));
        }

        /// <summary>
        /// Anzeige der Knotentypen.
        /// </summary>
        private void InitKnotentypLabels()
        {
            IsyLeitungDO aktLtg = (GetCurrentEntity() as IsyLeitungDO);
            // Both labels are cleared first, so a null line, a missing node reference or a null
            // KnotenTyp leaves an empty label instead of the previous record's text.
            lblKnotenZulaufTyp.Text = lblKnotenAblaufTyp.Text = "";
            if (aktLtg != null)
            {
                if (aktLtg.KnotenAblaufRef != null) // Ablauf erst (wg. EndWert- Knoten auf equal)
                {
                    if (aktLtg.KnotenAblaufRef.KnotenTyp != null) // KA am Netzabschluss
                    {
                        // KnotenTyp is nullable, so its Value is read only after the null check
                        // and turned into display text through the catalogue's EIsyKnotentyp
                        // strings.
                        lblKnotenAblaufTyp.Text = EditorManager.Manager.Katalog.GetEnumString(typeof(EIsyKnotentyp), aktLtg.KnotenAblaufRef.KnotenTyp.Value);
                    }
                }
                if (aktLtg.KnotenZulaufRef != null)
                {
                    if (aktLtg.KnotenZulaufRef.KnotenTyp != null)
                    {
                        lblKnotenZulaufTyp.Text = EditorManager.Manager.Katalog.GetEnumString(typeof(EIsyKnotentyp), aktLtg.KnotenZulaufRef.KnotenTyp.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the binding moves to another record and repeats the three refreshes from Init;
        /// bSetLastPosition is left unchanged.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            InitKnotentypLabels();
            ucIsyAnschlussdaten1.InitAnschlKantentyp();
            ucGeometriedaten2.InitGeometriedaten((GetCurrentEntity() as IsyLeitungDO));
        }

        /// <summary>
        /// Verarbeitet die ItemChanged-Ereignisse der DO.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these property names cause a refresh, so a change to "Geometry", for example,
            // reruns InitGeometriedaten and leaves the node labels and connection data as they
            // are.
            if (e.PropertyName == "KnotenZulauf" || e.PropertyName == "KnotenAblauf") InitKnotentypLabels();
            if (e.PropertyName == "AnschlObjektRef" || e.PropertyName == "AnschlObjekt" || e.PropertyName == "AnschlObjektTyp") ucIsyAnschlussdaten1.InitAnschlKantentyp();
            if (e.PropertyName == "Geometry") ucGeometriedaten2.InitGeometriedaten((GetCurrentEntity() as IsyLeitungDO));
        }

        private void btnTakeKnotenO_Click(object sender, EventArgs e)
        {
            SetZuAblauf(true);
        }

        private void btnTakeKnotenU_Click(object sender, EventArgs e)
        {
            SetZuAblauf(false);
        }

        /// <summary>
        /// Setzt die Knotenreferenz in Abhängigkeit des benutzerdefinierten Fangradius
        /// </summary>
        /// <param name="ZuAblauf">true = Zulauf, false = Ablauf </param>
        private void SetZuAblauf(Boolean ZuAblauf)
        {
            IsyStammKnotenTypeDO _ref = null;
            IsyLeitungDO aktLtg = currentEntity;
            if (aktLtg == null)
            {
                return;
            }
            // If the search returns false, the method stops here and neither node reference is
            // changed.
            if (!SearchDelegates.SearchKnoten(out _ref))
            {
                return;
            }
            // True writes the Zulauf reference and false writes the Ablauf reference, matching the
            // two click handlers above.
            if (ZuAblauf)
            {
                aktLtg.KnotenZulaufRef = _ref;
            }
            else
            {
                aktLtg.KnotenAblaufRef = _ref;
            }
            // The labels and geometry are refreshed explicitly because both are read from the
            // references just assigned.
            this.InitKnotentypLabels();
            this.ucGeometriedaten2.InitGeometriedaten(aktLtg);
        }

        private void FrmIsyLeitung_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region IIsyForm

        /// <summary>
        /// Empty implementation: this form takes no action on geometry or drawing notifications
        /// from IIsyForm.
        /// </summary>
        void IIsyForm.GeometrieChanged(bool bChanged)
        {
        }

        void IIsyForm.AktualisiereZeichnung(bool bClosed)
        {
        }

        #endregion

        public override void ShowHelp()
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_Gesamt.IsyLtg_Leitungen);
        }
    }

    /// <summary>
    /// Tabellenklasse, um von generischer Klasse abzuleiten (in Designer übernommen)
    /// </summary>
    public class ObjectIsyLeitungDO : FrmObjektdialog<IsyLeitungDO> { }
}
