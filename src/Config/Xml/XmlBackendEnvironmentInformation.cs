/*
 * Maps the BackendEnvironmentInformation element; with no initializer, an absent ApiNames element
 * leaves the list null, and CreateFrom carries that null over.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace InformationCollector.CLI.Config.Xml
{
    public class XmlBackendEnvironmentInformation
    {
        [XmlElement(ElementName = "ApiVersion")]
        public string ApiVersion { get; set; }

        [XmlArray(ElementName = "ApiNames")]
        [XmlArrayItem(ElementName = "ApiName")]
        public List<string> ApiNames { get; set; }

        [XmlElement(ElementName = "TestRoute")]
        public string TestRoute { get; set; }
    }
}
