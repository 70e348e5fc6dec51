/*
 * Pairs each style name with a deferred getter for a stylesheet resource, so the CSS text is read
 * only when the CSS property is accessed. GetItems supplies the six built-in styles, and GetCSS
 * puts the shared Common stylesheet in front of a chosen style's CSS.
 */
using System.Collections.Generic;
using MultiLang;

namespace Chuletas
{
    class Style : NameCollection<Style>
    {
        readonly GetCSSHandler _getCSSCallback;

        private Style(string name, GetCSSHandler callback)
        {
            Name = name;
            _getCSSCallback = callback;
        }

        public Style()
        {
        }

        public string CSS
        {
            get
            {
                return _getCSSCallback();
            }
        }


        protected override Style[] GetItems()
        {
            return new[]
            {
                new Style("Xuletas", () => Properties.Resources.Xuletas),
                new Style("Office 2007", () => Properties.Resources.Office2007),
                new Style("Wikipedia", () => Properties.Resources.Wikipedia),
                new Style("Office 2003", () => Properties.Resources.Office2003),
                new Style("Google", () => Properties.Resources.Google),
                new Style("Mystique", () => Properties.Resources.Mystique),
            };
        }

        private delegate string GetCSSHandler();

        /// <summary>
        /// Returns the Common stylesheet alone when style is null; otherwise Common, a CRLF line
        /// break, then that style's CSS, so the style's rules come after the shared ones.
        /// </summary>
        public static string GetCSS(Style style)
        {
            string txt = Properties.Resources.Common;

            if (style != null)
            {
                return txt + "\r\n" + style.CSS;
            }

            return txt;
        }
    }
}
