/*
 * Refund body for the gateway, built by PosProc.MakeRequest for REFUND trades. The original order
 * goes into Out_trade_no, taken from the inner request's RefundNo. The new refund number goes into
 * Out_refund_no, taken from its OutTradeNo. Sn receives Sktno.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    public class P_REFUND:BaseRequest
    {
        private string out_refund_no;//退款单号
        private string refund_amount;//退款金额

        //以下字段，客户只能选择传入其中的一个

        private string trade_no;//网关订单号
        private string out_trade_no;//第三方订单号
        private string channel_trade_no;//渠道订单号

        private string notify_url;//异步信息通知地址
        private string sn;//终端编号，必须是2位有效数字，适用于超市卫星店或是渠道商户，表示POS机顺序号必须为数字,
        private string remark;//备注

        [JsonProperty(PropertyName = "out_refund_no")]
        public string Out_refund_no
        {
            get { return out_refund_no; }
            set { out_refund_no = value; }
        }

        /// <summary>
        /// Refund_amount is TotalFee in cents divided by 100, written without padding. For example,
        /// "550" becomes "5.5".
        /// </summary>
        [JsonProperty(PropertyName = "refund_amount")]
        public string Refund_amount
        {
            get { return refund_amount; }
            set { refund_amount = value; }
        }

        [JsonProperty(PropertyName = "trade_no")]
        public string Trade_no
        {
            get { return trade_no; }
            set { trade_no = value; }
        }

        /// <summary>
        /// Of trade_no, out_trade_no and channel_trade_no, MakeRequest fills only this one, which
        /// keeps to the one-identifier rule.
        /// </summary>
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

        [JsonProperty(PropertyName = "notify_url")]
        public string Notify_url
        {
            get { return notify_url; }
            set { notify_url = value; }
        }

        [JsonProperty(PropertyName = "sn")]
        public string Sn
        {
            get { return sn; }
            set { sn = value; }
        }

        [JsonProperty(PropertyName = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
    }
}
