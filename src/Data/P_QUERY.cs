/*
 * Order query body for the gateway. PosProc.MakeRequest sets only Out_trade_no, from the inner
 * request's OutTradeNo, plus the base interfaceId and storeId.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    public  class P_QUERY : BaseRequest
    {
        private string trade_no;//网关订单号
        private string out_trade_no;//第三方订单号
        private string channel_trade_no;//渠道订单号

        /// <summary>
        /// Each of the three order numbers is serialized under its snake_case JsonProperty name.
        /// </summary>
        [JsonProperty(PropertyName = "trade_no")]
        public string Trade_no
        {
            get { return trade_no; }
            set { trade_no = value; }
        }

        [JsonProperty(PropertyName = "out_trade_no")]
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        [JsonProperty(PropertyName = "channel_trade_no")]
        public string Channel_trade_no
        {
            get { return channel_trade_no; }
            set { channel_trade_no = value; }
        }
    }
}
