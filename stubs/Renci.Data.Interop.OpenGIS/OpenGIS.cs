// Stand-in for Renci.Data.Interop.OpenGIS (not served): the OGC Web Service Common (OWS 1.1) service
// description and the WFS feature type, as a WFS capabilities document holds them. Plain data
// objects; 078's WFS client fills them from the document.
using System.Collections.Generic;
using System.Xml;

namespace Renci.Data.Interop.OpenGIS.Ows
{
    public class ServiceIdentification
    {
        public string Title { get; set; }
        public string Abstract { get; set; }
        public string Fees { get; set; }
        public List<string> AccessConstraints { get; set; } = new List<string>();
    }

    public class ServiceProvider
    {
        public string ProviderName { get; set; }
        public ResponsiblePartySubset ServiceContact { get; set; } = new ResponsiblePartySubset();
    }

    public class ResponsiblePartySubset
    {
        public string IndividualName { get; set; }
        public string PositionName { get; set; }
        public Contact ContactInfo { get; set; } = new Contact();
    }

    public class Contact
    {
        public Telephone Phone { get; set; } = new Telephone();
        public Address Address { get; set; } = new Address();
    }

    public class Telephone
    {
        public List<string> Voice { get; set; } = new List<string>();
        public List<string> Facsimile { get; set; } = new List<string>();
    }

    public class Address
    {
        public List<string> DeliveryPoint { get; set; } = new List<string>();
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public List<string> Emails { get; set; } = new List<string>();
    }
}

namespace Renci.Data.Interop.OpenGIS.Wfs
{
    public class FeatureTypeType
    {
        public XmlQualifiedName Name { get; set; }
        public string Title { get; set; }
        public string Abstract { get; set; }
        public string DefaultSRS { get; set; }
        public List<string> OtherSRS { get; set; } = new List<string>();
    }
}
