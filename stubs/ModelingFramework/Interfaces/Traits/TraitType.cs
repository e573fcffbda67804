// Stand-in for the modelling framework: a trait kind named by an identifier and a display name.
namespace Autodesk.Catalyst.Components.Interfaces.Traits
{
    public abstract class TraitType : ITraitType
    {
        private readonly string mIdentifier;
        private readonly string mName;

        protected TraitType(string identifier, string name)
        {
            mIdentifier = identifier;
            mName = name;
        }

        public string Identifier
        {
            get { return mIdentifier; }
        }

        public string Name
        {
            get { return mName; }
        }
    }
}
