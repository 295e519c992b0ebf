/*
 * Finds every type in the RoundTrip.Boa2 assembly that supports wire packing or JSON, and checks
 * that each one reads back what it writes. Further tests check particular behaviours on
 * hand-picked types: JSON with non-default values, JSON with missing keys, and reading the same
 * bytes or text twice into one instance. RoundTrip builds the instances (NewOf, Filled) and runs
 * the round trips (Wire, Json). Each round trip yields failure messages, so an empty result means
 * it held.
 */
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

namespace TorneTro.Tests.Boa2;

public class WireTypeTests
{
    [Fact]
    public void EveryWireAndJsonTypeReadsBackWhatItWrites()
    {
        // A type counts if it implements either interface. A type with only JSON support is still
        // tested, but only in the JSON total.
        var types = RoundTrip.Boa2.GetTypes()
            .Where(t => typeof(IBAWireStructMarshalingClass).IsAssignableFrom(t) || typeof(IBAJsonClass).IsAssignableFrom(t))
            .ToList();
        List<string> failures = new();
        int wire = 0, json = 0;
        foreach (var t in types)
        {
            // Types for which NewOf gives null are skipped and counted in neither total.
            if (RoundTrip.NewOf(t) is not { } value)
                continue;
            if (value is IBAWireStructMarshalingClass w)
            {
                wire++;
                // The type is passed along with the closure so each failure can be tied to its
                // type. A type that implements both interfaces is tried both ways.
                failures.AddRange(RoundTrip.Guard(t, () => RoundTrip.Wire(w)));
            }
            if (value is IBAJsonClass j)
            {
                json++;
                failures.AddRange(RoundTrip.Guard(t, () => RoundTrip.Json(j)));
            }
        }

        // Without these floors, a filter that matched almost no types would still pass with zero
        // failures.
        Assert.True(wire > 800 && json > 800, $"only {wire} wire and {json} JSON types found");
        // All failures are collected before asserting, so a single run lists every broken type
        // rather than stopping at the first.
        Assert.True(failures.Count == 0, $"{failures.Count} failures:\n" + string.Join("\n", failures));
    }

    [Theory]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AudioSerializer.SerializerCaps))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AvbDefs.AvbMcnParameters))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AvbDefs.AvbPtpPortStatus))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AvbSwitchCardInterface.PersistentData))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.DanteTypes.Revisions))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPDialPlan))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.MSRPTalkerInfo))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.PTPInfo))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.AvbPtpPriorities))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AudioSerializer.AudioRouteEntry))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.DspNvsManager.FirmwareRevision))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AvbAudioDelay.ChannelDelay))]
    public void JsonReadsBackEveryFieldWithNonDefaultValues(Type type)
    {
        // Filled sets non-default values. A field that ToJson drops or FromJson ignores stays at
        // its default in the copy, and ValueEquals then fails. Going through ToJsonString and
        // Parse also exercises the text form, not just the node tree.
        var value = (IBAWireStructMarshalingClass)RoundTrip.Filled(type);
        var copy = (IBAWireStructMarshalingClass)Activator.CreateInstance(type)!;
        ((IBAJsonClass)copy).FromJson(JsonNode.Parse(((IBAJsonClass)value).ToJson().ToJsonString())!);

        // The copy's JSON is the failure message, so the field that came back wrong is visible.
        Assert.True(value.ValueEquals(copy), ((IBAJsonClass)copy).ToJson().ToJsonString());
    }

    [Fact]
    public void JsonWithMissingKeysLeavesThoseFieldsUnchangedAndStillPacks()
    {
        // Every field is set first so the ones the JSON leaves out can be checked afterwards.
        var source = new Welvitec.CmdPipe.BOA2.Logic.LogicSource
        {
            LogicInputIndex = 1, DeviceId = 2, ClassCode = 3, InstanceNum = 4, LogicOutputIndex = 5, Hostname = "host",
        };
        // Only deviceId is present, so FromJson must change that one field and leave the other
        // five as they were.
        source.FromJson(JsonNode.Parse("{\"deviceId\": 7}")!);

        Assert.Equal(7u, source.DeviceId);
        Assert.Equal((1u, 3u, 4u, 5u, "host"),
            (source.LogicInputIndex, source.ClassCode, source.InstanceNum, source.LogicOutputIndex, source.Hostname));
        // After a partial read, the instance must still survive a wire round trip.
        Assert.Empty(RoundTrip.Wire(source));

        // The same check again, with float, bool and string fields.
        var leveler = new Welvitec.CmdPipe.BOA2.LevelerInterface.Configuration
        {
            Threshold = 1.5f, ResponseTime = 2.5f, Bypass = true, Label = "lev", NumChannels = 4,
        };
        leveler.FromJson(JsonNode.Parse("{\"numChannels\": 8}")!);

        Assert.Equal(8u, leveler.NumChannels);
        Assert.Equal((1.5f, 2.5f, true, "lev"), (leveler.Threshold, leveler.ResponseTime, leveler.Bypass, leveler.Label));
        Assert.Empty(RoundTrip.Wire(leveler));
    }

    [Theory]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface.AggPowerPersistentData))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AvbDefs.ListenerStreamEvent))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelAttributes))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.CobraNetOutputInterface.Configuration))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.Device.ERDCommonInfo))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.IEEE8021XCommon.PortAuthInfo))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface.Configuration))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.PubSub.Test.Configuration))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpIndicatorType))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPCallControl))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.VoIPReceiveInterface.Configuration))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AVBlockCommon.AddRemoveListenerInputArgs))]
    [InlineData(typeof(ListAttribute<UInt32Attribute>))]
    public void UnpackingTwiceIntoOneInstanceKeepsOnlyTheLastListItems(Type type)
    {
        // For PubSub.Test.Configuration, UnpackWireBytes clears Levels before reading. Unpacking
        // the same bytes twice therefore leaves, for example, 3 levels rather than 6, and the copy
        // still equals the source.
        var value = (IBAWireStructMarshalingClass)RoundTrip.Filled(type);
        byte[] bytes = value.PackWireBytes();
        var copy = (IBAWireStructMarshalingClass)Activator.CreateInstance(type)!;

        // Both unpacks must report success, not just leave equal contents.
        Assert.True(copy.UnpackWireBytes(bytes));
        Assert.True(copy.UnpackWireBytes(bytes));
        Assert.True(value.ValueEquals(copy), ((IBAJsonClass)copy).ToJson().ToJsonString());
    }

    [Theory]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface.AggPowerPersistentData))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.PubSub.Test.Configuration))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpIndicatorType))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPCallControl))]
    [InlineData(typeof(Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPDialPlan))]
    public void ReadingJsonTwiceIntoOneInstanceKeepsOnlyTheLastListItems(Type type)
    {
        // The JSON counterpart: FromJson on Configuration also clears Levels first, so reading the
        // text twice must not double the list.
        var value = (IBAWireStructMarshalingClass)RoundTrip.Filled(type);
        string text = ((IBAJsonClass)value).ToJson().ToJsonString();
        var copy = (IBAWireStructMarshalingClass)Activator.CreateInstance(type)!;

        ((IBAJsonClass)copy).FromJson(JsonNode.Parse(text)!);
        ((IBAJsonClass)copy).FromJson(JsonNode.Parse(text)!);
        Assert.True(value.ValueEquals(copy), ((IBAJsonClass)copy).ToJson().ToJsonString());
    }
}
