/*
 * Finer categories of balance bookings, such as effective rain, boundary flows and stored amounts.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public enum EBalanceTypeDetail
    {
        effective_rain,
        input_from_other_modules,
        entered_from_boundary,
        left_area_across_boundary,
        output_to_other_modules,
        kept_in_system,
        area_with_hystem
    }
}
