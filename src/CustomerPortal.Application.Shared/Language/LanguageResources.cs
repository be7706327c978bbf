#nullable enable

namespace CustomerPortal.Application.Shared.Language;

/// <summary>
/// Language starts empty, AvailableLanguages defaults to "en" and "sv", and TranslationVersion
/// stays zero until set.
/// </summary>
public class LanguageResources
{
    /// <summary>
    /// Aktuellt språk efter fallback-logik i backend, ex: "sv" eller "en".
    /// </summary>
    public string Language { get; set; } = "";

    /// <summary>
    /// Lista över språk som stöds, ex: ["en", "sv"].
    /// </summary>
    public IReadOnlyCollection<string> AvailableLanguages { get; set; } =
        new[] { "en", "sv" };

    /// <summary>
    /// Versionsnummer för translations, ökas vid store-uppdateringar.
    /// </summary>
    public int TranslationVersion { get; set; }

    /// <summary>
    /// Hela dict:en som JSON (en rad per nyckel, value är EN översättningsrad).
    /// </summary>
    public string TranslationsJson { get; set; } = "";
}
