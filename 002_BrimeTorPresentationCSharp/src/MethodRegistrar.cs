using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
using System.Collections.Generic;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to map function objects to method signatures, allowing
    /// you to locate a certain method given its name and input parameter types.
    /// This class is designed to be used by application client/server objects.
    /// </summary>
    /// <remarks>
    /// <para>
    /// You can register implemented methods and then access them at run-time.
    /// This class is used in framework routines to find the actual
    /// call target function object to forward method calls.
    /// </para>
    /// <para>
    /// This class can work with method signatures.
    /// Method names and their input parameter types are specified
    /// when you register a method, and hence a function object.
    /// You can then access a method with its name and its input parameter types.
    /// </para>
    /// </remarks>
    public class MethodRegistrar
    {

        /// <summary>
        /// Used only to name the owner in error messages.
        /// </summary>
        private readonly IApplicationObject applicationObject;
        private readonly Dictionary<MethodSignature, Func<CallParameters, CallResult>> methodDictionary;
        /// <summary>
        /// Kept apart from methodDictionary, so the same signature can be registered once in each
        /// and lookups never cross between them.
        /// </summary>
        private readonly Dictionary<MethodSignature, Func<CallParameters, string, CallResult>> methodDictionaryWithSessionId;

        /// <summary>
        /// Initializes a new instance of the 'MethodRegistrar' class with
        /// the specified application object which uses the methods.
        /// </summary>
        /// <param name="applicationObject">application object which owns the methods</param>
        public MethodRegistrar(IApplicationObject applicationObject)
        {
            this.applicationObject = applicationObject;
            this.methodDictionary = new Dictionary<MethodSignature, Func<CallParameters, CallResult>>();
            this.methodDictionaryWithSessionId = new Dictionary<MethodSignature, Func<CallParameters, string, CallResult>>();
        }

        /// <summary>
        /// Initializes a new instance of the 'MethodRegistrar' class with
        /// the specified application server object which uses the methods.
        /// </summary>
        /// <param name="serverObject">application server object which owns the methods</param>
        public MethodRegistrar(IApplicationServerObject serverObject) :
            this((IApplicationObject)serverObject)
        {
        }

        /// <summary>
        /// Registers the specified method in this method registrar.
        /// The method can be then looked up given the method name
        /// and its input parameter types.
        /// </summary>
        /// <param name="methodName">name of the method</param>
        /// <param name="parametersTypes">input parameter types of the method</param>
        /// <param name="method">function object of the method</param>
        /// <exception cref="System.InvalidOperationException">
        /// A method with the same name and signature is already registered in this registrar.
        /// </exception>
        public void RegisterMethod(String methodName, IList<DataTypeDefinition> parametersTypes, Func<CallParameters, CallResult> method)
        {
            this.RegisterMethod(new MethodSignature(methodName, parametersTypes), method);
        }

        /// <summary>
        /// Registers the specified method signature and method in this method registrar.
        /// The method can be then looked up given the method signature.
        /// </summary>
        /// <param name="signature">method signature</param>
        /// <param name="method">function object of the method</param>
        /// <exception cref="System.InvalidOperationException">
        /// A method with the same name and signature is already registered in this registrar.
        /// </exception>
        public void RegisterMethod(MethodSignature signature, Func<CallParameters, CallResult> method)
        {

            // Duplicates are rejected with a message naming the owner, rather than the
            // dictionary's own ArgumentException.
            if (methodDictionary.ContainsKey(signature))
            {
                String exceptionText = String.Format("Cannot register {0}.{1} because a method with the same signature is already registered.", applicationObject.Id, signature);
                throw new InvalidOperationException(exceptionText);
            }

            this.methodDictionary.Add(signature, method);

        }

        /// <summary>
        /// Registers the specified method in this method registrar.
        /// The method can be then looked up given the method name
        /// and its input parameter types.
        /// </summary>
        /// <param name="methodName">name of the method</param>
        /// <param name="parametersTypes">input parameter types of the method</param>
        /// <param name="method">function object of the method</param>
        /// <exception cref="System.InvalidOperationException">
        /// A method with the same name and signature is already registered in this registrar.
        /// </exception>
        public void RegisterMethodWithSessionId(String methodName, IList<DataTypeDefinition> parametersTypes, Func<CallParameters, String, CallResult> method)
        {
            this.RegisterMethodWithSessionId(new MethodSignature(methodName, parametersTypes), method);
        }

        /// <summary>
        /// Registers the specified method signature and method in this method registrar.
        /// The method can be then looked up given the method signature.
        /// </summary>
        /// <param name="signature">method signature</param>
        /// <param name="method">function object of the method</param>
        /// <exception cref="System.InvalidOperationException">
        /// A method with the same name and signature is already registered in this registrar.
        /// </exception>
        public void RegisterMethodWithSessionId(MethodSignature signature, Func<CallParameters, String, CallResult> method)
        {

            // Checks only the session-ID dictionary; a plain method with the same signature does
            // not count as a duplicate.
            if (methodDictionaryWithSessionId.ContainsKey(signature))
            {
                String exceptionText = String.Format("Cannot register {0}.{1} because a method with the same signature is already registered.", applicationObject.Id, signature);
                throw new InvalidOperationException(exceptionText);
            }

            this.methodDictionaryWithSessionId.Add(signature, method);

        }

        /// <summary>
        /// Returns the method with the specified name and input parameter types.
        /// If such a method can be found in this registrar, it's function object
        /// is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="methodName">name of the method to look</param>
        /// <param name="parametersTypes">input parameter types of the method to look</param>
        /// <returns>function object of the method which has the specified name and input parameter types</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// A method with the specified name and signature cannot be found in this registrar.
        /// </exception>
        public Func<CallParameters, CallResult> GetMethod(String methodName, IList<DataTypeDefinition> parametersTypes)
        {
            return GetMethod(new MethodSignature(methodName, parametersTypes));
        }

        /// <summary>
        /// Returns the method with the specified method signature.
        /// If such a method can be found in this registrar, it's function object
        /// is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="signature">method signature</param>
        /// <returns>function object of the method which has the specified signature</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// A method with the specified signature cannot be found in this registrar.
        /// </exception>
        public Func<CallParameters, CallResult> GetMethod(MethodSignature signature)
        {
            // Make sure the method with the specified signature is registered
            if (!methodDictionary.ContainsKey(signature))
            {
                // A missing method is reported as a routing failure, so callers can treat it like
                // any other unknown call target.
                String exceptionText = String.Format("Cannot find a method with the signature of {0}.{1}.", applicationObject.Id, signature);
                throw new CallRoutingException(exceptionText);
            }

            return methodDictionary[signature];
        }

        /// <summary>
        /// Returns the method with the specified name and input parameter types.
        /// If such a method can be found in this registrar, it's function object
        /// is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="methodName">name of the method to look</param>
        /// <param name="parametersTypes">input parameter types of the method to look</param>
        /// <returns>function object of the method which has the specified name and input parameter types</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// A method with the specified name and signature cannot be found in this registrar.
        /// </exception>
        public Func<CallParameters, String, CallResult> GetMethodWithSessionId(String methodName, IList<DataTypeDefinition> parametersTypes)
        {
            return GetMethodWithSessionId(new MethodSignature(methodName, parametersTypes));
        }

        /// <summary>
        /// Returns the method with the specified method signature.
        /// If such a method can be found in this registrar, it's function object
        /// is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="signature">method signature</param>
        /// <returns>function object of the method which has the specified signature</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.CallRoutingException">
        /// A method with the specified signature cannot be found in this registrar.
        /// </exception>
        public Func<CallParameters, String, CallResult> GetMethodWithSessionId(MethodSignature signature)
        {
            // Make sure the method with the specified signature is registered
            if (!methodDictionaryWithSessionId.ContainsKey(signature))
            {
                // Raised even if a plain method with this signature is registered, since only the
                // session-ID dictionary is searched.
                String exceptionText = String.Format("Cannot find a method with the signature of {0}.{1}.", applicationObject.Id, signature);
                throw new CallRoutingException(exceptionText);
            }

            return methodDictionaryWithSessionId[signature];
        }

    }
}
