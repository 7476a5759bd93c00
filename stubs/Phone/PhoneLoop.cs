// Stand-in for the phone's main (UI) thread and its message loop, as the Android head has it.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Phone
{
    /// <summary>
    /// The phone's main thread: runs posted work one item at a time and tells when the app's work is done
    /// (queue empty, no async void method running, no HTTP request in flight), unless it waits for the user.
    /// </summary>
    public class PhoneLoop : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        readonly object gate = new object();
        int operations;
        long lastTicket;
        long ranTicket;
        long idleTicket;

        public PhoneLoop()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "phone main" };
            thread.Start();
        }

        /// <summary>True while the app waits for the user (an alert is on screen).</summary>
        public Func<bool> WaitingForUser { get; set; } = () => false;

        /// <summary>Runs on the main thread each time the queue drains and the app's work is done.</summary>
        public Action Settled { get; set; } = () => { };

        public bool IsMainThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>Runs the action on the main thread and returns when the app's work that follows it is done.</summary>
        public bool Do(Action action, TimeSpan timeout)
        {
            Exception error = null;
            long ticket;
            lock (gate)
            {
                ticket = ++lastTicket;
                queue.Add(() =>
                {
                    ranTicket = ticket;
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                });
            }
            var end = DateTime.UtcNow + timeout;
            lock (gate)
            {
                while (idleTicket < ticket)
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(gate, left))
                    {
                        break;
                    }
                }
            }
            if (error != null)
            {
                throw new InvalidOperationException(error.Message, error);
            }
            return idleTicket >= ticket;
        }

        bool Busy() => (Volatile.Read(ref operations) > 0 && !WaitingForUser()) || HttpWatcher.InFlight > 0;

        void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                if (!queue.TryTake(out var work))
                {
                    Execute(Settled);
                    if (Busy())
                    {
                        queue.TryTake(out work, 10);
                    }
                    else if (!queue.TryTake(out work, 20) && !Busy())
                    {
                        lock (gate)
                        {
                            idleTicket = ranTicket;
                            Monitor.PulseAll(gate);
                        }
                        work = queue.Take();
                    }
                }
                if (work != null)
                {
                    Execute(work);
                }
            }
        }

        static void Execute(Action work)
        {
            try
            {
                work();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("!! the app failed: " + e);
            }
        }
    }
}
