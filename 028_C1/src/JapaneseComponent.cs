/*
 * Describes a product edition with its own Guid and no version, and sets the shared
 * Base64Codec.p_b when the type is first used.
 */
using System;

class JapaneseComponent : LicenseDescriptor
{
    static JapaneseComponent()
    {
        Base64Codec.p_b = "1F";
    }

    public override String Name => "VelteNor JA";

    public override string Title => "C1SJ";

    public override Guid ProductGuid => new Guid("13EB1BAC-2C68-48FB-9C1A-E13527A5C9BD");

    public override Version ProductVersion => null;
}
