using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Chuletas.Tests
{
    /// <summary>
    /// Helpers for the tests that drive windows.
    /// </summary>
    internal static class Windows
    {
        /// <summary>
        /// Pumps the window messages until the condition holds, for ten seconds at most.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// The one control of that name in the window, at any depth.
        /// </summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
