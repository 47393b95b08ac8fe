using Autofac;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Core.Infrastructure.DependencyManagement
{
	/// <summary>
	/// Dependency registrar interface
	/// </summary>
	public interface IDependencyRegistrar
	{
		/// <summary>
		/// Register services and interfaces
		/// </summary>
		/// <param name="builder">Container builder</param>
		/// <param name="typeFinder">Type finder</param>
		/// <param name="config">Config</param>
		void Register(ContainerBuilder builder, ITypeFinder typeFinder, AppConfig config);

		/// <summary>
		/// Order of this dependency registrar implementation
		/// </summary>
		int Order { get; }
	}
}
