/*
 * Runs Program.Main end to end with a config.xml written into a fresh temporary working directory,
 * then opens the zip it wrote and checks the entries. xUnit builds a new instance for each test,
 * so every test gets its own directory. Dispose restores the previous working directory and then
 * deletes the test directory.
 */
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
        /// <summary>
        /// The shared backend settings: with base URL U, the collector checks U/users/v1/health and
        /// U/catalog/v1/health.
        /// </summary>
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

        /// <summary>
        /// A null config writes no config.xml, so Program finds none in the fresh directory.
        /// </summary>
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
            // The unknown option must stop the run before any collector writes, so out.zip is
            // never created.
            Assert.Equal(-1, await Run(Backend, "-o", "out.zip", "--unknown"));
            Assert.False(File.Exists("out.zip"));
        }

        /// <summary>
        /// The expected failures are: no config.xml, a configuration with only an empty Assemblies
        /// element, and an output path inside a folder that does not exist.
        /// </summary>
        [Theory]
        [InlineData(null, new string[0])]
        [InlineData("<Assemblies />", new string[0])]
        [InlineData(Backend, new[] { "-o", "missing/out.zip" })]
        public async Task FailuresReturnMinusOne(string config, string[] args)
        {
            Assert.Equal(-1, await Run(config, args));
        }

        [Fact]
        public async Task CollectWritesVersionsCopiesAndNotesToTheZip()
        {
            // The CLI assembly's own folder holds a real file with a version that can be read.
            var installationPath = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            File.WriteAllText("user.lic", "user licence");
            Directory.CreateDirectory("machine");
            File.WriteAllText("machine/machine.lic", "machine licence");
            Directory.CreateDirectory("logs");
            File.WriteAllText("logs/app.log", "log line");
            // Product points at the real DLL, one license file and one license folder, and Other
            // points at a missing DLL. The logs folder exists and nologs does not. With no -b
            // option and no ActivationAddress, both URL reports hold their notes.
            var config = $"<Assemblies><Assembly><DisplayName>Product</DisplayName><InstallationPaths><InstallationPath>{installationPath}</InstallationPath>"
                + "</InstallationPaths><AssemblyNames><AssemblyName>InformationCollector.CLI.dll</AssemblyName></AssemblyNames><LicensePaths>"
                + "<PerUser><LicensePath>user.lic</LicensePath></PerUser><PerMachine><LicensePath>machine</LicensePath></PerMachine></LicensePaths>"
                + $"</Assembly><Assembly><DisplayName>Other</DisplayName><InstallationPaths><InstallationPath>{installationPath}</InstallationPath>"
                + "</InstallationPaths><AssemblyNames><AssemblyName>Missing.dll</AssemblyName></AssemblyNames></Assembly></Assemblies>"
                + "<LogFileLocations><LogFileLocation>logs</LogFileLocation><LogFileLocation>nologs</LogFileLocation></LogFileLocations>" + Backend;

            Assert.Equal(0, await Run(config, "-o", "out.zip"));

            using (var zip = ZipFile.OpenRead("out.zip"))
            {
                // FileVersionInfo reports a managed assembly's AssemblyFileVersion attribute as
                // its file version, so Assemblies.txt must show this value after the path.
                var version = typeof(Program).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
                var assemblies = Read(zip, "Assemblies.txt");
                Assert.Contains($"[Product]{Environment.NewLine}{Path.Combine(installationPath, "InformationCollector.CLI.dll")}: {version}", assemblies);
                Assert.Contains($"[Other]{Environment.NewLine}Not found: {Path.Combine(installationPath, "Missing.dll")}", assemblies);
                Assert.Equal("user licence", Read(zip, "Product/PerUser/user.lic"));
                Assert.Equal("machine licence", Read(zip, "Product/PerMachine/machine.lic"));
                Assert.Equal("log line", Read(zip, "Logs/app.log"));
                Assert.Contains("Not found: nologs", Read(zip, "Logs.txt"));
                Assert.Contains("No backend URL was given.", Read(zip, "BackendEnvironment.txt"));
                Assert.Contains("No activation address is configured.", Read(zip, "ActivationAddress.txt"));
            }
        }

        [Fact]
        public async Task WithoutOutputOrLogLocationsTheZipGoesToTheTempFolder()
        {
            // Taken one second early so that a zip written during the run still passes the
            // write-time comparison.
            var start = DateTime.Now.AddSeconds(-1);

            Assert.Equal(0, await Run(Backend));

            // Without -o, the zip goes to the system temp folder, outside the test directory.
            // Single expects exactly one zip of that name pattern written since start.
            var zipPath = Directory.GetFiles(Path.GetTempPath(), "InformationCollector_*.zip").Single(path => File.GetLastWriteTime(path) >= start);
            using (var zip = ZipFile.OpenRead(zipPath))
            {
                // The configuration has no LogFileLocations, so the report entry exists but holds
                // no lines.
                Assert.Equal("", Read(zip, "Logs.txt"));
            }
            // Deleted here because Dispose only removes the test directory.
            File.Delete(zipPath);
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused loopback port, which is then released for
        /// the caller to use.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task BackendAndActivationStatusesAreReported()
        {
            var url = $"http://127.0.0.1:{FreePort()}";
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            // Background responder: /activation answers 403, paths ending in /v1/health answer
            // 200, and any other path answers 404.
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var path = context.Request.Url.AbsolutePath;
                    context.Response.StatusCode = path == "/activation" ? 403 : path.EndsWith("/v1/health") ? 200 : 404;
                    context.Response.Close();
                }
            });

            try
            {
                Assert.Equal(0, await Run($"<ActivationAddress>{url}/activation</ActivationAddress>" + Backend, "-o", "out.zip", "-b", url));
            }
            finally
            {
                // Stopping in finally ends the responder loop even when Run throws.
                listener.Stop();
            }

            using (var zip = ZipFile.OpenRead("out.zip"))
            {
                var backend = Read(zip, "BackendEnvironment.txt");
                Assert.Contains($"{url}/users/v1/health: 200", backend);
                Assert.Contains($"{url}/catalog/v1/health: 200", backend);
                Assert.Contains($"{url}/activation: 403", Read(zip, "ActivationAddress.txt"));
            }
        }

        [Fact]
        public async Task BackendThatDoesNotAnswerIsReported()
        {
            // The port is released and nothing listens on it, so both GETs fail and UrlChecker
            // writes the exception's message in place of a status.
            var url = $"http://127.0.0.1:{FreePort()}";

            Assert.Equal(0, await Run($"<ActivationAddress>{url}/activation</ActivationAddress>" + Backend, "-o", "out.zip", "-b", url));

            using (var zip = ZipFile.OpenRead("out.zip"))
            {
                Assert.Contains($"{url}/users/v1/health: Connection refused", Read(zip, "BackendEnvironment.txt"));
                Assert.Contains($"{url}/activation: Connection refused", Read(zip, "ActivationAddress.txt"));
            }
        }
    }
}
