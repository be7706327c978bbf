using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace CustomerPortal.Application.Shared.Dto.Translation
{
    public class LanguageHelper
    {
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
                        string nameOne = prop.Key;
                        foreach (var prop2 in (JObject)prop.Value)
                        {
                            if (prop2.Value is not null)
                            {

                                string valueKey = prop2.Value.ToString();
                                string keyName = $"{nameOne}.{prop2.Key}";
                                retDict.Add(keyName, valueKey);
                            }
                        }
                    }
                }
            }

            return retDict;
        }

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
                        string nameOne = prop.Key;

                        JObject subJObject = (JObject)prop.Value;
                        List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
                        foreach (var prop2 in subJObject)
                        {
                            if (prop2.Value is not null)
                            {
                                string valueKey = prop2.Value.ToString();
                                KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(prop2.Key, valueKey);
                                keyValuePairs.Add(keyValuePair);
                            }
                        }
                        retDict.Add(nameOne, keyValuePairs);
                    }
                }
            }

            return retDict;
        }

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
