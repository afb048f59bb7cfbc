// Stand-in for the outside command-line library: CommandLineArgumentParser<T> hands on to CommandLineParser
// and writes its help, version and error text through ConsoleWrapper.
using System;
using CommandLine;
using CommandLine.Text;

namespace mio.DevOps.Common.Core.CommandLine
{
    public class ConsoleWrapper
    {
        public void WriteLine(string text) => Console.WriteLine(text);
    }

    public class CommandLineArgumentParser<T>
    {
        private readonly ConsoleWrapper _console;

        public CommandLineArgumentParser(ConsoleWrapper console)
        {
            _console = console;
        }

        /// <summary>
        /// Throws after writing the parser's text when the arguments ask for help or version, or are not valid.
        /// </summary>
        public T ParseArguments(string[] args)
        {
            using (var parser = new Parser())
            {
                var result = parser.ParseArguments<T>(args);
                if (result is Parsed<T> parsed)
                {
                    return parsed.Value;
                }

                _console.WriteLine(HelpText.AutoBuild(result));
                throw new ArgumentException("The command-line arguments were not parsed.");
            }
        }
    }
}
