/*
 * Maps each requested type to a lifetime manager kept in one dictionary, so that Resolve<T> looks
 * up typeof(T) and casts whatever that manager's GetInstance returns. Delegate registrations are
 * wrapped in LazyLifetimeManager, which either calls the delegate on every resolve or caches its
 * first result. Ready-made objects are wrapped in UniqueInstanceLifetimeManager. The constructor
 * runs BootStrap, and each type key can be registered only once, so replacing one of the bootstrap
 * registrations requires RemoveRegistration first.
 */
namespace Binary.InHotel.Core.IoC
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Binary.InHotel.Core.Azure;
    using Binary.InHotel.Core.Services;

    public class Container : IContainer
    {
        /// <summary>
        /// Keyed by the routing type TEnrute, not by the concrete type, so a type resolves only
        /// through the exact key it was registered under.
        /// </summary>
        private readonly Dictionary<Type, ILifetimeManager> registrationsDictionary = new Dictionary<Type, ILifetimeManager>();

        public Container()
        {
            // BootStrap is virtual and is called from the base constructor, so an override runs
            // before the body of a derived constructor.
            this.BootStrap();
        }
        protected virtual void BootStrap()
        {
            // Marked as a singleton: the delegate runs once, at the first Resolve, and later calls
            // return that same instance.
            this.Register<IConfigurationService> (() => ConfigurationService.Instance, true);
            this.Register<IXmlSerializationService>(() => new XmlSerializationService());
            this.Register<IHttpService>(() => new HttpService());
            this.Register<ICacheService>(() => new CacheService());
            // Registered under the concrete class rather than an interface, and not as a
            // singleton, so each Resolve blocks on a fresh call to the async factory.
            this.Register<SynchronizationService>(() => Task.Run(async () => await SynchronizationService.GetSynchronizationServiceAsync()).Result);
            this.Register<INotificationsStoreService>(() => new NotificationsStoreService(), true);
            this.Register<INotificationService>(() => new NotificationService());
        }
        public bool IsRegistered(Type typeToVerify)
        {
            return this.registrationsDictionary.ContainsKey(typeToVerify);
        }

        public void Register<T>(Func<T> resolutorDelegate, bool asSingleton = false)
        {
            this.Register<T, T>(resolutorDelegate, asSingleton);
        }

        /// <summary>
        /// A duplicate key throws before anything is stored. A null delegate throws
        /// ArgumentNullException in the manager constructor, also before the Add, which leaves the
        /// dictionary unchanged.
        /// </summary>
        public void Register<TEnrute, TResolve>(Func<TResolve> delegateRegistration, bool asSingleton = false) where TResolve : TEnrute
        {
            var enrutingType = typeof(TEnrute);

            if (IsRegistered(enrutingType))
            {
                throw new AlreadyRegisteredException(string.Format("El tipo {0} ya ha sido registrado.", enrutingType));
            }

            var lazyLifetimeManager = new LazyLifetimeManager<TResolve>(delegateRegistration, asSingleton);

            this.registrationsDictionary.Add(enrutingType, lazyLifetimeManager);
        }

        /// <summary>
        /// Removing a type that was never registered does nothing.
        /// </summary>
        public void RemoveRegistration(Type typeToRemove)
        {
            if (!this.IsRegistered(typeToRemove))
            {
                return;
            }

            this.registrationsDictionary.Remove(typeToRemove);
        }

        public void RegisterInstance<T>(T instance)
        {
            this.RegisterInstance<T, T>(instance);
        }

        /// <summary>
        /// The object is stored as given, and every Resolve of TEnrute returns that same reference.
        /// </summary>
        public void RegisterInstance<TEnrute, TResolve>(TResolve instance) where TResolve : TEnrute
        {
            var enrutingType = typeof(TEnrute);

            if (this.IsRegistered(enrutingType))
            {
                throw new AlreadyRegisteredException(string.Format("El tipo {0} ya ha sido registrado.", enrutingType));
            }

            var uniqueInstanceLifetimeManager = new UniqueInstanceLifetimeManager(instance);

            this.registrationsDictionary.Add(enrutingType, uniqueInstanceLifetimeManager);
        }

        public T Resolve<T>()
        {
            var typeToResolve = typeof(T);

            if (!this.IsRegistered(typeToResolve))
            {
                throw new NotRegisteredException(string.Format("El tipo <{0}> no ha sido registrado.", typeToResolve));
            }

            return (T)this.registrationsDictionary[typeToResolve].GetInstance();
        }
    }

    /// <summary>
    /// LifetimeManager para crear instancias diferidas de forma lenta, solo en el momento en el que se solicitan.
    /// </summary>
    internal sealed class LazyLifetimeManager<T> : ILifetimeManager
    {
        private Lazy<T> lazyInitialization;
        private readonly bool isSingleton;
        private readonly Func<T> initializationDelegate;

        public LazyLifetimeManager(Func<T> initializationDelegate, bool isSingleton)
        {
            if (initializationDelegate == null)
            {
                throw new ArgumentNullException("initializationDelegate", "initializationDelegate is null.");
            }

            this.initializationDelegate = initializationDelegate;
            this.isSingleton = isSingleton;

            if (isSingleton)
            {
                // The default Lazy<T> mode runs the delegate only once, even when several threads
                // make the first call together.
                this.lazyInitialization = new Lazy<T>(initializationDelegate);
            }
        }

        public object GetInstance()
        {
            if (this.isSingleton)
            {
                return this.lazyInitialization.Value;
            }
            else
            {
                // For non-singletons lazyInitialization stays null, and each call runs the
                // delegate again.
                return this.initializationDelegate.Invoke();
            }
        }
    }

    /// <summary>
    /// Un LifetimeManager que simplemente devuelve una instancia ya creada pasada en el momento en el que se crea.
    /// </summary>
    internal sealed class UniqueInstanceLifetimeManager : ILifetimeManager
    {
        private readonly object instance;

        public UniqueInstanceLifetimeManager(object instance)
        {
            this.instance = instance;
        }

        public object GetInstance()
        {
            return instance;
        }
    }
}
