/// <summary>
/// Namespace and product description constants. The attributes hide the class from property grids
/// and editor completion lists.
/// </summary>
[global::System.ComponentModel.Browsable(false)]
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal static class ProductInfo
{
	public const string SizerNamespace = "C1.Win.Sizer";

	public const string ProductDescription = "Sizer for .NET";
}
