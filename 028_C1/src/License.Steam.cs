/*
 * Wraps a feature, product name and version as a TypeDelegator, so the three can be passed to
 * LicenseContext saved-key calls as a Type. Its only override, AssemblyQualifiedName, returns
 * BuildTypeName's string, which is also the key of the saved-license cache.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class LicenseValidator
{
    private class ProductType : System.Reflection.TypeDelegator
    {
        private string _namespace;
        private string _simpleName;
        private Version _version;

        public ProductType(string @namespace, string simpleName, Version version)
        {
            _namespace = @namespace;
            _simpleName = simpleName;
            _version = version;
        }

        public string Feature => _namespace;
        public string ProductName => _simpleName;
        public Version ProductVersion => _version;

        public override string AssemblyQualifiedName
        {
            get
            {
                return BuildTypeName(_namespace, _simpleName, _version);
            }
        }
    }
}
