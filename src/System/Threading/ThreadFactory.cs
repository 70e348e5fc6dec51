using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace System.Threading
{
    /// <summary>
    /// Support threads creation that retain the same globalization settings
    /// </summary>
    [DebuggerDisplay("Support threads creation that retain the same globalization settings")]
    static class ThreadFactory
    {
        /// <summary>
        /// Creates a new thread from a parameterless method
        /// </summary>
        /// <param name="start">Delegate</param>
        /// <param name="name">Thread name</param>
        /// <returns>Thread instance</returns>
        public static Thread Create(ThreadStart start, string name = "Default thread")
        {
            // The new thread starts with the creating thread's culture and UI culture instead of
            // the defaults. Both are captured when Create runs, not when the thread starts.
            return new Thread(start)
            {
                Name = name,
                CurrentCulture = CultureInfo.CurrentCulture,
                CurrentUICulture = CultureInfo.CurrentUICulture
            };
        }

        /// <summary>
        /// Creates a new thread from a parameters method
        /// </summary>
        /// <param name="start">Delegate</param>
        /// <param name="name">Thread name</param>
        /// <returns>Thread instance</returns>
        public static Thread Create(ParameterizedThreadStart start, string name = "Default thread")
        {
            // Same as the parameterless overload; the argument is supplied later through
            // Thread.Start.
            return new Thread(start)
            {
                Name = name,
                CurrentCulture = CultureInfo.CurrentCulture,
                CurrentUICulture = CultureInfo.CurrentUICulture
            };
        }
    }
}
