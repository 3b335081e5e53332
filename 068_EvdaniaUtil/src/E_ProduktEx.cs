/*
 * Holds a sentinel product value that lets an information class match every requested product.
 */
namespace Evdania.Util
{
    internal static class E_ProduktEx
    {
        internal static global::Evdania.Util.Core.Enums.E_Produkt AlleEvdaniaProdukte = (global::Evdania.Util.Core.Enums.E_Produkt)int.MaxValue;
    }
}
