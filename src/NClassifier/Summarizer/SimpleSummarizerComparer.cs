/*
 * Orders strings by where their trimmed text first occurs in the constructor's input.
 */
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

            int positionA = _input.IndexOf(a.Trim());
            int positionB = _input.IndexOf(b.Trim());

            // A string that isn't found gets -1 and sorts before every found one; positions 40 and
            // 12 return 28, putting x after y.
            return positionA - positionB;
    	}
    }
}
