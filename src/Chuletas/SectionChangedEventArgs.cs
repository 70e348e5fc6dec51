/*
 * Carries a replaced section's index and its text before and after the change, for
 * DocumentSections.SectionChanged.
 */
using System;

namespace Chuletas
{
	class SectionChangedEventArgs : EventArgs
	{
		public SectionChangedEventArgs(int index, string old, string @new)
		{
			Index = index;
			OldText = old;
			NewText = @new;
		}

		public int Index { get; private set; }
		public string OldText { get; private set; }
		public string NewText { get; private set; }
	}
}
