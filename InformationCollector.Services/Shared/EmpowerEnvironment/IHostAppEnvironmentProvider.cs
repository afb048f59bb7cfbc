namespace InformationCollector.Services.Shared.EmpowerEnvironment
{
    public interface IHostAppEnvironmentProvider
    {
        /// <summary>
        /// The backend's base URL, or null when none was given.
        /// </summary>
        string GetEnvironmentBaseServerUrl();
    }
}
