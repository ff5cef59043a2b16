/*
 * Builds one shared Unity container from the "unity" configuration section and resolves registered
 * types from it, giving the type's default value for anything unregistered.
 */
using System.Configuration;
using Microsoft.Practices.Unity;
using Unity;
using Microsoft.Practices.Unity.Configuration;
namespace ContainerFacade
{
    public class DependencyFactory
    {
        private static IUnityContainer _container;
        public static IUnityContainer Container
        {
            get => _container;
            private set => _container = value;
        }

        static DependencyFactory()
        {
            var newContainer = new UnityContainer();
            var section = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            // With no such section the container stays empty, so every Resolve call returns
            // default.
            if (section != null)
                section.Configure(newContainer);

            if (_container == null)
                _container = newContainer;
        }

        public static void Init()
        {
            // Calls the static construction above.
        }

        public static T Resolve<T>()
        {
            var obj = default(T);

            // Unregistered types are never built, even concrete ones: Resolve<int>() gives 0 and
            // Resolve<string>() gives null.
            if (Container.IsRegistered(typeof(T)))
            {
                obj = Container.Resolve<T>();
            }

            return obj;
        }
    }
}
