using System;
using System.Diagnostics;

namespace Chuletas.Translator
{
    /// <summary>
    /// Base class for all translator objects
    /// </summary>
    [DebuggerDisplay("Base class for all translator objects")]
    public abstract class Translator : IDisposable
    {
        #region Instance fields

        /// <summary>
        /// Backing delegates for the custom event accessors; null means there are no subscribers.
        /// </summary>
        private TranslationCompleteEventHandler TranslationCompletedEvent;
        private DetectionCompleteEventHandler DetectionCompletedEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the default translator object
        /// </summary>
        public static Translator Default
        {
            get
            {
                // Returns a new instance on every read, so settings and handlers on one result
                // never carry over to the next.
                return new Bing();
            }
        }

        /// <summary>
        /// List of supported translators
        /// </summary>
        public static Translator[] Translators
        {
            get
            {
                // Builds new instances on every read. Compare entries with Equals, which matches
                // by Name, not by reference.
                return new Translator[]{
					new GoogleTranslator(),
					new Bing(),
					new SmsLanguage(),
					new MorseCode(),
					new PLanguage(),
                    new Leet()
				};
            }
        }

        /// <summary>
        /// Gets the list of available languages
        /// </summary>
        public abstract Language[] AvailableLanguages
        {
            get;
        }

        /// <summary>
        /// Gets a boolean value indicating if the translator supports automatic language detection
        /// </summary>
        public bool AllowDetection
        {
            get;
            protected set;
        }

        /// <summary>
        /// Boolean value indicating if the last download operations should be cancelled before start a new (for asynchronous operations)
        /// </summary>
        public bool CancelLastTranslations { get; set; }

        /// <summary>
        /// Gets the name of the translator object
        /// </summary>
        public string Name
        {
            get;
            protected set;
        }
        #endregion

        #region Events

