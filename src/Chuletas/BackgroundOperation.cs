using System;
using System.Threading;
using System.Windows.Forms;

namespace Chuletas
{
    /// <summary>
    /// Reports the completion of an asynchronous operation
    /// </summary>
    /// <typeparam name="T">The type of the return value from asynchronous operation</typeparam>
    class AsyncCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Kept separately because the base class stores the state as object; this field returns it
        /// typed without a cast.
        /// </summary>
        private readonly T _userState;
        internal AsyncCompletedEventArgs(Exception error, bool cancelled, T userState) : base(error, cancelled, userState)
        {
            _userState = userState;
        }

        /// <summary>
        /// Gets the result of the completed operation.
        /// </summary>    
        public new T UserState
        {
            get { return _userState; }
        }
    }

    internal delegate void AsyncCompletedEventHandler<T>(object sender, AsyncCompletedEventArgs<T> e);

    internal delegate void DoOperationEventHandler<TArgument, TResult>(object sender, DoOperationEventArgs<TArgument, TResult> e);

    /// <summary>
    /// A running job that can be asked to stop.
    /// </summary>
    internal interface ICancelableOperation : IDisposable
    {
        bool IsBusy { get; }
        void Cancel();
    }

    /// <summary>
    /// Runs DoWork on a worker thread, after waiting Delay milliseconds when asked. BeforeDoWork
    /// runs on the caller's thread, and OperationCompleted comes back to it once for every run. A
    /// new run cancels the one before, so a run still waiting its delay never does its work.
    /// </summary>
    internal class BackgroundOperation<TArgument, TResult> : ICancelableOperation
    {
        private DoOperationEventArgs<TArgument, TResult> _current;
        private int _running;

        public int Delay { get; set; }

        public bool IsBusy
        {
            get { return _running > 0; }
        }

        public event DoOperationEventHandler<TArgument, TResult> BeforeDoWork;
        public event DoOperationEventHandler<TArgument, TResult> DoWork;
        public event EventHandler<OperationCompletedEventArgs<TResult>> OperationCompleted;

        public void Run(TArgument argument, bool useDelay)
        {
            Cancel();
            var e = new DoOperationEventArgs<TArgument, TResult>(this, argument);
            _current = e;
            Interlocked.Increment(ref _running);

            if (BeforeDoWork != null)
                BeforeDoWork(this, e);

            // Without a synchronization context (no message loop) the completion is raised on the
            // worker thread.
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadFactory.Create(() =>
            {
                Exception error = null;
                try
                {
                    if (useDelay && Delay > 0)
                        Thread.Sleep(Delay);
                    if (!e.CancellationPending && DoWork != null)
                        DoWork(this, e);
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                SendOrPostCallback complete = state =>
                {
                    Interlocked.Decrement(ref _running);
                    if (OperationCompleted != null)
                        OperationCompleted(this, new OperationCompletedEventArgs<TResult>(e.CancellationPending, error, e.Result));
                };
                if (context != null)
                    context.Post(complete, null);
                else
                    complete(null);
            }, "Background operation").Start();
        }

        public void Cancel()
        {
            if (_current != null)
                _current.CancellationPending = true;
        }

        public void ClearSubscriptions()
        {
            BeforeDoWork = null;
            DoWork = null;
            OperationCompleted = null;
        }

        public void Dispose()
        {
            Cancel();
            ClearSubscriptions();
        }
    }

    /// <summary>
    /// Class to move long background operation to a separate thread and support exchange of "arguments" and "result" 
    /// </summary>
    /// <typeparam name="TResult">Class for "results" tranfering from "aysnch" operation to main thread. Also can be used for shared data acess between main and "background" thread </typeparam>
    class BackgroundOperation<TResult> : BackgroundOperation<object, TResult>
    {
        public BackgroundOperation() { }
    }

    /// <summary>
    /// Background operation without typed argument and result
    /// </summary>
    class BackgroundOperation : BackgroundOperation<object, object>
    {
        public BackgroundOperation() { }
    }

    internal class DoOperationEventArgs<TArgument, TResult> : EventArgs
    {
        public DoOperationEventArgs(BackgroundOperation<TArgument, TResult> operation, TArgument argument)
        {
            this.Operation = operation;
            this.Argument = argument;
        }

        /// <summary>
        /// Volatile because the UI thread sets this flag while the worker thread polls it; without
        /// it the worker could keep reading a stale false.
        /// </summary>
        private volatile bool _cancelationPending;

        public bool CancellationPending
        {
            get
            {
                return this._cancelationPending;
            }
            internal set
            {
                this._cancelationPending = value;
            }
        }

        public BackgroundOperation<TArgument, TResult> Operation { get; private set; }

        public TArgument Argument { get; private set; }
        /// <summary>
        /// Set by the worker before it returns; this is the value later handed back as the
        /// completion result.
        /// </summary>
        public TResult Result { get; set; }

        /// <summary>
        /// Forwards to the owning operation so the request goes through the same path as a cancel
        /// from the UI.
        /// </summary>
        public void Cancel()
        {
            this.Operation.Cancel();
        }
    }

    internal class OperationCompletedEventArgs<T> : EventArgs
    {
        public OperationCompletedEventArgs(bool cancelled, Exception error, T result)
        {
            this.Cancelled = cancelled;
            this.Error = error;
            this._result = result;
        }

        public bool Cancelled { get; private set; }

        public Exception Error { get; private set; }

        /// <summary>
        /// Throws InvalidOperationException when the run was cancelled or failed, so check Success
        /// or Error before reading this.
        /// </summary>
        public T Result
        {
            get
            {
                if (!this.Success)
                {
                    throw new InvalidOperationException();
                }
                return this._result;
            }
        }
        private readonly T _result;

        public bool Success
        {
            get
            {
                // An error and a cancellation both count as failure, even when Result was
                // assigned.
                return !this.Cancelled && this.Error == null;
            }
        }
    }
}
