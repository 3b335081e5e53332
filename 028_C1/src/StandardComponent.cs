/*
 * Describes a product edition with its own Guid and no version, and sets the shared
 * Base64Codec.p_b when the type is first used.
 */
using System;

class StandardComponent : LicenseDescriptor
{
    static StandardComponent()
    {
        Base64Codec.p_b = "1F";
    }

    public override String Name => "VelteNor";
    public override string Title => "C1S";
    public override Guid ProductGuid => new Guid("26D69FD8-8A6F-409B-9594-7C2016D61E5B");
    public override Version ProductVersion => null;
}
