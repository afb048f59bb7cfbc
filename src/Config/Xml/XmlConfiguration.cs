/*
 * Root XmlSerializer type for config.xml, read in Program.InitializeConfiguration and then
 * converted into the runtime model by Configuration.CreateFrom.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace InformationCollector.CLI.Config.Xml
{
    [XmlRoot(ElementName = "Configuration")]
    public class XmlConfiguration
    {
        /// <summary>
        /// Has no initializer, so it stays null if the file has no LogFileLocations element.
        /// </summary>
        [XmlArray(ElementName = "LogFileLocations")]
        [XmlArrayItem(ElementName = "LogFileLocation")]
        public List<string> LogFileLocations { get; set; }

        [XmlArray(ElementName = "Assemblies")]
        [XmlArrayItem(ElementName = "Assembly")]
        public List<XmlAssemblyInformation> Assemblies { get; set; } = new List<XmlAssemblyInformation>();

        /// <summary>
        /// Null when the element is absent; CreateFrom copies it unchanged.
        /// </summary>
        [XmlElement(ElementName = "ActivationAddress")]
        public string ActivationAddress { get; set; }

        /// <summary>
        /// Must be present in the file; CreateFrom throws without it.
        /// </summary>
        [XmlElement(ElementName = "BackendEnvironmentInformation")]
        public XmlBackendEnvironmentInformation BackendEnvironmentInformation { get; set; }
    }
}
