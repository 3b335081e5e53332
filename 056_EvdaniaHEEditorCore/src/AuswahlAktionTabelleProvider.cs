/*
 * Picks the action to run on the selected table rows from a button index and the row type T.
 * Button 0 yields a batch action and button 1 a job-submitting action, each only for the
 * parameter-set types listed in its case. Each action gets the ExtranSystem held in the property
 * at the moment it is created.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class AuswahlAktionTabelleProvider : IAuswahlAktionProvider
    {
        public ExtranSystem ExtranSystem { get; set; }

        /// <summary>
        /// Returns null for any other button value and for a T that its case does not list, so
        /// callers must check for null. Example: button 1 with HystemParametersatzDO reaches the
        /// break and then the final return null, while button 0 with the same type gets a batch
        /// action.
        /// </summary>
        public IAuswahlAktion GetAuswahlAktion<T>(int button) where T : EvdaniaObjektDO
        {
            System.Type objektType = typeof(T);
            switch (button)
            {
                case 0:
                    {
                        if (objektType == typeof(ExtranParametersatzDO)
                            || objektType == typeof(HystemParametersatzDO)
                            || objektType == typeof(ZebevParametersatzDO)
                            || objektType == typeof(LangzeitParametersatzDO)
                            || objektType == typeof(OtterKoenigerParametersatzDO)
                            || objektType == typeof(Extran2DParametersatzDO))
                        {
                            return new AuswahlAktionTabelleBatch<T>(ExtranSystem);
                        }//if
                        break;
                    }
                case 1:
                    {
                        if (objektType == typeof(ExtranParametersatzDO)
                            || objektType == typeof(LangzeitParametersatzDO)
                            || objektType == typeof(OtterKoenigerParametersatzDO))
                        {
                            return new AuswahlAktionTabelleVR<T>(ExtranSystem);
                        }//if
                        break;
                    }
            }//switch
            return null;
        }
    }
}