        /// <summary>
        /// Event sent when a translation operation completes (Asynchronous operations)
        /// </summary>
        public event TranslationCompleteEventHandler TranslationCompleted
        {
            // Lock-free add: combine with the current list and publish it with CompareExchange. If
            // another thread changed the field in the meantime, the loop retries with the value it
            // found. Delegates are immutable, so each attempt builds a new list.
            add
            {
                TranslationCompleteEventHandler expected;
                TranslationCompleteEventHandler current = this.TranslationCompletedEvent;
                do
                {
                    expected = current;
                    TranslationCompleteEventHandler updated = (TranslationCompleteEventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<TranslationCompleteEventHandler>(ref this.TranslationCompletedEvent, updated, expected);
                } while (current != expected);
            }
            // Same retry loop as add. Removing a handler that is not subscribed leaves the list
            // unchanged, and removing the last one sets the field back to null.
            remove
            {
                TranslationCompleteEventHandler expected;
                TranslationCompleteEventHandler current = this.TranslationCompletedEvent;
                do
                {
                    expected = current;
                    TranslationCompleteEventHandler updated = (TranslationCompleteEventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<TranslationCompleteEventHandler>(ref this.TranslationCompletedEvent, updated, expected);
                } while (current != expected);
            }
        }

        /// <summary>
        /// Event sent when a detection operation completes (Asynchronous operations)
        /// </summary>
        public event DetectionCompleteEventHandler DetectionCompleted
        {
            // Same lock-free pattern as TranslationCompleted.
            add
            {
                DetectionCompleteEventHandler expected;
                DetectionCompleteEventHandler current = this.DetectionCompletedEvent;
                do
                {
                    expected = current;
                    DetectionCompleteEventHandler updated = (DetectionCompleteEventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DetectionCompleteEventHandler>(ref this.DetectionCompletedEvent, updated, expected);
                } while (current != expected);
            }
            remove
            {
                DetectionCompleteEventHandler expected;
                DetectionCompleteEventHandler current = this.DetectionCompletedEvent;
                do
                {
                    expected = current;
                    DetectionCompleteEventHandler updated = (DetectionCompleteEventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DetectionCompleteEventHandler>(ref this.DetectionCompletedEvent, updated, expected);
                } while (current != expected);
            }
        }

        #endregion

        #region Public and protected methods

        /// <summary>
        /// Translates the indicated plain text automatically detecting the source language
        /// </summary>
        /// <param name="text">Text to translate</param>
        /// <param name="to">Target language</param>		
		public Translation Translate(string text, string to)
		{
			// An empty source leaves From null, which requests automatic detection.
			return Translate(text, string.Empty, to, ContentType.Text);
		}

        /// <summary>
        /// Translates the indicated text identifying the source language
        /// </summary>
        /// <param name="text">Text to translate</param>
        /// <param name="from">Source language. Use the empty string or null to automatically detect the language (not supported by all the translators)</param>
        /// <param name="to">Target language</param>
        /// <param name="contentType">Content type of the source text</param>        
		public Translation Translate(string text, string from, string to, ContentType contentType = ContentType.Text)
		{
			// Synchronous: the filled Translation is returned. The shown subclasses raise
			// TranslationCompleted only in async mode.
			return Translate(text, from, to, contentType, false);
		}

        /// <summary>
        /// Synchronous translation process
        /// </summary>
        /// <param name="translation">Translation (original text)</param>
        /// <returns>Translation ready for sample (or error message)</returns>
        public Translation Translate(Translation translation)
        {
            return Translate(translation, false);
        }

        /// <summary>
        /// Translates asynchronously the indicated plain text automatically detecting the source language
        /// </summary>
        /// <param name="text">Text to translate</param>
        /// <param name="to">Target language</param>		
        public void TranslateAsync(string text, string to)
        {
            TranslateAsync(text, string.Empty, to, ContentType.Text);
        }

        /// <summary>
        /// Translates asynchronously the indicated text identifying the source language
        /// </summary>
        /// <param name="text">Text to translate</param>
        /// <param name="from">Source language. Use the empty string or null to automatically detect the language (not supported by all the translators)</param>
        /// <param name="to">Target language</param>
        /// <param name="contentType">Content type of the source text</param>
        public void TranslateAsync(string text, string from, string to, ContentType contentType = ContentType.Text)
        {
            // The returned object is dropped; the result arrives through TranslationCompleted.
            Translate(text, from, to, contentType, true);
        }
		
		/// <summary>
		/// Translates the indicated text identifying the source language and the content type of the original text
		/// </summary>
		/// <param name="text">Text to translate</param>
		/// <param name="from">Source language. Use the empty string or null to automatically detect the language (not supported by all the translators)</param>
		/// <param name="to">Target language</param>		
		/// <param name="contentType">Content type of the source text</param>
		/// <param name="async">True to translate asynchronously, false for synchronous</param>
		private Translation Translate(string text, string from, string to, ContentType contentType, bool async)
		{
			Translation translation = new Translation()
			{
				Text = text,
				To = new Language() { ISO = to },
				ContentType = contentType
			};
			// Null or empty leaves From unset; Bing then sends an empty "from" parameter.
			if (!string.IsNullOrEmpty(from))
			{
				translation.From = new Language() { ISO = from };
			}
			return Translate(translation, async);
		}

        /// <summary>
        /// Translates asynchronously the translation with the indicated options
        /// </summary>
        /// <param name="translation">Translation to process</param>
        public void TranslateAsync(Translation translation)
        {
            Translate(translation, true);
        }

        /// <summary>
        /// Synchronously detects the language of the indicated text
        /// </summary>
        /// <param name="text">Text of which detect the language</param>
        /// <returns>Detection ready for sample (and error string, if any)</returns>
        public Detection DetectLanguage(string text)
        {
            return DetectLanguage(text, false);
        }

        /// <summary>
        /// Asynchronously detects the language of the indicated text
        /// </summary>
        /// <param name="text">Text of which detect the language</param>
        public void DetectLanguageAsync(string text)
        {
            DetectLanguage(text, true);
        }

        /// <summary>
        /// Translates a text
        /// </summary>
        /// <param name="translation">Translation to process</param>
        /// <param name="async">True for asynchronous operation, false for sync.</param>
        /// <returns>Translation object</returns>
        public abstract Translation Translate(Translation translation, bool async);

        /// <summary>
        /// Detects the language of the indicated text
        /// </summary>
        /// <param name="text">Text of which detect the language</param>
        /// <param name="async">True for asynchronous operation, false for sync.</param>
        /// <returns>Detection object</returns>
        public abstract Detection DetectLanguage(string text, bool async);

        /// <summary>
        /// Cancels any translation operation pending (asynchronous)
        /// </summary>
        public abstract void CancelAsync();

		#endregion
		
		#region Implementation of IDispose
		
		public virtual void Dispose()
		{
			// Disposing cancels the pending asynchronous request; HttpTranslator raises no event
			// for a cancelled request.
			CancelAsync();
		}
		#endregion
		
		#region Code

        /// <summary>
        /// Raises the translation completed event
        /// </summary>
        protected void OnTranslationCompleted(Translation translation)
        {
            // The field is null when nobody has subscribed. Handlers run on whichever thread calls
            // this.
            if (this.TranslationCompletedEvent != null)
            {
                this.TranslationCompletedEvent(translation);
            }
        }

        /// <summary>
        /// Raises the detection completed event
        /// </summary>
        protected void OnDetectionCompleted(Detection detection)
        {
            if (this.DetectionCompletedEvent != null)
            {
                this.DetectionCompletedEvent(detection);
            }
        }

        /// <summary>
        /// Gets the name of the translator object
        /// </summary>
		public override string ToString()
		{
			// The display name; it is null until a subclass constructor sets it.
			return Name;
		}
		
        /// <summary>
        /// Compares two translator objects
        /// </summary>
		public override bool Equals(object obj)
		{
			// Translators are equal when their names match, regardless of type or instance. This
			// matters because Translators and Default create new objects on every read.
			return obj is Translator && ((Translator)obj).Name == Name;
		}

        #endregion
    }
}
