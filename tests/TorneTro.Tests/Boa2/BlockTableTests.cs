/*
 * Walks every entry of Blocks.BlocksDictionary and checks each block's attribute and service
 * tables. For each entry it checks that the key matches the stored id and that a lookup through
 * Blocks returns the same object. Attribute names must be unique and start with "k_", and names
 * and ids must agree with an AttributesEnum or ServicesEnum found by reflection in the block
 * class's namespace. Each distinct attribute type is also round-tripped once through
 * RoundTrip.Wire. Problems are collected as strings, so one run reports them all, and count floors
 * at the end prove the walk visited a populated registry.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace TorneTro.Tests.Boa2;

public class BlockTableTests
{
    /// <summary>
    /// Every block in the registry: each attribute and service is stored under its own id, named
    /// "k_…" once, agrees with the AttributesEnum/ServicesEnum of its block's namespace where there
    /// is one, and each attribute type is a wire type whose default value reads back what it writes.
    /// </summary>
    [Fact]
    public void EveryBlockTableIsConsistentAndItsAttributeTypesRoundTrip()
    {
        // Failures gather here and are asserted together at the end, so one run lists every
        // inconsistency instead of stopping at the first.
        List<string> failures = new();
        // Attribute types shared by many blocks are round-tripped only the first time they are
        // seen, because Add returns false after that.
        HashSet<Type> checkedTypes = new();
        // Counts entries actually compared with an enum. CheckEnum adds 0 when a namespace has no
        // such enum, so the floor asserted at the end proves the enum check did not go unused
        // everywhere.
        int checkedAgainstEnums = 0;
        foreach (var (blockType, block) in Blocks.BlocksDictionary)
        {
            string where = $"{blockType} ({block.GetType().Name})";
            var ns = block.GetType().Namespace;
            // GetType returns null when the namespace declares no AttributesEnum, and CheckEnum
            // then skips the comparison for this block.
            var attributesEnum = RoundTrip.Boa2.GetType($"{ns}.AttributesEnum");
            var servicesEnum = RoundTrip.Boa2.GetType($"{ns}.ServicesEnum");

            foreach (var (id, info) in block.Attributes)
            {
                if (id != info.K_Value)
                    failures.Add($"{where}: attribute {info.K_Name} stored under {id} but has id {info.K_Value}");
                if (!info.K_Name.StartsWith("k_"))
                    failures.Add($"{where}: attribute {id} is named {info.K_Name}");
                // ReferenceEquals requires the lookup to return the very object stored in the
                // table, not merely an equal one.
                if (!Blocks.GetAttributeInformation(blockType, id, out var found) || !ReferenceEquals(found, info))
                    failures.Add($"{where}: lookup of attribute {id} fails");
                checkedAgainstEnums += CheckEnum(attributesEnum, info.K_Name, info.K_Value, where, failures);

                // The type must implement IBAWireStructMarshalingClass, and NewOf must be able to
                // build it without arguments. Abstract, interface and open generic types, or types
                // without a parameterless constructor, get null from NewOf and are reported here.
                if (!typeof(IBAWireStructMarshalingClass).IsAssignableFrom(info.Type) || RoundTrip.NewOf(info.Type) is not IBAWireStructMarshalingClass value)
                    failures.Add($"{where}: attribute {info.K_Name} has type {info.Type}, no wire type with a default value");
                else if (checkedTypes.Add(info.Type))
                    failures.AddRange(RoundTrip.Guard(info.Type, () => RoundTrip.Wire(value).Select(f => $"{where}.{info.K_Name}: {f}")));
            }
            // The per-entry loop cannot see the same name under different ids, so names are
            // grouped afterwards. For example, two ids both named k_Mute give one failure saying
            // it stands 2 times.
            foreach (var dup in block.Attributes.Values.GroupBy(a => a.K_Name).Where(g => g.Count() > 1))
                failures.Add($"{where}: attribute name {dup.Key} stands {dup.Count()} times");

            foreach (var (id, info) in block.Services)
            {
                if (id != info.K_Value)
                    failures.Add($"{where}: service {info.K_Name} stored under {id} but has id {info.K_Value}");
                if (!Blocks.GetServiceInformation(blockType, id, out var found) || !ReferenceEquals(found, info))
                    failures.Add($"{where}: lookup of service {id} fails");
                checkedAgainstEnums += CheckEnum(servicesEnum, info.K_Name, info.K_Value, where, failures);
            }
        }

        // Guards against a passing run over an empty or nearly empty registry, where every loop
        // above would do nothing.
        Assert.True(Blocks.BlocksDictionary.Count > 100, "registry nearly empty");
        Assert.True(checkedAgainstEnums > 2000, $"only {checkedAgainstEnums} entries checked against their enums");
        // A negative lookup: ROUTER must have no attribute 1, and the out value must be null when
        // the lookup fails.
        Assert.False(Blocks.GetAttributeInformation(DSPBlockType.ROUTER, 1, out var none));
        Assert.Null(none);
        Assert.True(failures.Count == 0, $"{failures.Count} failures:\n" + string.Join("\n", failures));
    }

    /// <summary>
    /// Returns 1 when an enum was available to compare against, whether or not the entry matched,
    /// and 0 otherwise; mismatches go into failures. For example, if k_Gain has id 5 and the enum
    /// says 6, the message reports both numbers.
    /// </summary>
    private static int CheckEnum(Type? codes, string name, int id, string where, List<string> failures)
    {
        if (codes is null || !codes.IsEnum)
            return 0;
        // IsDefined runs first because Enum.Parse would throw on an unknown name. The parsed value
        // goes through Convert.ToInt64 so that enums with any integer underlying type compare with
        // the int id.
        if (!Enum.IsDefined(codes, name))
            failures.Add($"{where}: {name} is no member of {codes.FullName}");
        else if (Convert.ToInt64(Enum.Parse(codes, name)) is var value && value != id)
            failures.Add($"{where}: {name} has id {id}, {codes.Name} says {value}");
        return 1;
    }
}
