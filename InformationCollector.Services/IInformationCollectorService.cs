using System.Threading.Tasks;

namespace InformationCollector.Services
{
    public interface IInformationCollectorService
    {
        /// <summary>
        /// Writes the zip and returns its full path.
        /// </summary>
        Task<string> CollectInformation();
    }
}
