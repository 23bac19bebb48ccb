/*
 * Drops all connections on a server endpoint from a background thread over and over, pausing a
 * random time between drops. Start and Stop are guarded by one lock and an isRunning flag, so
 * repeated calls do nothing. Stop raises the exit flag, interrupts the thread's sleep and joins
 * the thread before returning.
 */
namespace BrimeTor.Servers.TemMicroscope.Engines.Services
{
    using System;
    using System.Threading;

    /// <summary>
    /// Worker class that is sporadically dropping connections open on the API server.
    /// </summary>
    internal class NetworkingErrorInjector
    {
        /// <summary>
        /// Bounds in milliseconds for the random pause; Random.Next excludes the upper bound, so
        /// pauses range from 25 to 249 ms.
        /// </summary>
        public const int DefaultMinimalWaitingTime = 25;
        public const int DefaultMaximalWaitingTime = 250;

        private readonly TemMicroscopeServer temMicroscopeServer;

        private readonly Random randomNumberGenerator = new Random();

        private readonly object stateLock = new object();

        private bool isRunning;

        private Thread connectionDropThread;
        private bool isConnectionDropThreadExitDesired;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkingErrorInjector" /> type.
        /// </summary>
        public NetworkingErrorInjector(TemMicroscopeServer temMicroscopeServer)
        {
            this.temMicroscopeServer = temMicroscopeServer;
        }

        /// <summary>
        /// Starts connection dropping.
        /// </summary>
        public void Start()
        {
            lock (stateLock)
            {
                if (isRunning)
                {
                    return;
                }

                isConnectionDropThreadExitDesired = false;
                // A background thread does not keep the process alive if Stop is never called.
                connectionDropThread = new Thread(ConnectionDropLoop) { IsBackground = true };
                connectionDropThread.Start();

                isRunning = true;
            }
        }

        /// <summary>
        /// Stops connection dropping.
        /// </summary>
        public void Stop()
        {
            lock (stateLock)
            {
                if (!isRunning)
                {
                    return;
                }

                isConnectionDropThreadExitDesired = true;

                // Interrupt wakes the thread from Sleep at once, so Join does not wait out the
                // rest of the pause.
                connectionDropThread.Interrupt();
                connectionDropThread.Join();

                isRunning = false;
            }
        }

        private void ConnectionDropLoop()
        {
            while (!isConnectionDropThreadExitDesired)
            {
                // The first drop happens before any pause. An interrupt that arrives outside Sleep
                // makes the next Sleep throw at once, and the catch then leads back to the exit
                // check.
                temMicroscopeServer.Endpoint.DropConnections();
                try
                {
                    Thread.Sleep(randomNumberGenerator.Next(DefaultMinimalWaitingTime, DefaultMaximalWaitingTime));
                }
                catch (ThreadInterruptedException)
                {
                }
            }
        }
    }
}
