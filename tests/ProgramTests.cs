using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using InformationCollector.CLI;
using Xunit;

// Program reads config.xml from the working directory, which is shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InformationCollector.Tests
{
    public class ProgramTests : IDisposable
    {
        private const string Backend = "<BackendEnvironmentInformation><ApiVersion>v1</ApiVersion><ApiNames><ApiName>users</ApiName>"
            + "<ApiName>catalog</ApiName></ApiNames><TestRoute>health</TestRoute></BackendEnvironmentInformation>";

        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _directory = Directory.CreateTempSubdirectory().FullName;

        public ProgramTests()
        {
            Environment.CurrentDirectory = _directory;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previousDirectory;
            Directory.Delete(_directory, true);
        }

        private static Task<int> Run(string config, params string[] args)
        {
            if (config != null)
            {
                File.WriteAllText("config.xml", $"<Configuration>{config}</Configuration>");
            }

            return Program.Main(args);
        }

        private static string Read(ZipArchive zip, string entryName)
        {
            using (var reader = new StreamReader(zip.GetEntry(entryName).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public async Task UnknownOptionFailsBeforeCollecting()
        {
            Assert.Equal(-1, await Run(Backend, "-o", "out.zip", "--unknown"));
            Assert.False(File.Exists("out.zip"));
        }

        [Theory]
        [InlineData(null, new string[0])]
        [InlineData("<Assemblies />", new string[0])]
        [InlineData(Backend, new[] { "-o", "missing/out.zip" })]
        public async Task FailuresReturnMinusOne(string config, string[] args)
        {
            Assert.Equal(-1, await Run(config, args));
        }
    }
}
