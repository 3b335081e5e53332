using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Berechnung nur einer Gruppe: die Netzelemente außerhalb der Gruppe werden aus dem System genommen.
    /// </summary>
    internal class GroupOnly
    {
        private readonly EvdaniaSystem system;

        public GroupOnly(EvdaniaSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// Prüft die Gruppe und nimmt (mit loeschen) Kanten, Flächen und Knoten außerhalb der Gruppe heraus;
        /// Knoten, an denen eine Kante der Gruppe hängt, bleiben.
        /// </summary>
        /// <returns>true, wenn die Prüfung fehlschlägt (die Gruppe enthält keine Kante)</returns>
        public bool Check(GruppeDO gruppe, string programm, bool loeschen, RechenlaufBasisDO parameter = null)
        {
            if (gruppe == null)
            {
                return false;
            }
            HashSet<ModellObjektDO> inGruppe = new HashSet<ModellObjektDO>(gruppe.GetModellObjektListe());
            List<KanteDO> kanten = inGruppe.OfType<KanteDO>().ToList();
            if (kanten.Count == 0)
            {
                system.Validator.AddErrorMessage(ValidationType.Error, gruppe.Name, gruppe.GetClassName(),
                    string.Format(Resources.GruppeOhneKanten, gruppe.Name), programm);
                return true;
            }
            if (loeschen)
            {
                HashSet<KnotenDO> knotenDerKanten = new HashSet<KnotenDO>(kanten.SelectMany(k => new[] { k.SchachtObenRef, k.SchachtUntenRef }).Where(k => k != null));
                system.GetList<KanteDO>().Where(k => !inGruppe.Contains(k)).ToList().ForEach(k => system.Delete(k));
                system.GetList<FlaecheDO>().Where(f => !inGruppe.Contains(f)).ToList().ForEach(f => system.Delete(f));
                system.GetList<KnotenDO>().Where(k => !inGruppe.Contains(k) && !knotenDerKanten.Contains(k)).ToList().ForEach(k => system.Delete(k));
            }
            return false;
        }
    }
}
