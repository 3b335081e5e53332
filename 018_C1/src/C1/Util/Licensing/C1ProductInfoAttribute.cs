namespace C1.Util.Licensing
{
  using System;

  /// <summary>
  /// Marks an assembly or class as a product. IsC1Assembly looks for this attribute by name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
  internal sealed class C1ProductInfoAttribute : Attribute
  {
    private string _productCode;
    private string _productGUID;

    /// <summary>Create a new instance of the C1ProductInfoAttribute class.</summary>
    public C1ProductInfoAttribute(string productCode, string productGUID)
    {
      _productCode = productCode;
      _productGUID = productGUID;
    }

    /// <summary>Gets the product code.</summary>
    public string ProductCode
    {
      get { return _productCode; }
    }

    /// <summary>Gets the product GUID.</summary>
    public string ProductGUID
    {
      get { return _productGUID; }
    }

  }

}
