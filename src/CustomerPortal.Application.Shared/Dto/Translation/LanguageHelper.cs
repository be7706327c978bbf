/*
 * Converts translation JSON between three shapes using Newtonsoft.Json's JObject: a flat map of
 * "section.key" to text, a map of section to ordered key/value lists, and JSON text rebuilt from
 * that nested map. Input JSON is expected to be an object whose top-level values are themselves
 * objects of entries. The helper keeps no state, so its methods may be called in any order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace CustomerPortal.Application.Shared.Dto.Translation
{
    public class LanguageHelper
    {
        /// <summary>
        /// Flattens each section's entries into "section.key" names; for example,
        /// {"Menu":{"Home":"Start"}} yields "Menu.Home" mapped to "Start". Two sections can
        /// collide: section "a.b" with key "c" and section "a" with key "b.c" both give "a.b.c",
        /// and Add then throws.
        /// </summary>
        public IReadOnlyDictionary<string, string> ParseLanguageToDictionary(string json)
        {
            var retDict = new Dictionary<string, string>();

            JObject root = JObject.Parse(json);

            if (root.Count > 0)
            {
                foreach (var prop in root)
                {
                    if (prop.Value is not null)
                    {
                        string sectionName = prop.Key;
                        // Each section value is cast to JObject, so a section holding a string or
                        // array throws InvalidCastException.
                        foreach (var entry in (JObject)prop.Value)
                        {
                            if (entry.Value is not null)
                            {

                                string value = entry.Value.ToString();
                                string keyName = $"{sectionName}.{entry.Key}";
                                retDict.Add(keyName, value);
                            }
                        }
                    }
                }
            }

            return retDict;
        }

        /// <summary>
        /// Keeps sections apart, mapping each section name to its entries in document order. A
        /// section with no entries still appears, with an empty list.
        /// </summary>
        public Dictionary<string, List<KeyValuePair<string, string>>> ParseLanguageToNestedDictionary(string json)
        {
            var retDict = new Dictionary<string, List<KeyValuePair<string, string>>>();

            JObject root = JObject.Parse(json);

            if (root.Count > 0)
            {
                foreach (var prop in root)
                {
                    if (prop.Value is not null)
                    {
                        string sectionName = prop.Key;

                        JObject subJObject = (JObject)prop.Value;
                        List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
                        foreach (var entry in subJObject)
                        {
                            if (entry.Value is not null)
                            {
                                string value = entry.Value.ToString();
                                keyValuePairs.Add(new KeyValuePair<string, string>(entry.Key, value));
                            }
                        }
                        // Section names come from distinct JObject properties, so this Add does
                        // not meet a duplicate key.
                        retDict.Add(sectionName, keyValuePairs);
                    }
                }
            }

            return retDict;
        }

        /// <summary>
        /// Rebuilds JSON from the nested map, reversing ParseLanguageToNestedDictionary. A key
        /// repeated within one section's list makes JObject.Add throw, and the result is the
        /// indented text from ToString.
        /// </summary>
        public string ParseNestedDictionaryToJson(Dictionary<string, List<KeyValuePair<string, string>>> dictionary)
        {

            JObject root = new JObject();

            foreach (var topLevelEntry in dictionary)
            {
                JObject nestedObject = new JObject();

                foreach (var nestedEntry in topLevelEntry.Value)
                {
                    nestedObject.Add(nestedEntry.Key, nestedEntry.Value);
                }

                root.Add(topLevelEntry.Key, nestedObject);
            }

            return root.ToString();
        }

    }
}
