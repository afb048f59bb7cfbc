/*
 * Holds per-user and per-machine license paths; both start as empty lists, which CreateFrom only
 * replaces with non-null lists.
 */
using System.Collections.Generic;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.CLI.Config
{
    public class LicensePathContainer : ILicensePathContainer
    {
        public IEnumerable<string> PerUser { get; set; } = new List<string>();

        public IEnumerable<string> PerMachine { get; set; } = new List<string>();
    }
}
