/*
 * Applies the same version rule to a second product with its own GUID and title. Loading either
 * class overwrites the one shared Base64Codec.Tag, so the class initialized last decides its
 * value.
 */
using System;

internal class VelteNorLicense : LicenseDescriptor
{
    private const int VersionTolerance = 2;

    static VelteNorLicense()
    {
        Base64Codec.Tag = "1F";
    }

    public override string Name => "VelteNor JA";

    public override string Title => "C1PJ";

    public override Guid ProductGuid => new Guid("606e52c8-cdcc-4bf3-ae9d-e1f064cc862d");

    public override Version ProductVersion => new Version(2025, 2, 0, 0);

    public override bool Accepts(LicenseEntry license)
    {
        // A null entry counts as accepted, not rejected.
        if (license == null)
        {
            return true;
        }
        int num = license.ProductVersion.Major * 2 + license.ProductVersion.Minor;
        int num2 = ProductVersion.Major * 2 + ProductVersion.Minor;
        return num + VersionTolerance >= num2;
    }
}
