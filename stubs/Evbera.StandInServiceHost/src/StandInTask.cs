// Stand-in for the task of a procedure in the vendor's AutoStar services (the services drive a
// microscope and cannot be had here): runs the procedure's simulation step by step, reports
// progress, messages and state, and can be paused, resumed and aborted.
using System;
using System.Threading;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.Common.Task;

namespace Evbera.StandInServiceHost
{
	/// <summary>
	/// One run of a procedure: the number of steps, each step, and the end, which forms the
	/// result and throws TaskFailedException when the procedure did not reach its goal.
	/// </summary>
	internal interface ISimulation
	{
		int Steps { get; }
		string Step(int index);
		void Finish();
	}

	internal sealed class StandInTask : ITask
	{
		readonly string name;
		readonly Func<ISimulation> start;
		readonly TimeSpan stepDuration;
		readonly object sync = new object();
		TaskState state = TaskState.Idle;
		bool started;
		bool abortRequested;

		public StandInTask(string name, Func<ISimulation> start, TimeSpan stepDuration)
		{
			this.name = name;
			this.start = start;
			this.stepDuration = stepDuration;
		}

		public event EventHandler<double> SubscribeProgress;
		public event EventHandler<string> SubscribeMessage;
		public event EventHandler<TaskState> SubscribeStateChange;

		public string GetName() => name;

		public void Execute()
		{
			lock (sync)
			{
				if (IsActive(state))
				{
					throw new TaskInvalidStateException($"{name} is already running.");
				}
				abortRequested = false;
				started = true;
				state = TaskState.Running;
				Monitor.PulseAll(sync);
			}
			SubscribeStateChange?.Invoke(this, TaskState.Running);
			ISimulation simulation;
			try
			{
				simulation = start();
			}
			catch (TaskFailedException exception)
			{
				SetState(TaskState.Failed);
				SubscribeMessage?.Invoke(this, exception.Message);
				throw;
			}
			for (int index = 0; index < simulation.Steps; index++)
			{
				lock (sync)
				{
					while (state == TaskState.Paused && !abortRequested)
					{
						Monitor.Wait(sync);
					}
					if (abortRequested)
					{
						state = TaskState.Aborted;
						Monitor.PulseAll(sync);
					}
				}
				if (GetState() == TaskState.Aborted)
				{
					SubscribeStateChange?.Invoke(this, TaskState.Aborted);
					throw new TaskAbortedException($"{name} was aborted after {index} of {simulation.Steps} steps.");
				}
				Thread.Sleep(stepDuration);
				string message = simulation.Step(index);
				SubscribeProgress?.Invoke(this, (index + 1) / (double)simulation.Steps);
				if (message != null)
				{
					SubscribeMessage?.Invoke(this, message);
				}
			}
			try
			{
				simulation.Finish();
			}
			catch (TaskFailedException exception)
			{
				SetState(TaskState.Failed);
				SubscribeMessage?.Invoke(this, exception.Message);
				throw;
			}
			SetState(TaskState.Succeeded);
		}

		public void Pause()
		{
			lock (sync)
			{
				if (state != TaskState.Running)
				{
					throw new TaskInvalidStateException($"{name} cannot pause while {state}.");
				}
				state = TaskState.Paused;
			}
			SubscribeStateChange?.Invoke(this, TaskState.Paused);
		}

		public void Resume()
		{
			lock (sync)
			{
				if (state != TaskState.Paused)
				{
					throw new TaskInvalidStateException($"{name} cannot resume while {state}.");
				}
				state = TaskState.Running;
				Monitor.PulseAll(sync);
			}
			SubscribeStateChange?.Invoke(this, TaskState.Running);
		}

		public void Abort()
		{
			lock (sync)
			{
				if (!IsActive(state))
				{
					throw new TaskInvalidStateException($"{name} cannot abort while {state}.");
				}
				abortRequested = true;
				Monitor.PulseAll(sync);
			}
		}

		public TaskState WaitInactive()
		{
			lock (sync)
			{
				while (IsActive(state))
				{
					Monitor.Wait(sync);
				}
				return state;
			}
		}

		public void WaitHasStarted()
		{
			lock (sync)
			{
				while (!started)
				{
					Monitor.Wait(sync);
				}
			}
		}

		public bool CanPause() => GetState() == TaskState.Running;

		public bool CanAbort() => IsActive(GetState());

		public TaskState GetState()
		{
			lock (sync)
			{
				return state;
			}
		}

		public bool IsSupported() => true;

		public string GetNotSupportedReason() => string.Empty;

		void SetState(TaskState newState)
		{
			lock (sync)
			{
				state = newState;
				Monitor.PulseAll(sync);
			}
			SubscribeStateChange?.Invoke(this, newState);
		}

		static bool IsActive(TaskState taskState) => taskState == TaskState.Running || taskState == TaskState.Paused;
	}
}
