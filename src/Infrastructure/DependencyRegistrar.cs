/*
 * Builds one Autofac container on first use, mapping each service interface to its concrete class,
 * and exposes a static Resolve through which callers obtain implementations.
 */
using MoadianApplication.Facctory;
using MoadianApplication.Services;
using Autofac;

namespace MoadianApplication.Infrastructure
{
    public class DependencyRegistrar
    {
        static IContainer _container;
        static IContainer Container
        {
            get
            {
                // Registrations run once. Later Resolve calls reuse the cached container, and
                // under Autofac's default lifetime each call creates a new instance.
                if (_container == null)
                {
                    ContainerBuilder builder = new ContainerBuilder();
                    builder.RegisterType<MovadianService>().As<IMovadianService>();
                    builder.RegisterType<AccountantService>().As<IAccountantService>();
                    builder.RegisterType<UpdateService>().As<IUpdateService>();
                    builder.RegisterType<MovadianFactory>().As<IMovadianFactory>();
                    _container = builder.Build();
                }
                return _container;
            }
        }

        public static TService Resolve<TService>()
        {
            return Container.Resolve<TService>();
        }

    }
}
