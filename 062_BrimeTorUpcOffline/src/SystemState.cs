/*
 * Offline system state that cannot supply metadata: GetSystemState always throws
 * NotSupportedException.
 */
using System;

using BrimeTor.Upc.Interface;

using Rendario.Common.gen.Metadata;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class SystemState: ISystemState
	{
		public IMetadata GetSystemState() =>
			throw new NotSupportedException("System state is not supported in offline.");
	}
}
