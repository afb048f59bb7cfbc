/*
 * Copies each configured log file or folder into the zip's Logs folder and writes Logs.txt with
 * one line per location.
 */
using System.Collections.Generic;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.Services.Collectors.Logs
{
    public class LogFileCollector : IInformationCollector
    {
        private readonly IConfiguration _configuration;
        private readonly IFileSystem _fileSystem;

        public LogFileCollector(IConfiguration configuration, IFileSystem fileSystem)
        {
            _configuration = configuration;
            _fileSystem = fileSystem;
        }

        public Task Collect(ZipArchive archive)
        {
            // ToList runs every copy before AddReport creates its entry. Left lazy, the copies
            // would create entries while Logs.txt is open, which a ZipArchive in Create mode does
            // not allow.
            var lines = (_configuration.LogFileLocations ?? new List<string>())
                .Select(location => archive.AddFileOrFolder(_fileSystem, location, "Logs"))
                .ToList();

            archive.AddReport("Logs.txt", lines);
            return Task.CompletedTask;
        }
    }
}
