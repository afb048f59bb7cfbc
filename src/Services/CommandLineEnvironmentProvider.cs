/*
 * Supplies the backend base URL, taken from the -b option, to services that ask the host app for
 * it.
 */
using InformationCollector.CLI.Config;
using InformationCollector.Services.Shared.EmpowerEnvironment;

namespace InformationCollector.CLI.Services
{
    public class CommandLineEnvironmentProvider : IHostAppEnvironmentProvider
    {
        private readonly CommandLineParameters _parameters;

        public CommandLineEnvironmentProvider(CommandLineParameters parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Null when -b is omitted, as the option is optional.
        /// </summary>
        public string GetEnvironmentBaseServerUrl() => _parameters.EnvironmentBaseServerUrl;
    }
}
