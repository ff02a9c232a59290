/*
 * Gateway reply to a refund, with JsonProperty names on its own fields. PosProc.MakeResponse reads
 * Refund_status where sale and query replies give Trade_status. On the success branch it takes
 * Refund_no as the inner OutTradeNo, Channel_trade_no as TransactionId and Trade_type for the
 * channel type. OrderTime and PayTime get the local time, because this reply has no end-time
 * field.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    /// <summary>
    /// 退款返回
    /// </summary>
    public class R_REFUND : BaseResponse
    {
        private string refund_no;//网关退款单号
        private string channel_trade_no;//渠道交易号，退款为微信，支付宝流水号等
        private string trade_type;//交易类型：聚合支付交易类型wxp微信，ali支付宝
        private int refund_status;//退款状态： 2退款中，3退款中，4退款成功
        private string total_amount;//原交易总金额，单位：元，保留两位小数
        private string refunded_amount;//已退总金额，针对微信一笔交易可以多次部分退款，该字段表示已退的总金额
        private string remanent_amount;//剩余可退金额，针对微信一笔交易可以多次部分退款，该字段表示剩余可退的总金额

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

        [JsonProperty(PropertyName = "trade_type")]
        public string Trade_type
        {
            get { return trade_type; }
            set { trade_type = value; }
        }

        /// <summary>
        /// MakeResponse maps Refund_status 1 to inner status "1", 2 to "0" using Error_code and
        /// Error_msg, and 3 to "2".
        /// </summary>
        [JsonProperty(PropertyName = "refund_status")]
        public int Refund_status
        {
            get { return refund_status; }
            set { refund_status = value; }
        }

        [JsonProperty(PropertyName = "total_amount")]
        public string Total_amount
        {
            get { return total_amount; }
            set { total_amount = value; }
        }

        [JsonProperty(PropertyName = "refunded_amount")]
        public string Refunded_amount
        {
            get { return refunded_amount; }
            set { refunded_amount = value; }
        }

        [JsonProperty(PropertyName = "remanent_amount")]
        public string Remanent_amount
        {
            get { return remanent_amount; }
            set { remanent_amount = value; }
        }
    }
}
