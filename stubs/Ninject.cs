// Stand-in for Ninject, which no registry serves here: only the kernel members that this project calls.
// A type asked of the kernel is built through its constructor, each parameter resolved from the bindings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ninject
{
    public interface IContext
    {
        IKernel Kernel { get; }
    }

    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();
        object TryGet(Type service);
    }

    public class BindingTo<T>
    {
        private readonly Dictionary<Type, Func<IContext, object>> bindings;

        internal BindingTo(Dictionary<Type, Func<IContext, object>> bindings)
        {
            this.bindings = bindings;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            bindings[typeof(T)] = ctx => ctx.Kernel.TryGet(typeof(TImplementation));
        }

        public void ToMethod(Func<IContext, T> method)
        {
            bindings[typeof(T)] = ctx => method(ctx);
        }
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, Func<IContext, object>> bindings = new Dictionary<Type, Func<IContext, object>>();

        public IKernel Kernel
        {
            get { return this; }
        }

        public BindingTo<T> Bind<T>()
        {
            return new BindingTo<T>(bindings);
        }

        /// <summary>Returns the bound instance, or builds a concrete type; null when the type can't be had.</summary>
        public object TryGet(Type service)
        {
            Func<IContext, object> method;
            if (bindings.TryGetValue(service, out method))
                return method(this);
            if (service.IsAbstract || service.IsInterface)
                return null;
            var constructor = service.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}
