/*
 * Exposes lens lookup on the microscope server through two registered methods. GetAvailable
 * returns a list of strings obtained from the implementation. GetLens takes one string and returns
 * a value typed as a Lens handle. The constructor registers the object under its Id, gives the
 * implementation the server context, registers both methods, and creates the Alignments child
 * last.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers._TemMicroscope._Optics._Lenses;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
   internal class Lenses : ApplicationServerObjectBase, IStreamEngine
   {
      private readonly LensesImplementation implementation;

      public Lenses(TemMicroscopeServer applicationServer)
      {
         Id = "TemMicroscope.Optics.Lenses";

         this.applicationServer = applicationServer;
         this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
         implementation = new LensesImplementation();
         implementation.ServerContext = applicationServer.Context;

         var methodSignature = new MethodSignature("GetAvailable", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => GetAvailable_0(p));

         // This single String parameter is read back as index 0 in GetLens_1.
         methodSignature = new MethodSignature("GetLens", new List<DataTypeDefinition> { DataType.String });
         methodRegistrar.RegisterMethod(methodSignature, p => GetLens_1(p));

         this.Alignments = new _Lenses.Alignments(applicationServer);
      }

      internal _Lenses.Alignments Alignments { get; private set; }
      private CallResult GetAvailable_0(CallParameters parameters)
      {
         object val = null;
         val = implementation.GetAvailable();
         // The raw return value is wrapped in ListStringWrapper before it is returned under the
         // list-of-String type definition.
         var react_val = new Libraries.TemMicroscope.ListStringWrapper(val);
         CallResult result = new CallResult(new DataTypeDefinition(DataType.ListPrimaryId, DataType.String), react_val);
         return result;


      }

      private CallResult GetLens_1(CallParameters parameters)
      {
         object val = null;
         // Casting to string lets a null argument through as null, while a non-string value throws
         // InvalidCastException.
         val = implementation.GetLens((string)parameters.GetValue(0));
         CallResult result = new CallResult(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), val);
         return result;


      }
   }
}
