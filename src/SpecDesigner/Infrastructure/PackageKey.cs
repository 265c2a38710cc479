namespace SpecDesigner.Infrastructure
{
    /// <summary>
    /// The key of an open program.
    /// </summary>
    public class PackageKey
    {
        /// <summary>
        /// The program's name; its file is Programs/&lt;Program&gt;.xml.
        /// </summary>
        public string Program { get; set; }
    }
}
