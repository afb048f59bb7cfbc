/*
 * Defines the two optional command-line options; the parser fills one instance, and the container
 * shares that instance with both command-line provider services.
 */
using CommandLine;

namespace InformationCollector.CLI.Config
{
    public class CommandLineParameters
    {
        [Option('o', "output", Required = false, HelpText = "Defines the filename (including path) of the output file.")]
        public string OutputFile { get; set; }

        [Option('b', "backend-url", Required = false, HelpText = "Defines the backend url which is used to contact APIs etc.")]
        public string EnvironmentBaseServerUrl { get; set; }
    }

}
