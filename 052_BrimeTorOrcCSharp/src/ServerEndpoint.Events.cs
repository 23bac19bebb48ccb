#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;
using System;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		This partial class covers event handling features of ServerEndpoint.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Event Registration

		/// <summary>
		///		Registers event handlers of the given session manager.
		/// </summary>
		/// <param name="sessionManager">
		///		Session manager to register event handlers of.
		/// </param>
		private void RegisterSessionManagerEvents(ISessionManager sessionManager)
		{
			// This subscription is removed again only in CleanUpSessionManagers, once the manager
			// is Stopped and dropped from sessionManagers.
			sessionManager.StateChanged += SessionManager_StateChanged;
		}

		/// <summary>
		///		Unregisters event handlers of the given session manager.
		/// </summary>
		/// <param name="sessionManager">
		///		Session manager to unregister event handlers of.
		/// </param>
		private void UnregisterSessionManagerEvents(ISessionManager sessionManager)
		{
			sessionManager.StateChanged -= SessionManager_StateChanged;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		///	Handles the StateChanged event of the sessionManager object.
		/// </summary>
		/// <param name="sender">
		///		Event sender.
		/// </param>
		/// <param name="e">
		///		Event arguments.
		/// </param>
		private void SessionManager_StateChanged(object sender, SessionManagerStateChangeEventArgs e)
		{
			// Operative is raised both for a new session and for one that has recovered, so
			// unconfirmed impulses are resent every time the session becomes operative.
			if (e.State == SessionManagerState.Operative)
			{
				RepeatAllUnconfirmedStreamImpulses(e.SessionId);
			}
			else if (e.State == SessionManagerState.Stopped)
			{
				// Order matters here. CloseStreamsForSession finds its streams through
				// streamManager, so it must run before StopTrackingStreamsForSession, or no stream
				// would be found to close.
				CloseStreamsForSession(e.SessionId);
				callManager.StopTrackingCallsForSession(e.SessionId);
				streamManager.StopTrackingStreamsForSession(e.SessionId);
				ClientSessionStopped?.Invoke(this, System.EventArgs.Empty);
			}
		}

		#endregion
	}
}
