/*
 * License provider that resolves a LicenseInfo for a component type and shows the product About
 * box. Validate first returns a cached valid result for types from this assembly. Otherwise it
 * lets LicenseGuardAttribute grant a license from the call stack, or asks the shared core provider
 * and classifies the returned key as a product or trial license. Results for this assembly's types
 * are kept in the static _gcLicenseInfo, which newLicenseStatus reads back. When the instance
 * comes from another assembly, ShowAboutBox forwards to that product assembly's own copy of this
 * class through reflection.
 */
namespace C1.Util.Licensing
{
  using System;
  using System.ComponentModel;
  using System.Reflection;
  using System.Windows.Forms;
  using System.Security;

  internal class ProviderInfo : LicenseProvider
  {
    public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
    {
      return Validate(type, instance);
    }

    private static readonly LicenseProviderCore gcLicProvider = new LicenseProviderCore();

    private static string _gcLicenseKey = null;
    internal static LicenseInfo _gcLicenseInfo = null;

    internal static LicenseInfo Validate(Type type, object instance)
    {
      return Validate(type, instance, true);
    }

    internal static LicenseInfo Validate(Type type, object instance, bool showNagDialog)
    {
      return Validate(type, instance, showNagDialog, true);
    }

    internal static LicenseInfo Validate(Type type, object instance, bool showNagDialog, bool useAppDomainTest)
    {
      LicenseInfo li = null;

      // The cache applies only to types declared in this assembly. A cached result is reused only
      // when it is valid, so an invalid result is recomputed on every call.
      var useCache = type != null
        && type.Assembly.FullName == Assembly.GetExecutingAssembly()?.FullName;
      if (useCache && _gcLicenseInfo != null)
      {
        if (_gcLicenseInfo.valid)
        {

          return _gcLicenseInfo;
        }
      }

      // A match from the call-stack check returns a valid result without touching the provider or
      // the cache.
      if (LicenseGuardAttribute.IsCallerLicensed())
      {
        return new LicenseInfo(type, licStateType.valid);
      }
      LicenseContext ctxt = LicenseManager.CurrentContext;

      String sKey = null;

      var useSharedProvider = true;

      _gcLicenseKey = String.Empty;

      var providerLicense = gcLicProvider.GetLicense(LicenseManager.CurrentContext,
        type, instance, useSharedProvider);
      _gcLicenseKey = null;
      
      if (providerLicense != null)
      {
        //extract license key to be used for next validation request
        sKey = providerLicense.LicenseKey;

        // Ordinal prefix tests decide the license kind. An expired product key throws, while an
        // expired trial key still yields an invalid result that carries the trial days left. A key
        // with neither prefix leaves li null, and that null is returned and, for this assembly's
        // types, cached.
        if (sKey.StartsWith("Product License", StringComparison.Ordinal)) {
          _gcLicenseKey = sKey;
          if (sKey.Contains("Expired")) {
            throw new LicenseException(type);
          }
          li = new LicenseInfo(type, licStateType.valid);
        }
        else if (sKey.StartsWith("Trial License", StringComparison.Ordinal)) {
          if (sKey.Contains("Expired")) {
            li = new LicenseInfo(type, licStateType.invalid);
          }
          else {
            li = new LicenseInfo(type, licStateType.valid);
          }
          li.trialDaysLeft = gcLicProvider.GetTrialDaysLeft();
        }
      }
      else
      { // licence failure, control will fail to initialize.
        // Getting no license from the provider at all stops the component from being created.
        throw new LicenseException(type);
      }
      if (useCache)
      {
        _gcLicenseInfo = li;
      }
      return li;
    }

    internal static void _doBreak()
    {
      return;
    }
    internal static void Nag(Type type, LicenseInfo li, bool designTime)
    {
      var trialDaysLeft = li.trialDaysLeft;
      // Because && binds before ||, this throws whenever trialDaysLeft is zero or less. Otherwise
      // it throws only at design time for an invalid trial license.
      if (designTime && li != null && !li.valid && li.IsTrial || li.trialDaysLeft <= 0)
      {
        throw new LicenseException(li.productType);
      }
    }

    internal static LicenseInfo Validate(Type type, object instance, Assembly callingAsm, string runtimeKey)
    {
      _doBreak();
      // The calling assembly must carry an attribute named C1ProductInfoAttribute, and the runtime
      // key must start with the expected prefix. Otherwise a license-file-not-found result is
      // returned without running the full validation.
      if (!IsC1Assembly(callingAsm) || !runtimeKey.StartsWith("c1v01"))
      {
        return new LicenseInfo(type, licStateType.licenseFileNotFound);
      }
      return ProviderInfo.Validate(type, instance);
    }

    internal static LicenseInfo newLicenseStatus(LicenseInfo licInfo, string licenseKey)
    {
      // Falls back to the cached result only when no info was passed but a key was; an info that
      // was passed is returned unchanged.
      if (licInfo == null && licenseKey != null)
      {
        licInfo = _gcLicenseInfo;
      }
      return licInfo;
    }

    internal static void ShowAboutBox(object instance)
    {
      if (gcLicProvider.IsValidLicense() == null 
        && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
      {
        var asm = Assembly.GetExecutingAssembly();
        
        // The instance's type comes from a different assembly. The first type in its hierarchy
        // from a product assembly is found, and that assembly's own ShowAboutBox(object) is
        // invoked so its provider shows the box.
        if (asm != instance.GetType().Assembly)
        {
          var realType = GetC1Type(instance);

          Type ourType = realType.Assembly.GetType($"C1.Util.Licensing.ProviderInfo");
          var method = ourType.GetMethod("ShowAboutBox", BindingFlags.NonPublic | BindingFlags.Static,
            null, new Type[] { typeof(object) }, null);
          method?.Invoke(null, new object[] { instance });
          return;
        }
        else if (gcLicProvider.IsValidLicense() == null && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        {
          // we need to set the cached gcLicProvider.
          gcLicProvider.GetLicense(LicenseManager.CurrentContext, instance.GetType(), instance, false);
        }
      }
      gcLicProvider.ShowAboutBox(instance);

    }

    private static void ShowAboutBox(Type type, LicenseInfo licInfo)
    {
      // Requires a public parameterless constructor on type; the new instance only serves as the
      // subject of the About box.
      object o = type.GetConstructor(Type.EmptyTypes).Invoke(new object[0]);
      gcLicProvider.ShowAboutBox(o);
    }

    internal static void ShowAboutBox(Type type, LicenseInfo licInfo, bool designTime)
    {
      ShowAboutBox(type, null);
    }

    internal static Type GetC1Type(object instance)
    {
      Type possibleType = instance.GetType();

      // Walks from the instance's type up the base-type chain and returns the most derived type
      // from a product assembly. Returns null when none is found before object.
      while (possibleType != null && possibleType != typeof(object))
      {
        if (IsC1Assembly(possibleType.Assembly))
        {
          return possibleType;
        }
        possibleType = possibleType.BaseType;
      }

      return null;
    }

    private static bool IsC1Assembly(Assembly asm)
    {
      foreach (var attr in asm.GetCustomAttributes(false))
      {
        var attrType = attr.GetType();
        // Matches by attribute type name only, so an attribute of that name counts whichever
        // namespace or assembly defines it.
        if (attrType.Name == "C1ProductInfoAttribute")
        { // just has to be one of ours.
          return true;
        }
      }
      return false;
    }

  }

}
