/*
 * Builds the Autofac container in this order: external assembly registrations, then the file, log
 * and service modules, then the ready configuration and parsed parameters as shared instances.
 */
using Autofac;
using empower.InformationCollector.Autofac.IoC;
using InformationCollector.CLI.Config;
using InformationCollector.CLI.IoC.Modules;
using InformationCollector.Services.Shared.Configuration;

namespace InformationCollector.CLI.IoC
{
    public static class AutofacContainer
    {
        public static IContainer InitializeContainer(Configuration config, CommandLineParameters commandLineParameters)
        {
            var builder = new ContainerBuilder();

            RegisterExternalAssemblies(builder);
            RegisterInternalModules(builder);

            // Exposed only as IConfiguration, so consumers cannot resolve the concrete
            // Configuration type from this container.
            builder.RegisterInstance(config).As<IConfiguration>();
            // Registered as itself so both command-line providers receive this same parsed
            // instance.
            builder.RegisterInstance(commandLineParameters).AsSelf();

            return builder.Build();
        }

        private static void RegisterExternalAssemblies(this ContainerBuilder builder)
        {
            AutofacRegistrator.RegisterAssembly(builder);
        }

        private static void RegisterInternalModules(this ContainerBuilder builder)
        {
            builder.RegisterModule<FileModule>();
            builder.RegisterModule<LogModule>();
            builder.RegisterModule<ServiceModule>();
        }
    }
}
