using System.Collections.Generic;

namespace InformationCollector.Services.Collectors.BackendEnvironment
{
    public interface IBackendEnvironmentInformation
    {
        /// <summary>
        /// Can be null; the backend collector treats null as no API to check.
        /// </summary>
        List<string> ApiNames { get; }

        string TestRoute { get; }

        string ApiVersion { get; }
    }
}
