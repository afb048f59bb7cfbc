/*
 * Runs the command-line collector: it parses the arguments, loads config.xml, builds the
 * container, then runs the collection service and logs where the result was written. Start-up
 * order matters, because the container needs the converted configuration and the parsed
 * parameters, and the logger exists only once the container is built. Main returns 0 on success
 * and -1 on any exception.
 */
using Autofac;
using InformationCollector.CLI.Config;
using InformationCollector.CLI.Config.Xml;
using InformationCollector.CLI.IoC;
using InformationCollector.Services;
using mio.Common.Core.Logging;
using mio.DevOps.Common.Core.CommandLine;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace InformationCollector.CLI
{
    internal class Program
    {
        private static IContainer _container;
        private static ILogWrapper _logWrapper;
        private static Configuration _config;
        private static CommandLineParameters _parameters;

        public static async Task<int> Main(string[] args)
        {
            try
            {
                // Runs first so its instance is ready for registration; if the parser throws,
                // _parameters stays null.
                _parameters = new CommandLineArgumentParser<CommandLineParameters>(new ConsoleWrapper()).ParseArguments(args);

                Initialize();

                // Timing covers only the collection call, not configuration loading or container
                // setup.
                var sw = new Stopwatch();
                sw.Start();

                var zipFilePath = await _container.Resolve<IInformationCollectorService>().CollectInformation();

                sw.Stop();

                _logWrapper.Info($"Collected information at '{zipFilePath}'");
                _logWrapper.Debug($"Collecting information took {sw.Elapsed:g}");

                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred during the execution.");
                // The logger is null if the failure happened before the container was built, so
                // the cause is printed then, unless the parser failed and has written its own text.
                if (_logWrapper == null && _parameters != null)
                {
                    Console.WriteLine(ex.Message);
                }
                _logWrapper?.Error(ex, ex.Message);
                return -1;
            }
        }

        private static void Initialize()
        {
            InitializeConfiguration();
            InitializeContainer();
        }

        private static void InitializeConfiguration()
        {
            var serializer = new XmlSerializer(typeof(XmlConfiguration));

            XmlConfiguration xmlConfig;

            // The path is relative, so the file is looked up from the current working directory; a
            // missing or malformed file throws here or in Deserialize and reaches the catch in
            // Main.
            using (var reader = XmlReader.Create("config.xml"))
            {
                xmlConfig = serializer.Deserialize(reader) as XmlConfiguration;
            }

            if (xmlConfig == null)
            {
                throw new Exception("The configuration file could not be found or is not valid. Aborting.");
            }

            _config = Configuration.CreateFrom(xmlConfig);
        }

        private static void InitializeContainer()
        {
            _container = AutofacContainer.InitializeContainer(_config, _parameters);
            // Assigned last, so a non-null logger in the catch in Main means start-up completed.
            _logWrapper = _container.Resolve<ILogWrapper>();
        }
    }
}
