/*
 * Static helpers that read a stream into bytes, Base64-encode strings or bytes, read an enum
 * member's Description attribute and normalize names.
 */
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace CustomerPortal.Application.Shared.Extensions;

public static class FileExtensions
{
    /// <summary>
    /// Copies from the stream's current position to its end; the input is not rewound.
    /// </summary>
    public static async Task<byte[]> ReadFully(this Stream input)
    {
        await using var ms = new MemoryStream();
        await input.CopyToAsync(ms);
        return ms.ToArray();
    }

    /// <summary>
    /// The string is turned into UTF-8 bytes before Base64 encoding.
    /// </summary>
    public static string EncodeBase64(string toEncode) =>
        EncodeBase64(Encoding.UTF8.GetBytes(toEncode));

    public static string EncodeBase64(byte[] toEncodeAsBytes) =>
        Convert.ToBase64String(toEncodeAsBytes);

    public static async Task<string> ToBase64(this Stream stream) =>
        EncodeBase64(await ReadFully(stream));

    /// <summary>
    /// Returns null when the value has no defined name or its field lacks a DescriptionAttribute.
    /// </summary>
    public static string? GetDescription(this Enum value)
    {
        Type type = value.GetType();
        string? name = Enum.GetName(type, value);
        if (name == null)
        {
            return null;
        }

        FieldInfo? field = type.GetField(name);
        if (field == null)
        {
            return null;
        }

        if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attr)
        {
            return attr.Description;
        }

        return null;
    }

    /// <summary>
    /// Upper-cases with the current culture and replaces only spaces: "my file" becomes "MY_FILE".
    /// </summary>
    public static string NormalizeName(this string name)
    {
        name = name.ToUpper();
        name = name.Replace(" ", "_");
        return name;
    }
}
