/*
 * Supplies the fixed list of academic levels for the shared name/value lookup, pairing each
 * localized name with an integer id from 1 to 7.
 */
namespace Chuletas.Web
{
	/// <summary>
	/// Nivel académico
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class WebCourse : System.Collections.Generic.NameValueCollection<int, WebCourse>
	{
		public WebCourse(string name, int id) : base(name, id)
		{
		}
		/// <summary>
		/// Blank instance required by the new() constraint; the base class creates one only to call
		/// GetItems once and cache the result in Available.
		/// </summary>
		public WebCourse() {}
		protected override WebCourse[] GetItems()
		{
			return new[]
			       {
			       	new WebCourse(global::MultiLang.ml.ml_string(783, "Otros cursos"), 1),
			       	new WebCourse(global::MultiLang.ml.ml_string(782, "Primaria"), 2),
			       	new WebCourse(global::MultiLang.ml.ml_string(781, "Secundaria"), 3),
			       	new WebCourse(global::MultiLang.ml.ml_string(780, "Bachiller"), 4),
			       	new WebCourse(global::MultiLang.ml.ml_string(779, "Formación Profesional"), 5),
			       	new WebCourse(global::MultiLang.ml.ml_string(778, "Universidad"), 6),
			       	new WebCourse(global::MultiLang.ml.ml_string(777, "Oposición"), 7)
			       };
		}
	}
}
