/*
 * Holds reflection helpers for the wire-type tests in this namespace. NewOf and Filled build
 * instances, while Wire and Json each run one round-trip check and yield one message per
 * difference found. Both checks are lazy iterators, so nothing runs until they are enumerated;
 * Guard enumerates inside its try block and turns a thrown exception into one more message. Fill
 * walks public properties, setting scalars to sample values, adding one element to each generic
 * list and descending into nested wire records.
 */
using System.Collections;
using System.Reflection;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

namespace TorneTro.Tests.Boa2;

/// <summary>
/// Packs and unpacks a wire value, and writes and reads back its JSON, and tells what differs.
/// </summary>
internal static class RoundTrip
{
    /// <summary>
    /// The assembly holding the wire types; tests resolve type names in it from strings.
    /// </summary>
    public static readonly Assembly Boa2 = typeof(IBAWireStructMarshalingClass).Assembly;

    /// <summary>
    /// Returns null instead of throwing for types Activator cannot build without arguments, so
    /// callers can report them as failures.
    /// </summary>
    public static object? NewOf(Type t) =>
        t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || t.GetConstructor(Type.EmptyTypes) is null
            ? null
            : Activator.CreateInstance(t);

    /// <summary>Packs <paramref name="value"/> at an offset inside a larger buffer, unpacks it into a new instance and compares.</summary>
    public static IEnumerable<string> Wire(IBAWireStructMarshalingClass value)
    {
        var t = value.GetType();
        var bytes = value.PackWireBytes();
        if (bytes.Length != value.WireByteSize)
            yield return $"{t.FullName}: packs {bytes.Length} bytes, WireByteSize says {value.WireByteSize}";

        // A fresh instance of the runtime type, so unpacking starts from defaults rather than from
        // the original's state.
        var copy = (IBAWireStructMarshalingClass)Activator.CreateInstance(t)!;
        if (!copy.UnpackWireBytes(bytes))
        {
            yield return $"{t.FullName}: can't unpack its own {bytes.Length} packed bytes";
            // Without a successful unpack there is nothing to compare, so the remaining checks are
            // skipped.
            yield break;
        }
        // The bytes are compared only when the values are equal, so each run reports at most one
        // of these two differences.
        if (!value.ValueEquals(copy))
            yield return $"{t.FullName}: unpacked value differs";
        else if (!copy.PackWireBytes().AsSpan().SequenceEqual(bytes))
            yield return $"{t.FullName}: repacks to other bytes";

        // Inside a larger buffer: packing and unpacking move the index by the record's size.
        var buffer = new byte[bytes.Length + 7];
        // Offset 3 plus 7 spare bytes (3 before the record, 4 after) catch code that writes from
        // index 0 or past its own end. For example, a 12-byte record must land in bytes 3 to 14 of
        // a 19-byte buffer and leave the index at 15.
        int index = 3;
        value.PackWireBytes(buffer, ref index);
        if (index != 3 + bytes.Length || !buffer.AsSpan(3, bytes.Length).SequenceEqual(bytes))
            yield return $"{t.FullName}: packing at offset 3 ends at {index}, not {3 + bytes.Length}";
        var copy2 = (IBAWireStructMarshalingClass)Activator.CreateInstance(t)!;
        index = 3;
        // The limit is exactly the record's end, so unpacking must succeed with no spare bytes and
        // stop at that limit.
        if (!copy2.UnpackWireBytes(buffer, ref index, 3 + bytes.Length) || index != 3 + bytes.Length || !value.ValueEquals(copy2))
            yield return $"{t.FullName}: unpacking at offset 3 fails or ends at {index}, not {3 + bytes.Length}";
    }

    /// <summary>Writes <paramref name="value"/> as JSON text, reads it into a new instance and compares.</summary>
    public static IEnumerable<string> Json(IBAJsonClass value)
    {
        var t = value.GetType();
        string text = value.ToJson().ToJsonString();
        var copy = (IBAJsonClass)Activator.CreateInstance(t)!;
        copy.FromJson(JsonNode.Parse(text)!);
        string again = copy.ToJson().ToJsonString();
        // Comparing re-rendered text catches fields that are written but not read back. For wire
        // types, ValueEquals is checked only when the texts already match.
        if (again != text)
            yield return $"{t.FullName}: JSON {text} reads back as {again}";
        else if (value is IBAWireStructMarshalingClass w && !w.ValueEquals((IBAWireStructMarshalingClass)copy))
            yield return $"{t.FullName}: JSON reads back to an unequal value";
        // Runs regardless of the comparisons above: for object classes, AsValue must produce an
        // instance of the type that ValueType names.
        if (value is IBAObjectClass o && !o.ValueType().IsInstanceOfType(o.AsValue()))
            yield return $"{t.FullName}: AsValue() is no {o.ValueType().FullName}";
    }

    /// <summary>
    /// Calls check and enumerates its result inside the try, so an exception raised lazily while a
    /// Wire or Json iterator runs is caught as well. That exception becomes a message prefixed with
    /// the type's full name.
    /// </summary>
    public static IEnumerable<string> Guard(Type t, Func<IEnumerable<string>> check)
    {
        List<string> found = new();
        try
        {
            found.AddRange(check());
        }
        catch (Exception e)
        {
            found.Add($"{t.FullName}: {e.GetType().Name}: {e.Message}");
        }
        return found;
    }

    /// <summary>
    /// A new instance whose settable scalars hold non-default values, whose lists hold one item,
    /// and whose nested records are filled alike.
    /// </summary>
    public static object Filled(Type type)
    {
        // Activator throws if the type has no public parameterless constructor.
        object value = Activator.CreateInstance(type)!;
        Fill(value);
        return value;
    }

    private static void Fill(object value)
    {
        foreach (var p in value.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
        {
            // Indexers are skipped because they cannot be read or set without arguments.
            if (p.GetIndexParameters().Length != 0)
                continue;
            // The cases are tried in this order: a publicly settable property with a Sample value
            // is overwritten; otherwise a generic list gets one element, either a Sample value or
            // a filled record; otherwise a nested wire record is filled in place. Properties
            // matching none of these, such as read-only scalars, are left alone. The
            // ReferenceEquals test stops a property that returns its own owner from recursing
            // forever.
            if (p.SetMethod is { IsPublic: true } && Sample(p.PropertyType) is { } sample)
                p.SetValue(value, sample);
            else if (p.GetValue(value) is IList list && p.PropertyType.IsGenericType)
                list.Add(Sample(p.PropertyType.GetGenericArguments()[0]) ?? Filled(p.PropertyType.GetGenericArguments()[0]));
            else if (p.GetValue(value) is IBAWireStructMarshalingClass nested && !ReferenceEquals(nested, value))
                Fill(nested);
        }
    }

    /// <summary>
    /// Picks scalar samples: true, "x", 1.5, the last declared enum member, or 7 converted to the
    /// integer type; any other type gets null, so Fill falls back to Filled. For example, for byte,
    /// Convert.ChangeType(7, typeof(byte)) gives (byte)7. char and the pointer-sized integers are
    /// excluded from the conversion.
    /// </summary>
    private static object? Sample(Type t) =>
        t == typeof(bool) ? true
        : t == typeof(string) ? "x"
        : t == typeof(float) ? 1.5f
        : t == typeof(double) ? 1.5
        : t.IsEnum ? Enum.GetValues(t).Cast<object>().Last()
        : t.IsPrimitive && t != typeof(char) && t != typeof(IntPtr) && t != typeof(UIntPtr) ? Convert.ChangeType(7, t)
        : null;
}
