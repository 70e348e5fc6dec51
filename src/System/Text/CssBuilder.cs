/*
 * Selectors and raw CSS snippets share one ordering list, _order, where a null entry marks a raw
 * snippet stored in _code under that same index; GenerateCSS walks the list once to write both in
 * place.
 */
using System.Collections.Generic;

namespace System.Text
{
    /// <summary>
    /// Builds a style sheet rule by rule. Declarations added again for a selector join its first
    /// rule; rules and raw CSS are written in the order they were first added.
    /// </summary>
    internal class CssBuilder
    {
        private readonly List<string> _order = new List<string>();
        private readonly Dictionary<string, List<string>> _rules = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keys are the indexes of the null placeholders in _order, so each key is unique.
        /// </summary>
        private readonly Dictionary<int, string> _code = new Dictionary<int, string>();

        public void AddProperty(string selector, string declaration)
        {
            AddProperties(selector, new[] { declaration });
        }

        public void AddProperties(string selector, IEnumerable<string> declarations)
        {
            if (!_rules.ContainsKey(selector))
            {
                _rules.Add(selector, new List<string>());
                _order.Add(selector);
            }
            // Declarations are appended, not merged: adding "color: red" twice to "p" writes it
            // twice in that rule.
            _rules[selector].AddRange(declarations);
        }

        public void AddCssCode(string css)
        {
            // The key is taken before the null is added: with two selectors already listed, the
            // snippet goes under 2 and its null lands at index 2.
            _code.Add(_order.Count, css);
            _order.Add(null);
        }

        public string GenerateCSS()
        {
            var css = new StringBuilder();
            for (int i = 0; i < _order.Count; i++)
            {
                if (_order[i] == null)
                {
                    css.AppendLine(_code[i]);
                    continue;
                }

                css.AppendLine(_order[i] + " {");
                // Each declaration gets its semicolon here.
                foreach (string declaration in _rules[_order[i]])
                    css.AppendLine("    " + declaration + ";");
                css.AppendLine("}");
            }
            return css.ToString();
        }
    }
}
