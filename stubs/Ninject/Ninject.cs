// Stand-in for the Ninject package, which no registry here serves: only what callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Syntax;

namespace Ninject
{
  public interface IKernel
  {
    object TryGet(Type service);
    IEnumerable<object> GetAll(Type service);
  }

  public class StandardKernel : IKernel
  {
    private readonly List<Type[]> bindings = new List<Type[]>();

    public BindingToSyntax<TService> Bind<TService>()
    {
      return new BindingToSyntax<TService> { bindings = bindings };
    }

    public object TryGet(Type service)
    {
      return GetAll(service).FirstOrDefault() ?? (service.IsAbstract ? null : Create(service));
    }

    public IEnumerable<object> GetAll(Type service)
    {
      return bindings.Where(b => b[0] == service).Select(b => Create(b[1]));
    }

    private object Create(Type type)
    {
      var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
      // An abstract parameter type with no binding gets null here, whereas Ninject throws an
      // ActivationException when it cannot resolve a constructor argument.
      return constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
    }
  }
}

namespace Ninject.Syntax
{
  public class BindingToSyntax<TService>
  {
    internal List<Type[]> bindings;

    public void To<TImplementation>() where TImplementation : TService
    {
      bindings.Add(new[] { typeof(TService), typeof(TImplementation) });
    }
  }
}
