using Welvitec.CmdPipe.BOA2;

namespace TorneTro.Tests.Boa2;

public class WireTypeTests
{
    [Fact]
    public void EveryWireAndJsonTypeReadsBackWhatItWrites()
    {
        var types = RoundTrip.Boa2.GetTypes()
            .Where(t => typeof(IBAWireStructMarshalingClass).IsAssignableFrom(t) || typeof(IBAJsonClass).IsAssignableFrom(t))
            .ToList();
        List<string> failures = new();
        int wire = 0, json = 0;
        foreach (var t in types)
        {
            if (RoundTrip.NewOf(t) is not { } value)
                continue;
            if (value is IBAWireStructMarshalingClass w)
            {
                wire++;
                failures.AddRange(RoundTrip.Guard(t, () => RoundTrip.Wire(w)));
            }
            if (value is IBAJsonClass j)
            {
                json++;
                failures.AddRange(RoundTrip.Guard(t, () => RoundTrip.Json(j)));
            }
        }

        Assert.True(wire > 800 && json > 800, $"only {wire} wire and {json} JSON types found");
        Assert.True(failures.Count == 0, $"{failures.Count} failures:\n" + string.Join("\n", failures));
    }
}
