// Stand-in for the Microsoft.Practices.Unity dependency-injection container that the program was
// written against: the members the program calls, handed on to the served Unity 5 package.
using System;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom;
        IUnityContainer RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager) where TTo : TFrom;
        IUnityContainer RegisterInstance<TInterface>(TInterface instance);
        T Resolve<T>();
        object Resolve(Type type);
    }

    /// <summary>Says how long a registered type's instances live.</summary>
    public abstract class LifetimeManager
    {
        internal abstract global::Unity.Lifetime.ITypeLifetimeManager CreateInner();
    }

    /// <summary>One instance for the container's whole life.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override global::Unity.Lifetime.ITypeLifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.ContainerControlledLifetimeManager();
        }
    }

    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer inner = new global::Unity.UnityContainer();

        public UnityContainer()
        {
            // Classes that take the container in their constructor get this one.
            RegisterInstance<IUnityContainer>(this);
        }

        public IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            global::Unity.UnityContainerExtensions.RegisterType<TFrom, TTo>(inner);
            return this;
        }

        public IUnityContainer RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager) where TTo : TFrom
        {
            global::Unity.UnityContainerExtensions.RegisterType<TFrom, TTo>(inner, lifetimeManager.CreateInner());
            return this;
        }

        public IUnityContainer RegisterInstance<TInterface>(TInterface instance)
        {
            global::Unity.UnityContainerExtensions.RegisterInstance<TInterface>(inner, instance);
            return this;
        }

        public T Resolve<T>()
        {
            return global::Unity.UnityContainerExtensions.Resolve<T>(inner);
        }

        public object Resolve(Type type)
        {
            return global::Unity.UnityContainerExtensions.Resolve(inner, type);
        }
    }
}
