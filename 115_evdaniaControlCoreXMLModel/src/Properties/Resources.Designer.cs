namespace evdania.Control.Core.XML.Properties;

/// <summary>
///     Strings of the control-parameter readers.
/// </summary>
internal class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    internal static global::System.Resources.ResourceManager ResourceManager =>
        resourceMan ??= new global::System.Resources.ResourceManager("evdania.Control.Core.XML.Properties.Resources", typeof(Resources).Assembly);

    internal static string BereichOhneElement => ResourceManager.GetString("BereichOhneElement");
}
