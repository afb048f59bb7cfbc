/*
 * Checks each configured backend API with a GET to base/api/version/route and writes
 * BackendEnvironment.txt, one line per API in ApiNames order. The base URL comes from the host
 * app's environment provider and the other parts come from the configuration.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Threading.Tasks;
using InformationCollector.Services.Shared.Configuration;
using InformationCollector.Services.Shared.EmpowerEnvironment;

namespace InformationCollector.Services.Collectors.BackendEnvironment
{
    public class BackendEnvironmentCollector : IInformationCollector
    {
        private readonly IConfiguration _configuration;
        private readonly IHostAppEnvironmentProvider _environmentProvider;

        public BackendEnvironmentCollector(IConfiguration configuration, IHostAppEnvironmentProvider environmentProvider)
        {
            _configuration = configuration;
            _environmentProvider = environmentProvider;
        }

        public async Task Collect(ZipArchive archive)
        {
            var baseUrl = _environmentProvider.GetEnvironmentBaseServerUrl();
            var lines = new List<string>();

            // Only null counts as missing; an empty string still goes on to the checks.
            if (baseUrl == null)
            {
                lines.Add("No backend URL was given.");
            }
            else
            {
                var information = _configuration.BackendEnvironmentInformation;
                foreach (var apiName in information.ApiNames ?? new List<string>())
                {
                    // Each check is awaited before the next one starts. Base B, api users, version
                    // v1 and route health give B/users/v1/health.
                    lines.Add(await UrlChecker.Check($"{baseUrl}/{apiName}/{information.ApiVersion}/{information.TestRoute}"));
                }
            }

            archive.AddReport("BackendEnvironment.txt", lines);
        }
    }
}
