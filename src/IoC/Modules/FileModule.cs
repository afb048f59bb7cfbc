/*
 * Registers the real file system behind IFileSystem, so services depend on the
 * System.IO.Abstractions interface.
 */
using Autofac;
using System.IO.Abstractions;

namespace InformationCollector.CLI.IoC.Modules
{
    public class FileModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<FileSystem>().As<IFileSystem>();
        }
    }
}
