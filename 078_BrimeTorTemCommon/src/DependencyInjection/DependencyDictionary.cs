/*
 * Holds one instance per interface type, keyed by the compile-time type argument used when adding
 * and getting.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.TemCommon.DependencyInjection
{
	public class DependencyDictionary
	{
		readonly Dictionary<Type, object> dependencies = new Dictionary<Type, object>();

		public void AddDependency<T>(T dependency) where T : class
		{
			if (dependency == null)
			{
				throw new ArgumentNullException(nameof(dependency));
			}

			CheckInterface<T>();
			// Dictionary.Add throws ArgumentException if an instance for T was already added.
			this.dependencies.Add(typeof(T), dependency);
		}

		public T GetDependency<T>() where T : class
		{
			CheckInterface<T>();
			try
			{
				// An instance added as one interface is not found when requested as another
				// interface it also implements.
				var dependency = this.dependencies[typeof(T)];
				return (T)dependency;
			}
			catch (KeyNotFoundException)
			{
				throw new ArgumentException("Dependency instance is not present in the dictionary.");
			}
		}

		private void CheckInterface<T>() where T : class
		{
			if (!typeof(T).IsInterface)
			{
				throw new ArgumentException("Dependency type must be an interface.");
			}
		}
	}
}
