/*
 * Maps ILogWrapper to the NLog-backed wrapper; Program resolves it only after the container is
 * built.
 */
using Autofac;
using mio.Common.Core.Logging;
using mio.Common.Logging.NLog;

namespace InformationCollector.CLI.IoC.Modules
{
    public class LogModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<NLogWrapper>().As<ILogWrapper>();
        }
    }
}
