/*
 * Request body for a barcode payment. PosProc.MakeRequest fills it for SALE trades from the inner
 * request's order number, buyer code, store id, amount and Sktno. Json.NET writes the public
 * properties under their snake_case JsonProperty names; it does not serialize the private backing
 * fields themselves.
 */
using Newtonsoft.Json;

namespace AlneTro.Data
{
    public class P_MICROPAY : BaseRequest
    {
        private string merch_no;//由门店ID作用得到，商户号，由平台唯一分配  
        private string channel_no;//渠道号，由平台唯一分配，由底层动态处理成 channel_merch_no传给银联
        private string channel_merch_no;//渠道商户号，由平台唯一分配，由底层动态处理  
        private string out_trade_no;//第三方订单号，唯一标识一笔交易 ，注意：组成订单号的字母一律采用大写  
        private string total_amount;//交易金额，“元”为单位。美分：先转换成分，再转换成元。保证为分所以一定是精确到小数点后两位的浮点数，如 12.34
        private string auth_code;//支付条码
        private string sn;//终端编号，必须是2位有效数字，适用于超市卫星店或是渠道商户，表示POS机顺序号必须为数字,

        [JsonProperty(PropertyName = "merch_no")]
        public string Merch_no
        {
            get { return merch_no; }
            set { merch_no = value; }
        }

        /// <summary>
        /// JsonIgnore takes precedence over the JsonProperty name, so channel_no is left out of the
        /// serialized body.
        /// </summary>
        [JsonProperty(PropertyName = "channel_no"), JsonIgnore]
        public string Channel_no
        {
            get { return channel_no; }
            set { channel_no = value; }
        }

        [JsonIgnore]
        public string Channel_merch_no
        {
            get { return channel_merch_no; }
            set { channel_merch_no = value; }
        }

        [JsonProperty(PropertyName = "out_trade_no")]
        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        /// <summary>
        /// MakeRequest sets this to TotalFee in cents divided by 100. For example, "1234" becomes
        /// "12.34".
        /// </summary>
        [JsonProperty(PropertyName = "total_amount")]
        public string Total_amount
        {
            get { return total_amount; }
            set { total_amount = value; }
        }

        [JsonProperty(PropertyName = "auth_code")]
        public string Auth_code
        {
            get { return auth_code; }
            set { auth_code = value; }
        }

        [JsonProperty(PropertyName = "sn")]
        public string Sn
        {
            get { return sn; }
            set { sn = value; }
        }
    }
}
