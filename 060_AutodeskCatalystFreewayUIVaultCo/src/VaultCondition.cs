using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    /// <summary>
    /// A search operator of the vault's property search (a search condition's SrchOper) with the
    /// text a list shows for it.
    /// </summary>
    public class VaultCondition
    {
        private static readonly Dictionary<long, VaultCondition> sConditions = new Dictionary<long, VaultCondition>
        {
            { 1, new VaultCondition(1, "contains") },
            { 2, new VaultCondition(2, "does not contain") },
            { 3, new VaultCondition(3, "is") },
            { 4, new VaultCondition(4, "is empty") },
            { 5, new VaultCondition(5, "is not empty") },
        };

        private VaultCondition(long oper, string displayName)
        {
            Operator = oper;
            DisplayName = displayName;
        }

        public long Operator { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>The condition of the operator; an unknown operator shows its number.</summary>
        public static VaultCondition GetVaultCondition(long oper)
        {
            VaultCondition condition;
            return sConditions.TryGetValue(oper, out condition) ? condition : new VaultCondition(oper, oper.ToString());
        }
    }
}
