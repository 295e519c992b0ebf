/*
 * Base for named principals holding a secret key, both empty by default.
 */
namespace Welvitec.Boa.Crypto;

internal abstract class PrincipalToken
{
    public const int MaxPrincipalNameLength = 32;

    public string Name { get; protected init; } = string.Empty;
    public byte[] SecretKey { get; protected init; } = [];
}
