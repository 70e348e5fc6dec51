/*
 * Builds the editor's right-click menu from scratch on every opening and empties it on close. Its
 * edit commands are enabled according to the editor's Can* properties. A spelling fix list is
 * added when the active element is a flagged misspelled span. Spelling, Synonyms and Translate
 * submenus are added only when text can be formatted. Each submenu shows a loading placeholder and
 * fills itself through a BackgroundOperation the first time it expands. Translate language pairs
 * load their own translation submenus the same way, and all loaders read the selection through
 * GetSelection, which runs on the editor's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Html;
using System.Windows.Forms;
using Chuletas.Properties;
using Chuletas.Translator;
using Chuletas.Web;
using ComponentFactory.Krypton.Toolkit;

#pragma warning disable 219
namespace Chuletas.UI
{
   /// <summary>
   /// Context menu bound to a single editor; its items exist only while it is open.
   /// </summary>
   internal class DocumentEditorContextMenu : ContextMenuStrip
   {
      #region Constructor

      /// <summary>
      /// Opening rebuilds the items and Closed discards them, so no menu state carries over from
      /// one opening to the next.
      /// </summary>
      public DocumentEditorContextMenu(DocumentEditor editor)
      {
         _editor = editor;
         Opening += ShowMenu;
         Closed += MenuClosed;
      }

      /// <summary>
      /// Items are cleared first so the error suggestions added by LoadSpellSuggestionsForError end
      /// up above the edit commands.
      /// </summary>
      private void ShowMenu(object sender, CancelEventArgs cancelEventArgs)
      {
         Items.Clear();
         var element = _editor.ActiveElement;

         //Are we editing a misspelled word? There is no element until the page has loaded.
         if (element != null && string.Compare(element.TagName, "span", true) == 0 && element.GetAttribute("className") == HtmlSpellChecker.SpellErrorClassName)
         {
            // Runs before the edit commands are added, so any suggestions and the
            // add-to-dictionary entry appear at the very top of the menu.
            LoadSpellSuggestionsForError(element);
         }

         //Basic cut and paste stuff
         //Undo and Redo
         Items.AddRange(new ToolStripItem[]
            {
               new ToolStripMenuItem(MultiLang.ml.ml_string(198, "Deshacer"), Resources.edit_undo, (a, b) => _editor.Undo())
               {
                  // Enabled states are read once when the menu opens and are not refreshed while
                  // it stays open.
                  Enabled = _editor.CanUndo,
                  ShortcutKeyDisplayString = "Ctrl+Z",
               },
               new ToolStripMenuItem(MultiLang.ml.ml_string(201, "Rehacer"), Resources.edit_redo, (a, b) => _editor.Redo())
               {
                  Enabled = _editor.CanRedo,
                  ShortcutKeyDisplayString = "Ctrl+R",
               },
               new ToolStripSeparator(),
               new ToolStripMenuItem(MultiLang.ml.ml_string(211, "Cortar"), Resources.edit_cut, (a, b) => _editor.Cut())
               {
                  Enabled = _editor.CanCut,
                  ShortcutKeyDisplayString = "Ctrl+X",
               },
               new ToolStripMenuItem(MultiLang.ml.ml_string(210, "Copiar"), Resources.edit_copy, (a, b) => _editor.Copy())
               {
                  Enabled = _editor.CanCopy,
                  ShortcutKeyDisplayString = "Ctrl+C",
               },
               new ToolStripMenuItem(MultiLang.ml.ml_string(885, "Pegar"), Resources.edit_paste, (a, b) => _editor.Paste())
               {
                  Enabled = _editor.CanPaste,
                  ShortcutKeyDisplayString = "Ctrl+V",
               },
               new ToolStripMenuItem(MultiLang.ml.ml_string(499, "Seleccionar todo"), null, (a, b) => _editor.SelectAll()),
               new ToolStripMenuItem(MultiLang.ml.ml_string(145, "Borrar"), Resources.edit_delete, (a, b) => _editor.DeleteSelection())
               {
                  Enabled = _editor.CanDelete,
                  ShortcutKeyDisplayString = MultiLang.ml.ml_string(498, "Supr"),
               }
            });
          
        
         //Spell Checking
         if (_editor.CanFormatText)
         {
            // Each of these three submenus starts with a placeholder and only does its lookup when
            // first expanded.
            var spell = new ToolStripMenuItem(MultiLang.ml.ml_string(497, "Ortografía"));
            LoadAsyncItems<object>(spell, LoadSpellSuggestions);
            var synonyms = new ToolStripMenuItem(MultiLang.ml.ml_string(231, "Sinónimos"));
            LoadAsyncItems<object>(synonyms, LoadSynonyms);
            var translate = new ToolStripMenuItem(MultiLang.ml.ml_string(442, "Traducir"));
            LoadAsyncItems<object>(translate, LoadTranslationsMenu);
            Items.AddRange(new ToolStripItem[]
                  {
                     new ToolStripSeparator(),
                     spell, 
                     synonyms, 
                     translate, 
                  });
         }

         // The menu opens now that it has items; an empty menu is opened cancelled.
         cancelEventArgs.Cancel = false;
      }

      /// <summary>
      /// Re-checks the span's text with the default spell checker; if none is available, or the
      /// word now passes, nothing is added.
      /// </summary>
      private void LoadSpellSuggestionsForError(HtmlElement activeElement)
      {
         var spell = SpellChecker.LoadDefault(_editor.Document);
         if (spell != null)
         {
            string word = activeElement.InnerText;
            if (!spell.Spell(word))
            {
               var suggestions = spell.Suggest(word);
               foreach (var suggestion in suggestions)
               {
                  Items.Add(new ToolStripMenuItem(suggestion, null, 
                     (sender, e) =>
                        {
                           var item = (ToolStripMenuItem)sender;
                           // Setting OuterText replaces the whole span, including its error
                           // markup, with the chosen plain word.
                           activeElement.OuterText = item.Text;
                        }));
               }

               // Items was cleared at the start of ShowMenu, so this count is the number of
               // suggestions just added, and the separator appears only when there is at least
               // one.
               if (Items.Count > 0)
               {
                  Items.Add(new ToolStripSeparator());
               }
               Items.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(493, "Añadir al diccionario"), null, (a, b) =>
                  {
                     spell.Add(activeElement.InnerText);

                     // Fix the element by forcing it to re-evaluate
                     activeElement.OuterText = activeElement.InnerText;
                  }));
               // Separates this block from the Undo item that follows.
               Items.Add(new ToolStripSeparator());
            }
         }
      }

      /// <summary>
      /// Adds a placeholder child and loads the real children on DropDownOpening. A non-null Tag
      /// marks the item as loaded; Tag is set only on a successful load, so every opening before
      /// that starts a new worker and registers another close handler.
      /// </summary>
      private void LoadAsyncItems<T>(ToolStripMenuItem item, DoOperationEventHandler<T, ToolStripItem[]> doWork, T argument = default(T))
      {
         item.DropDownItems.Add(
            new ToolStripMenuItem(MultiLang.ml.ml_string(496, "Cargando...")));
         item.DropDownOpening += delegate
            {
               if (item.Tag != null)
               {
                  return;   // We've already loaded this.
               }

               // Create a background loader for the action.
               var worker = new BackgroundOperation<T, ToolStripItem[]>();
               // Closing the submenu cancels a load still in progress.
               item.DropDownClosed += (a, b) =>
                  {
                     if (worker.IsBusy)
                        worker.Cancel();
                  };
               worker.DoWork += doWork;
               worker.OperationCompleted += (sender, e) =>
                  {
                     // The item may already have been disposed when the work completes, and the
                     // results are then dropped.
                     if (item.IsDisposed)
                        return;
                     // A failed, cancelled or empty load leaves the placeholder in place and Tag
                     // null, so the next expansion tries again.
                     if(!e.Success || e.Result == null)
                        return;
                     item.DropDownItems.Clear();
                     item.DropDownItems.AddRange(e.Result);
                     item.Tag = true;
                     // Reopens the dropdown so the freshly added items are shown in place of the
                     // placeholder.
                     item.ShowDropDown();
                  };
               worker.Run(argument, true);
            };
      }

      /// <summary>
      /// Work delegate for the Spelling submenu; if cancellation is pending after the checker
      /// loads, it returns with no result, which the completion handler ignores.
      /// </summary>
      private void LoadSpellSuggestions(object sender, DoOperationEventArgs<object, ToolStripItem[]> e)
      {
         var toolStripItems = new List<ToolStripMenuItem>();
         var spell = SpellChecker.LoadDefault(_editor.Document);

         if(e.CancellationPending)
            return;

         if (spell == null)
         {
            //There are no spell checkers available
            toolStripItems.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(495, "No hay corrector ortográfico disponible")));
         }
         else
         {
            // If nothing is selected, this expands the editor's selection to the word under the
            // caret, so a chosen suggestion replaces that word.
            var selectedText = GetSelection();
            
            if (!spell.Spell(selectedText))
            {
               var suggestions = spell.Suggest(selectedText);

               foreach (var suggestion in suggestions)
               {
                  toolStripItems.Add(new ToolStripMenuItem(suggestion, null, ReplaceSelectedText));
               }

               if (toolStripItems.Count == 0)
               {
                  toolStripItems.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(494, "No se pueden encontrar sugerencias de corrección")));
               }

               // These two items go into the top-level menu, not into the returned submenu items,
               // and are added on the editor's thread, which owns the menu.
               _editor.SafeControlInvoke(editor =>
                  {
                     Items.Add(new ToolStripSeparator());
                     // The lambda captures selectedText, so the word added to the dictionary is
                     // the one checked here even if the selection changes later.
                     Items.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(493, "Añadir al diccionario"), null, (item, args) => spell.Add(selectedText)));
                  });
            }
            else
            {
               toolStripItems.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(492, "No se han encontrado errores ortográficos")));
            }
         }

         e.Result = toolStripItems.ToArray();
      }

      /// <summary>
      /// Work delegate for the Synonyms submenu; it follows the same cancellation and empty-result
      /// pattern as LoadSpellSuggestions.
      /// </summary>
      private void LoadSynonyms(object sender, DoOperationEventArgs<object, ToolStripItem[]> e)
      {
         var toolStripItems = new List<ToolStripMenuItem>();
         var synonyms = Synonyms.LoadDefault(_editor.Document);

         if (e.CancellationPending)
            return;

         if (synonyms == null)
         {
            //There is no synonyms dictionary available
            toolStripItems.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(491, "No hay diccionario de sinónimos disponible")));
         }
         else
         {
            var fragment = GetSelection();
            var synonymList = synonyms.FindSynonyms(fragment);
            foreach (var suggestion in synonymList)
            {
               toolStripItems.Add(
                  new ToolStripMenuItem(suggestion, null, ReplaceSelectedText));
            }

            if (toolStripItems.Count == 0)
            {
               toolStripItems.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(490, "No se han encontrado sinónimos")));
            }
         }

         e.Result = toolStripItems.ToArray();
      }

      /// <summary>
      /// The source language is the document's language, or the default-language setting when the
      /// document has none. A null result from WebLanguage.GetByValue shows a single message
      /// instead of pairs.
      /// </summary>
      private void LoadTranslationsMenu(object sender, DoOperationEventArgs<object, ToolStripItem[]> e)
      {
         var list = new List<ToolStripItem>(10);
         var origLang = _editor.Document.Language != null ? _editor.Document.Language.Value : Properties.Settings.Default.DefaultLanguage;
         var origWebLang = WebLanguage.GetByValue(origLang);
         if (origWebLang == null)
         {
            list.Add(new ToolStripMenuItem(MultiLang.ml.ml_string(489, "No se puede detectar el idioma origen")));
         }
         else
         {
            var languages = WebLanguage.Available;
            // Each other language adds a forward pair and a reverse pair, with a case-insensitive
            // skip for the source itself. With three languages and the source second, the first
            // yields two items and a separator, the second is skipped, and the third yields two
            // items and no separator.
            for (int index = 0; index < languages.Length; index++)
            {
               WebLanguage destLang = languages[index];
               if (string.Compare(origLang, destLang.Value, true) != 0)
               {
                  var pairItem = new ToolStripMenuItem(String.Format("{0} - {1}", origWebLang.Name, destLang.Name));
                  // The argument array is ordered [from, to]; the reverse pair below swaps it.
                  LoadAsyncItems(pairItem, LoadTranslation, new[] { origWebLang.Value, destLang.Value });
                  list.Add(pairItem);
                  pairItem = new ToolStripMenuItem(String.Format("{1} - {0}", origWebLang.Name, destLang.Name));
                  LoadAsyncItems(pairItem, LoadTranslation, new[] { destLang.Value, origWebLang.Value });
                  list.Add(pairItem);
                  if (index < languages.Length - 1)
                  {
                     list.Add(new ToolStripSeparator());
                  }
               }
            }
         }
         e.Result = list.ToArray();
      }

      /// <summary>
      /// Translates the selection as HTML from languagePair[0] to languagePair[1] and returns
      /// exactly one item, holding either the translation or the error text.
      /// </summary>
      private void LoadTranslation(object sender, DoOperationEventArgs<string[], ToolStripItem[]> e)
      {
         var languagePair = e.Argument;
         var selectText = GetSelection(true);
         Translation translation;
         // The translator is disposed as soon as the single Translate call returns.
         using (var translator = Chuletas.Translator.Translator.Default)
         {
            translation = translator.Translate(selectText, languagePair[0], languagePair[1], ContentType.Html);
         }
         if (translation.Error)
         {
            e.Result = new[] { new ToolStripMenuItem(string.Format(MultiLang.ml.ml_string(488, "Error: {0}"), translation.ErrorString)) };
            return;
         }
         // The visible label has tags stripped, while Tag keeps the translated HTML for
         // ApplyTranslation.
         var item = new ToolStripMenuItem(HtmlUtilities.RemoveTags(translation.TranslatedText)) { Tag = translation.TranslatedText };
         item.Click += ApplyTranslation;
         e.Result = new[] { item };
      }

      /// <summary>
      /// Writes the stored HTML over the current selection; an exception is shown in a message box
      /// instead of propagating out of the click handler.
      /// </summary>
      private void ApplyTranslation(object sender, EventArgs e)
      {
         try
         {
            _editor.SelectedHTML = ((ToolStripMenuItem)sender).Tag.ToString();
         }
         catch (Exception ex)
         {
            KryptonMessageBox.Show(string.Format(MultiLang.ml.ml_string(500, "Se ha producido un error al establecer el texto traducido:\r\n{0}"), ex.Message), MultiLang.ml.ml_string(483, "Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Shared click handler for spelling and synonym items; the item's own text becomes the new
      /// plain-text selection.
      /// </summary>
      private void ReplaceSelectedText(object sender, EventArgs e)
      {
         _editor.SelectedText = ((ToolStripItem)sender).Text;
      }
        
      /// <summary>
      /// Returns the selection as text or HTML. When the selection is empty, it first expands the
      /// editor's selection to a whole word, which changes what later replacements overwrite.
      /// </summary>
      private string GetSelection(bool returnHtml = false)
      {
         var readSelection = new Get<string>(() =>
            {
               if (string.IsNullOrEmpty(_editor.SelectedText))
               {
                  _editor.ExpandSelection(ExpansionType.Word);

                  // For some reason, a trailing space can get included in the expanded word - this removes it.
                  if (_editor.SelectedText.EndsWith(" "))
                  {
                     _editor.Select(_editor.SelectionStart, _editor.SelectionLength - 1);
                  }
               }
               return returnHtml ? _editor.SelectedHTML : _editor.SelectedText;
            });

         // Loaders may call this from a worker, so the read is marshalled to the editor's thread
         // when required and the returned object is converted back with ToString.
         return _editor.InvokeRequired
                   ? _editor.Invoke(readSelection).ToString()
                   : readSelection.Invoke();
      }

      /// <summary>
      /// Clearing on close makes the next opening rebuild every item, including submenus that have
      /// already been loaded.
      /// </summary>
      private void MenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
      {
         Items.Clear();
      }

      #endregion

      #region Fields

      /// <summary>
      /// The editor whose selection, state and commands every item reads or acts on.
      /// </summary>
      private readonly DocumentEditor _editor;

      #endregion

   }
}
