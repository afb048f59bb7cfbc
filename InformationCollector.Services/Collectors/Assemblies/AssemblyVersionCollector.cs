/*
 * Writes Assemblies.txt, which lists the file version of each configured assembly file under a
 * heading per display name. All lines are gathered first and written by one AddReport call at the
 * end.
 */
using System.Collections.Generic;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.Services.Collectors.Assemblies
{
    public class AssemblyVersionCollector : IInformationCollector
    {
        private readonly IConfiguration _configuration;
        private readonly IFileSystem _fileSystem;

        public AssemblyVersionCollector(IConfiguration configuration, IFileSystem fileSystem)
        {
            _configuration = configuration;
            _fileSystem = fileSystem;
        }

        public Task Collect(ZipArchive archive)
        {
            var lines = new List<string>();

            // Assemblies sharing a DisplayName share one heading, because GroupBy keeps first-seen
            // order and gathers them together: two entries named Product give a single [Product]
            // block.
            foreach (var group in _configuration.Assemblies.GroupBy(assembly => assembly.DisplayName))
            {
                lines.Add($"[{group.Key}]");

                // Every installation path is paired with every assembly name, so 2 paths and 3
                // names give 6 lines. A missing file gives a Not found line.
                foreach (var assembly in group)
                foreach (var installationPath in assembly.InstallationPaths)
                foreach (var assemblyName in assembly.AssemblyNames)
                {
                    var path = _fileSystem.Path.Combine(installationPath, assemblyName);
                    lines.Add(_fileSystem.File.Exists(path)
                        ? $"{path}: {_fileSystem.FileVersionInfo.GetVersionInfo(path).FileVersion}"
                        : $"Not found: {path}");
                }
            }

            archive.AddReport("Assemblies.txt", lines);
            return Task.CompletedTask;
        }
    }
}
