// A stand-in for Microsoft Word, which can't run here: the application, its windows and the enums
// that Hamqusharot's WordFile uses. It opens .docx documents into memory (Document.cs).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        void Quit(ref object pSaveChanges, ref object pOption2, ref object pOption3);
    }

    public class Application : _Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        /// <summary>
        /// Setting this shows nothing in this stub; in Word it shows or hides the application
        /// window.
        /// </summary>
        public bool Visible { get; set; }
        public Documents Documents { get; private set; }
        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// This stub saves only the active document, without prompting, unless told not to, and
        /// then keeps running; Word closes all its documents and exits.
        /// </summary>
        public void Quit(ref object pSaveChanges, ref object pOption2, ref object pOption3)
        {
            if (ActiveDocument != null && !Equals(pSaveChanges, WdSaveOptions.wdDoNotSaveChanges))
                ActiveDocument.Save();
            ActiveDocument = null;
        }
    }

    public class Documents
    {
        private readonly Application _application;

        internal Documents(Application pApplication)
        {
            _application = pApplication;
        }

        /// <summary>
        /// Only the file name is used here; read-only, visibility and the other options are
        /// ignored, unlike in Word.
        /// </summary>
        public Document Open(ref object pFileName, ref object pOption2, ref object pOption3, ref object pOption4,
            ref object pOption5, ref object pOption6, ref object pOption7, ref object pOption8, ref object pOption9,
            ref object pOption10, ref object pOption11, ref object pVisible, ref object pOption13, ref object pOption14,
            ref object pOption15, ref object pOption16)
        {
            _application.ActiveDocument = new Document((string)pFileName, _application);
            return _application.ActiveDocument;
        }

        public Document Add()
        {
            _application.ActiveDocument = new Document(_application);
            return _application.ActiveDocument;
        }
    }

    public class Window
    {
        internal Window(Document pDocument)
        {
            Selection = new Selection(pDocument);
            Panes = new List<Pane> { new Pane(Selection) };
        }

        public Selection Selection { get; private set; }
        public List<Pane> Panes { get; private set; }
        public bool Active { get; internal set; }

        public void SetFocus()
        {
        }

        public void ScrollIntoView(Range pRange, ref object pStart)
        {
        }
    }

    public class Pane
    {
        internal Pane(Selection pSelection)
        {
            Selection = pSelection;
        }

        public Selection Selection { get; private set; }
    }

    public class Footnote
    {
        public Range Range { get; private set; }
    }

    public enum WdUnits { wdCharacter, wdWord }

    public enum WdColorIndex { wdAuto, wdYellow, wdGreen }

    public enum WdColor { wdColorAutomatic, wdColorLavender }

    public enum WdSaveOptions { wdDoNotSaveChanges }

    public enum WdSaveFormat { wdFormatDocument, wdFormatDocumentDefault }

    public enum WdRecoveryType { wdFormatOriginalFormatting }

    public enum WdReplace { wdReplaceAll }
}
