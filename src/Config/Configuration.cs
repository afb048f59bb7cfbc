/*
 * Converts the deserialized XML configuration into the IConfiguration model that services use.
 * CreateFrom copies each assembly entry and builds its license path container. It then requires
 * the backend section and copies the log locations and the activation address. Lists are assigned
 * by reference, so the result shares them with the XML object.
 */
using System;
using System.Collections.Generic;
using InformationCollector.CLI.Config.Xml;
using InformationCollector.Services.Collectors.BackendEnvironment;
using InformationCollector.Services.Shared.Configuration;
using InformationCollector.Services.Shared.Results;

namespace InformationCollector.CLI.Config
{
    public class Configuration : IConfiguration
    {
        public List<IAssemblyInformation> Assemblies { get; set; } = new List<IAssemblyInformation>();

        public List<string> LogFileLocations { get; set; } = new List<string>();

        public string ActivationAddress { get; set; }

        public IBackendEnvironmentInformation BackendEnvironmentInformation { get; set; }

        /// <summary>
        /// Returns null for null input. Throws when the XML had no BackendEnvironmentInformation
        /// element, naming it.
        /// </summary>
        public static Configuration CreateFrom(XmlConfiguration configuration)
        {
            if (configuration == null)
            {
                return null;
            }

            var newConfig = new Configuration();

            // Each XML entry becomes one AssemblyInformation, in the same order; an empty
            // Assemblies element gives an empty list.
            foreach (var xmlAssemblyInformation in configuration.Assemblies)
            {
                newConfig.Assemblies.Add(new AssemblyInformation
                {
                    AssemblyNames = xmlAssemblyInformation.AssemblyNames,
                    DisplayName = xmlAssemblyInformation.DisplayName,
                    InstallationPaths = xmlAssemblyInformation.InstallationPaths,
                    LicensePaths = GetLicensePathContainerForAssembly(xmlAssemblyInformation),
                });
            }

            // The check runs after the assemblies are converted, but the exception leaves before
            // any return, so the partly built object is dropped.
            if (configuration.BackendEnvironmentInformation == null)
            {
                throw new Exception("The configuration has no BackendEnvironmentInformation element. Aborting.");
            }

            newConfig.BackendEnvironmentInformation = new BackendEnvironmentInformation
            {
                ApiVersion = configuration.BackendEnvironmentInformation.ApiVersion,
                ApiNames = configuration.BackendEnvironmentInformation.ApiNames,
                TestRoute = configuration.BackendEnvironmentInformation.TestRoute,
            };

            // A missing LogFileLocations element leaves this null, replacing the empty default
            // list.
            newConfig.LogFileLocations = configuration.LogFileLocations;
            newConfig.ActivationAddress = configuration.ActivationAddress;

            return newConfig;
        }

        /// <summary>
        /// The returned container always has two non-null lists: an absent LicensePaths element, or
        /// an absent PerUser or PerMachine list, keeps the empty default.
        /// </summary>
        private static ILicensePathContainer GetLicensePathContainerForAssembly(XmlAssemblyInformation assemblyInformation)
        {
            ILicensePathContainer licensePathContainer = new LicensePathContainer();

            // Example: a PerMachine element with two paths and no PerUser element gives PerMachine
            // two entries and PerUser an empty list.
            if (assemblyInformation.LicensePaths?.PerMachineLicensePaths != null)
            {
                licensePathContainer.PerMachine = assemblyInformation.LicensePaths.PerMachineLicensePaths;
            }

            if (assemblyInformation.LicensePaths?.PerUserLicensePaths != null)
            {
                licensePathContainer.PerUser = assemblyInformation.LicensePaths.PerUserLicensePaths;
            }

            return licensePathContainer;
        }
    }
}
