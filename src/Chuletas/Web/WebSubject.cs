/*
 * Supplies the fixed list of school subjects for the shared name/value lookup, pairing each
 * localized name from ml_string, with a Spanish fallback, with an integer id. The base class asks
 * a blank instance for this array once and caches it in Available, so GetByName and GetByValue
 * search this exact array.
 */
namespace Chuletas.Web
{
	/// <summary>
	/// Materia web
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class WebSubject : System.Collections.Generic.NameValueCollection<int, WebSubject>
	{
		/// <summary>
		/// Builds one subject; name and id go straight to the base properties, which only derived
		/// classes can set.
		/// </summary>
		public WebSubject(string name, int id) : base(name, id)
		{
		}
		/// <summary>
		/// Needed by the new() constraint: the base class creates a throwaway instance just to call
		/// GetItems.
		/// </summary>
		public WebSubject()
		{
		}
		/// <summary>
		/// Ids run from 1 to 26 with no gaps, but not in array order: 25 and 26 sit between 15 and
		/// 16, so find entries with GetByValue rather than by index. The English, French and
		/// Spanish names reuse the same text ids as WebLanguage, so they translate alike.
		/// </summary>
		protected override WebSubject[] GetItems()
		{
			return new[]
			       {
			       	new WebSubject(global::MultiLang.ml.ml_string(808, "Otras materias"), 1),
			       	new WebSubject(global::MultiLang.ml.ml_string(807, "Lengua y literatura"), 2),
			       	new WebSubject(global::MultiLang.ml.ml_string(806, "Historia"), 3),
			       	new WebSubject(global::MultiLang.ml.ml_string(805, "Filosofía"), 4),
			       	new WebSubject(global::MultiLang.ml.ml_string(804, "Matemáticas"), 5),
			       	new WebSubject(global::MultiLang.ml.ml_string(803, "Biología"), 6),
			       	new WebSubject(global::MultiLang.ml.ml_string(802, "Física"), 7),
			       	new WebSubject(global::MultiLang.ml.ml_string(801, "Química"), 8),
			       	new WebSubject(global::MultiLang.ml.ml_string(800, "Inglés"), 9),
			       	new WebSubject(global::MultiLang.ml.ml_string(799, "Geografía"), 10),
			       	new WebSubject(global::MultiLang.ml.ml_string(798, "Informática"), 11),
			       	new WebSubject(global::MultiLang.ml.ml_string(797, "Electrónica"), 12),
			       	new WebSubject(global::MultiLang.ml.ml_string(796, "Economía"), 13),
			       	new WebSubject(global::MultiLang.ml.ml_string(795, "Ciencias sociales"), 14),
			       	new WebSubject(global::MultiLang.ml.ml_string(794, "Derecho"), 15),
					  new WebSubject(global::MultiLang.ml.ml_string(793, "Magisterio y Educación"), 25),
					  new WebSubject(global::MultiLang.ml.ml_string(792, "Medicina y salud"), 26),
			       	new WebSubject(global::MultiLang.ml.ml_string(791, "Formación y Orientación Laboral"), 16),
			       	new WebSubject(global::MultiLang.ml.ml_string(790, "Relación en el Entorno de Trabajo"), 17),
			       	new WebSubject(global::MultiLang.ml.ml_string(789, "Francés"), 18),
			       	new WebSubject(global::MultiLang.ml.ml_string(776, "Español"), 19),
			       	new WebSubject(global::MultiLang.ml.ml_string(788, "Tecnología"), 20),
			       	new WebSubject(global::MultiLang.ml.ml_string(787, "Geología"), 21),
			       	new WebSubject(global::MultiLang.ml.ml_string(786, "Música"), 22),
			       	new WebSubject(global::MultiLang.ml.ml_string(785, "Religión"), 23),
			       	new WebSubject(global::MultiLang.ml.ml_string(784, "Educación Física"), 24)
			       };
		}
	}
}
