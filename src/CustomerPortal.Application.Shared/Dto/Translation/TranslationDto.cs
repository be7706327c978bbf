/*
 * Maps a stored translation document: id, an integer _ts value, language key, optional version and
 * the raw translations object, each bound to its JSON name by JsonProperty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CustomerPortal.Application.Shared.Dto.Translation;
public class TranslationDto
{
    [JsonProperty("id")]
    public string Id { get; set; } = "";

    [JsonProperty("_ts")]
    public int Ts { get; set; }

    [JsonProperty("langkey")]
    public string LangKey { get; set; } = "";

    [JsonProperty("version")]
    public int? Version { get; set; }

    [JsonProperty("translations")]
    public JObject TranslationJson { get; set; }
}
