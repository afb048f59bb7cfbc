using System.IO.Compression;
using System.Threading.Tasks;

namespace InformationCollector.Services.Collectors
{
    /// <summary>
    /// One part of the collection: writes its report, and the files it copies, into the zip.
    /// </summary>
    public interface IInformationCollector
    {
        Task Collect(ZipArchive archive);
    }
}
