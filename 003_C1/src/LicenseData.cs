/*
 * Models product licensing with three parts: wrapper license types, a LicenseManager that finds
 * and ranks licenses, and edition classes identified by Id and comma-separated product codes. On
 * first use, LicenseManager reflects over the executing assembly to list ProductEditionBase
 * subclasses and keeps those whose codes match ProductCodes. For each kept edition it reads a
 * named public static property of LicenseHolder<T>. FindLicense and GetRunTimeLicenseFor then scan
 * these licenses in list order, using IsValid and each license's status to pick one, and wrap some
 * of them in ExpiredLicense. ProductCodes must be set before the first lookup, because the
 * filtered list is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Forwards most members to the wrapped license but reports status LicenseStatus.d, a fixed expired
/// description, and false for g and o, whatever the inner license holds.
/// </summary>
internal sealed class ExpiredLicense<T> : LicenseBase<T> where T : ProductInfo, new()
{
    private LicenseBase<T> inner;

    public ExpiredLicense(LicenseBase<T> data)
    {
        inner = data;
    }

    public T Product => inner.Product;
    public LicenseStatus e => LicenseStatus.d;
    public string f => "Product License, Expired";
    public bool g => false;
    public string h => inner.h;
    public string i => inner.i;
    public string j => inner.j;
    public string k => inner.k;
    public string l => inner.l;
    public bool m => inner.m;

    /// <summary>
    /// Both get and set forward to the inner license, so setting n through the wrapper changes the
    /// wrapped license.
    /// </summary>
    public bool n
    {
        get
        {
            return inner.n;
        }
        set
        {
            inner.n = value;
        }
    }
    public bool o => false;
    public DateTime BaseDate => inner.BaseDate;
    int LicenseBase<T>.j()
    {
        return inner.j();
    }
    /// <summary>
    /// The inner k still runs, then both outputs are overwritten with this wrapper's e and f, so
    /// callers never see the inner status or text.
    /// </summary>
    void LicenseBase<T>.k(out LicenseStatus status, out string description)
    {
        inner.k(out status, out description);
        status = e;
        description = f;
    }
}

/// <summary>
/// License built when no match is found: status LicenseStatus.a, null for every string member, 0
/// from j and DateTime.MinValue as BaseDate.
/// </summary>
internal sealed class NoLicense<T> : LicenseBase<T> where T : ProductInfo, new()
{
    private T product;
    private readonly bool designer;

    public NoLicense(T product, bool designer = false)
    {
        this.product = product;
        this.designer = designer;
    }

    public T Product => product;
    public LicenseStatus e => LicenseStatus.a;
    public string f => "No License";
    public bool g => false;
    public string h => null;
    public string i => null;
    public string j => null;
    public string k => null;
    public string l => null;
    public bool m => false;
    /// <summary>
    /// The setter discards the value and the getter always returns true.
    /// </summary>
    public bool n { get => true; set => _ = value; }
    public bool o => false;
    public DateTime BaseDate => DateTime.MinValue;

    int LicenseBase<T>.j()
    {
        return 0;
    }

    void LicenseBase<T>.k(out LicenseStatus status, out string description)
    {
        status = e;
        description = f;
    }
}

/// <summary>
/// Trial license with status LicenseStatus.e, g set to true and j returning 30; the description is
/// a constant that never changes.
/// </summary>
internal sealed class TrialLicense<T> : LicenseBase<T> where T : ProductInfo, new()
{
    private T product;

    public TrialLicense(T product)
    {
        this.product = product;
    }

    public T Product => product;
    public LicenseStatus e => LicenseStatus.e;
    public string f => "Trial License, Activated (30 days left)";
    public bool g => true;
    public string h => null;
    public string i => null;
    public string j => null;
    public string k => null;
    public string l => null;
    public bool m => false;
    public bool n { get => true; set => _ = value; }
    public bool o => false;
    public DateTime BaseDate => DateTime.MinValue;

    int LicenseBase<T>.j()
    {
        return 30;
    }

    void LicenseBase<T>.k(out LicenseStatus status, out string description)
    {
        status = e;
        description = f;
    }
}

internal static class LicenseManager
{
    /// <summary>
    /// List of licensed product codes separated by commas or semicolons; IsValid reads it on every
    /// call, and GetLicenseMembers reads it once, when it builds its cache.
    /// </summary>
    private static string productCodes;

    internal static string ProductCodes
    {
        get => productCodes;
        set => productCodes = value;
    }
    /// <summary>
    /// GetLicenseMembers appends these after any other subclasses it discovers, so this order sets
    /// the scan order of the lookups. JP editions share codes with their counterparts, so one code
    /// keeps both in the filtered list.
    /// </summary>
    private static readonly Type[] knownProducts = new[]
    {
        typeof(WpfEdition), typeof(WinFormsEdition), typeof(XamarinStudioEdition), typeof(XamarinIosEdition), typeof(XamarinAndroidEdition), typeof(UwpEdition), typeof(BlazorEdition),
        typeof(AspNetMvcEdition), typeof(AspNetWebFormsEdition), typeof(WinUIEdition), typeof(WinUIMauiEdition), typeof(DataServicesEdition), typeof(WinFormsDataServicesEdition), typeof(WpfJpEdition), typeof(WinFormsJpEdition), typeof(XamarinStudioJpEdition), typeof(XamarinIosJpEdition), typeof(XamarinAndroidJpEdition), typeof(UwpJpEdition),
        typeof(BlazorJpEdition), typeof(AspNetMvcJpEdition),typeof(AspNetWebFormsJpEdition), typeof(WinUIJpEdition), typeof(DataServicesJpEdition), typeof(StudioEnterpriseJpEdition), typeof(StudioEnterpriseEdition)
    };

    /// <summary>
    /// Filled by the first GetLicenseMembers call and never rebuilt, so later changes to
    /// ProductCodes do not change it.
    /// </summary>
    private static List<Type> productTypes = null;

    /// <summary>
    /// Returns true only when the status is LicenseStatus.c or LicenseStatus.e, h is non-empty and
    /// a product code matches. status is set from e even when false is returned, so callers can
    /// branch on it.
    /// </summary>
    private static bool IsValid(LicenseBase<ProductEditionBase> licenseData, out LicenseStatus status)
    {
        var valid = false;

        status = licenseData.e;

        var licenseString = licenseData.h;

        if (status == LicenseStatus.c || status == LicenseStatus.e)
        {
            if (!string.IsNullOrEmpty(licenseString))
            {
                var licensedModules = ProductCodes;
                
                // ReSharper disable once PossibleNullReferenceException
                if (!licensedModules.ToUpperInvariant().Split(",;".ToCharArray()).Any(p => licenseData.Product.ProductCodes.Split(',').Contains(p))) return false;

                // Once the code check passes, either the g flag or the word Trial anywhere in h,
                // in any letter case, makes the license valid.
                if (licenseData.g || licenseString.IndexOf("Trial", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    valid = true;
                }
                else if (licenseString.StartsWith("v", StringComparison.OrdinalIgnoreCase))
                {
                    var year = 0;
                    var quarter = 0;

                    // Characters 1 to 4 are read as one number and character 6 as another. For
                    // "v1234x5" that gives 1234 and 5, so the limit is (1234 + 1) * 10 + 5 =
                    // 12355, and an assembly build up to 12355 is valid. Any other h leaves valid
                    // false.
                    if (int.TryParse(licenseString.Substring(1, 4), out year) &&
                        int.TryParse(licenseString.Substring(6, 1), out quarter))
                        valid = licenseData.Product.ProductVersion.Build <= (year + 1) * 10 + quarter;
                }
            }
        }

        return valid;
    }

    internal static void Initialize(string codes = default(string))
    {
    }

    internal static LicenseBase<ProductEditionBase> CreateUnlicensed(ProductEditionBase product, bool designer)
    {
        return new NoLicense<ProductEditionBase>(product, designer);
    }

    internal static LicenseBase<ProductEditionBase> CreateTrial(ProductEditionBase product)
    {
        return new TrialLicense<ProductEditionBase>(product);
    }

    /// <summary>
    /// Returns one MemberInfo per cached product type, in the same order, taken from
    /// LicenseHolder&lt;T&gt; closed over that type.
    /// </summary>
    private static MemberInfo[] GetLicenseMembers(string memberName)
    {
        if (productTypes == null)
        {
            var assembly = Assembly.GetExecutingAssembly();

            Type[] types = null;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            // Discovered subclasses come first and knownProducts follow; excluding known types
            // here keeps them from appearing twice.
            productTypes = new List<Type>(types.Where(p => p.IsSubclassOf(typeof(ProductEditionBase)) && !knownProducts.Contains(p)));
            productTypes.AddRange(knownProducts);

            // Codes are split here without upper-casing, so this match is exact and
            // case-sensitive, unlike the one in IsValid. Each type is created through its
            // parameterless constructor just to read its ProductCodes.
            var codes = ProductCodes.Split(',', ';');

            productTypes = productTypes.Where(p =>
                codes.Any(pc =>
                    (p.GetConstructor(new Type[] { }).Invoke(null) as ProductEditionBase).ProductCodes.Split(',').Contains(pc))).ToList();
        }

        var holderType = typeof(LicenseHolder<>);
        var members = new MemberInfo[productTypes.Count];

        for (var i = 0; i < productTypes.Count; i++)
        {
            var found = holderType.MakeGenericType(productTypes[i]).GetMember(memberName, BindingFlags.Public | BindingFlags.Static);
            members[i] = found[0];
        }

        return members;
    }

    /// <summary>
    /// Returns the first valid license, or the first one with status LicenseStatus.f, or status
    /// LicenseStatus.b on a StudioEnterpriseEdition. Otherwise it returns the best kept candidate
    /// with status c or d, or null when there is none.
    /// </summary>
    private static LicenseBase<ProductEditionBase> FindLicense(string memberName)
    {
        LicenseBase<ProductEditionBase> result = null;

        var members = GetLicenseMembers(memberName);
        // Each member is cast to PropertyInfo and read as a static property, so the holder member
        // with this name must be a property.
        foreach (PropertyInfo member in members)
        {
            var licenseData = member.GetValue(null) as LicenseBase<ProductEditionBase>;

            if (IsValid(licenseData, out var license))
            {
                result = licenseData;
                break;
            }

            // A status c license gets here only when IsValid failed, and it is kept wrapped as
            // expired. Between candidates, the one whose f is ordinally greater wins: a kept f
            // "Abc" is replaced by "Abd". A wrapped candidate's f is the wrapper's fixed text.
            if (license == LicenseStatus.c || license == LicenseStatus.d)
                if (result == null || string.CompareOrdinal(result.f, licenseData.f) < 0)
                {
                    result = license == LicenseStatus.c
                        ? new ExpiredLicense<ProductEditionBase>(licenseData)
                        : licenseData;
                }

            // These cases end the scan at once, even if a candidate is already kept.
            if (license == LicenseStatus.f || (license == LicenseStatus.b && licenseData.Product is StudioEnterpriseEdition))
            {
                result = licenseData;
                break;
            }
        }

        return result;
    }

    internal static LicenseBase<ProductEditionBase> GetDesignTimeLicense()
    {
        return FindLicense("DesignTimeLicense");
    }

    internal static LicenseBase<ProductEditionBase> GetRunTimeLicense()
    {
        return FindLicense("RunTimeLicense");
    }

    /// <summary>
    /// The first license whose Product equals the argument becomes the default. Later valid, status
    /// f or status c licenses replace it, and the last of these wins unless a valid or f license
    /// with status c returns at once.
    /// </summary>
    internal static LicenseBase<ProductEditionBase> GetRunTimeLicenseFor(ProductEditionBase product)
    {
        var members = GetLicenseMembers("RunTimeLicense");
        LicenseBase<ProductEditionBase> result = null;

        foreach (PropertyInfo member in members)
        {
            var licenseData = member.GetValue(null) as LicenseBase<ProductEditionBase>;

            // Equals compares Ids, so an edition with the same Id matches even if it is a
            // different class.
            if (result == null && licenseData.Product.Equals(product))
                result = licenseData;

            if (IsValid(licenseData, out var license) || license == LicenseStatus.f)
            {
                // This return gives back the license itself, without the ExpiredLicense wrapping
                // applied after the loop.
                if (license == LicenseStatus.c)
                    return licenseData;

                result = licenseData;
            }
            else if (license == LicenseStatus.c)
            {
                result = licenseData;
            }
        }

        // With no match at all, an unlicensed result is built with designer set to true; a result
        // with status c is wrapped so that it reports as expired.
        if (result == null)
        {
            result = CreateUnlicensed(product, true);
        }
        else if (result.e == LicenseStatus.c)
        {
            result = new ExpiredLicense<ProductEditionBase>(result);
        }

        return result;
    }
}

/// <summary>
/// Products compare and hash by Id alone, which is how GetRunTimeLicenseFor matches a product.
/// </summary>
internal abstract class ProductInfo
{
    public abstract Guid Id { get; }
    public abstract string Name { get; }
    public abstract Version ProductVersion { get; }

    public virtual bool IsLicenseRequired => false;

    public override bool Equals(object obj)
    {
        var other = obj as ProductInfo;
        return other != null && Id == other.Id;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}

internal class ProductEditionBase : ProductInfo
{
    public override Guid Id => Guid.Empty;
    public override string Name => string.Empty;
    /// <summary>
    /// The version comes from the executing assembly, so every edition reports the same one;
    /// IsValid compares its Build number with the limit taken from the license string.
    /// </summary>
    public override Version ProductVersion => Assembly.GetExecutingAssembly().GetName().Version;

    /// <summary>
    /// Subclasses return a comma-separated list such as "SE,SU"; the base class returns null.
    /// </summary>
    public virtual string ProductCodes => null;
}

internal class WpfEdition : ProductEditionBase
{
    public override Guid Id => new Guid("c02c28b7-1c24-4109-8eb3-f99c3905f3f1");
    public override string Name => "VelteNor WPF Edition";
    public override string ProductCodes => "S6";
}

internal class WinFormsEdition : ProductEditionBase
{
    public override Guid Id => new Guid("da3d5d14-691f-4908-aa3c-fd3239734232");
    public override string Name => "VelteNor WinForms Edition";
    public override string ProductCodes => "S8";
}

internal class StudioEnterpriseEdition : ProductEditionBase
{
    public override Guid Id => new Guid("331cf6cd-b73c-429f-ba79-fa2f85eebd68");
    public override string Name => "VelteNor Studio Enterprise";
    public override string ProductCodes => "SE,SU";
}

internal class XamarinIosEdition : ProductEditionBase
{
    public override Guid Id => new Guid("c2e333e5-6dae-4aaf-8903-fa1dc779d32a");

    public override string Name => "VelteNor Xamarin.iOS Edition";

    public override string ProductCodes => "XI";
}

internal class XamarinAndroidEdition : ProductEditionBase
{
    public override Guid Id => new Guid("18dbecd7-edc0-49d0-95d9-bdb9e5e4827f");

    public override string Name => "VelteNor Xamarin.Android Edition";

    public override string ProductCodes => "XA";
}

internal class XamarinStudioEdition : ProductEditionBase
{
    public override Guid Id => new Guid("de2b5824-e24d-4e7f-86d1-a87c1729993c");

    public override string Name => "VelteNor Studio for Xamarin";

    public override string ProductCodes => "XE";
}

internal class BlazorEdition : ProductEditionBase
{
    public override Guid Id => new Guid("6631ee67-fec7-45b0-a771-4ec75cd748e3");

    public override string Name => "VelteNor Blazor Edition";

    public override string ProductCodes => "BZ";
}

internal class UwpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("9afa522c-ea0b-47fe-ae14-7d9225612767");

    public override string Name => "VelteNor UWP Edition";

    public override string ProductCodes => "AJ";
}

internal class AspNetMvcEdition : ProductEditionBase
{
    public override Guid Id => new Guid("839e1737-f256-46ea-b391-50da451c13a4");

    public override string Name => "VelteNor ASP.NET MVC Edition";

    public override string ProductCodes => "AH";
}

internal class AspNetWebFormsEdition : ProductEditionBase
{
    public override Guid Id => new Guid("66129dc3-6206-4481-af49-00d38c22db2d");

    public override string Name => "VelteNor ASP.NET WebForms Edition";

    public override string ProductCodes => "S9,AW";
}

internal class WinUIEdition : ProductEditionBase
{
    public override Guid Id => new Guid("2a3824b1-d97d-4084-9803-135f20af54e6");

    public override string Name => "VelteNor WinUI Edition";

    public override string ProductCodes => "WU";
}

internal class WinUIMauiEdition : ProductEditionBase
{

    public override Guid Id => new Guid("3d3dac88-91bd-48be-be2d-c1e72c71a8ae");

    public override string Name => "VelteNor WinUI & MAUI Edition";

    public override string ProductCodes => "WM";
}

internal class DataServicesEdition : ProductEditionBase
{
    public override Guid Id => new Guid("c5bb0312-acb6-46b4-9748-9c15cad46228");

    public override string Name => "VelteNor Data Services Edition";

    public override string ProductCodes => "DS";
}

internal class WinFormsDataServicesEdition : ProductEditionBase
{
    public override Guid Id => new Guid("44f06ce6-f604-4c52-9e69-a00cf1af27fb");

    public override string Name => "VelteNor WinForms Data Services Edition";

    public override string ProductCodes => "WD";
}

internal class WpfJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("4327EAF8-AA02-40A6-B9F6-3D007C039055");

    public override string Name => "VelteNor WPF Edition JP";

    public override string ProductCodes => "S6";
}

internal class WinFormsJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("1E2DD705-CD7C-42CE-8098-C4717DF794B1");

    public override string Name => "VelteNor WinForms Edition JP";

    public override string ProductCodes => "S8";

}

internal class StudioEnterpriseJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("154B86E3-6B5B-4B2E-ACDC-91D24D249879");

    public override string Name => "VelteNor Studio Enterprise JP";

    public override string ProductCodes => "SE,SU";
}

internal class XamarinIosJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("C617BC79-C041-4111-B472-AD2C5A5AD5F2");

    public override string Name => "VelteNor Xamarin.iOS Edition JP";

    public override string ProductCodes => "XI";
}

internal class XamarinAndroidJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("326784EA-3999-4598-9A3A-BD36CA1142FE");

    public override string Name => "VelteNor Xamarin.Android Edition JP";

    public override string ProductCodes => "XA";
}

internal class XamarinStudioJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("EB58417C-27BB-4F62-ACFA-4D36582D2D0C");

    public override string Name => "VelteNor Studio for Xamarin JP";

    public override string ProductCodes => "XE";
}

internal class BlazorJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("24D9C311-5D6C-4BA1-81E7-7F86B9495596");

    public override string Name => "VelteNor Blazor Edition JP";

    public override string ProductCodes => "BZ";
}

internal class UwpJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("EAAD5427-BBD9-4D82-801F-6F37FB4AF9FE");

    public override string Name => "VelteNor UWP Edition JP";

    public override string ProductCodes => "AJ";
}

internal class AspNetMvcJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("B78FAC6C-CC85-4A78-A08F-FF3556EDFA97");

    public override string Name => "VelteNor ASP.NET MVC Edition JP";

    public override string ProductCodes => "AH";
}

internal class WinUIJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("7f8926f2-7304-4284-8fe2-b0c0874bdd6b");

    public override string Name => "VelteNor WinUI Edition JP";

    public override string ProductCodes => "WU";
}

internal class DataServicesJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("a6ccfcc4-6dc5-4584-b5ee-51e5b7a76bb3");

    public override string Name => "VelteNor Data Services Edition JP";

    public override string ProductCodes => "DS";
}

internal class AspNetWebFormsJpEdition : ProductEditionBase
{
    public override Guid Id => new Guid("b874b8f2-1dae-4095-9c10-a4494c370216");

    public override string Name => "VelteNor ASP.NET Web Forms Edition JP";

    public override string ProductCodes => "S9,AW";
}
