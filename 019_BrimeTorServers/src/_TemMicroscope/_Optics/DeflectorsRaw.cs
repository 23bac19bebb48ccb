/*
 * Exposes eight Point-valued deflector settings of the TEM microscope server as remotely callable
 * methods, each in a _GET and a _SET form, sixteen in all. The constructor first registers the
 * object under its Id with the server's object registrar. It then creates the implementation that
 * holds the values and hands it the server context. Finally it binds every method name to a
 * private handler through the method registrar. Each handler reads or writes one property of that
 * implementation and wraps the outcome in a CallResult, so a registered name, its parameter list
 * and its handler's cast must stay in step.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
   internal class DeflectorsRaw : ApplicationServerObjectBase, IStreamEngine
   {
      /// <summary>
      /// All sixteen handlers read and write through this one instance, which is created in the
      /// constructor and never replaced afterwards.
      /// </summary>
      private readonly DeflectorsRawImplementation implementation;

      public DeflectorsRaw(TemMicroscopeServer applicationServer)
      {
         // The Id has to be set before the registrar call below, because that call files this
         // object under the Id's current value.
         Id = "TemMicroscope.Optics.DeflectorsRaw";

         // This must come first because the next line reaches the registrar through this field,
         // not through the constructor parameter.
         this.applicationServer = applicationServer;
         this.applicationServer.ObjectRegistrar.RegisterObject(Id, this);
         implementation = new DeflectorsRawImplementation();
         // The context is set before any method is registered, so every handler bound below works
         // on an implementation that already has it.
         implementation.ServerContext = applicationServer.Context;

         // GET signatures declare an empty parameter list. Callers select a handler by the name
         // string, and the lambda binds that name to the private method with the same stem.
         var methodSignature = new MethodSignature("BeamLower_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => BeamLower_GET(p));

         // Each SET signature declares exactly one parameter, a structure named Point. That is why
         // the SET handlers read index 0 and cast it to Point, and changing this list without
         // changing the matching handler breaks that pairing.
         methodSignature = new MethodSignature("BeamLower_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => BeamLower_SET(p));

         methodSignature = new MethodSignature("BeamUpper_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => BeamUpper_GET(p));

         methodSignature = new MethodSignature("BeamUpper_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => BeamUpper_SET(p));

         methodSignature = new MethodSignature("GunLower_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => GunLower_GET(p));

         methodSignature = new MethodSignature("GunLower_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => GunLower_SET(p));

         methodSignature = new MethodSignature("GunUpper_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => GunUpper_GET(p));

         methodSignature = new MethodSignature("GunUpper_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => GunUpper_SET(p));

         methodSignature = new MethodSignature("ImageLower_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => ImageLower_GET(p));

         methodSignature = new MethodSignature("ImageLower_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => ImageLower_SET(p));

         methodSignature = new MethodSignature("ImageUpper_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => ImageUpper_GET(p));

         methodSignature = new MethodSignature("ImageUpper_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => ImageUpper_SET(p));

         methodSignature = new MethodSignature("XLower_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => XLower_GET(p));

         methodSignature = new MethodSignature("XLower_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => XLower_SET(p));

         methodSignature = new MethodSignature("XUpper_GET", new List<DataTypeDefinition>());
         methodRegistrar.RegisterMethod(methodSignature, p => XUpper_GET(p));

         methodSignature = new MethodSignature("XUpper_SET", new List<DataTypeDefinition> {
           new DataTypeDefinition(DataType.StructurePrimaryId, "Point")
         });
         methodRegistrar.RegisterMethod(methodSignature, p => XUpper_SET(p));

      }

      /// <summary>
      /// Reads the current value and returns it under the Point structure type, the same definition
      /// the matching SET declares for its argument.
      /// </summary>
      private CallResult BeamLower_GET(CallParameters parameters)
      {
         Point val = implementation.BeamLower;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      /// <summary>
      /// Writes parameter 0 into the implementation without checks of its own. A value that is not
      /// a Point makes the cast throw InvalidCastException before anything is stored.
      /// </summary>
      private CallResult BeamLower_SET(CallParameters parameters)
      {
         implementation.BeamLower = (Point)parameters.GetValue(0);
         // SET handlers report DataType.Void with a null value because nothing is returned to the
         // caller.
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      private CallResult BeamUpper_GET(CallParameters parameters)
      {
         Point val = implementation.BeamUpper;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult BeamUpper_SET(CallParameters parameters)
      {
         implementation.BeamUpper = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      private CallResult GunLower_GET(CallParameters parameters)
      {
         Point val = implementation.GunLower;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult GunLower_SET(CallParameters parameters)
      {
         implementation.GunLower = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      private CallResult GunUpper_GET(CallParameters parameters)
      {
         Point val = implementation.GunUpper;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult GunUpper_SET(CallParameters parameters)
      {
         implementation.GunUpper = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      /// <summary>
      /// The same read-and-wrap pattern as the other GET handlers, here applied to ImageLower.
      /// </summary>
      private CallResult ImageLower_GET(CallParameters parameters)
      {
         Point val = implementation.ImageLower;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult ImageLower_SET(CallParameters parameters)
      {
         implementation.ImageLower = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      private CallResult ImageUpper_GET(CallParameters parameters)
      {
         Point val = implementation.ImageUpper;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult ImageUpper_SET(CallParameters parameters)
      {
         implementation.ImageUpper = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      /// <summary>
      /// XLower is read and wrapped exactly as the other GET handlers do, with the same Point type
      /// definition.
      /// </summary>
      private CallResult XLower_GET(CallParameters parameters)
      {
         Point val = implementation.XLower;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      private CallResult XLower_SET(CallParameters parameters)
      {
         implementation.XLower = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }

      private CallResult XUpper_GET(CallParameters parameters)
      {
         Point val = implementation.XUpper;
         CallResult result = new CallResult(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), val);
         return result;
      }

      /// <summary>
      /// This SET handler relies on the single Point parameter registered for XUpper_SET in the
      /// constructor. A mismatch there would surface here as an invalid cast.
      /// </summary>
      private CallResult XUpper_SET(CallParameters parameters)
      {
         implementation.XUpper = (Point)parameters.GetValue(0);
         CallResult result = new CallResult(DataType.Void, null);
         return result;
      }


   }
}
