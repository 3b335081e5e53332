// Namespaces that files of this part name in using directives and that hold nothing the part
// uses; declared here so the directives resolve.
namespace C1.Util { }
namespace C1.Util.Win { }
namespace C1.Util.Licensing { }
namespace C1.Util.Localization { }
namespace C1.Chart.Objects { }
namespace C1.Win.Chart.Annotation { }
