// Namespaces the files of this part import and no part holds: the files use none of their types,
// so they stand here empty for the using directives to resolve.
namespace Evdania.Global { }
namespace Evdania.Global.Constants { }
namespace Evdania.Extran.Global { }
namespace Evdania.Extran.Interface { }
namespace Evdania.Extran.Calculation { }
namespace Evdania.Extran.Ee.IsybauxmlBasis { }
namespace Evdania.Extran.Data.Net.Interfaces { }
namespace Evdania.Extran.Data.DataObjects.ExtranTypes.Constants { }
namespace Evdania.Extran.Data.DataObjects.Topology { }
namespace Evdania.Extran.Data.DataObjects.Validation { }
namespace Evdania.Business.Framework.System { }
namespace Evdania.Basestructures.DataAccess { }
namespace Evdania.Basestructures.Geometries { }
namespace Evdania.IO.XmlUtils { }
namespace Evdania.Hydraulik.IO.DataModel.IsybauEnums { }
namespace Evdania.Hydraulik.IO.DataModel.IsybauDataObjects { }
namespace Evdania.Hydraulik.IO.DataModel.Building.AccessibilityShafts { }
namespace Evdania.Hydraulik.IO.DataModel.Lookups.ConstructionDesigns { }
namespace Evdania.Hydraulik.IO.DataModel.Network.Floodplains { }
namespace Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Catchments { }
namespace Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Drainages { }
namespace Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Floodings { }
namespace Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Nodes { }
