namespace Evdania.Gips
{
    /// <summary>
    /// Contract with SetKnotenKante and SaveToDb; SaveToDb reports through hasChanged whether
    /// anything changed.
    /// </summary>
    internal interface IGipsEinfaerbenPartsTreeManager
    {
        void SetKnotenKante();

        void SaveToDb(out bool hasChanged);
    }
}
