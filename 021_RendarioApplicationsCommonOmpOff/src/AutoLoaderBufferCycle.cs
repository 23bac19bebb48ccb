/*
 * Simulates a buffer cycle with a BackgroundWorker whose loop sleeps in one-second steps until it
 * is cancelled. It never finishes on its own. Run blocks the caller on an AutoResetEvent until the
 * worker signals it or CancelWait sets it, so another thread must call CancelWait. RunAsync starts
 * the same loop and returns at once. While the worker is busy, a further Run or RunAsync only logs
 * an error.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.ComponentModel;
using System.Threading;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class AutoLoaderBufferCycle : OmpBaseOffline, IAutoLoaderBufferCycle
    {
        private readonly BackgroundWorker _worker;
        private AutoResetEvent _waitHandle;
        private double _turboPumpRollOutDelay = 30;

        public AutoLoaderBufferCycle()
            : base()
        {
            _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _worker.DoWork += worker_DoWork;
        }

        public bool IsAvailable => true;

        public double TurboPumpRollOutDelay
        {
            get => _turboPumpRollOutDelay;
            set
            {
                CheckIfDisposed();

                // The negated comparison rejects zero, negative values and NaN. The initial value
                // is 30.
                if (!(value > 0))
                    throw new OmpException("Turbo pump rollout delay has to be positive.");

                _turboPumpRollOutDelay = value;
            }
        }

        public void CancelWait()
        {
            CheckIfDisposed();
            if (_worker.IsBusy)
            {
                Log.Developer2.Information(nameof(CancelWait), "Waiting until column buffer cycle is cancelled.");
                // CancelAsync only sets CancellationPending, and the worker sees it within about
                // one second.
                _worker.CancelAsync();
                // Unblock if thread was canceled before Set().
                if (_waitHandle is object)
                {
                    _waitHandle.Set();
                }
                
            }
        }

        public void Run()
        {
            CheckIfDisposed();
            try
            {
                // The handle is kept in a field so that CancelWait can reach it from another
                // thread.
                _waitHandle = new AutoResetEvent(false);
                Run(_waitHandle);
            }
            finally
            {
                // Runs even if the inner Run throws, so the field never keeps a closed handle.
                _waitHandle.Close();
                _waitHandle = null;
            }
        }

        public void RunAsync()
        {
            CheckIfDisposed();
            Run(null);
        }

        public bool ThreadIsRunning
        {
            get
            {
                CheckIfDisposed();
                return _worker.IsBusy;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Run(AutoResetEvent waitHandle)
        {
            if (_worker.IsBusy == false)
            {
                // The handle, or null from RunAsync, becomes e.Argument for worker_DoWork.
                _worker.RunWorkerAsync(waitHandle);
                if (waitHandle != null)
                {
                    // Blocks until CancelWait or the worker's finally block sets the handle.
                    waitHandle.WaitOne();
                }
            }
            else
            {
                // In this branch nothing waits, so a blocking Run returns immediately.
                Log.Developer1.Error(nameof(Run), "Column buffer cycle thread is already running.");
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Log.Developer1.Information(nameof(worker_DoWork), "Waiting for column buffer cycle to stop.");
                do
                {
                    // The loop ends only after CancelAsync, and each check happens after a full
                    // second of sleep.
                    Thread.Sleep(1000);
                } while (!_worker.CancellationPending);

                if (!_worker.CancellationPending)
                {
                    Log.Developer1.Information(nameof(worker_DoWork), "Column buffer cycle completed.");
                }
                else
                {
                    Log.Developer1.Information(nameof(worker_DoWork), "Waiting cancelled.");
                }
            }
            finally
            {
                // RunAsync passes null, so there is no handle to signal in that case.
                if (e != null && e.Argument != null)
                {
                    ((AutoResetEvent)e.Argument).Set();
                }
            }
        }
    }
}
