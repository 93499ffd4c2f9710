// Stand-in for Ninject.Web.Common, which no registry serves here: the bootstrapper and the modules that
// NinjectWebCommon registers. Initializing the bootstrapper makes MVC create controllers through the kernel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject.Web.Common
{
    public class Bootstrapper : IDependencyResolver
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            DependencyResolver.SetResolver(this);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }

        public object GetService(Type serviceType)
        {
            return kernel.TryGet(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return Enumerable.Empty<object>();
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class OnePerRequestHttpModule : NinjectHttpModule
    {
    }

    public class HttpApplicationInitializationHttpModule : NinjectHttpModule
    {
    }
}
