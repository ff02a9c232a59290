/*
 * Holds the fields that every gateway request shares. Of these, Json.NET writes only accessid and
 * sign, because interfaceId, accesskey and storeId carry JsonIgnore.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    public class BaseRequest
    {
        /// <summary>
        /// 外部不用管
        /// </summary>
        [JsonIgnore]
        public string interfaceId;
        public string accessid;
        [JsonIgnore]
        public string accesskey;//商户接口调用密钥
        public string sign;
        [JsonIgnore]
        public string storeId;
    }
}
