/*
 * Holds a document's section texts as an ordered list and raises an event after each add, replace
 * or removal so listeners can follow the changes. The indexer and enumeration read the list
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Chuletas
{
	class DocumentSections : IEnumerable<string>, IEnumerable
	{
		readonly List<string> _texts = new List<string>();
		public event EventHandler SectionAdded;
		public event EventHandler<SectionChangedEventArgs> SectionChanged;
		public event EventHandler<EventArgs<int>> SectionRemoved;

		public string this[int index]
		{
			get
			{
				try
				{
					return _texts[index];
				}
				catch (Exception ex)
				{
					// Records the requested index and the section count on the exception before
					// rethrowing it, so an out-of-range read can be diagnosed.
					ex.Data.Add("TryingGetSection", index);
					ex.Data.Add("TotalSections", _texts.Count);
					throw;
				}
			}
			set
			{
				// Built before the assignment so the args keep the old text; a bad index throws
				// here, before any change or event.
				var e = new SectionChangedEventArgs(index, _texts[index], value);
				_texts[index] = value;
				if (SectionChanged != null)
					SectionChanged(this, e);
			}
		}

		public int Count { get { return _texts.Count; } }


		public void AddSection(string text = "")
		{
			_texts.Add(text);
			if (SectionAdded != null)
				SectionAdded(this, EventArgs.Empty);
		}

		public void RemoveSection(int index)
		{
			_texts.RemoveAt(index);
			if (SectionRemoved != null)
				SectionRemoved(this, new EventArgs<int>(index));
		}

		public IEnumerator<string> GetEnumerator()
		{
			return _texts.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _texts.GetEnumerator();
		}
	}
}
