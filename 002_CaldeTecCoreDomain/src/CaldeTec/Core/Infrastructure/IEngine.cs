/*
 * Engine contract: Initialize takes an AppConfig, ContainerManager is exposed, and services
 * resolve singly by generic type, by Type, or all at once.
 */
using System;
using Autofac;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Infrastructure.DependencyManagement;

namespace CaldeTec.Core.Infrastructure
{
	public interface IEngine
	{
		ContainerManager ContainerManager { get; }
		void Initialize(AppConfig config);
		T Resolve<T>(string key = "", ILifetimeScope scope = default(ILifetimeScope)) where T : class;
		object Resolve(Type type);
		T[] ResolveAll<T>();
	}
}
