#nullable enable

namespace CustomerPortal.Application.Shared.Language;

/// <summary>
/// Both culture names are optional and left unvalidated here.
/// </summary>
public class LanguageModel
{
    // Möjliga exempel: "en-US", "en-GB", "sv-SE", "pt-BR"
    public string? CultureName { get; set; }
    public string? CurrentCultureName { get; set; }
}
