namespace SpecDesigner.ViewModels
{
    /// <summary>
    /// The editor's workspace and the document active in it.
    /// </summary>
    public class EditorWorkspace
    {
        private static EditorWorkspace _this = new EditorWorkspace();

        public static EditorWorkspace This
        {
            get { return _this; }
        }

        public object ActiveDocument { get; set; }
    }
}
