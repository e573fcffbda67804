// Stand-in for the modelling framework: the migrations that loaded objects asked for, run once loading ends
// (in the order they were asked for).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Framework
{
    public class Migrations
    {
        private List<KeyValuePair<IStorageObject, Migrator>> mRequired;

        public void Initialize()
        {
            mRequired = new List<KeyValuePair<IStorageObject, Migrator>>();
        }

        public void RequiresMigration(IStorageObject storageObject, Migrator migrator)
        {
            mRequired.Add(new KeyValuePair<IStorageObject, Migrator>(storageObject, migrator));
        }

        public void RunMigrations()
        {
            foreach (KeyValuePair<IStorageObject, Migrator> required in mRequired)
                required.Value.Migrate(required.Key);
        }

        public void DeInitialize()
        {
            mRequired = null;
        }
    }
}
