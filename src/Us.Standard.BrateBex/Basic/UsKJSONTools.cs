using Newtonsoft.Json;

namespace Us.Standard.BrateBex
{
    /// <summary>
    /// JSON 工具
    /// JSON tool
    /// </summary>
    public class UsKJSONTools
    {
        /// <summary>
        /// Thin wrapper over Json.NET with its default settings.
        /// </summary>
        public static T UsK_Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
