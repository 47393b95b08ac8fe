using System;
using System.Collections.Generic;
using System.Reflection;

namespace CaldeTec.Core.Infrastructure
{
	/// <summary>
	/// Provides information about types in various assemblies
	/// </summary>
	public interface ITypeFinder
	{
		/// <summary>
		/// Gets found assemblies
		/// </summary>
		IList<Assembly> GetAssemblies();

		/// <summary>
		/// Find classes of type
		/// </summary>
		/// <param name="assignTypeFrom">Assign type from</param>
		/// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
		/// <returns>Result</returns>
		IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, bool onlyConcreteClasses = true);

		/// <summary>
		/// Find classes of type
		/// </summary>
		/// <param name="assignTypeFrom">Assign type from</param>
		/// <param name="assemblies">Assemblies</param>
		/// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
		/// <returns>Result</returns>
		IEnumerable<Type> FindClassesOfType(Type assignTypeFrom, IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true);

		/// <summary>
		/// Find classes of type
		/// </summary>
		/// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
		/// <returns>Result</returns>
		IEnumerable<Type> FindClassesOfType<T>(bool onlyConcreteClasses = true);

		/// <summary>
		/// Find classes of type
		/// </summary>
		/// <param name="assemblies">Assemblies</param>
		/// <param name="onlyConcreteClasses">A value indicating whether to find only concrete classes</param>
		/// <returns>Result</returns>
		IEnumerable<Type> FindClassesOfType<T>(IEnumerable<Assembly> assemblies, bool onlyConcreteClasses = true);
	}
}
