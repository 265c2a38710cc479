/*
 * Reads the shipped sample program the way the list windows do. It checks the sections and add
 * points in file order along with their fields. It also checks that the code text starts with the
 * main block and contains every ID.
 */
using System.Linq;
using SpecDesigner.Infrastructure;
using SpecDesigner.Infrastructure.Model;
using SpecDesignerCommon;
using Xunit;

namespace SpecDesigner.Tests
{
    /// <summary>
    /// The shipped sample program read as the list windows read it.
    /// </summary>
    public class ResourceControllerTest
    {
        [Fact]
        public void GetProgramInfoReadsTheShippedSample()
        {
            ProgramInfo info = ResourceController.GetInstance().GetProgramInfo(new PackageKey { Program = "sample" });

            // Joining ID, source and status into one string lets a single comparison check both
            // order and every field.
            Assert.Equal(
                new[] { "SEC_MAIN m u", "SEC_CUST c u", "SEC_STD s u", "SEC_DROP m d" },
                info.Sections.Select(s => s.ID + " " + s.SRC + " " + s.Status));
            Assert.Equal(
                new[] { "AP_OPEN No NORMAL", "AP_CHECK Yes NORMAL", "AP_SAVE No NORMAL", "AP_OLD No DELETE", "AP_TEMP No AddDelete" },
                info.AddPoints.Select(a => a.ID + " " + a.CiteSetting + " " + a.Status));
            Assert.StartsWith("MAIN\n  # SEC_MAIN begin\n", info.Code);
            // A section or add point whose ID never appears in the code text fails here.
            Assert.All(info.Sections.Select(s => s.ID).Concat(info.AddPoints.Select(a => a.ID)), id => Assert.Contains(id, info.Code));
        }
    }
}
