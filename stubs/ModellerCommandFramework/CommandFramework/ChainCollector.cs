// Stand-in for the modeller's command layer: the chains a chain selection collected.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.CommandFramework
{
    public class ChainCollector
    {
        private readonly List<PathedObjectChain> mChains = new List<PathedObjectChain>();

        public void Add(PathedObjectChain chain)
        {
            mChains.Add(chain);
        }

        public int ChainCount()
        {
            return mChains.Count;
        }

        public List<PathedObjectChain> AllChains()
        {
            return mChains;
        }
    }
}
