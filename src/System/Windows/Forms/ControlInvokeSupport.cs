using System;

namespace System.Windows.Forms
{
    /// <summary>
    /// Runs delegates on the control's thread and waits for them, from any thread.
    /// </summary>
    public class ControlInvokeSupport
    {
        public delegate void SafeControlInvokeHandler<TControl>(TControl control) where TControl : Control;
        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl>(TControl control) where TControl : Control;
        public delegate TReturn SafeControlInvokeHandler<TReturn, TControl, TArg>(TControl control, TArg args) where TControl : Control;

        public static void SafeControlInvoke<TControl>(TControl control, SafeControlInvokeHandler<TControl> action)
            where TControl : Control
        {
            // BeginInvoke followed by EndInvoke blocks until the action ends, and an exception
            // thrown inside it surfaces here. With a null control the action runs on the calling
            // thread and receives null.
            if (control != null && control.InvokeRequired)
                control.EndInvoke(control.BeginInvoke((Delegate)action, new object[] { control }));
            else
                action(control);
        }

        public static TReturn SafeControlInvoke<TReturn, TControl>(TControl control, SafeControlInvokeHandler<TReturn, TControl> action)
            where TControl : Control
        {
            if (control != null && control.InvokeRequired)
                return (TReturn)control.EndInvoke(control.BeginInvoke((Delegate)action, new object[] { control }));
            else
                return action(control);
        }

        public static TReturn SafeControlInvoke<TReturn, TControl, TArg>(TControl control, TArg args, SafeControlInvokeHandler<TReturn, TControl, TArg> action)
            where TControl: Control
        {
            if (control != null && control.InvokeRequired)
                return (TReturn)control.EndInvoke(control.BeginInvoke((Delegate)action, new object[] { control, args }));
            else
                return action(control, args);
        }

        /// <summary>
        /// Binds the instance helpers to one control. Control can be replaced later.
        /// </summary>
        public ControlInvokeSupport(Control c)
        {
            this.Control = c;
        }

        public Control Control { get; set; }

        public void SafeInvoke(SafeControlInvokeHandler<Control> action)
        {
            SafeControlInvoke<Control>(this.Control, action);
        }

        public TReturn SafeInvoke<TReturn>(SafeControlInvokeHandler<TReturn, Control> action)
        {
            return SafeControlInvoke<TReturn, Control>(this.Control, action);
        }

        public TReturn SafeInvoke<TReturn, TArg>(TArg arg, SafeControlInvokeHandler<TReturn, Control, TArg> action)
        {
            return SafeControlInvoke<TReturn, Control, TArg>(this.Control, arg, action);
        }
    }
}
