/*
 * Talks to the notes server over HTTP. Search downloads an XML listing and turns each item into a
 * WebDocument, Download fetches one document's CHT text and parses it into a Document, and Upload
 * posts a Document's fields from a background thread. Search and Download each replace the single
 * shared WebClient through RecreateClient, so starting one cancels and disposes whatever the
 * previous client was doing. Uploads also replace that client, and a static flag makes them wait
 * for one another across all instances. Progress and results come back only through events, whose
 * completion arguments carry any error instead of throwing it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Governor.Auxiliar;
using System.Html;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Chuletas.Web
{
	/// <summary>
	/// Sincronizador web. Se encarga de buscar, subir y descar apuntes
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class WebSync : IDisposable
	{
		#region URLs

		public const string RegisterUser = "http://www.notes-portal.example/registro/";
		
		public const string CheatsTricksUrl = "http://www.notes-portal.example/trucos/";
		public const string Website = "http://www.notes-portal.example";
		public const string ProgramUrl = "http://app.notes-portal.example";
		public const string ProgramMail = "admin@notes-wiki.example";

		public const string UpdateManifest = "http://app.notes-portal.example/version_chuletas.xml";

		public const string UserGuideUrl = ProgramUrl + "/guia-de-uso/";

		public const string OnlineEditor = ProgramUrl + "/chuletator-online/";

		public const string ProgramFacebook = "http://www.facebook.com/notesportal";
		public const string ProgramTwitter = "https://twitter.com/notesportal";
		public const string ProgramTuenti = "http://www.tuenti.com/#m=Profile&func=index&user_id=00000000";

		/// <summary>
		/// URL con el servicio de búsqueda de apuntes
		/// </summary>
		public const string SearchUrl = "http://www.notes-library.example/"+
																		"global-search.php?s={0}";

		/// <summary>
		/// URL con los resultados de la búsqueda en formato XML
		/// </summary>
		public const string XmlSearchUrl =
			"http://www.notes-library.example/directorio.php?buscar={0}&formato=xml";
		
		/// <summary>
		/// URL para la descarga "gratuita" de un CHT guardado en
		/// el servidor.
		/// </summary>
		public const string DocumentDownloadUrl =
			"http://www.notes-library.example/"+
			"descargar.php?id={0}&formato=cht&versionChuletas={1}&nozip=true";

		/// <summary>
		/// URL para subir documentos CHT.
		/// </summary>
		public const string DocumentUploadUrl = "http://www.notes-portal.example/insertarChuletas.php";
		/// <summary>
		/// URL al fichero de evaluación de la calidad de los documentos
		/// cargados en el servidor.
		/// </summary>
		public const string QualityTest = "http://www.notes-portal.example/quality_test.xml";
		#endregion

		/// <summary>
		/// The one client shared by every operation. RecreateClient replaces it before each search,
		/// download or upload, and EndWebOperation disposes it and sets it to null after each
		/// upload and on Dispose.
		/// </summary>
		private WebClient _webClient;

		#region Searching
		/// <summary>
		/// Backing delegate for SearchProgressChanged, raised from the client's download progress
		/// with the same percentage and user state.
		/// </summary>
		private ProgressChangedEventHandler _searchProgressChanged;
		/// <summary>
		/// Ocurre cuando ha habido un cambio en el progreso de la búsqueda.
		/// </summary>
		public event ProgressChangedEventHandler SearchProgressChanged
		{
			// Lock-free subscribe: combine the handler with a snapshot, then publish only if the
			// field still holds that snapshot. If another thread changed it meanwhile,
			// CompareExchange returns the newer value and the loop retries from it, so no
			// concurrent subscription is lost.
			add
			{
				ProgressChangedEventHandler oldHandler;
				ProgressChangedEventHandler newHandler = _searchProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler) Delegate.Combine(oldHandler, value);
					newHandler = Interlocked.CompareExchange(ref _searchProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			// Same retry loop as add, using Delegate.Remove. Removing a handler that isn't
			// subscribed leaves the list unchanged, and the loop ends on the first pass.
			remove
			{
				ProgressChangedEventHandler oldHandler;
				ProgressChangedEventHandler newHandler = _searchProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler) Delegate.Remove(oldHandler, value);
					newHandler = Interlocked.CompareExchange(ref _searchProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}

		/// <summary>
		/// Backing delegate for SearchCompleted, raised per finished search with the parsed
		/// documents or an error.
		/// </summary>
		private AsyncCompletedEventHandler<WebDocument[]> _searchCompleted;
		/// <summary>
		/// Ocurre cuando la búsqueda ha terminado.
		/// </summary>
		public event AsyncCompletedEventHandler<WebDocument[]> SearchCompleted
		{
			// Same compare-and-swap loop as SearchProgressChanged.
			add
			{
				AsyncCompletedEventHandler<WebDocument[]> oldHandler;
				AsyncCompletedEventHandler<WebDocument[]> newHandler = _searchCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (AsyncCompletedEventHandler<WebDocument[]>) Delegate.Combine(oldHandler, value);
					newHandler = Interlocked.CompareExchange(ref _searchCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			remove
			{
				AsyncCompletedEventHandler<WebDocument[]> oldHandler;
				AsyncCompletedEventHandler<WebDocument[]> newHandler = _searchCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (AsyncCompletedEventHandler<WebDocument[]>) Delegate.Remove(oldHandler, value);
					newHandler = Interlocked.CompareExchange(ref _searchCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}


		/// <summary>
		/// Busca documentos en la web
		/// </summary>
		/// <param name="text">El texto de búsqueda</param>
		public void Search(string text)
		{
			// Replacing the client cancels any search or download still running on the old one.
			// The handlers below are attached to the new client only, so they don't pile up across
			// calls.
			RecreateClient();
			_webClient.DownloadProgressChanged += (sender, e) =>
			                                      {
			                                      	if (_searchProgressChanged != null)
			                                      	{
			                                      		_searchProgressChanged(this,
			                                      		                       new ProgressChangedEventArgs(
			                                      		                       	e.ProgressPercentage, e.UserState));
			                                      	}
			                                      };
			_webClient.DownloadStringCompleted += SearchCompletedHandler;
			// The search text is URL-encoded into the {0} slot of XmlSearchUrl; the XML reply
			// arrives as a string in SearchCompletedHandler.
			_webClient.DownloadStringAsync(new Uri(string.Format(XmlSearchUrl, HtmlUtilities.UrlEncode(text))));
		}

		/// <summary>
		/// Turns the downloaded XML into WebDocument entries. A network error or cancellation skips
		/// parsing and leaves the result null, while a parse failure replaces the error.
		/// Subscribers therefore get either an array or an error object, not an exception thrown at
		/// them.
		/// </summary>
		private void SearchCompletedHandler(object sender, DownloadStringCompletedEventArgs e)
		{
			WebDocument[] result = null;
			var error = e.Error;
			if (e.Error == null && !e.Cancelled)
			{
				try
				{
					var doc = new XmlDocument();
					// Clearing the resolver keeps the parser from fetching external DTDs or
					// entities the reply refers to.
					doc.XmlResolver = null;
					doc.LoadXml(e.Result);
					// Every item element anywhere in the reply becomes one document; a reply with
					// no items yields an empty array, not null.
					var list = doc.SelectNodes("//item");
					var documents = new List<WebDocument>(list.Count);
					if (list.Count > 0)
					{
						foreach (XmlNode item in list)
						{
							// A missing child element or a non-numeric id throws here, and the
							// catch turns that into the reported error, dropping any items already
							// read. Only the title has HTML entities decoded; the description is
							// taken as it is.
							documents.Add(
								new WebDocument
								{
									ID = int.Parse(item["id"].InnerText),
									Title = HtmlAgilityPack.HtmlEntity.DeEntitize(item["title"].InnerText),
									Url = item["url"].InnerText,
									Summary = item["description"].InnerText
								});
						}
					}
					result = documents.ToArray();
				}
				catch (Exception ex)
				{
					error = ex;
				}
			}
			if (_searchCompleted != null)
			{
				// Cancelled is passed through as the client reported it, with a null result in
				// that case.
				_searchCompleted(this, new AsyncCompletedEventArgs<WebDocument[]>(error, e.Cancelled, result));
			}
		}

		#endregion

		#region Downloading

		/// <summary>
		/// Backing delegate for DownloadProgressChanged; its argument carries the WebDocument
		/// passed as the client's user token in Download.
		/// </summary>
		private ProgressChangedEventHandler<WebDocument> _downloadProgressChanged;

		/// <summary>
		/// Ocurre cuando ha habido un cambio en el progreso
		/// de la descarga.
		/// </summary>
		public event ProgressChangedEventHandler<WebDocument> DownloadProgressChanged
		{
			add
			{
				ProgressChangedEventHandler<WebDocument> oldHandler;
				ProgressChangedEventHandler<WebDocument> newHandler = _downloadProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler<WebDocument>)
					             Delegate.Combine(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _downloadProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			remove
			{
				ProgressChangedEventHandler<WebDocument> oldHandler;
				ProgressChangedEventHandler<WebDocument> newHandler = _downloadProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler<WebDocument>)
					             Delegate.Remove(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _downloadProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}

		/// <summary>
		/// Backing delegate for DownloadCompleted, raised with the parsed Document or the error.
		/// </summary>
		private AsyncCompletedEventHandler<Document> _downloadCompleted;

		/// <summary>
		/// Ocurre cuando la descara ha finalizado.
		/// </summary>
		public event AsyncCompletedEventHandler<Document> DownloadCompleted
		{
			add
			{
				AsyncCompletedEventHandler<Document> oldHandler;
				AsyncCompletedEventHandler<Document> newHandler = _downloadCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (AsyncCompletedEventHandler<Document>) Delegate.Combine(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _downloadCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			remove
			{
				AsyncCompletedEventHandler<Document> oldHandler;
				AsyncCompletedEventHandler<Document> newHandler = _downloadCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (AsyncCompletedEventHandler<Document>) Delegate.Remove(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _downloadCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}

		/// <summary>
		/// Starts an asynchronous fetch of one server document by its ID; the outcome arrives only
		/// through DownloadCompleted.
		/// </summary>
		public void Download(WebDocument document)
		{
			RecreateClient();
			// e.UserState is the document passed to DownloadStringAsync below, so each progress
			// report names the document it belongs to.
			_webClient.DownloadProgressChanged += (sender, e) =>
			                                      {
			                                      	if (_downloadProgressChanged != null)
			                                      	{
			                                      		_downloadProgressChanged(this,
			                                      		                         new ProgressChangedEventArgs
			                                      		                         	<WebDocument>(
			                                      		                         	e.ProgressPercentage,
			                                      		                         	e.UserState as WebDocument));
			                                      	}
			                                      };
			_webClient.DownloadStringCompleted += DownloadCompletedHandler;
			// For ID 42 the query carries id=42 and this program's version in versionChuletas. The
			// WebDocument is passed as the user token and comes back in both handlers.
			_webClient.DownloadStringAsync(new Uri(string.Format(DocumentDownloadUrl, document.ID, Program.Version)), document);
		}

		/// <summary>
		/// Parses the downloaded CHT text into a Document, or reports the network, cancellation or
		/// parse error through DownloadCompleted.
		/// </summary>
		private void DownloadCompletedHandler(object sender, DownloadStringCompletedEventArgs e)
		{
			Document doc = null;
			var error = e.Error;
			// Title and URL come from the search result that was downloaded; without that token
			// the document gets only the OriginalText mark.
			var info = e.UserState as WebDocument;
			if (e.Error == null && !e.Cancelled)
			{
				try
				{
					// After parsing, the tag-stripped text is stored as OriginalText.
					// GetUploadData later compares against it to refuse re-uploading an unchanged
					// copy.
					doc = FormatCht.LoadContent(e.Result);
					// Marcamos el documento con guardado interno de textos
					doc.SetMetaData("OriginalText", HtmlUtilities.RemoveTags(doc.FullText));
					if (info != null)
					{
						doc.SetMetaData("OriginalTextTitle", info.Title);
						doc.SetMetaData("OriginalTextUrl", info.Url);
					}
				}
				catch (Exception ex)
				{
					error = ex;
				}
			}
			if (_downloadCompleted != null)
			{
				_downloadCompleted(this, new AsyncCompletedEventArgs<Document>(error, e.Cancelled, doc));
			}
		}

		#endregion

		#region Uploading

		/// <summary>
		/// 0 when no upload runs, 1 while one does. Because it is static, the wait in
		/// UploadDocumentWorker holds across every WebSync instance.
		/// </summary>
		private static int _uploading;

		/// <summary>
		/// Backing delegate for UploadProgressChanged, fed only through OnUploadProgressChanged.
		/// </summary>
		private ProgressChangedEventHandler<Document> _uploadProgressChanged;
		/// <summary>
		/// Ocurre cuando ha habido un cambio en el progreso de 
		/// la subida.
		/// </summary>
		public event ProgressChangedEventHandler<Document> UploadProgressChanged
		{
			add
			{
				ProgressChangedEventHandler<Document> oldHandler;
				ProgressChangedEventHandler<Document> newHandler = _uploadProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler<Document>)
					             Delegate.Combine(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _uploadProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			remove
			{
				ProgressChangedEventHandler<Document> oldHandler;
				ProgressChangedEventHandler<Document> newHandler = _uploadProgressChanged;
				do
				{
					oldHandler = newHandler;
					newHandler = (ProgressChangedEventHandler<Document>)
					             Delegate.Remove(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _uploadProgressChanged, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}

		/// <summary>
		/// Backing delegate for UploadCompleted, raised from the worker thread with either the
		/// document URL or the exception.
		/// </summary>
		private EventHandler<UploadDocumentCompletedEventArgs> _uploadCompleted;

		/// <summary>
		/// Ocurre cuando la subida ha terminado.
		/// </summary>
		public event EventHandler<UploadDocumentCompletedEventArgs> UploadCompleted
		{
			add
			{
				EventHandler<UploadDocumentCompletedEventArgs> oldHandler;
				EventHandler<UploadDocumentCompletedEventArgs> newHandler = _uploadCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (EventHandler<UploadDocumentCompletedEventArgs>) Delegate.Combine(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _uploadCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
			remove
			{
				EventHandler<UploadDocumentCompletedEventArgs> oldHandler;
				EventHandler<UploadDocumentCompletedEventArgs> newHandler = _uploadCompleted;
				do
				{
					oldHandler = newHandler;
					newHandler = (EventHandler<UploadDocumentCompletedEventArgs>) Delegate.Remove(oldHandler, value);
					newHandler = Interlocked
					.CompareExchange(ref _uploadCompleted, newHandler, oldHandler);
				} while (newHandler != oldHandler);
			}
		}

		/// <summary>
		/// Sube un documento al servidor.
		/// </summary>
		/// <param name="doc">El documento a subir</param>
		public void Upload(Document doc)
		{
			// Returns at once. The work runs on a thread from ThreadFactory named after the title,
			// and its end is reported only through UploadCompleted.
			var uploadThread = ThreadFactory.Create(UploadDocumentWorker, "Uploader: "+doc.Title);
			uploadThread.Start(doc);
		}

		/// <summary>
		/// Sube un documento en un hilo en segundo plano.
		/// </summary>
		/// <param name="argument">Instancia de un objeto Document</param>
		private void UploadDocumentWorker(object argument)
		{
			var doc = (Document) argument;
			try
			{
				// Si hay otra subida en cola, espera
				while (Interlocked.CompareExchange(ref _uploading, 1, 0) != 0)
				{
					// Polls every 100 ms until CompareExchange swaps the flag from 0 to 1, meaning
					// this thread now owns the only upload slot; the finally block hands it back.
					Thread.Sleep(100);
				}
				// Obtiene los datos de la subida
				var data = GetUploadData(doc);
				// Crea el nuevo cliente de descargas
				RecreateClient();
				// Variables de la subida
				UploadValuesCompletedEventArgs uploadOperation = null;
				// The client uploads asynchronously, so this event lets the worker block until the
				// completion handler has stored its result.
				var uploadFinished = new ManualResetEvent(false);
				// Maps the transfer's 0 to 100 percent onto 20 to 90 of the overall progress,
				// after the 5, 10 and 20 steps of GetUploadData. For example, 50 percent gives 20
				// + round(35) = 55, and 100 percent gives 90.
				_webClient.UploadProgressChanged += (sender, e) =>
				                                    OnUploadProgressChanged(20 + (int) Math.Round(e.ProgressPercentage*0.7f), doc);
				_webClient.UploadValuesCompleted += (sender, e) =>
				                                    {
				                                    	uploadOperation = e;
				                                    	uploadFinished.Set();
				                                    };
				// POSTs the form fields built by GetUploadData, with doc as the user token.
				_webClient.UploadValuesAsync(new Uri(DocumentUploadUrl), "POST", data, doc);
				// Waits with no timeout; only the completion handler above sets the event.
				uploadFinished.WaitOne();
				// Comprueba errores
				if (uploadOperation.Error != null)
				{
					// Rethrown so the catch below reports it through UploadCompleted.
					throw uploadOperation.Error;
				}
				// Intenta analizar la respuesta del servidor
				var response = _webClient.Encoding.GetString(uploadOperation.Result);
				var xml = new XmlDocument();
				// As in search, the parser won't resolve external entities.
				xml.XmlResolver = null;
				try
				{
					xml.LoadXml(response);
				}
				catch (XmlException)
				{
					// A reply that isn't XML is reported as ErrorType.None with no message or URL.
					throw new UploadDocumentException(ErrorType.None, null, null);
				}
				// Reporta el estado final
				OnUploadProgressChanged(100, doc);
				// Obtiene los datos de la respuesta
				var statusCode = int.Parse(xml.SelectSingleNode("//status").InnerText);
				// Progress reaches 100 once the reply parses, even if the status turns out to be
				// an error. If the status, metadata or url element is absent, SelectSingleNode
				// returns null and reading InnerText throws, which the catch reports.
				var message = xml.SelectSingleNode("//metadata").InnerText;
				var renvivoUrl = xml.SelectSingleNode("//url").InnerText;
				// Detecta errores en el servidor
				if (statusCode != 0)
				{
					ErrorType error;
					// A non-zero status that names an ErrorType member becomes that type, and any
					// other code falls back to ErrorType.None. The server's message and URL still
					// travel with the exception.
					error = Enum.IsDefined(typeof (ErrorType), statusCode) ? (ErrorType)statusCode : ErrorType.None;
					throw new UploadDocumentException(error, message, renvivoUrl);
				}
				// Marking the uploaded text as the original makes GetUploadData refuse a later
				// upload of unchanged text, pointing the user to the returned URL.
				doc.SetMetaData("OriginalText", HtmlUtilities.RemoveTags(doc.FullText));
				doc.SetMetaData("OriginalTextTitle", doc.Title);
				doc.SetMetaData("OriginalTextUrl", renvivoUrl);
				if (_uploadCompleted != null)
				{
					// Success carries no error, plus the URL returned by the server.
					_uploadCompleted(this, new UploadDocumentCompletedEventArgs(null, doc){DocumentUrl = renvivoUrl});
				}
			}
			catch (Exception ex)
			{
				// Every failure ends here and is delivered as event arguments rather than thrown
				// on the worker thread. This includes the duplicate check in GetUploadData and a
				// non-zero server status.
				if (_uploadCompleted != null)
				{
					_uploadCompleted(this, new UploadDocumentCompletedEventArgs(ex, doc));
				}
			}
			finally
			{
				// Runs on every path: disposes the shared client, then releases the upload slot so
				// the next waiting worker can proceed.
				EndWebOperation();
				Interlocked.Exchange(ref _uploading, 0);
			}
		}

		/// <summary>
		/// Prepara los datos de un documento ara subir.
		/// </summary>
		/// <param name="doc">El documento</param>
		/// <returns>Un <see cref="NameValueCollection"/> con los datos necesarios</returns>
		private NameValueCollection GetUploadData(Document doc)
		{
			// Obtiene el texto del documento
			string content = doc.FullText;
			// Progreso mínimo, comenzando la compresión de imágenes
			OnUploadProgressChanged(5, doc);
			// Comprueba si hay textos HTML con imágenes guardados por versiones viejas
			if (doc.ContainsMetadata("HtmlBeforeCompression"))
			{
				// Versión antigua. Marca interna de HTML original sin imágenes comprimidas
				float similarity = Levenshtein
				.GetSimilarity(HtmlUtilities.RemoveTags(content), HtmlUtilities.RemoveTags(doc.GetMetaData("TextAfterCompression", null)));
				// Legacy path: the current text, without tags, is compared with the text recorded
				// after the old image compression. If it is more than 0.85 similar, the stored
				// pre-compression HTML is sent instead of the current content.
				if (similarity > 0.85F)
				{
					// Si el texto no ha cambiado, se vuelve a subir el HTML original
					content = doc.GetMetaData("HtmlBeforeCompression", null);
				}
			}
			// Comprueba si el documento es igual al original
			if (doc.ContainsMetadata("OriginalText"))
			{
				// Las versiones recientes guardan el texto original en los Metadatos del documento
				var similarity = Levenshtein.GetSimilarity(HtmlUtilities.RemoveTags(content), doc.GetMetaData("OriginalText", null));
				// Only an exact match, similarity 1.0, blocks the upload; any edit lets it
				// through. The comparison uses content, which may already be the legacy HTML
				// chosen above.
				if (similarity == 1.0F)
				{
					// Mismo texto, Match exacto.
					throw new UploadDocumentException(ErrorType.DuplicatedDocument,
					doc.GetMetaData("OriginalTextTitle", null), doc.GetMetaData("OriginalTextUrl", null));
				}
			}
			// Progreso tras la compresión de imágenes
			OnUploadProgressChanged(10, doc);
			// Obtiene la calidad del documento
			float quality = QualityFactor.Calculate(doc, content);
			// Crea los datos de la subida
			var data = new NameValueCollection
			           {
			           	{"titulo", doc.Title},
			           	{"texto", HtmlImages.EncodeBase64Images(content, true)},
			           	{"materia", (doc.Subject != null ? doc.Subject.Value.ToString() : string.Empty)},
			           	{"curso", (doc.Course != null ? doc.Course.Value.ToString() : string.Empty)},
			           	{"idioma", (doc.Language != null ? doc.Language.Value : string.Empty)},
			           	{"cultura", System.Globalization.CultureInfo.CurrentCulture.Name},
			           	{"versionChuletas", "Chuletas " + Program.Version},
			           	{"calidad", quality.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)}
			           };
			// Añadiendo las etiquetas
			if (!string.IsNullOrEmpty(doc.Tags))
			{
				// Tags are trimmed, and the field is omitted entirely when they are null or empty.
				data.Add("tags", doc.Tags.Trim());
			}
			// Añadiendo los datos de sesión del usuario
			if (UI.LoginData.CredentialsAvailable())
			{
				// Login fields are added only when credentials are available; otherwise the post
				// carries no user.
				data.Add("mail", UI.LoginData.WebUser);
				data.Add("pass", UI.LoginData.WebPassword);
			}
			// 20 marks the end of preparation; the transfer then reports from 20 upward.
			OnUploadProgressChanged(20, doc);
			// Retorna los datos
			return data;
		}

		/// <summary>
		/// Forwards progress with the document as state. It runs on whichever thread reports,
		/// either the worker or the client's progress callback.
		/// </summary>
		private void OnUploadProgressChanged(int progress, Document doc)
		{
			if (_uploadProgressChanged != null)
			{
				_uploadProgressChanged(this, new ProgressChangedEventArgs<Document>(progress, doc));
			}
		}
		#endregion

		/// <summary>
		/// Releases the current client without cancelling it first; a later operation creates a new
		/// one.
		/// </summary>
		public void Dispose()
		{
			EndWebOperation();
		}

		/// <summary>
		/// Cancels a busy client before disposing it so a running request stops. It then builds a
		/// fresh client whose strings decode as UTF-8 and whose requests carry a fixed user agent.
		/// </summary>
		private void RecreateClient()
		{
			if (_webClient != null)
			{
				if (_webClient.IsBusy)
				{
					_webClient.CancelAsync();
				}
				_webClient.Dispose();
			}
			_webClient = new WebClient {Encoding = Encoding.UTF8};
			_webClient.Headers.Add(HttpRequestHeader.UserAgent, "Chuletas 6.1");
		}

		/// <summary>
		/// Disposal errors are swallowed so the upload's finally block and Dispose don't throw;
		/// when disposal succeeds the field is cleared, so a second call does nothing.
		/// </summary>
		private void EndWebOperation()
		{
			try
			{
				if (_webClient != null)
				{
					_webClient.Dispose();
					_webClient = null;
				}
			}
			catch
			{
				// No hacer nada
			}
		}
		/// <summary>
		/// Cancels whatever the current client is running. A cancelled search or download still
		/// raises its completed event, with Cancelled set.
		/// </summary>
		public void CancelAsync()
		{
			if (_webClient != null && _webClient.IsBusy)
			{
				_webClient.CancelAsync();
			}
		}
	}
}
