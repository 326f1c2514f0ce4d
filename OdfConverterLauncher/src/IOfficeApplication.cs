/*
 * Contract for an application that opens a document and can be shown or hidden.
 */
namespace OdfConverterLauncher
{
    interface IOfficeApplication
    {
        void Open(string document);
        /// <summary>
        /// Write-only, so callers can set visibility but cannot read it back.
        /// </summary>
        bool Visible { set; }
    }
}
