/*
 * Publishes SetImage and ResetImage on the object registered as TemMicroscope.Service.Offline and
 * forwards each to an OfflineImplementation that holds the server Context. Both handlers unpack
 * their arguments from the call parameters and return a void result with a null value.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Servers.TemMicroscope;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class Offline : ApplicationServerObjectBase, IStreamEngine
    {
        private readonly OfflineImplementation implementation;
        public Offline(TemMicroscopeServer applicationServer)
        {
            Id = "TemMicroscope.Service.Offline";
            this.applicationServer = applicationServer;
            (this.applicationServer.ObjectRegistrar).RegisterObject(Id, this);

            implementation = new OfflineImplementation();
            implementation.ServerContext = applicationServer.Context;

            // The parameter is declared as a structure type identified by the name AdornedImage,
            // so SetImage_0 can cast the value at index 0 to the AdornedImage structure.
            var signature = new MethodSignature("SetImage",
                new List<DataTypeDefinition>() { new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage") });
            methodRegistrar.RegisterMethod(signature, p => SetImage_0(p));

            // ResetImage is registered with an empty type list, so it is called without arguments.
            signature = new MethodSignature("ResetImage",
                new List<DataTypeDefinition>());
            methodRegistrar.RegisterMethod(signature, p => ResetImage_1(p));
        }
        private CallResult SetImage_0(CallParameters parameters)
        {
            object returnValue = null;
            implementation.SetImage(
                	(global::BrimeTor.Libraries.TemMicroscope.Structures.AdornedImage)((ApiValueCollection)parameters).GetValue(0));
            var result = new CallResult(DataType.Void, returnValue);
            return result;
        }
        private CallResult ResetImage_1(CallParameters parameters)
        {
            object returnValue = null;
            implementation.ResetImage();
            var result = new CallResult(DataType.Void, returnValue);
            return result;
        }
    }
}
