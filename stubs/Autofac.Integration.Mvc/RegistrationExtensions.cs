// Stand-in for Autofac.Integration.Mvc's registration extensions (package Autofac.Mvc5, not served).
using System.Reflection;
using System.Web.Mvc;
using Autofac.Builder;
using Autofac.Features.Scanning;

namespace Autofac.Integration.Mvc
{
    /// <summary>
    /// Registration of MVC types in Autofac
    /// </summary>
    public static class RegistrationExtensions
    {
        /// <summary>
        /// Registers every controller of the given assemblies as itself, one instance per resolve
        /// </summary>
        /// <param name="builder">Container builder</param>
        /// <param name="controllerAssemblies">Assemblies</param>
        /// <returns>Registration builder</returns>
        public static IRegistrationBuilder<object, ScanningActivatorData, DynamicRegistrationStyle> RegisterControllers(
            this ContainerBuilder builder, params Assembly[] controllerAssemblies)
        {
            return builder.RegisterAssemblyTypes(controllerAssemblies)
                .Where(type => typeof(IController).IsAssignableFrom(type) && !type.IsAbstract
                    && type.Name.EndsWith("Controller"))
                .InstancePerDependency();
        }
    }
}
