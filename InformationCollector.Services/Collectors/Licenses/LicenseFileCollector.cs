/*
 * Copies each configured assembly's license files into the zip and writes Licenses.txt with one
 * line per configured path, saying whether it was copied as a file or folder or was not found. An
 * assembly's per-user paths come before its per-machine ones.
 */
using System.Collections.Generic;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Threading.Tasks;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.Services.Collectors.Licenses
{
    public class LicenseFileCollector : IInformationCollector
    {
        private readonly IConfiguration _configuration;
        private readonly IFileSystem _fileSystem;

        public LicenseFileCollector(IConfiguration configuration, IFileSystem fileSystem)
        {
            _configuration = configuration;
            _fileSystem = fileSystem;
        }

        public Task Collect(ZipArchive archive)
        {
            var lines = new List<string>();

            foreach (var assembly in _configuration.Assemblies)
            {
                // Entries land under DisplayName/PerUser, for example Product/PerUser/user.lic, so
                // assemblies sharing a display name also share this folder.
                foreach (var path in assembly.LicensePaths.PerUser)
                {
                    lines.Add(archive.AddFileOrFolder(_fileSystem, path, $"{assembly.DisplayName}/PerUser"));
                }

                foreach (var path in assembly.LicensePaths.PerMachine)
                {
                    lines.Add(archive.AddFileOrFolder(_fileSystem, path, $"{assembly.DisplayName}/PerMachine"));
                }
            }

            archive.AddReport("Licenses.txt", lines);
            return Task.CompletedTask;
        }
    }
}
