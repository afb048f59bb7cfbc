using Autofac;

namespace empower.InformationCollector.Autofac.IoC
{
    public static class AutofacRegistrator
    {
        /// <summary>
        /// Registers every class of this library as the interfaces it implements.
        /// </summary>
        public static void RegisterAssembly(ContainerBuilder builder)
        {
            builder.RegisterAssemblyTypes(typeof(AutofacRegistrator).Assembly).AsImplementedInterfaces();
        }
    }
}
