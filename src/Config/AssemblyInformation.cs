/*
 * Holds one configured assembly entry, which Configuration.CreateFrom fills from its XML
 * counterpart.
 */
using System.Collections.Generic;
using InformationCollector.Services.Shared.Configuration;
using InformationCollector.Services.Shared.Results;

namespace InformationCollector.CLI.Config
{
    public class AssemblyInformation : IAssemblyInformation
    {
        /// <summary>
        /// Starts as an empty container, so it is non-null even when left unset.
        /// </summary>
        public ILicensePathContainer LicensePaths { get; set; } = new LicensePathContainer();

        public string DisplayName { get; set; }

        public List<string> InstallationPaths { get; set; }

        public List<string> AssemblyNames { get; set; }
    }
}
