/*
 * Deserializes JSON text into T through Json.NET with its default settings.
 */
using Newtonsoft.Json;

namespace dorvaRel.Base.Classes
{
    public class JSONSerializer
    {
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
