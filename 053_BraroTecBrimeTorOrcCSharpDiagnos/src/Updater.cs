/*
 * Runs a background thread that waits UpdateInterval milliseconds between passes and calls Refresh
 * on every registered client on each pass. A ManualResetEvent serves as the stop signal: Stop sets
 * it and joins the thread, while Start resets it and creates a fresh thread. Registration and the
 * worker share the clients lock, and lockObject keeps Start and Stop from overlapping.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    internal class Updater
    {
        private System.Threading.Thread thread;
        private readonly System.Collections.Generic.List<IRefreshable> clients;
        private readonly System.Threading.ManualResetEvent manualResetEvent;
        private readonly object lockObject = new object();

        public int UpdateInterval { get; set; }

        public Updater()
        {
            clients = new System.Collections.Generic.List<IRefreshable>();
            // Read again before each wait, so a change takes effect on the next pass.
            UpdateInterval = 1000; //ms
            manualResetEvent = new System.Threading.ManualResetEvent(false);
        }

        /// <summary>
        /// The client list is locked on change; the worker refreshes a copy taken under the same lock.
        /// </summary>
        public void RegisterClient(IRefreshable client)
        {
            lock (clients)
            {
                clients.Add(client);
            }
        }

        public void UnregisterClient(IRefreshable client)
        {
            lock (clients)
            {
                clients.Remove(client);
            }
        }

        public void Start()
        {
            lock(lockObject)
            {
                if (thread != null)
                {
                    return;
                }
                // Clears the signal left set by an earlier Stop; otherwise the new thread's first
                // wait would return at once and end it.
                manualResetEvent.Reset();
                thread = new System.Threading.Thread(RefreshWork);
                thread.IsBackground = true;
                thread.Name = "UpdaterThread";
                thread.Start();
            }
        }

        public void Stop()
        {
            lock (lockObject)
            {
                if (thread != null)
                {
                    manualResetEvent.Set();
                    // Blocks until the worker sees the signal, which can mean waiting for a
                    // refresh pass already in progress to finish.
                    thread.Join();
                    thread = null;
                }
            }
        }

        private void RefreshWork()
        {
            while (true)
            {
                //wait check
                bool interruptSignalReceived = manualResetEvent.WaitOne(UpdateInterval);
                // True means Stop set the event; false means the interval simply elapsed.
                if (interruptSignalReceived)
                {
                    return;
                }

                //main section
                IRefreshable[] snapshot;
                lock (clients)
                {
                    snapshot = clients.ToArray();
                }
                foreach (IRefreshable client in snapshot)
                {
                    client.Refresh();
                }
            }
        }
    }
}
