// Stand-in for Prism.Unity, which no package registry here serves: the application base App
// derives from, and the container extension over the served Unity container.
using System;
using System.Windows;
using System.Windows.Markup;
using Prism.Ioc;
using Unity;
using Unity.Lifetime;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]

namespace Prism.Unity
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected override IContainerExtension CreateContainerExtension()
        {
            return new UnityContainerExtension(new UnityContainer());
        }
    }

    /// <summary>IContainerExtension over a Unity container.</summary>
    public class UnityContainerExtension : IContainerExtension
    {
        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        public IUnityContainer Instance { get; }

        public object Resolve(Type type) => Instance.Resolve(type);

        public T Resolve<T>() => Instance.Resolve<T>();

        public T Resolve<T>(string name) => Instance.Resolve<T>(name);

        public bool TryResolve<T>(string name, out T result)
        {
            result = default(T);
            if (!Instance.IsRegistered(typeof(T), name))
                return false;
            try
            {
                result = Instance.Resolve<T>(name);
                return true;
            }
            catch (ResolutionFailedException)
            {
                return false;
            }
        }

        public IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom
        {
            Instance.RegisterType<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry Register<TFrom, TTo>(string name) where TTo : TFrom
        {
            Instance.RegisterType<TFrom, TTo>(name);
            return this;
        }

        public IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            Instance.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry RegisterInstance<TInterface>(TInterface instance)
        {
            Instance.RegisterInstance(instance);
            return this;
        }
    }
}
