/*
 * Defines three named choices, numbered 0, 1 and 2 in declaration order.
 */
namespace ConsumerHelpers.TokenManagers {
	public enum TokenManagerType {
		InMemoryTokenManager,
		RegistryTokenManager,
		DatabaseTokenManger,
	}
}
