/*
 * Lists the border kinds available to shared theme code, running from None through flat, raised,
 * inset and bevel variants.
 */
namespace C1.Win.Themes.Shared
{
	internal enum BorderType
	{
		None,
		Flat,
		Raised,
		Inset,
		Groove,
		Fillet,
		RaisedBevel,
		InsetBevel
	}
}
