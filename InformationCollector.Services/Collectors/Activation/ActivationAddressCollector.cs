/*
 * Writes ActivationAddress.txt with one line: the configured activation address with the status of
 * a GET to it, the error when nothing answers, or a note when the address is null or empty.
 */
using System.IO.Compression;
using System.Threading.Tasks;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.Services.Collectors.Activation
{
    public class ActivationAddressCollector : IInformationCollector
    {
        private readonly IConfiguration _configuration;

        public ActivationAddressCollector(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public async Task Collect(ZipArchive archive)
        {
            var address = _configuration.ActivationAddress;
            var line = string.IsNullOrEmpty(address)
                ? "No activation address is configured."
                : await UrlChecker.Check(address);

            archive.AddReport("ActivationAddress.txt", new[] { line });
        }
    }
}
