// Stand-in for the drafting host's view-file (DWF) publisher: the publisher; publishing needs the drafting host itself.
using System;
using System.Collections;

namespace DWFGenerator
{
    public class DWFCreateCenter
    {
        public static readonly DWFCreateCenter Instance = new DWFCreateCenter();

        public string ProjectFile { get; set; }
        public string WorkingFolder { get; set; }

        public DWFGeneratorResult CreateDWFFile(string fileName, ArrayList layouts)
        {
            throw new NotSupportedException("Publishing " + fileName + " needs the drafting host.");
        }
    }
}
