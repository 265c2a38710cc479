using System.Collections.Generic;

namespace SpecDesigner.Infrastructure.Model
{
    /// <summary>
    /// A program: its source text, sections and add points.
    /// </summary>
    public class ProgramInfo
    {
        public string Code { get; set; }

        public List<SectionModel> Sections { get; set; }

        public List<AddPointModel> AddPoints { get; set; }
    }
}
