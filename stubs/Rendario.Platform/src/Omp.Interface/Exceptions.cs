// Stand-in for the vendor's OMP exceptions, Rendario.Applications.Common.Omp.Interface (outside code,
// not here): what the instrument's parts throw when they refuse a request.
using System;

namespace Rendario.Applications.Common.Omp.Interface
{
	public class OmpException : Exception
	{
		public OmpException(string message) : base(message)
		{
		}

		public OmpException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public class ApertureMechanismException : OmpException
	{
		public ApertureMechanismException(string message) : base(message)
		{
		}
	}

	public class ColumnException : OmpException
	{
		public ColumnException(string message) : base(message)
		{
		}
	}

	public class StageException : OmpException
	{
		public StageException(string message) : base(message)
		{
		}
	}

	public class AcquisitionException : OmpException
	{
		public AcquisitionException(string message) : base(message)
		{
		}
	}
}
