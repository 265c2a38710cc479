/*
 * Loads a program's description by deserializing the XML file named after the key's program from a
 * Programs folder under the application's base directory. Callers share one static instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SpecDesigner.Infrastructure.Model;

namespace SpecDesigner.Infrastructure
{
    /// <summary>
    /// Reads the programs' files, Programs/&lt;name&gt;.xml beside the application.
    /// </summary>
    public class ResourceController
    {
        private static ResourceController _instance = new ResourceController();

        public static ResourceController GetInstance()
        {
            return _instance;
        }

        public ProgramInfo GetProgramInfo(PackageKey key)
        {
            // A key whose program is "sample" resolves to Programs/sample.xml; File.OpenRead
            // throws if that file is missing.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Programs", key.Program + ".xml");
            using (FileStream stream = File.OpenRead(path))
            {
                return (ProgramInfo)new XmlSerializer(typeof(ProgramInfo)).Deserialize(stream);
            }
        }
    }
}
