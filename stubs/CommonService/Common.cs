// Stand-in of the maker's common library CommonService (not here): JSON through Newtonsoft.Json and the HTTP post to the gateway.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace CommonService.Utils.Common
{
    public class JsonHelper
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Serializes obj, indented or not, leaving out the members named in ignoreNames.
        /// </summary>
        public static string ToJson(object obj, bool indented, string[] ignoreNames)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ContractResolver = new IgnoreResolver(ignoreNames);
            return JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        private class IgnoreResolver : DefaultContractResolver
        {
            private readonly string[] ignoreNames;

            public IgnoreResolver(string[] ignoreNames)
            {
                this.ignoreNames = ignoreNames ?? new string[0];
            }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, memberSerialization)
                    .Where(p => !ignoreNames.Contains(p.PropertyName) && !ignoreNames.Contains(p.UnderlyingName))
                    .ToList();
            }
        }
    }

    public class NetUtils
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Posts json to url. True with the reply's body in result; false with the failure's text in result.
        /// </summary>
        public static bool PostTrans_Json(string url, string json, ref string result)
        {
            try
            {
                using (StringContent content = new StringContent(json, Encoding.UTF8, "application/json"))
                using (HttpResponseMessage response = client.PostAsync(url, content).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        result = (int)response.StatusCode + " " + response.ReasonPhrase;
                        return false;
                    }
                    result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    return true;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }
    }
}
