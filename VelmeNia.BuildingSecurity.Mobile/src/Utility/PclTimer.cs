/*
 * Provides a task-based timer: after dueTime milliseconds it runs the callback with its state on
 * the thread pool every period milliseconds until disposed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;


namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
    public delegate void TimerCallback(Object state);

    public sealed class PclTimer : CancellationTokenSource, IDisposable
    {
        public PclTimer(TimerCallback callback,
            Object state, int dueTime, int period)
        {
            // Cancelling before dueTime ends cancels the delay, and OnlyOnRanToCompletion then
            // keeps the loop from ever starting.
            Task.Delay(dueTime, Token).ContinueWith(async (t, tuple) =>
            {
                while (!IsCancellationRequested)
                {
                    Action action = () => ((Tuple<TimerCallback, Object>)tuple).Item1(
                        ((Tuple<TimerCallback, Object>)tuple).Item2);
                    // Each tick is started without being awaited, so a slow callback can overlap
                    // the next tick.
                    Task.Run(action);
                    await Task.Delay(period);
                }
            }, Tuple.Create(callback, state),
            CancellationToken.None,
            TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }

        public new void Dispose()
        {
            Cancel();
        }
    }
}
