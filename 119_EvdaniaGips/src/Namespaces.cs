// Namespaces the files of this part import and no part holds: the files that are built use none of
// their types, so they stand here empty for the using directives to resolve.
namespace Evdania.Gips.DB.DAO.Gips { }
namespace Evdania.Gips.DB.MAPPING.Gips { }
namespace Evdania.Gips.Forms { }
namespace Evdania.Extran.Enumerations { }
// Aliases of the in-house ISY libraries (not in the tree) that seven files declare and none uses.
namespace ISYBase.SpecialCalc { }
namespace ISYBase.IsyCalc { }
namespace ISYKernel.Queries { }
