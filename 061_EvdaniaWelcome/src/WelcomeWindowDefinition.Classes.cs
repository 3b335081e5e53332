using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evdania.Welcome
{
    /// <summary>
    /// The welcome window's definition as read from its XML file: whether it shows, for which
    /// program, its title and its features (written from the view model that reads it, beside the
    /// enums of the same schema).
    /// </summary>
    [XmlRoot("WelcomeWindowDefinition")]
    public class WelcomeWindowDefinition
    {
        [XmlAttribute]
        public bool Show { get; set; } = true;

        [XmlAttribute]
        public string Program { get; set; }

        public string MainTitle { get; set; }

        [XmlArrayItem("Feature")]
        public List<WelcomeWindowDefinitionFeature> Features { get; set; } = new List<WelcomeWindowDefinitionFeature>();
    }

    /// <summary>One feature of the definition: its title, text and kind of media.</summary>
    public class WelcomeWindowDefinitionFeature
    {
        public string Title { get; set; }

        public string Description { get; set; }

        [XmlAttribute]
        public type Type { get; set; }
    }
}
