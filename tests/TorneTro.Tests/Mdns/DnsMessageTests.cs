using System.Net;
using Welvitec.Mdns;

namespace TorneTro.Tests.Mdns;

public class DnsMessageTests
{
    // An mDNS response as a responder sends it: PTR answer; SRV, TXT, NSEC (type 47), A and AAAA
    // additionals with the cache-flush bit; every name after the first compressed by pointer.
    // The instance label holds a dot, spaces and UTF-8 ("Lab 2.North ü").
    private const string Response =
        "0000840000000001000000050A5F6277702D74696E666F045F746370056C6F63616C00000C00010000119400110E4C6162" +
        "20322E4E6F72746820C3BCC00CC02D0021800100000078000E000000050017056D70782D37C01CC02D0010800100001194" +
        "0045156D61633D30302D31612D32622D33632D34642D35650B6D6F64656C3D4D5058203804666C6167073D6F727068616E" +
        "000775726C3D613D620C4D4F44454C3D7365636F6E64C050002F8001000000780008C050000440000008C0500001800100" +
        "00007800047F00001EC050001C8001000000780010FE80000000000000021122FFFE334455";

    [Fact]
    public void ParsesCompressedResponseWithAllRecordKinds()
    {
        var message = DnsMessage.Parse(Convert.FromHexString(Response));

        Assert.True(message.IsResponse);
        var ptr = Assert.IsType<PtrRecord>(Assert.Single(message.Answers));
        Assert.Equal("_bwp-tinfo._tcp.local", ptr.Name);
        Assert.Equal("Lab 2.North ü._bwp-tinfo._tcp.local", ptr.DomainName);
        Assert.Equal(4500u, ptr.Ttl);
        Assert.False(ptr.CacheFlush);

        var extra = message.AdditionalRecords;
        Assert.Equal(5, extra.Count);
        var srv = Assert.IsType<SrvRecord>(extra[0]);
        Assert.Equal(("Lab 2.North ü._bwp-tinfo._tcp.local", "mpx-7.local", (ushort)23, (ushort)5), (srv.Name, srv.Target, srv.Port, srv.Weight));
        Assert.True(srv.CacheFlush);
        Assert.Equal(DnsClass.IN, srv.Class);

        // TXT: bare key -> "", "=orphan" and the empty string dropped, '=' inside a value kept,
        // a repeated key (other case) keeps its first value.
        var txt = Assert.IsType<TxtRecord>(extra[1]);
        Assert.Equal(
            new Dictionary<string, string> { ["mac"] = "00-1a-2b-3c-4d-5e", ["model"] = "MPX 8", ["flag"] = "", ["url"] = "a=b" },
            txt.Entries.OrderBy(e => e.Key).ToDictionary());
        Assert.Equal("MPX 8", txt.Entries["MODEL"]);

        var unknown = Assert.IsType<UnknownRecord>(extra[2]);
        Assert.Equal((DnsType)47, unknown.Type);
        Assert.Equal("mpx-7.local", unknown.Name);
        Assert.Equal("C050000440000008", Convert.ToHexString(unknown.Data));

        Assert.Equal(IPAddress.Parse("127.0.0.30"), Assert.IsType<ARecord>(extra[3]).Address);
        Assert.Equal(IPAddress.Parse("fe80::211:22ff:fe33:4455"), Assert.IsType<AaaaRecord>(extra[4]).Address);
    }

    [Theory]
    [InlineData("", new string[0])]                          // zero-length RDATA: no attributes
    public void ParsesTxtEdgeCases(string rdataHex, string[] expected)
    {
        var rdata = Convert.FromHexString(rdataHex);
        var bytes = Convert.FromHexString("000084000000000100000000" + "0178" + "00" + "00100001" + "00000078")
            .Concat(new[] { (byte)(rdata.Length >> 8), (byte)rdata.Length }).Concat(rdata).ToArray();

        var txt = Assert.IsType<TxtRecord>(Assert.Single(DnsMessage.Parse(bytes).Answers));

        Assert.Equal(expected, txt.Entries.Select(e => $"{e.Key}={e.Value}").OrderBy(e => e));
    }

    [Theory]
    [InlineData("0000840000010000000000")]                                   // header cut short
    [InlineData("000084000001000000000000C00C00010001")]                     // name pointer to itself
    [InlineData("00008400000000010000000001780000010001000000780003010203")] // A record of 3 bytes
    [InlineData("0000840000000001000000000178000001000100000078000A01020304")] // RDATA past the end
    [InlineData("000084000000000100000000017800001000010000007800020561")]   // TXT string past its RDATA
    [InlineData("000084000001000000000000037878")]                           // label past the end
    public void RejectsMalformedMessages(string hex)
    {
        Assert.False(DnsMessage.TryParse(Convert.FromHexString(hex), out _));
        Assert.Throws<FormatException>(() => DnsMessage.Parse(Convert.FromHexString(hex)));
    }

    [Fact]
    public void EncodesOneQuestionQuery()
    {
        var bytes = DnsMessage.EncodeQuery("_bwp-tinfo._tcp.local.", DnsType.PTR, id: 0x1234);

        Assert.Equal("123400000001000000000000" + "0A5F6277702D74696E666F045F746370056C6F63616C00" + "000C0001", Convert.ToHexString(bytes));
    }
}
