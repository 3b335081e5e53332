/*
 * Adds a planning status to ModellObjektHec for model elements such as RegenwasserbehandlungHec.
 */
using Evdania.Extran.Simulation;
using System.ComponentModel;

namespace Evdania.Extran.Data.HECDataObjects
{
    public class ElementHec : ModellObjektHec
    {
        #region Felder
        /// <summary>
        /// Protected, so subclasses can write it without going through the property.
        /// </summary>
        protected EPlanungsstatus _planungsstatus;
        #endregion

        #region Eigenschaften
        [Description("")]
        public EPlanungsstatus Planungsstatus
        {
            get { return _planungsstatus; }
            set { _planungsstatus = value; }
        }
        #endregion
    }
}
