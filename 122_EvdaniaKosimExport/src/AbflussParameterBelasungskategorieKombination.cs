/*
 * Pairs a runoff parameter object with a load category so the pair can serve as a value key.
 * Equals compares the parameter with == and the category by value, and GetHashCode combines both
 * hashes.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    class AbflussParameterBelasungskategorieKombination
    {
        public AbflussParameterDO AbflussParameter { get; }
        public EBelastungskategorie Belastungskategorie { get; }

        public AbflussParameterBelasungskategorieKombination(AbflussParameterDO parameter, EBelastungskategorie belastungsKategorie)
        {
            AbflussParameter = parameter;
            Belastungskategorie = belastungsKategorie;
        }

        public override bool Equals(object other)
        {
            AbflussParameterBelasungskategorieKombination bkKombination = other as AbflussParameterBelasungskategorieKombination;
            if (bkKombination == null)
            {
                return false;
            }

            return bkKombination.AbflussParameter == AbflussParameter && bkKombination.Belastungskategorie == Belastungskategorie;
        }

        public override int GetHashCode()
        {
            // Multiplying by 4 keeps pairs of one parameter apart by category. A null
            // AbflussParameter throws here, so a hashed pair needs a parameter.
            return AbflussParameter.GetHashCode() * 4 + Belastungskategorie.GetHashCode();
        }
    }
}
