using System;

namespace Evdania.Gis.WFSClient.Classes
{
    /// <summary>
    /// Wirft eine Exception, wenn das einlesen einer Wfs-XML nicht erfolgreich abgeschlossen werden konnte
    /// </summary>
    internal class ParseWFSResponseXMLException : Exception
    {
        /// <summary>
        /// The common base type lets callers catch any WFS response parse failure in one handler.
        /// The subclasses name which response failed.
        /// </summary>
        public ParseWFSResponseXMLException()
        {
        }
    }

    /// <summary>
    /// Wirft eine Exception, wenn die GetCapabilities-Antwort nicht eingelesen werden konnte
    /// </summary>
    internal class ParseGetCapabilitiesException : ParseWFSResponseXMLException
    {
        /// <summary>
        /// Carries no message or inner exception; only the type identifies the failure.
        /// </summary>
        public ParseGetCapabilitiesException()
        {
        }
    }

    /// <summary>
    /// Wirft eine Exception, wenn die Features-Antwort nicht eingelesen werden konnte
    /// </summary>
    internal class ParseGetFeaturesException : ParseWFSResponseXMLException
    {
        public ParseGetFeaturesException()
        {
        }
    }

    /// <summary>
    /// Wirft eine Exception, wenn die DescribeFeature-Antwort nicht eingelesen werden konnte
    /// </summary>
    internal class ParseDescribeFeaturesException : ParseWFSResponseXMLException
    {
        public ParseDescribeFeaturesException()
        {
        }
    }
}
