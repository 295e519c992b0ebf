/*
 * Singleton principal named "default" that BoaTransport starts with for header names and MAC keys.
 */
namespace Welvitec.Boa.Crypto;


internal sealed class DefaultPrincipalToken : PrincipalToken
{
    public static DefaultPrincipalToken Instance { get; } = new();

    private DefaultPrincipalToken()
    {
        Name = "default";
        SecretKey = [0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00];
    }
}
