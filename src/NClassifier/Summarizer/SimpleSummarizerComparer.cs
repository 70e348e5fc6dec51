using System.Collections;

namespace NClassifier.Summarizer
{
    public class SimpleSummarizerComparer : IComparer
    {
        private readonly string _input = string.Empty;

        public SimpleSummarizerComparer(string input)
        {
            _input = input;
        }
  
    	public int Compare(object x, object y)
    	{
            string a = (string) x;
            string b = (string) y;

            int lenA = _input.IndexOf(a.Trim());
            int lenB = _input.IndexOf(b.Trim());

            int result = lenA - lenB;
            return result;
    	}
    }
}
