#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		OrcBus server-side endpoint implementation.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Private Methods

		/// <summary>
		///		Generates a new session ID based on the current date and time and a random component.
		/// </summary>
		/// <returns>
		///		A new session ID.
		/// </returns>
		private string GenerateNewSessionId()
		{
			DateTime now = DateTime.Now;

			// Example: on a Monday at 14:05:09 with sequence 3, the ID is "MO:140509:03:" followed
			// by 32 hex digits. The invariant culture keeps the day letters the same on every
			// locale.
			string datePart = now.ToString("ddd", CultureInfo.InvariantCulture).Substring(0, 2).ToUpper();
			string timePart = now.ToString("HHmmss", CultureInfo.InvariantCulture);

			// The sequence restarts whenever the second changes, so the sequence part counts the
			// IDs created within one second.
			if (timePart != lastSessionIdTimeComponent)
			{
				// We have a new time component, reset the sequence number generator
				lastSessionIdTimeComponent = timePart;
				sessionSequenceNumberGenerator.Reset();
			}

			// "D2" pads to at least two digits, so 3 becomes "03".
			string sequencePart = sessionSequenceNumberGenerator.GenerateSequenceNumber().ToString("D2");

			string randomPart = GenerateRandomSessionIdComponent();

			string newSessionId = $"{datePart}:{timePart}:{sequencePart}:{randomPart}";
			return newSessionId;
		}

		/// <summary>
		///		Generates a random component for a session ID.
		/// </summary>
		/// <returns>
		///		A hexadecimal string of random bytes.
		/// </returns>
		private static string GenerateRandomSessionIdComponent()
		{
			byte[] bytes = new byte[16];
			using (var rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			// 16 random bytes give 32 upper-case hex digits once the dashes from BitConverter are
			// removed.
			return BitConverter.ToString(bytes).Replace("-", string.Empty);
		}

		/// <summary>
		///		Returns the gear name for a call processing gear.
		/// </summary>
		/// <param name="number">
		///		The number of the call processing gear.
		///	</param>
		/// <returns>
		///		A gear name.
		///	</returns>
		private string ProvideCallProcessingGearName(int number)
		{
			return $"ServerEndpoint.CallProcessingGear[{number}]";
		}

		/// <summary>
		///		Retrieves current Session Managers.
		/// </summary>
		/// <returns>
		///		A sequence of current Session Managers.
		///	</returns>
		private IEnumerable<ISessionManager> RetrieveCurrentSessionManagers()
		{
			// ToArray takes a snapshot, so callers can enumerate while sessions are added or
			// removed concurrently. Each call takes a new snapshot.
			var managerDictEntries = sessionManagers.ToArray();

			var currentManagers = managerDictEntries.Select(e => e.Value);
			return currentManagers;
		}

		/// <summary>
		///		Cleans up stopped Session Managers.
		/// </summary>
		protected void CleanUpSessionManagers()
		{
			var stoppedManagers = RetrieveCurrentSessionManagers()
				.Where(m => m.State == SessionManagerState.Stopped);

			foreach (var sessionManager in stoppedManagers)
			{
				// The manager leaves the dictionary before its handlers are detached. After that,
				// SendMessage no longer finds the session.
				sessionManagers.TryRemove(sessionManager.SessionId, out ISessionManager _);
				UnregisterSessionManagerEvents(sessionManager);
			}
		}

		/// <summary>
		///		Performs the given operation asynchronously.
		/// </summary>
		/// <param name="operation">
		///		Operation to perform.
		///	</param>
		protected virtual void PerformOperationAsynchronously(Action operation)
		{
			// The task is neither awaited nor kept, so the caller returns at once. This method is
			// virtual so the scheduling can be replaced.
			Task.Factory.StartNew(operation);
		}

		#endregion
	}
}
