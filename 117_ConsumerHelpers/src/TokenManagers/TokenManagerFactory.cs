using System;
using System.Linq;
using ConsumerHelpers.TokenManagers;

namespace ConsumerHelpers.TokenManagers
{
    /// <summary>
    /// Supported TokenManagerTypes
    /// </summary>
    public enum TokenManagerType
    {
        /// <summary>
        /// The order of the members sets their numeric values, and the factory switches on them.
        /// </summary>
        InMemoryTokenManager,
        RegistryTokenManager,
        DatabaseTokenManger
    }

    /// <summary>
    /// Provides TokerManager object from selected TokenManagerType
    /// </summary>
    public class TokenManagerFactory
    {
        /// <summary>
        /// Returns new TokenManager of the selected type
        /// </summary>
        /// <param name="type">TokerManagerType</param>
        /// <returns>TokenManager object</returns>
        public static ITokenManager GetTokenManager(TokenManagerType type)
        {
            switch (type)
            {
                case TokenManagerType.InMemoryTokenManager:
                    return new InMemoryTokenManager();

                case TokenManagerType.RegistryTokenManager:
                    // Only the in-memory manager is implemented. The other types fail at creation.
                    throw new NotSupportedException("Registry token manager is not supported.");

                case TokenManagerType.DatabaseTokenManger:
                    throw new NotSupportedException("Database token manager is not supported.");

                default:
                    // Unknown enum values fall back to the in-memory manager and do not throw.
                    return new InMemoryTokenManager();
            }
        }
    }
}
