/*
 * Describes one product for license matching: its name, title code, GUID and version 2025.2, plus
 * a rule that accepts licenses up to two version steps older.
 */
using System;

internal class VelteNorChineseLicense : LicenseDescriptor
{
    private const int VersionTolerance = 2;

    static VelteNorChineseLicense()
    {
        Base64Codec.Tag = "UU";
    }

    public override string Name => "VelteNor 中文版";

    public override string Title => "C1Z";

    public override Guid ProductGuid => new Guid("3136e2db-8ec4-40a1-8fcf-ebdd0070a355");

    public override Version ProductVersion => new Version(2025, 2, 0, 0);

    public override bool Accepts(LicenseEntry license)
    {
        if (license == null)
        {
            return true;
        }
        // Major*2+Minor turns a version into a score; this product's 2025.2 scores 4052, so a
        // 2024.1 license (4049+2=4051) is rejected and a 2025.0 license (4050+2=4052) passes.
        int num = license.ProductVersion.Major * 2 + license.ProductVersion.Minor;
        int num2 = ProductVersion.Major * 2 + ProductVersion.Minor;
        return num + VersionTolerance >= num2;
    }
}
