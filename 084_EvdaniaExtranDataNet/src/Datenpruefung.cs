/*
 * Checks each Diagrammausgabe of the given system and records an error on its Validator when no
 * KnotenDO or KanteDO with that Name is found.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.Net
{
    public class Datenpruefung
    {
        public static void Diagrammausgaben(EvdaniaSystem extranSystem)
        {
            extranSystem.GetList<Diagrammausgabe>().ForEach(d =>
            {
                // IstKnoten decides whether the name is looked up as KnotenDO or as KanteDO.
                if (d.IstKnoten)
                {
                    if (extranSystem.GetByName<KnotenDO>(d.Name) == null)
                    {
                        // The error is tied to the entry's ParametersatzRef.
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, d.ParametersatzRef, "",
                            string.Format(Resources.DiagrammknotenNichtGefunden, d.Name), "");
                        // The return only leaves this lambda, so ForEach goes on with the next
                        // entry.
                        return;
                    }
                }
                else
                {
                    if (extranSystem.GetByName<KanteDO>(d.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, d.ParametersatzRef, "",
                            string.Format(Resources.DiagrammkanteNichtGefunden, d.Name), "");
                        return;
                    }
                }
            });
        }
    }
}
