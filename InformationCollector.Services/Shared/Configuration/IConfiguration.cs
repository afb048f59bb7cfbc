using System.Collections.Generic;
using InformationCollector.Services.Collectors.BackendEnvironment;
using InformationCollector.Services.Shared.Results;

namespace InformationCollector.Services.Shared.Configuration
{
    public interface IConfiguration
    {
        List<IAssemblyInformation> Assemblies { get; }

        /// <summary>
        /// Can be null; the log collector treats null as empty.
        /// </summary>
        List<string> LogFileLocations { get; }

        string ActivationAddress { get; }

        IBackendEnvironmentInformation BackendEnvironmentInformation { get; }
    }
}
