/*
 * Makes image template matching for the TEM microscope service callable as a remote method under
 * the id "TemMicroscope.Service.Toolkit". The constructor registers the object, builds a
 * ToolkitImplementation bound to the server context and registers MatchTemplate. That handler
 * passes two AdornedImage structures to the implementation and returns the ImageMatch structure it
 * produces.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
	class Toolkit : ApplicationServerObjectBase, IStreamEngine
	{
		readonly ToolkitImplementation implementation;

		public Toolkit(TemMicroscopeServer applicationServer)
		{
			Id = "TemMicroscope.Service.Toolkit";
			this.applicationServer = applicationServer;
			((ObjectRegistrar<IApplicationServerObject>)this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);
			implementation = new ToolkitImplementation();
			implementation.ServerContext = applicationServer.Context;

			// Both parameters are structures typed by the name "AdornedImage", and their order
			// here fixes the indexes 0 and 1 that the handler reads.
			var mMatchTemplate = new MethodSignature
                                   ( "MatchTemplate", new List<DataTypeDefinition> 
                                    {
                                        new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"),
                                        new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"),
                                    }
                                   );

			methodRegistrar.RegisterMethod(mMatchTemplate, p =>
			{
				object resultValue = null;
				
				// Each cast throws InvalidCastException when its argument is not an AdornedImage;
				// the result is declared as a structure named "ImageMatch".
				resultValue = implementation.MatchTemplate(
						(AdornedImage)p.GetValue(0),
						(AdornedImage)p.GetValue(1)
					);
				return new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "ImageMatch"), resultValue);
			});
		}
	}
}
