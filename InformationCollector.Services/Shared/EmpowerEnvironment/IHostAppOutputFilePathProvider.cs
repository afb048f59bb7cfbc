namespace InformationCollector.Services.Shared.EmpowerEnvironment
{
    public interface IHostAppOutputFilePathProvider
    {
        /// <summary>
        /// The path of the zip to write, or null for a time-stamped one in the temp folder.
        /// </summary>
        string GetOutputFilePath();
    }
}
