/*
 * Holds backend API names, version and test route; CreateFrom overwrites the empty ApiNames
 * default with the XML list, even a null one.
 */
using System.Collections.Generic;
using InformationCollector.Services.Collectors.BackendEnvironment;

namespace InformationCollector.CLI.Config
{
    public class BackendEnvironmentInformation : IBackendEnvironmentInformation
    {
        public List<string> ApiNames { get; set; } = new List<string>();
        public string TestRoute { get; set; }
        public string ApiVersion { get; set; }
    }
}
