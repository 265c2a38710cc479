using SpecDesignerCommon;

namespace SpecDesigner.Infrastructure.Model
{
    /// <summary>
    /// An add point (insertion point) of a program's code.
    /// </summary>
    public class AddPointModel
    {
        public string ID { get; set; }

        public YesNo CiteSetting { get; set; }

        public Status Status { get; set; }
    }
}
