/*
 * Sets up Ninject dependency injection before the web application starts. The assembly attribute
 * makes ASP.NET call Start early. Start registers the per-request and Ninject HTTP modules, then
 * has the bootstrapper build the kernel through CreateKernel. CreateKernel binds the repository
 * interfaces in RegisterServices.
 */
[assembly: System.Web.PreApplicationStartMethod(typeof(final.App_Start.NinjectWebCommon), "Start")]

namespace final.App_Start {
    using System;
    using System.Web;

    using Microsoft.Web.Infrastructure.DynamicModuleHelper;

    using Ninject;
    using Ninject.Web.Common;
    using final.Models;
    using System.Web.Http;

    public static class NinjectWebCommon 
    {
        private static readonly Bootstrapper bootstrapper = new Bootstrapper();

        public static void Start() 
        {
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            bootstrapper.Initialize(CreateKernel);
        }
        
        public static void Stop()
        {
            bootstrapper.ShutDown();
        }
        
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                // Lets components ask for a Func<IKernel> and reach a kernel through a
                // Bootstrapper.
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // If any binding throws, the half-built kernel is disposed and the error is
                // rethrown, so startup still fails.
                kernel.Dispose();
                throw;
            }
        }

        private static void RegisterServices(IKernel kernel)
        {
            // Each repository interface maps to exactly one concrete class.
            kernel.Bind<IHomeRepository>().To<HomeRepository>();
            kernel.Bind<IadminRepository>().To<adminRepository>();
           kernel.Bind<INgoRepository>().To<NgoRepository>();
            kernel.Bind<IuserRepository>().To<userRepository>();
        }        
    }
}
