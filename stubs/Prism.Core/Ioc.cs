// Stand-in for Prism.Core's container abstractions (Prism.Ioc), which no package registry here
// serves. The members are those App, ShellViewModel and ViewFactory call.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        T Resolve<T>();

        T Resolve<T>(string name);

        /// <summary>Resolves the named registration; false when there is none or it cannot be built.</summary>
        bool TryResolve<T>(string name, out T result);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;

        IContainerRegistry Register<TFrom, TTo>(string name) where TTo : TFrom;

        IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        IContainerRegistry RegisterInstance<TInterface>(TInterface instance);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }
}
