using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

namespace CaldeTec.Core.Infrastructure
{
    /// <summary>
    /// Finds types in the application's own assemblies: those in its folder (the bin folder under ASP.NET)
    /// and those loaded already, leaving out framework and package assemblies
    /// </summary>
    public partial class AppDomainTypeFinder : ITypeFinder
    {
        #region Fields

        private static readonly Regex _skipPattern = new Regex(
            "^(mscorlib|netstandard|System|Microsoft|Mono|Autofac|EntityFramework|Newtonsoft|MySql|AutoMapper|EPPlus|Quartz|itext|FluentValidation|Telerik|Antlr|WebGrease|xunit|NuGet)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private bool _binFolderLoaded;

        #endregion

        #region Methods

        /// <summary>
        /// Gets the folder of the application's assemblies: the bin folder under ASP.NET, the base directory otherwise
        /// </summary>
        /// <returns>Folder path</returns>
        public virtual string GetBinDirectory()
        {
            return HostingEnvironment.IsHosted ? HttpRuntime.BinDirectory : AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Gets the application's assemblies, loading those of the bin folder on the first call
        /// </summary>
        /// <returns>Assemblies</returns>
        public virtual IList<Assembly> GetAssemblies()
        {
            if (!_binFolderLoaded)
            {
                _binFolderLoaded = true;
                LoadMatchingAssemblies(GetBinDirectory());
            }

            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !_skipPattern.IsMatch(a.GetName().Name))
                .ToList();
        }

        /// <summary>
        /// Find classes of type
        /// </summary>
        /// <param name="assignTypeFrom">Assign type from</param>
        /// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
        /// <returns>Result</returns>
        public IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(assignTypeFrom, GetAssemblies(), onlyConcreteClasses);
        }

        /// <summary>
        /// Find classes of type
        /// </summary>
        /// <param name="assignTypeFrom">Assign type from</param>
        /// <param name="assemblies">Assemblies</param>
        /// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
        /// <returns>Result</returns>
        public IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true)
        {
            var result = new List<Type>();
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                result.AddRange(types.Where(t => t.IsClass && !t.IsInterface
                    && assignTypeFrom.IsAssignableFrom(t)
                    && (!onlyConcreteClasses || !t.IsAbstract)));
            }
            return result;
        }

        /// <summary>
        /// Find classes of type
        /// </summary>
        /// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
        /// <returns>Result</returns>
        public IEnumerable<Type> FindClassesOfType<T>(bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(typeof(T), onlyConcreteClasses);
        }

        /// <summary>
        /// Find classes of type
        /// </summary>
        /// <param name="assemblies">Assemblies</param>
        /// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
        /// <returns>Result</returns>
        public IEnumerable<Type> FindClassesOfType<T>(IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true)
        {
            return FindClassesOfType(typeof(T), assemblies, onlyConcreteClasses);
        }

        /// <summary>
        /// Loads the assemblies of a folder that are not loaded yet and that the skip pattern lets through
        /// </summary>
        /// <param name="directoryPath">Folder path</param>
        protected virtual void LoadMatchingAssemblies(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
                return;

            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.FullName));
            foreach (var file in Directory.GetFiles(directoryPath, "*.dll"))
            {
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    if (!loaded.Contains(name.FullName) && !_skipPattern.IsMatch(name.Name))
                        Assembly.Load(name);
                }
                catch (BadImageFormatException)
                {
                    // not a .NET assembly
                }
            }
        }

        #endregion
    }
}
