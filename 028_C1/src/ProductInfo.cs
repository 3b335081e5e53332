/*
 * Mutable holder for a product's GUID, code and display name, read from or written to the product
 * info file; unset values stay Guid.Empty and null.
 */
using System;

internal class ProductInfo
{
	private Guid guidValue;

	private string codeValue;

	private string nameValue;

	public Guid Guid
	{
		get
		{
			return guidValue;
		}
		set
		{
			guidValue = value;
		}
	}

	public string Code
	{
		get
		{
			return codeValue;
		}
		set
		{
			codeValue = value;
		}
	}

	public string Name
	{
		get
		{
			return nameValue;
		}
		set
		{
			nameValue = value;
		}
	}
}
