namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Finer classification of balance flows than EBalanceType; not referenced by the shown
    /// members.
    /// </summary>
    public enum EBalanceTypeDetail
    {
        effective_rain,
        input_from_other_modules,
        entered_from_boundary,
        left_area_across_boundary,
        output_to_other_modules,
        kept_in_system,
        area_with_hystem,

        // Further names of these values, as the surface module (135) asks its native part for them.
        RAIN_VOLUME = effective_rain,
        INFLOW_DIRECT_FROM_OTHER_MODELS = input_from_other_modules,
        ENTERED_BOUNDARY_VOLUME = entered_from_boundary,
        LEFT_BOUNARY_VOLUME = left_area_across_boundary,
        MANHOLE_OUTFLOW = output_to_other_modules,
        REMAINING_VOLUME = kept_in_system,
        AREA_CONNECTED_IN_HYSTEM = area_with_hystem
    }
}
