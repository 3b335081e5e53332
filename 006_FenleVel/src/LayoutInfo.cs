/// <summary>
/// Adds nothing to BarSettings; Gs1128Encoder.CreateLayout returns a new instance on each call.
/// </summary>
internal class LayoutInfo : BarSettings
{
}
