namespace SpecDesigner.ViewModels
{
    /// <summary>
    /// A program's code open in the editor.
    /// </summary>
    public class CodeViewModel
    {
        /// <summary>
        /// The editor that shows the document.
        /// </summary>
        public object UI { get; set; }
    }
}
