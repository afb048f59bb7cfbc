/*
 * License file or folder paths of one assembly, split into per-user and per-machine ones.
 */
using System.Collections.Generic;

namespace InformationCollector.Services.Shared.Configuration
{
    public interface ILicensePathContainer
    {
        IEnumerable<string> PerUser { get; set; }

        IEnumerable<string> PerMachine { get; set; }
    }
}
