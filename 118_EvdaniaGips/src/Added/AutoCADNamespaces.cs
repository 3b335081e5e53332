// Namespaces of the AutoCAD host that 119's files shared into this BricsCAD build import and of which they call
// nothing (GipsLayer): they stand here empty for the using directives to resolve. An empty namespace is not kept in
// an assembly.
namespace Autodesk.AutoCAD.DatabaseServices { }
namespace Autodesk.AutoCAD.Colors { }
namespace Autodesk.AutoCAD.Geometry { }
