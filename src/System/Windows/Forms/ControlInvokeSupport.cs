/*
 * Extension methods that run a delegate on the thread that owns a control and return its result.
 * From another thread, they queue the call with BeginInvoke and block in EndInvoke until it has
 * run, then cast the returned object to TReturn. On the owning thread, or when the control is
 * null, they call the delegate directly.
 */
using System;

namespace System.Windows.Forms
{
    public static class ControlInvokeSupport
    {
        public delegate void SafeControlInvokeHandler<TControl>(TControl control) where TControl : Control;
        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl>(TControl control) where TControl : Control;
        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl, TArg>(TControl control, TArg args) where TControl : Control;

        public static void SafeControlInvoke<TControl>(this TControl control, SafeControlInvokeHandler<TControl> action)
            where TControl : Control
        {
            // Blocks the calling thread until the UI thread has run the action, so the UI thread
            // must not be waiting on this thread.
            if (control != null && control.InvokeRequired)
                control.EndInvoke(control.BeginInvoke(action, new object[] { control }));
            else
                action(control);
        }

        public static TReturn SafeControlInvoke<TReturn, TControl>(this TControl control, SafeControlInvokeHandler<TReturn, TControl> action)
            where TControl : Control
        {
            if (control != null && control.InvokeRequired)
                return (TReturn)control.EndInvoke(control.BeginInvoke(action, new object[] { control }));
            else
                return action(control);
        }

        public static TReturn SafeControlInvoke<TReturn, TControl, TArg>(this TControl control, TArg args, SafeControlInvokeHandler<TReturn, TControl, TArg> action)
            where TControl: Control
        {
            if (control != null && control.InvokeRequired)
                return (TReturn)control.EndInvoke(control.BeginInvoke(action, new object[] { control, args }));
            else
                return action(control, args);
        }
    }
}
