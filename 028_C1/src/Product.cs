/*
 * Represents one product folder, giving its name, relative folder path, info, data and license
 * entries, which ProductStore fills in after construction.
 */
using System.Collections.Generic;

internal sealed class Product
{
	private string _Path;

	private string _StoreId;

	private ProductInfo _Info;

	private ProductData _Data;

	private List<LicenseEntry> filesValue;

	public string ProductName => _StoreId;

	public string FolderPath => _Path;

	public ProductInfo ProductInfo
	{
		get
		{
			return _Info;
		}
		private set
		{
			_Info = value;
		}
	}

	public ProductData ProductData
	{
		get
		{
			return _Data;
		}
		private set
		{
			_Data = value;
		}
	}

	public List<LicenseEntry> Licenses
	{
		get
		{
			return filesValue;
		}
		private set
		{
			filesValue = value;
		}
	}

	public string ProductDisplayName => _Info?.Name ?? string.Empty;

	public Product(string storeId)
	{
		// ProductName is upper-cased for comparisons, but FolderPath keeps the given casing and is
		// relative to both roots, for example products/abc.
		_StoreId = storeId.ToUpperInvariant();
		_Path = System.IO.Path.Combine(LicenseFiles.ProductsFolder, storeId);
		ProductInfo = new ProductInfo();
		ProductData = new ProductData();
		Licenses = new List<LicenseEntry>();
	}
}
