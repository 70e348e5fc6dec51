/*
 * Event-argument types that carry a typed payload, declared in the System namespace so any file
 * importing System can use them. One wraps a single value, one adds the inherited Cancel flag, and
 * one pairs a progress percentage with typed state.
 */
using System;
using System.ComponentModel;

namespace System
{
    class EventArgs<T> : EventArgs
    {
        public EventArgs(T data)
        {
            this.Data = data;
        }

        public T Data { get; private set; }
    }

    class CancelEventArgs<T> : CancelEventArgs
    {
        /// <summary>
        /// The cancel value becomes the initial Cancel; handlers may change it afterwards.
        /// </summary>
        public CancelEventArgs(bool cancel, T data)
            : base(cancel)
        {
            this.Data = data;
        }

        public T Data { get; private set; }
    }

    delegate void ProgressChangedEventHandler<T>(object sender, ProgressChangedEventArgs<T> e);

    class ProgressChangedEventArgs<T> : EventArgs
    {
        private readonly int _progressPercentage;
        private readonly T _userState;

        public ProgressChangedEventArgs(int progress, T data)
        {
            // Stored as given, with no range check, so values outside 0–100 pass through.
            this._progressPercentage = progress;
            this._userState = data;
        }

        /// <summary>
        /// Gets the asynchronous task progress percentage.
        /// </summary> 
        public int ProgressPercentage
        {
            get { return _progressPercentage; }
        }

        /// <summary>
        /// Gets a user-supplied state object.
        /// </summary>
        public T UserState
        {
            get { return _userState; }
        }
    }

}
