using System.Diagnostics;
using System.CodeDom.Compiler;

namespace Evdania.Extran.Data.DataObjects;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0"), DebuggerNonUserCode()]
internal class IsybauDataModel_resx
{
    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal IsybauDataModel_resx()
    {
    }

    /// <summary>
    /// Ruft die zwischengespeicherte ResourceManager-Instanz ab, die von dieser Klasse verwendet wird.
    /// <para></para>
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan is null)
            {
                System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Evdania.Extran.Data.DataObjects.IsybauDataModel_resx", typeof(IsybauDataModel_resx).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
    ///   Ressourcenzuordnungen mithilfe dieser stark typisierten Ressourcenklasse.
    /// <para></para>
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    /// <summary>
    /// Looks up the localized string ExtensionObjectIsybau_ClassName
    /// <para></para>
    /// </summary>
    internal static string ExtensionObjectIsybau_ClassName => ResourceManager.GetString("ExtensionObjectIsybau_ClassName", resourceCulture);

    /// <summary>
    /// Looks up the localized string ExtensionObjectIsybau_Description
    /// <para></para>
    /// </summary>
    internal static string ExtensionObjectIsybau_Description => ResourceManager.GetString("ExtensionObjectIsybau_Description", resourceCulture);
}
