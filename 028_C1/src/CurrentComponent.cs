/*
 * Describes the current product edition and accepts an older entry only when its version is at
 * most two steps behind this one.
 */
using System;

class CurrentComponent : LicenseDescriptor
{
    private const int SupportedVersionSpan = 2;

    static CurrentComponent()
    {
        Base64Codec.p_b = "1F";
    }

    public override string Name => "VelteNor";

    public override String Title => "C1P";

    public override Guid ProductGuid => new Guid("b8c6f289-cd2b-42cf-b097-fa28f24d7674");

    public override Version ProductVersion => new Version(2025, 2, 0, 0);

    public override Boolean Accepts(LicenseEntry a)
    {
        if (a == null)
            return true;

        //check the module version, keep  2 minor version support
        int a_no = (a.ProductVersion.Major) * 2 + a.ProductVersion.Minor;
        // Versions map to Major*2+Minor, so 2025.2 gives 4052. An entry at 2024.3 passes
        // (4051+2=4053), while 2024.0 is rejected (4048+2=4050). A null entry is accepted
        // outright.
        int now_no = (this.ProductVersion.Major) * 2 + this.ProductVersion.Minor;

        return (a_no + SupportedVersionSpan) >= now_no;
    }
}
