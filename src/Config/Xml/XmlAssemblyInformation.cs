/*
 * Maps one Assembly element of config.xml; the two path lists are wrapper elements holding
 * repeated InstallationPath or AssemblyName items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace InformationCollector.CLI.Config.Xml
{
    public class XmlAssemblyInformation
    {
        /// <summary>
        /// Null when the element is absent; CreateFrom then gives the assembly empty license lists.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public XmlLicensePathContainer LicensePaths { get; set; }

        [XmlArray(ElementName = "InstallationPaths")]
        [XmlArrayItem(ElementName = "InstallationPath")]
        public List<string> InstallationPaths { get; set; } = new List<string>();

        [XmlArray(ElementName = "AssemblyNames")]
        [XmlArrayItem(ElementName = "AssemblyName")]
        public List<string> AssemblyNames { get; set; } = new List<string>();

        public string DisplayName { get; set; }
    }
}
