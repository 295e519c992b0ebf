namespace Welvitec.CmdPipe.BOA2
{
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
/// <summary>
/// JSON converter for the enums in VoIPDaemonSharedTypes/Renvidex.cs: reads a member name or a number, maps a value the
/// enum does not hold to its 0 member, and writes the member name.
/// </summary>
public sealed class UnknownEnumValueConverter<T> : JsonConverter<T> where T : struct, Enum
{
    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        T value;
        switch (reader.TokenType)
        {
            case JsonTokenType.String:
                string? name = reader.GetString();
                if (Enum.TryParse(name, false, out value) && Enum.IsDefined(value))
                    return value;
                return default;
            case JsonTokenType.Number:
                if (reader.TryGetInt64(out long number))
                {
                    value = (T)Enum.ToObject(typeof(T), number);
                    if (Enum.IsDefined(value))
                        return value;
                }
                return default;
            default:
                throw new JsonException($"Unexpected token {reader.TokenType} for enum {typeof(T).Name}");
        }
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString());
    }
}
}
