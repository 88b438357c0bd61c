/*
 * Lets MVC resolve services through a Ninject kernel, passing single and multiple lookups straight
 * to that kernel.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Ninject;
using Ninject.Syntax;

namespace Vista.Web
{
  public class NinjectDependencyResolver : IDependencyResolver
  {
    public readonly IKernel kernel;

    public NinjectDependencyResolver(IKernel kernel)
    {
      this.kernel = kernel;
    }

    public object GetService(Type serviceType)
    {
      // TryGet returns null for types it cannot resolve rather than throwing, so MVC can fall back
      // to its defaults.
      return kernel.TryGet(serviceType);
    }

    public IEnumerable<object> GetServices(Type serviceType)
    {
      return kernel.GetAll(serviceType);
    }
  }
}
