/*
 * Runs a service call wrapped in a parameterless delegate and retries after a reconnect when the
 * call fails at the transport level. A server-side DSFault fault is turned back into a DSException
 * and rethrown at once, and a timeout is rethrown without a retry. Other failures call svc.ReInit,
 * which rebuilds the proxy that the delegate reads through the Service object, and the call is
 * tried again. After the loop, one last ReInit and attempt are made, and errors from that attempt
 * are unwrapped to their inner exception where one exists.
 */
using System;
using System.ServiceModel;

namespace Rendario.DataServices
{
    /// <summary>
    /// Provides methods and delegates used in the Rendario.DataServices.DataServices project
    /// </summary>
    /// <remarks>
    /// Takes advantage of re-init of service by replacing the old proxy with a new one (past the second attempt),
    /// allowing us to avoid creating a new Service object when one already exists.
    /// </remarks>
    public class ServiceHelper
    {
        internal delegate object ServiceMethodDelegateWithReturnVal();
        internal delegate void ServiceMethodDelegate();

        /// <summary>
        /// Trace: if the call fails twice with, say, a CommunicationException, ReInit runs after
        /// each failure and once more before the last try, so the delegate runs at most three
        /// times. Plain FaultExceptions are not excluded here, so they also lead to a reconnect.
        /// </summary>
        internal static object ExecServiceMethodWithReturnVal(ServiceMethodDelegateWithReturnVal del, Service svc)
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    return del();
                }
                catch (FaultException<Types.DSFault> ex)
                {
                    throw Types.DSException.NewFromSerializedString(ex.Detail.SerializedException);
                }
                catch (TimeoutException)
                {
                    //Do not retry if we know we timed out, just throw
                    throw;
                }
                catch (Exception)
                {
                    //Try to reconnect once; this will create a new proxy.
                    svc.ReInit();
                }
            }

            // Catch order matters here: FaultException<DSFault> derives from FaultException, which
            // derives from CommunicationException, so the most specific handler must come first.
            try
            {
                svc.ReInit();
                return del();
            }
            catch (FaultException<Types.DSFault> ex)
            {
                throw Types.DSException.NewFromSerializedString(ex.Detail.SerializedException);
            }
            catch (FaultException ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
            catch (System.IO.IOException ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
            catch (CommunicationException ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
        }

        /// <summary>
        /// This follows the same scheme for calls without a result, but allows up to ten attempts
        /// in the loop plus a final one, and the exception filter rethrows a plain FaultException
        /// at once instead of retrying it.
        /// </summary>
        internal static void ExecServiceMethod(ServiceMethodDelegate del, Service svc)
        {
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    del();
                    return;
                }
                catch (FaultException<Types.DSFault> ex)
                {
                    throw Types.DSException.NewFromSerializedString(ex.Detail.SerializedException);
                }
                catch (Exception ex) when (ex is TimeoutException || ex is FaultException)
                {
                    throw;
                }
                catch (Exception)
                {
                    svc.ReInit();
                }
            }
            try
            {
                svc.ReInit();
                del();
            }
            catch (FaultException<Types.DSFault> ex)
            {
                throw Types.DSException.NewFromSerializedString(ex.Detail.SerializedException);
            }
            catch (FaultException ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
            catch (CommunicationException ex)
            {
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
        }
    }
}
