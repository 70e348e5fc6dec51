using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Chuletas.Translator
{
    /// <summary>
    /// Base class for all translator based on http connections
    /// </summary>
    public abstract class HttpTranslator : Translator
    {
        #region Instance fields

        /// <summary>
        /// Set by subclasses. For GET, the string from getTranslationData is appended as is, e.g.
        /// Bing's ".../Translate" + "?appId=...&amp;text=...".
        /// </summary>
        protected string TranslationUrl;

        /// <summary>
        /// Only the latest asynchronous client is kept, so CancelAsync can reach only that request.
        /// </summary>
        private WebClient _webClient;
        #endregion

        #region Constructors

        protected HttpTranslator()
        {
            // Defaults
            CancelLastTranslations = true;
            // Defaults for HTTP translators; a subclass constructor runs after this one and may
            // change them.
            AllowDetection = true;
        }

        #endregion

        #region Public and protected methods

        public override Translation Translate(Translation translation, bool async)
        {
            try
            {
                // Cancels the previous request first; its handler then sees Cancelled and raises
                // nothing.
                if (async && CancelLastTranslations)
                {
                    CancelAsync();
                }
                object translationData = getTranslationData(translation);

                WebClient web = new WebClient()
                {
                    Encoding = Encoding.UTF8
                };

                // A string selects GET with that string appended to TranslationUrl. Anything else
                // is cast to NameValueCollection and POSTed to TranslationUrl as form fields.
                if (translationData is string)
                {
                    if (async)
                    {
                        _webClient = web;
                        web.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e)
                        {
                            // Cancelled requests report nothing. An error is passed on as the
                            // Exception, so subscribers still get the event.
                            if (!e.Cancelled)
                            {
                                DownloadTranslationCompleted((Translation)e.UserState, e.Error == null ? (object)e.Result : e.Error, true);
                            }
                        };

                        // The Translation travels as user state, so the handler completes the
                        // right object even if a newer request has started.
                        web.DownloadDataAsync(new Uri(TranslationUrl + translationData.ToString()), translation);
                    }
                    else
                    {
                        byte[] response = web.DownloadData(new Uri(TranslationUrl + translationData.ToString()));
                        DownloadTranslationCompleted(translation, response, false);
                    }
                }
                else
                {
                    if (async)
                    {
                        _webClient = web;
                        web.UploadValuesCompleted += delegate(object sender, UploadValuesCompletedEventArgs e)
                        {
                            if (!e.Cancelled)
                            {
                                DownloadTranslationCompleted((Translation)e.UserState, e.Error == null ? (object)e.Result : e.Error, true);
                            }
                        };

                        web.UploadValuesAsync(new Uri(TranslationUrl), "POST", (NameValueCollection)translationData, translation);
                    }
                    else
                    {
                        byte[] response = web.UploadValues(new Uri(TranslationUrl), "POST", (NameValueCollection)translationData);
                        DownloadTranslationCompleted(translation, response, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures before the request starts, such as building the data or the URI, are
                // reported too. In async mode this raises TranslationCompleted from inside this
                // call.
                DownloadTranslationCompleted(translation, ex, async);
            }
            // In async mode this object is not filled yet; the same instance is passed to the
            // event later.
            return translation;
        }

        /// <summary>
        /// Processes the response of the server
        /// </summary>
        /// <param name="translation">Translation object</param>
        /// <param name="result">Object received</param>
        /// <param name="invokeEvent">True for asynchronous operation, false for sync.</param>
		private void DownloadTranslationCompleted(Translation translation, object result, bool invokeEvent)
		{
			// result is either the response bytes or the Exception from the request.
			if (result is byte[])
			{
				try
				{
					processTranslation(translation, (byte[])result);
				}
				catch (Exception ex)
				{
					// A parse failure goes into ErrorString, which makes Error true;
					// TranslatedText is left untouched.
					translation.ErrorString = ex.Message;
				}
			}
			else
			{
				Exception ex = (Exception)result;
				translation.ErrorString = ex.Message;
			}
			if (invokeEvent)
			{
				OnTranslationCompleted(translation);
			}
		}
		
		/// <summary>
		/// Gets the data to send for the translation: a query string (GET) or a set of form values (POST)
		/// </summary>
		/// <param name="translation">Translation object</param>
		protected abstract object getTranslationData(Translation translation);
		
		/// <summary>
		/// Processes the response given by the server
		/// </summary>
		/// <param name="translation">Translation object</param>
		/// <param name="response">Response from server</param>
		protected abstract void processTranslation(Translation translation, byte[] response);

        #region Language detection

        /// <summary>
        /// Langauge detection process
        /// </summary>
        /// <param name="text">Text for which to detect the language</param>
        /// <param name="async">True for asyncrhonous operation, false for sync.</param>
        public override Detection DetectLanguage(string text, bool async)
        {
            // Unlike Translate, this has no catch, so failures building the URL or in a
            // synchronous download reach the caller.
            if (async && CancelLastTranslations)
            {
                CancelAsync();
            }

            Detection detection = new Detection()
            {
                Text = text
            };

            string detectionUrl = getDetectionUrl(detection);

            WebClient web = new WebClient()
            {
                Encoding = Encoding.UTF8
            };

            if (async)
            {
                _webClient = web;
                web.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e)
                {
                    if (!e.Cancelled)
                    {
                        DownloadDetectionCompleted((Detection)e.UserState, e.Error == null ? (object)e.Result : e.Error, true);
                    }
                };

                web.DownloadDataAsync(new Uri(detectionUrl), detection);
            }
            else
            {
                byte[] response = web.DownloadData(new Uri(detectionUrl));
                DownloadDetectionCompleted(detection, response, false);
            }
            return detection;
        }

        /// <summary>
        /// Processes the response of the server
        /// </summary>
        /// <param name="detection">Detection object</param>
        /// <param name="result">Object received</param>
        /// <param name="invokeEvent">True for asynchronous operation, false for sync.</param>
        private void DownloadDetectionCompleted(Detection detection, object result, bool invokeEvent)
        {
            if (result is byte[])
            {
                try
                {
                    processDetection(detection, (byte[])result);
                }
                catch (Exception ex)
                {
                    detection.ErrorString = ex.Message;
                    // Clears any language that processDetection set before it failed.
                    detection.DetectedLanguage = null;
                }
            }
            else
            {
                Exception ex = (Exception)result;
                detection.ErrorString = ex.Message;
            }
            if (invokeEvent)
            {
                OnDetectionCompleted(detection);
            }
        }

		/// <summary>
		/// Gets the URL to request the language detection
		/// </summary>
		/// <param name="detection">Detection to process</param>
        /// <returns>URL</returns>
		protected abstract string getDetectionUrl(Detection detection);
		
		/// <summary>
		/// Processes the response given by the server
		/// </summary>
		/// <param name="detection">Detection object</param>
		/// <param name="response">Response from the server</param>
		protected abstract void processDetection(Detection detection, byte[] response);
		#endregion
		
		#region Other members
		
        /// <summary>
        /// Cancels an asynchronous operation
        /// </summary>
		public override void CancelAsync()
		{
			// When IsBusy is false there is nothing pending to cancel.
			if (_webClient != null && _webClient.IsBusy)
			{
				_webClient.CancelAsync();
			}
		}

        #endregion

        #endregion
    }
}
