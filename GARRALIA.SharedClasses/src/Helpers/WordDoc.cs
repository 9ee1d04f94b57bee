/*
 * Drives Word through COM interop to merge, open, print, protect and edit documents. The static
 * methods each start their own Word application, finish one whole job, and then either quit Word
 * or leave it visible. An instance instead starts one Word application in its constructor and
 * keeps one current document in a field. CreateNew must run before any instance method that
 * touches that document, and the document stays current until CloseDocument or QuitDoc. Word's
 * interop calls take their arguments by ref as objects, so values are held in object variables and
 * fields before each call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;

namespace GARRALIA.SharedClasses.Helpers
{
    public partial class WordDoc
    {
        #region Merge Methods.

        /// <summary>
        /// These are shared by every instance and by the static methods, because Word's ref
        /// parameters need object variables. Missing.Value tells Word to use its own default for
        /// that argument.
        /// </summary>
        static object oMissing = Missing.Value;
        static object oTrue = true;
        static object oFalse = false;

        /// <summary>
        /// The parameterless SetLanguage uses this language.
        /// </summary>
        static WdLanguageID DEFAULT_LANGUAGE = WdLanguageID.wdEnglishUS;

        /// <summary>
        /// Uses defaultWordDocumentTemplate as the base of the merged document.
        /// </summary>
        public static void Merge(string[] filesToMerge, string outputFilename, bool insertPageBreaks, bool _openDoc)
        {
            Merge(filesToMerge, outputFilename, insertPageBreaks, _openDoc, defaultWordDocumentTemplate);
        }

        /// <summary>
        /// Builds one document from the template and inserts each file at the selection in array
        /// order. It then applies read-only protection, saves to outputFilename, refreshes the
        /// header fields and saves again. When _openDoc is false Word is closed afterwards; when it
        /// is true Word is made visible and left running. Any error is rethrown after the finally
        /// block has run.
        /// </summary>
        public static void Merge(string[] filesToMerge, string outputFilename, bool insertPageBreaks, bool _openDoc, string documentTemplate)
        {
            // Obtain the document template.
            Object objTemplate = documentTemplate;

            // Create optional parameters.
            Object objOptional = Type.Missing;

            // Create page break parameters.
            Object objPageBreak = WdBreakType.wdPageBreak;

            // Create file path parameter.
            Object objFilePath = outputFilename;

            // Create password parameter.
            Object objPassword = "CHANGE_ME_DOCUMENT_PASSWORD";

            // Create boolean parameters.
            Object objTrue = true;
            Object objFalse = false;

            // Define application level integers.
            Int32 n = 0;


            // Each call creates its own Word application by COM activation of the fixed class id;
            // it is separate from any instance's application.
            var WordApp = (Microsoft.Office.Interop.Word.Application)
                Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(
                        new Guid("000209FF-0000-0000-C000-000000000046")));

            try
            {
                Microsoft.Office.Interop.Word._Document oDoc;
                Microsoft.Office.Interop.Word.Selection oSel;

                // Create a new document based upon the document template.
                oDoc = WordApp.Documents.Add(ref objTemplate, ref objOptional, ref objOptional, ref objOptional);
                // Every insertion goes through the application's selection, which sits in the
                // newly added document.
                oSel = WordApp.Selection;

                // Insert source files into the output document.
                foreach (string strFile in filesToMerge)
                {
                    // n counts the files inserted so far. With three files n becomes 1, 2 and 3,
                    // and breaks follow only the first two, so no page break follows the last
                    // file.
                    n++;
                    // Insert file.
                    oSel.InsertFile(strFile,
                        ref objOptional, ref objOptional, ref objOptional, ref objOptional);

                    // Insert page break, unless at end of the document.
                    if ((insertPageBreaks) && (n < filesToMerge.Length))
                    {
                        // Insert page break.
                        oSel.InsertBreak(ref objPageBreak);
                    }
                }

                // Protect output document.
                oDoc.Protect(Microsoft.Office.Interop.Word.WdProtectionType.wdAllowOnlyReading,
                    ref objFalse, ref objPassword, ref objFalse, ref objFalse);

                // Save output document.
                oDoc.SaveAs(ref objFilePath,
                    ref objOptional, ref objOptional, ref objOptional,
                    ref objOptional, ref objOptional, ref objOptional,
                    ref objOptional, ref objOptional, ref objOptional,
                    ref objOptional, ref objOptional, ref objOptional,
                    ref objOptional, ref objOptional, ref objOptional);

                // Moves into the current page header, selects its whole story and updates its
                // fields, then returns to the main document and puts the cursor at its start. The
                // Save below writes the refreshed fields to the file already named by SaveAs.
                oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                oDoc.ActiveWindow.Selection.WholeStory();
                oDoc.ActiveWindow.Selection.Fields.Update();
                oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
                oDoc.ActiveWindow.Selection.WholeStory();
                oDoc.ActiveWindow.Selection.HomeKey(ref objOptional, ref objOptional);

                oDoc.Save();

                if (!_openDoc)
                {
                    // Closes the document with SaveChanges true, then quits this Word application.
                    CloseDoc(oDoc, objTrue, objOptional);
                    WordApp.Quit(ref objOptional, ref objOptional, ref objOptional);
                }
                else
                {
                    // Word stays running and visible with the merged document open.
                    WordApp.Visible = true;
                }

                oDoc = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs on success and on failure. It quits Word without saving when Word is
                // not meant to stay open, or makes it visible otherwise. Errors from these calls
                // are swallowed, so they cannot replace an exception already on its way to the
                // caller.
                try
                {
                    if (!_openDoc)
                    {
                        WordApp.Quit(ref objFalse, ref objOptional, ref objOptional);
                    }
                    else
                    {
                        WordApp.Visible = true;
                    }
                }
                catch (Exception)
                { }
            }
        }
        #endregion

        /// <summary>
        /// The Word application owned by an instance; the constructor starts it, every instance
        /// method uses it, and QuitDoc ends it.
        /// </summary>
        private Microsoft.Office.Interop.Word._Application WordApp;

        /// <summary>
        /// The template name that the shorter Merge overload passes to Word.
        /// </summary>
        private const string defaultWordDocumentTemplate = "Normal.dot";

        /// <summary>
        /// Starts a Word application for this instance. No document exists until CreateNew is
        /// called.
        /// </summary>
        public WordDoc()
        {
            WordApp = (Microsoft.Office.Interop.Word.Application)
                Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(
                        new Guid("000209FF-0000-0000-C000-000000000046")));
        }

        /// <summary>
        /// The current document used by the instance methods; it stays null until CreateNew runs.
        /// </summary>
        private Microsoft.Office.Interop.Word._Document oDoc;

        /// <summary>
        /// These are stored as objects so they can be passed by ref to Word. CreateNew clears
        /// oDocPath and SaveAs sets it.
        /// </summary>
        private object oDocPath;
        private object oTemplatePath;

        /// <summary>
        /// The SaveChanges argument that QuitDoc gives Word, so quitting saves the open documents.
        /// </summary>
        private object oSave = true;

        public void SetWordVisible(bool isWordVisible)
        {
            WordApp.Visible = isWordVisible;
        }

        public void CreateNew()
        {
            CreateNew(string.Empty);
        }

        /// <summary>
        /// Adds a new document based on _templatePath and makes it current. Calling it again
        /// replaces the reference without closing the previous document.
        /// </summary>
        public void CreateNew(string _templatePath)
        {
            oDocPath = null;
            oTemplatePath = _templatePath;
            oDoc = WordApp.Documents.Add(
                ref oTemplatePath,
                ref oMissing,
                ref oMissing,
                ref oMissing
            );
        }

        /// <summary>
        /// Opens the file read-only in a visible Word without printing.
        /// </summary>
        public static bool Open(object _filePath)
        {
            return Open(_filePath, false, "");
        }

        /// <summary>
        /// Starts a separate visible Word, opens the file read-only and, when _doPrint is set,
        /// prints it on _printerName. Word is left running with the document open; the finally
        /// block only drops this method's references. Because any failure is rethrown, the method
        /// returns true whenever it returns at all.
        /// </summary>
        public static bool Open(object _filePath, bool _doPrint, string _printerName)
        {
            bool isDocOpen = false;
            var WordApp = (Microsoft.Office.Interop.Word.Application)
                Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(
                        new Guid("000209FF-0000-0000-C000-000000000046")));
            WordApp.Visible = true;

            // Create boolean parameters and objects.
            object objReadOnly = true;
            object objMissing = Type.Missing;

            Microsoft.Office.Interop.Word._Document oDoc;

            try
            {
                // The third argument is ReadOnly, set to true; all the others take Word's
                // defaults.
                oDoc = WordApp.Documents.Open(
                        ref _filePath,
                        ref objMissing,
                        ref objReadOnly,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing
                    );

                //--------------------- Print Document after opening.
                if (_doPrint)
                {
                    // The application-wide printer is switched only for this job and set back
                    // afterwards, so later printing in that Word uses the original printer.
                    string initialPrinter = WordApp.ActivePrinter;
                    WordApp.ActivePrinter = _printerName;
                    oDoc.PrintOut(
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing,
                        ref objMissing
                    );
                    WordApp.ActivePrinter = initialPrinter;
                }

                isDocOpen = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDoc = null;
                WordApp = null;
            }

            return isDocOpen;
        }

        /// <summary>
        /// Closes the document with the given SaveChanges value. An error is written to the console
        /// instead of thrown, so Merge goes on to quit Word.
        /// </summary>
        private static void CloseDoc(Microsoft.Office.Interop.Word._Document oDoc,
            object oTrue, object oMissing)
        {
            try
            {
                oDoc.Close(ref oTrue, ref oMissing, ref oMissing);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception : " + ex.Message);
            }
        }

        /// <summary>
        /// Requires CreateNew first. Saves to _docPath, refreshes the fields in the current page
        /// header, moves the body cursor to the start, then saves again so the updated fields reach
        /// the same file.
        /// </summary>
        public void SaveAs(string _docPath)
        {
            oDocPath = _docPath;

            oDoc.SaveAs(ref oDocPath,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing,
                ref oMissing);

            oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
            oDoc.ActiveWindow.Selection.WholeStory();
            oDoc.ActiveWindow.Selection.Fields.Update();
            oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
            oDoc.ActiveWindow.Selection.WholeStory();
            oDoc.ActiveWindow.Selection.HomeKey(ref oMissing, ref oMissing);

            oDoc.Save();
        }

        //--------------------------- It Closes Word App. completely.
        public void QuitDoc()
        {
            // Ends this instance's whole Word application, saving open documents because oSave is
            // true. WordApp still refers to the ended application afterwards.
            WordApp.Quit(ref oSave,ref oMissing, ref oMissing);
        }

        public void CloseDocument()
        {
            // Closes the current document and saves changes, since oTrue is the SaveChanges
            // argument. Word keeps running.
            oDoc.Close(ref oTrue, ref oMissing, ref oMissing);
        }
        
        /// <summary>
        /// Prints a file by adding a new hidden document based on it, so the file itself is never
        /// opened for editing. Header and body fields are refreshed first, then the document is
        /// closed unsaved and Word is quit. Because errors are rethrown, the method returns true
        /// whenever it returns.
        /// </summary>
        public static bool Print(object _filePath, string _printerName)
        {
            bool isDocPrinted = false;
            var WordApp = (Microsoft.Office.Interop.Word.Application)
                Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(
                        new Guid("000209FF-0000-0000-C000-000000000046")));
            WordApp.Visible = true;

            // Create boolean parameters and objects.
            object objTrue = true;
            object objFalse = false;
            object objMissing = Type.Missing;

            Microsoft.Office.Interop.Word._Document oDoc;

            try
            {
                // Hides the window again so the print runs out of sight.
                WordApp.Visible = false;

                oDoc = WordApp.Documents.Add(ref _filePath, ref objMissing, ref objMissing, ref objMissing);
                oDoc.ActiveWindow.Selection.WholeStory();
                oDoc.ActiveWindow.Selection.HomeKey(ref objMissing, ref objMissing);
                // Turns off Word's automatic language detection in this application.
                WordApp.CheckLanguage = false;
                oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
                oDoc.ActiveWindow.Selection.WholeStory();
                oDoc.ActiveWindow.Selection.Fields.Update();
                oDoc.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
                oDoc.ActiveWindow.Selection.WholeStory();
                oDoc.ActiveWindow.Selection.HomeKey(ref objMissing, ref objMissing);

                string initialPrinter = WordApp.ActivePrinter;
                WordApp.ActivePrinter = _printerName;

                // All eighteen PrintOut arguments are left at Word's defaults.
                oDoc.PrintOut(ref objMissing, ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing, ref objMissing, ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                    ref objMissing);

                // Closes with SaveChanges false, so the added document is discarded and the source
                // file stays unchanged.
                oDoc.Close(ref objFalse, ref objMissing, ref objMissing);
                
                WordApp.ActivePrinter = initialPrinter;
                WordApp.Quit(ref objMissing, ref objMissing, ref objMissing);

                isDocPrinted = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    // A quit without saving runs whether or not the try block finished; any error
                    // it raises is ignored.
                    WordApp.Quit(ref objFalse, ref objMissing, ref objMissing);
                }
                catch (Exception)
                { }
                oDoc = null;
                WordApp = null;
            }

            return isDocPrinted;
        }

        /// <summary>
        /// Prints the current document on _printer, then restores the application's previous active
        /// printer.
        /// </summary>
        public void Print(string _printer)
        {
            string initialPrinter = WordApp.ActivePrinter;
            WordApp.ActivePrinter = _printer;
            oDoc.PrintOut(ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            WordApp.ActivePrinter = initialPrinter;
        }

        public void SetBookmarkText(object _bookmarkName, string _text)
        {
            SetBookmarkText(_bookmarkName, _text, string.Empty);
        }

        /// <summary>
        /// Replaces the text at the bookmark; an empty _text writes _defaultText. Writing the text
        /// removes the bookmark in Word, so it is added again around the new text.
        /// </summary>
        public void SetBookmarkText(object _bookmarkName, string _text, string _defaultText)
        {
            // Item throws if the document has no bookmark named _bookmarkName. For example, a null
            // _text with _defaultText "N/A" writes "N/A", and the re-added bookmark then spans
            // exactly those three characters.
            Range range = oDoc.Bookmarks.Item(ref _bookmarkName).Range;
            range.Text = string.IsNullOrEmpty(_text) ? _defaultText : _text;
            object oRange = range;
            oDoc.Bookmarks.Add(_bookmarkName.ToString(), ref oRange);
        }

        public void RemoveBookmarks()
        {
            // The bookmarks are copied into a list first, so the deletes do not change the
            // collection being enumerated. Only the bookmarks are removed; the text they marked
            // stays in the document.
            foreach (Bookmark bookmark in oDoc.ActiveWindow.Document.Bookmarks.Cast<Bookmark>().ToList())
            {
                bookmark.Delete();
            }
        }

        public void SetLanguage()
        {
            SetLanguage(DEFAULT_LANGUAGE);
        }

        public void SetLanguage(WdLanguageID _languageID)
        {
            // Selects the whole body, tags it with _languageID and collapses the selection to the
            // start. Switching off CheckLanguage stops Word from detecting languages
            // automatically.
            oDoc.ActiveWindow.Selection.WholeStory();
            oDoc.ActiveWindow.Selection.LanguageID = _languageID;
            oDoc.ActiveWindow.Selection.HomeKey(ref oMissing, ref oMissing);
            WordApp.CheckLanguage = false;
        }

        public void ProtectDocument(object oProtectionPsw)
        {
            // Applies read-only protection with the given password. The three false arguments are
            // NoReset, UseIRM and EnforceStyleLock.
            oDoc.Protect(
                WdProtectionType.wdAllowOnlyReading,
                ref oFalse,
                ref oProtectionPsw,
                ref oFalse,
                ref oFalse
            );
        }

        /// <summary>
        /// Works through the application's selection. It moves the selection to the start of the
        /// story and clears find and replacement formatting, so settings left by an earlier search
        /// do not narrow this one. Every match is replaced, and Word errors reach the caller.
        /// </summary>
        public void FindAndReplace(object textToReplace, object replaceTextWith)
        {
            // Perform a "find and replace" operation.
            object findWDUnit = WdUnits.wdStory;
            object findWDMovementType = WdMovementType.wdMove;
            object replaceFormat = WdReplace.wdReplaceAll;
            object replace = true;
            WordApp.Selection.HomeKey(ref findWDUnit, ref findWDMovementType);
            WordApp.Selection.Find.ClearFormatting();
            WordApp.Selection.Find.Replacement.ClearFormatting();
            // FindText is the first argument and ReplaceWith the tenth. The eleventh is Replace,
            // set to wdReplaceAll.
            WordApp.Selection.Find.Execute(ref textToReplace, ref oMissing, ref oMissing,
                ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                ref oMissing, ref replaceTextWith, ref replaceFormat, ref oMissing,
                ref oMissing, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// Does the same replacement through the application of a passed document, so it needs no
        /// instance. Any error from Execute is swallowed and the method simply returns.
        /// </summary>
        public static void FindAndReplace(Microsoft.Office.Interop.Word._Document oDoc, object textToReplace, object replaceTextWith)
        {
            // Perform a "find and replace" operation.
            object findWDUnit = WdUnits.wdStory;
            object findWDMovementType = WdMovementType.wdMove;
            object replaceFormat = WdReplace.wdReplaceAll;
            object replace = true;

            // A local copy of the missing value, passed by ref for the unused arguments.
            object oMissing = System.Reflection.Missing.Value;

            oDoc.Application.Selection.HomeKey(ref findWDUnit, ref findWDMovementType);
            oDoc.Application.Selection.Find.ClearFormatting();
            oDoc.Application.Selection.Find.Replacement.ClearFormatting();
            // http://support.microsoft.com/kb/306521
            // Exception has been thrown by the target of an invocation. (Exception from HRESULT: 0x80131604)
            try
            {
                oDoc.Application.Selection.Find.Execute(ref textToReplace, ref oMissing, ref oMissing,
                    ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                    ref oMissing, ref replaceTextWith, ref replaceFormat, ref oMissing,
                    ref oMissing, ref oMissing, ref oMissing);
            }
            catch (Exception)
            { }
        }

    }
}
