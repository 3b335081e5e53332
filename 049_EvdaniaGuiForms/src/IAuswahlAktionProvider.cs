/*
 * Looks up an optional IAuswahlAktion by button number for an EvdaniaObjektDO subtype.
 */
namespace Evdania.Gui.Forms
{
    public interface IAuswahlAktionProvider
    {
        IAuswahlAktion? GetAuswahlAktion<T>(int button) where T : Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
    }
}
