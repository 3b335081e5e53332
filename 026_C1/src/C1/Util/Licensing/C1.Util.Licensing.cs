/*
 * Declares an attribute that holds a product code and a product GUID, may be placed several times
 * on an assembly or a class, and is read back by the static lookup method.
 */
using System;

namespace C1.Util.Licensing
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    internal class C1ProductInfoAttribute : Attribute
    {
        private string _productCode, _productGUID;

        public C1ProductInfoAttribute(string productCode, string productGUID)
        {
            _productCode = productCode;
            _productGUID = productGUID;
        }

        public string ProductCode
        {
            get { return _productCode; }
        }

        public string ProductGUID
        {
            get { return _productGUID; }
        }

        public static C1ProductInfoAttribute[] GetProductInfoAttributes()
        {
            // Only attributes on the executing assembly itself are returned, so instances placed
            // on classes are not found by this method.
            return System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(C1ProductInfoAttribute), false) as C1ProductInfoAttribute[];
        }
    }
}
