/*
 * Tests that TranslationDto maps the stored language document and that LanguageHelper flattens and
 * nests its translations. It also checks that the nested form converts back to the original JSON.
 */
using CustomerPortal.Application.Shared.Dto.Translation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CustomerPortal.Application.Shared.Tests
{
    public class TranslationTests
    {
        [Fact]
        public void ReadsFlattensNestsAndWritesBackTranslations()
        {
            // The translations are two levels deep, one object per section, and the metadata
            // fields sit beside them.
            var document = """
                {"id":"sv","_ts":1700000000,"langkey":"sv","version":3,
                 "translations":{"menu":{"home":"Hem","exit":"Avsluta"},"login":{"title":"Logga in"}}}
                """;
            var dto = JsonConvert.DeserializeObject<TranslationDto>(document)!;
            var helper = new LanguageHelper();
            var json = dto.TranslationJson.ToString();

            // id, _ts, langkey and version land in Id, Ts, LangKey and Version, and Version is
            // nullable.
            Assert.Equal(("sv", 1700000000, "sv", (int?)3), (dto.Id, dto.Ts, dto.LangKey, dto.Version));
            // Flattening joins the path with dots, so menu → home becomes "menu.home".
            Assert.Equal(
                new Dictionary<string, string> { ["menu.home"] = "Hem", ["menu.exit"] = "Avsluta", ["login.title"] = "Logga in" },
                helper.ParseLanguageToDictionary(json));
            var nested = helper.ParseLanguageToNestedDictionary(json);
            // The top-level sections keep their document order.
            Assert.Equal(new[] { "menu", "login" }, nested.Keys);
            // DeepEquals shows the round trip back to JSON loses no key or value.
            Assert.True(JToken.DeepEquals(dto.TranslationJson, JObject.Parse(helper.ParseNestedDictionaryToJson(nested))));
        }
    }
}
