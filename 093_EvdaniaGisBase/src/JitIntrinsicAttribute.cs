namespace Evdania.Gis.Base
{
  using System;

  /// <summary>
  /// This attribute supports .NET Core framework infrastructure and is not intended to be used
  /// directly from your code.
  /// Indicates that the memeber is recognized in a special way by certain compilers, e.g. it will be
  /// replaced by instructions directly supported by the underlying hardware platform.
  /// The metadata that this type or member exists comes from a location outside of the targeted types.
  /// </summary>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
  internal class JitIntrinsicAttribute : Attribute
  {
  }
}
