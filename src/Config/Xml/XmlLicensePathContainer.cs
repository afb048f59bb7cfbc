/*
 * Maps the LicensePaths element, where PerUser and PerMachine each wrap LicensePath items; either
 * list stays null when its element is absent or marked nil.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace InformationCollector.CLI.Config.Xml
{
    public class XmlLicensePathContainer
    {
        [XmlArray(ElementName = "PerUser", IsNullable = true)]
        [XmlArrayItem(ElementName = "LicensePath")]
        public List<string> PerUserLicensePaths { get; set; }

        [XmlArray(ElementName = "PerMachine", IsNullable = true)]
        [XmlArrayItem(ElementName = "LicensePath")]
        public List<string> PerMachineLicensePaths { get; set; }
    }
}
