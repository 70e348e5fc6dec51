using System;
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
