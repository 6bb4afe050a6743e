// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5 (not served here), with only the
// members App_Start/NinjectWebCommon.cs calls. Bootstrapper.Initialize builds the kernel and makes
// MVC's DependencyResolver answer from it: each controller is created through its constructor,
// with the repositories that RegisterServices binds; ShutDown disposes the kernel.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IContext { }

    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();
        object TryGet(Type service);
    }

    public class BindingTo<T>
    {
        private readonly StandardKernel kernel;
        internal BindingTo(StandardKernel kernel) { this.kernel = kernel; }

        public void To<TImplementation>() where TImplementation : T
        {
            kernel.bindings[typeof(T)] = () => kernel.Create(typeof(TImplementation));
        }

        public void ToMethod(Func<IContext, T> method)
        {
            kernel.bindings[typeof(T)] = () => method(null);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public BindingTo<T> Bind<T>() { return new BindingTo<T>(this); }

        // A bound type is made by its binding; an unbound concrete class through its widest constructor.
        public object TryGet(Type service)
        {
            Func<object> make;
            if (bindings.TryGetValue(service, out make)) return make();
            return service.IsAbstract || service.ContainsGenericParameters ? null : Create(service);
        }

        internal object Create(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose() { bindings.Clear(); }
    }
}

namespace Ninject.Web.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(new KernelResolver(kernel));
        }

        public void ShutDown()
        {
            if (kernel != null) kernel.Dispose();
            kernel = null;
        }

        private class KernelResolver : IDependencyResolver
        {
            private readonly IKernel kernel;
            public KernelResolver(IKernel kernel) { this.kernel = kernel; }
            public object GetService(Type serviceType) { return kernel.TryGet(serviceType); }
            public IEnumerable<object> GetServices(Type serviceType)
            {
                var service = serviceType.IsAbstract ? kernel.TryGet(serviceType) : null;
                return service == null ? Enumerable.Empty<object>() : new[] { service };
            }
        }
    }

    // The modules NinjectWebCommon registers: no request scopes are kept here, so they do nothing.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class NinjectHttpModule : OnePerRequestHttpModule { }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }
}
