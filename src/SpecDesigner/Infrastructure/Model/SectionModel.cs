namespace SpecDesigner.Infrastructure.Model
{
    /// <summary>
    /// A section of a program's code.
    /// </summary>
    public class SectionModel
    {
        public string ID { get; set; }

        /// <summary>
        /// Where the section comes from, e.g. "m" or "c".
        /// </summary>
        public string SRC { get; set; }

        /// <summary>
        /// "d" when the section is deleted.
        /// </summary>
        public string Status { get; set; }
    }
}
