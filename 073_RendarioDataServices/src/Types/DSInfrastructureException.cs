/*
 * Defines an exception hierarchy under DSException: infrastructure with its communication subtype,
 * invalid state, not implemented, and security with unauthorized-access and timeout subtypes.
 * Every type is public so callers can catch it, but every constructor other than the serialization
 * one is internal, so only this assembly creates them. Each message-taking constructor passes the
 * message to the base and also copies it into the inherited message field, and the severity
 * overloads also set Severity. Because DSTimeoutException derives from DSSecurityException, a
 * handler for security exceptions also catches timeouts.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Base Exceptions for platform and related infrastructure
    /// </summary>
    [Serializable]
    public class DSInfrastructureException : DSException
    {
        /// <summary>
        /// Does not assign message or Severity.
        /// </summary>
        internal DSInfrastructureException()
        {

        }

        /// <summary>
        /// The message is passed to the DSException constructor and also stored in the inherited
        /// message field, and Severity is not assigned.
        /// </summary>
        internal DSInfrastructureException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSInfrastructureException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        /// <summary>
        /// Same as the message-only form, then sets Severity; this form takes no inner exception.
        /// </summary>
        internal DSInfrastructureException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        /// <summary>
        /// The inner exception goes to the base for chaining, and message and Severity are set as
        /// in the other overloads.
        /// </summary>
        internal DSInfrastructureException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        /// <summary>
        /// Used when this [Serializable] type is deserialized; it only forwards info and context to
        /// the base and adds no members of its own.
        /// </summary>
        protected DSInfrastructureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Base exceptions for communication issues
    /// </summary>
    [Serializable]
    public class DSCommunicationException : DSInfrastructureException
    {
        /// <summary>
        /// A subtype of the infrastructure exception, so a handler for DSInfrastructureException
        /// also catches it, and its constructors mirror the parent's.
        /// </summary>
        internal DSCommunicationException()
        {

        }

        /// <summary>
        /// The parent constructor has already stored the message, so this assignment writes the
        /// same value to the field a second time.
        /// </summary>
        internal DSCommunicationException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSCommunicationException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSCommunicationException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        internal DSCommunicationException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        /// <summary>
        /// Forwards deserialization data up through DSInfrastructureException unchanged.
        /// </summary>
        protected DSCommunicationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Base exceptions for state issues
    /// </summary>
    [Serializable]
    public class DSInvalidStateException : DSException
    {
        /// <summary>
        /// Derives directly from DSException, not from the infrastructure branch, so infrastructure
        /// handlers do not catch it.
        /// </summary>
        internal DSInvalidStateException()
        {

        }

        internal DSInvalidStateException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSInvalidStateException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSInvalidStateException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        internal DSInvalidStateException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        protected DSInvalidStateException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Base exceptions for unimplemented functionality
    /// </summary>
    [Serializable]
    public class DSNotImplementedException : DSException
    {
        /// <summary>
        /// Also derives directly from DSException, and its overloads follow the same message and
        /// Severity pattern as the others.
        /// </summary>
        internal DSNotImplementedException()
        {

        }

        internal DSNotImplementedException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSNotImplementedException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSNotImplementedException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        internal DSNotImplementedException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        protected DSNotImplementedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Base exceptions for security issues
    /// </summary>
    [Serializable]
    public class DSSecurityException : DSException
    {
        /// <summary>
        /// Parent of DSUnAuthorizedAccess and DSTimeoutException, so catching this type catches
        /// both.
        /// </summary>
        internal DSSecurityException()
        {

        }

        internal DSSecurityException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSSecurityException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSSecurityException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        internal DSSecurityException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        protected DSSecurityException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception raised for security issues with unauthorized access
    /// </summary>
    [Serializable]
    public class DSUnAuthorizedAccess : DSSecurityException
    {
        /// <summary>
        /// The message field is assigned twice, by DSSecurityException's constructor and again
        /// here, with the same value.
        /// </summary>
        internal DSUnAuthorizedAccess()
        {

        }

        internal DSUnAuthorizedAccess(string message) : base(message)
        {
            this.message = message;
        }

        internal DSUnAuthorizedAccess(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSUnAuthorizedAccess(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        internal DSUnAuthorizedAccess(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        protected DSUnAuthorizedAccess(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception raised for timeout waiting for specified request.
    /// </summary>
    [Serializable]
    public class DSTimeoutException : DSSecurityException
    {
        /// <summary>
        /// Sits under DSSecurityException, not the communication branch, so catching
        /// DSCommunicationException does not catch timeouts. A catch clause for this type must come
        /// before one for DSSecurityException, because C# rejects the reverse order.
        /// </summary>
        internal DSTimeoutException()
        {

        }

        internal DSTimeoutException(string message) : base(message)
        {
            this.message = message;
        }

        internal DSTimeoutException(string message, Exception inner) : base(message, inner)
        {
            this.message = message;
        }

        internal DSTimeoutException(string message, DSExceptionSeverity severity) : base(message)
        {
            this.message = message;
            Severity = severity;
        }

        /// <summary>
        /// Overload with both inner exception and severity; message and Severity are set after the
        /// base chain runs.
        /// </summary>
        internal DSTimeoutException(string message, Exception inner, DSExceptionSeverity severity) : base(message, inner)
        {
            this.message = message;
            Severity = severity;
        }

        /// <summary>
        /// Protected so that derived types can chain it during deserialization.
        /// </summary>
        protected DSTimeoutException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
