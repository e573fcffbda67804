// Stand-in for the modelling framework: the translators of the application's plug-ins.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class Translators : List<Translator>
    {
        /// <summary>The first translator that handles the file's extension (a bare ".sat" is an
        /// extension); null when none does.</summary>
        public Translator GetTranslatorForFilename(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName);
            return Find(t => t.HandlesExtension(extension));
        }
    }
}
