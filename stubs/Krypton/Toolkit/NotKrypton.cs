// Stand-in beside the Krypton UI suite (ComponentFactory.Krypton.Toolkit namespace, not Krypton itself): Windows7ProgressBar and GlassUtilities.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A plain progress bar; the taskbar progress of Windows 7 has no counterpart here.
    /// </summary>
    public class Windows7ProgressBar : ProgressBar
    {
        public ContainerControl ContainerControl { get; set; }

        public bool ShowInTaskbar { get; set; }
    }

    /// <summary>
    /// Desktop composition (glass) is never available here: callers fall back to normal chrome.
    /// </summary>
    public static class GlassUtilities
    {
        public static bool IsCompositionEnabled
        {
            get { return false; }
        }

        public static void ExtendGlassIntoClientArea(Form form, int left, int top, int right, int bottom)
        {
        }

        public static void DrawGlowingText(Graphics graphics, string text, Font font, Rectangle bounds, Color color, TextFormatFlags flags)
        {
            TextRenderer.DrawText(graphics, text, font, bounds, color, flags);
        }

        public static bool IsOnGlass(int x, int y, Form form, Padding margin)
        {
            return false;
        }
    }
}
