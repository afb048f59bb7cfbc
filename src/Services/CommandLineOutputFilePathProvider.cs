/*
 * Supplies the output file path given with -o to services that ask the host app where to write.
 */
using InformationCollector.CLI.Config;
using InformationCollector.Services.Shared.EmpowerEnvironment;

namespace InformationCollector.CLI.Services
{
    public class CommandLineOutputFilePathProvider : IHostAppOutputFilePathProvider
    {
        private readonly CommandLineParameters _parameters;

        public CommandLineOutputFilePathProvider(CommandLineParameters parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Returns the raw option value, which is null when -o is omitted.
        /// </summary>
        public string GetOutputFilePath() => _parameters.OutputFile;
    }
}
