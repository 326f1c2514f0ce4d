/*
 * Three wrappers of the same shape let the launcher drive Word, Excel or PowerPoint through one
 * interface. Each wrapper creates its program's interop Application object when the wrapper itself
 * is constructed. Open passes a file path to that program's document collection. Visible can only
 * be set, and the launcher sets it after Open.
 */
namespace OdfConverterLauncher
{
    /// <summary>
    /// Drives Word through its automation object.
    /// </summary>
    class WordApplication : IOfficeApplication
    {
        /// <summary>
        /// The field initializer creates the automation object as soon as the wrapper is built,
        /// before Open or Visible is called; the same holds in the other two wrappers.
        /// </summary>
        private readonly Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.Application();

        public void Open(string document)
        {
            application.Documents.Open(document);
        }

        /// <summary>
        /// This property is write-only: the wrappers never read visibility back from the program.
        /// </summary>
        public bool Visible
        {
            set { application.Visible = value; }
        }
    }

    /// <summary>
    /// Drives Excel through its automation object.
    /// </summary>
    class ExcelApplication : IOfficeApplication
    {
        private readonly Microsoft.Office.Interop.Excel.Application application = new Microsoft.Office.Interop.Excel.Application();

        public void Open(string document)
        {
            application.Workbooks.Open(document);
        }

        public bool Visible
        {
            set { application.Visible = value; }
        }
    }

    /// <summary>
    /// Drives PowerPoint through its automation object.
    /// </summary>
    class PowerPointApplication : IOfficeApplication
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application application = new Microsoft.Office.Interop.PowerPoint.Application();

        public void Open(string document)
        {
            application.Presentations.Open(document);
        }

        public bool Visible
        {
            set { application.Visible = value; }
        }
    }
}
