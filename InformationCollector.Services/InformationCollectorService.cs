/*
 * Creates the zip file, passes one shared archive to each collector in turn, and returns the zip's
 * full path once the archive is closed. The path comes from the host app's provider; when that is
 * null, the zip goes to the temp folder with the local time stamped in yyyyMMdd_HHmmss form.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.IO.Compression;
using System.Threading.Tasks;
using InformationCollector.Services.Collectors;
using InformationCollector.Services.Shared.EmpowerEnvironment;

namespace InformationCollector.Services
{
    public class InformationCollectorService : IInformationCollectorService
    {
        private readonly IFileSystem _fileSystem;
        private readonly IHostAppOutputFilePathProvider _outputFilePathProvider;
        private readonly IEnumerable<IInformationCollector> _collectors;

        public InformationCollectorService(IFileSystem fileSystem, IHostAppOutputFilePathProvider outputFilePathProvider, IEnumerable<IInformationCollector> collectors)
        {
            _fileSystem = fileSystem;
            _outputFilePathProvider = outputFilePathProvider;
            _collectors = collectors;
        }

        /// <summary>
        /// Without an output path the zip is written, time-stamped, to the system's temp folder.
        /// </summary>
        public async Task<string> CollectInformation()
        {
            // GetFullPath makes a relative path such as out.zip absolute against the current
            // directory.
            var outputFilePath = _fileSystem.Path.GetFullPath(_outputFilePathProvider.GetOutputFilePath()
                ?? _fileSystem.Path.Combine(_fileSystem.Path.GetTempPath(), $"InformationCollector_{DateTime.Now:yyyyMMdd_HHmmss}.zip"));

            using (var stream = _fileSystem.File.Create(outputFilePath))
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                // Collectors run one at a time, in the order the injected sequence gives, because
                // the archive allows only one open entry at a time.
                foreach (var collector in _collectors)
                {
                    await collector.Collect(archive);
                }
            }

            // The path is returned after both usings end, when disposing the archive has finished
            // writing the zip.
            return outputFilePath;
        }
    }
}
