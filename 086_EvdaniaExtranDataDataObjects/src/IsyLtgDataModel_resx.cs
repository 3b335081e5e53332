// Written for the build: the resource class that EvdaniaObjektDO.GetResourceString asks for the texts of the
// ISYBAU line and structure objects (IsyLeitungDO, IsyBauwerkDO, IsyStamm*, IsyGeom*); the first commit lacks it.
namespace Evdania.Extran.Data.DataObjects
{
    internal class IsyLtgDataModel_resx
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new System.Resources.ResourceManager("Evdania.Extran.Data.DataObjects.IsyLtgDataModel_resx", typeof(IsyLtgDataModel_resx).Assembly);
    }
}
