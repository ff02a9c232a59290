/*
 * Refund query body. PosProc.MakeRequest fills Refund_no from the inner request's RefundNo, along
 * with the base interfaceId and storeId. Each property is serialized under its snake_case
 * JsonProperty name.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    public class P_REFUNDQUERY : BaseRequest
    {
        private string out_refund_no;//退款单号
        private string refund_no;//网关退款单号        

        private string channel_trade_no;//渠道交易号，退款为微信，支付宝流水号等

        [JsonProperty(PropertyName = "out_refund_no")]
        public string Out_refund_no
        {
            get { return out_refund_no; }
            set { out_refund_no = value; }
        }

        [JsonProperty(PropertyName = "refund_no")]
        public string Refund_no
        {
            get { return refund_no; }
            set { refund_no = value; }
        }

        [JsonProperty(PropertyName = "channel_trade_no")]
        public string Channel_trade_no
        {
            get { return channel_trade_no; }
            set { channel_trade_no = value; }
        }
    }
}
