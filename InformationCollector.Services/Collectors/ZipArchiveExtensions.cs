/*
 * Zip helpers for the collectors: they write a text report entry, or copy files and folders under
 * an entry folder and return a report line. Each entry stream is closed before the helper returns,
 * so the next entry can be created in Create mode.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.IO.Compression;

namespace InformationCollector.Services.Collectors
{
    public static class ZipArchiveExtensions
    {
        public static void AddReport(this ZipArchive archive, string entryName, IEnumerable<string> lines)
        {
            // Disposing the writer closes the entry stream. An empty sequence still creates the
            // entry, with no content.
            using (var writer = new StreamWriter(archive.CreateEntry(entryName).Open()))
            {
                foreach (var line in lines)
                {
                    writer.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Copies a file, or a folder's files, into the entry folder and returns the report line.
        /// </summary>
        public static string AddFileOrFolder(this ZipArchive archive, IFileSystem fileSystem, string path, string entryFolder)
        {
            if (fileSystem.File.Exists(path))
            {
                archive.AddFile(fileSystem, path, entryFolder);
                return $"Copied file: {path}";
            }

            // For a folder, only its top-level files are copied, flattened into the entry folder;
            // subfolders are skipped.
            if (fileSystem.Directory.Exists(path))
            {
                foreach (var file in fileSystem.Directory.GetFiles(path))
                {
                    archive.AddFile(fileSystem, file, entryFolder);
                }
                return $"Copied folder: {path}";
            }

            return $"Not found: {path}";
        }

        /// <summary>
        /// The entry name is the entry folder plus the bare file name, so logs/app.log copied under
        /// Logs becomes Logs/app.log.
        /// </summary>
        private static void AddFile(this ZipArchive archive, IFileSystem fileSystem, string path, string entryFolder)
        {
            // Log files may still be open for writing by the product.
            using (var source = fileSystem.File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var target = archive.CreateEntry($"{entryFolder}/{fileSystem.Path.GetFileName(path)}").Open())
            {
                source.CopyTo(target);
            }
        }
    }
}
