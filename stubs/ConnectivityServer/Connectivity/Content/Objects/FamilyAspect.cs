// Stand-in for the data server's family aspect with its data.
using System;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class FamilyAspect
    {
        public FamilyAspect(Guid familyId, string aspectName, string index, string format, byte[] data)
        {
            AspectName = aspectName;
            Index = index;
            Format = format;
            Data = data;
        }

        public string AspectName;
        public string Index;
        public string Format;
        public byte[] Data;
    }
}
