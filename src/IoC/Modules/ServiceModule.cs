/*
 * Binds the host-app output path and environment provider interfaces to command-line
 * implementations, which read their values from the CommandLineParameters instance the container
 * registers.
 */
using Autofac;
using InformationCollector.CLI.Services;
using InformationCollector.Services.Shared.EmpowerEnvironment;

namespace InformationCollector.CLI.IoC.Modules
{
    public class ServiceModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<CommandLineOutputFilePathProvider>().As<IHostAppOutputFilePathProvider>();
            builder.RegisterType<CommandLineEnvironmentProvider>().As<IHostAppEnvironmentProvider>();
        }
    }
}
