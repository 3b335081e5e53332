// Namespaces of the older in-house AutoCAD libraries (Gips.Acad*, Evdania.Acad_NET10, Evdania.Dwg, Evdania.BG and
// the tools filed under Autodesk.AutoCAD.*), which no part holds: 119's files import them, but of their classes
// they call only those written elsewhere under the names the callers use (Evdania.Acad.Std.Help_funtions,
// Evdania.Acad.DBTools, the drawing library's Configuration in Evdania.Gips). So they stand here empty for the
// using directives to resolve.
namespace Gips.Acad { }
namespace Gips.Acad.Addins { }
namespace Gips.Acad.Plugin { }
namespace Gips.Acad.Plugin10 { }
namespace Gips.Acad_Interface { }
namespace Gips.Acad_NET10 { }
namespace Gips.Acad_NET10.Manager { }
namespace Gips.AcadEntity_NET10 { }
namespace Gips.Internal { }
namespace Evdania.Acad_NET10 { }
namespace Evdania.Acad_NET10.Std { }
namespace Evdania.BG.Basestructures { }
namespace Evdania.Dwg { }
namespace Evdania.Dwg.Drawing.Base { }
namespace Evdania.Dwg.Drawing.Base.MenuLayer { }
namespace Evdania.Dwg.Model.Wrapper { }
namespace Autodesk.AutoCAD.EditWerkzeuge { }
namespace Autodesk.AutoCAD.LayerManager { }
namespace acadApp { }
// Namespaces of the AutoCAD host (and of AutoCAD Map 3D) that 119's files import and of which they call nothing:
// an empty namespace is not kept in an assembly, so they stand here rather than in the host's stand-in.
namespace Autodesk.AutoCAD.BoundaryRepresentation { }
namespace Autodesk.AutoCAD.Internal.Windows { }
namespace Autodesk.AutoCAD.ApplicationServices.Extension { }
namespace Autodesk.Gis.Map.Platform { }
namespace Autodesk.GIS.Common.Platform { }
namespace Autodesk.GIS.Common.MapObjects { }
