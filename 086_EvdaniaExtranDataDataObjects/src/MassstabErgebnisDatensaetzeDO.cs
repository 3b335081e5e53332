/*
 * Supplies the help id for this part of the partial data-object class by returning the value of
 * Constants.nix.
 */
using Evdania.Extran.Database;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
	public partial class MassstabErgebnisDatensaetzeDO
	{

        #region Others
        public override int GetHelpId()
        {
            //--- nicht löschen sonst Fehler  idhelp nursleep_ErgebnisDatensaetzeAnzahl ! ---
            return Constants.nix;
        }
        #endregion
	}
}
