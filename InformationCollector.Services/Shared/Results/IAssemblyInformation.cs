/*
 * One product's settings: its report heading, its license paths, and the folders and file names
 * that are paired up for version checks.
 */
using System.Collections.Generic;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.Services.Shared.Results
{
    public interface IAssemblyInformation
    {
        ILicensePathContainer LicensePaths { get; }

        string DisplayName { get; }

        List<string> InstallationPaths { get; }

        List<string> AssemblyNames { get; }
    }
}
