using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace InformationCollector.Services.Collectors
{
    public static class UrlChecker
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Returns the URL with the status code of a GET, or with the error where nothing answers.
        /// </summary>
        public static async Task<string> Check(string url)
        {
            try
            {
                using (var response = await Client.GetAsync(url))
                {
                    return $"{url}: {(int)response.StatusCode} {response.StatusCode}";
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                return $"{url}: {ex.Message}";
            }
        }
    }
}
