/*
 * Gateway reply to an order query, which PosProc.MakeResponse handles just like R_MICROPAY.
 * Trade_status chooses the inner status. On the success branch, Trade_end_time, Channel_trade_no,
 * Out_trade_no and Trade_type are copied into the inner response. It also carries the order's
 * amounts, kept as strings, and the buyer's account and openid.
 */
namespace AlneTro.Data
{
    public class R_QUERY : BaseResponse
    {
        private string out_trade_no;//第三方订单号 
        private string trade_no;//网关订单号
        private string channel_trade_no;//渠道订单号，该交易在渠道上的交易流水号
        private string trade_type;//交易类型：wxp微信，alp支付宝，unionqr
        private int trade_status;//交易状态:2处理中，3成功，4交易关闭，5失败
        private string accept_status;//受理状态： 2处理中，3成功，5失败
        private string trade_end_time;//交易完成时间<canceltime,refundtime,payendtime>格式：yyyy-MM-dd HH:mm:ss

        private string total_amount;//交易总金额
        private string refunded_amount;//已退总金额，针对微信一笔交易可以多次部分退款，该字段表示已退的总金额
        private string remanent_amount;//剩余可退金额，针对微信一笔交易可以多次部分退款，该字段表示剩余可退的总金额

        private string userid;//买家登录的账户
        private string openid;//买家openid

        public string Out_trade_no
        {
            get { return out_trade_no; }
            set { out_trade_no = value; }
        }

        public string Trade_no
        {
            get { return trade_no; }
            set { trade_no = value; }
        }

        public string Channel_trade_no
        {
            get { return channel_trade_no; }
            set { channel_trade_no = value; }
        }

        /// <summary>
        /// MakeResponse compares this case-sensitively with "WXP", "ALP" and "UNIONQR". Any other
        /// value is passed through unchanged as the channel type.
        /// </summary>
        public string Trade_type
        {
            get { return trade_type; }
            set { trade_type = value; }
        }

        /// <summary>
        /// If not set, this is 0, which lands in none of MakeResponse's branches and leaves the
        /// inner Status null.
        /// </summary>
        public int Trade_status
        {
            get { return trade_status; }
            set { trade_status = value; }
        }

        public string Accept_status
        {
            get { return accept_status; }
            set { accept_status = value; }
        }

        /// <summary>
        /// MakeResponse copies this string, unparsed, into both OrderTime and PayTime.
        /// </summary>
        public string Trade_end_time
        {
            get { return trade_end_time; }
            set { trade_end_time = value; }
        }

        /// <summary>
        /// Amounts stay strings as received, so arithmetic on them needs parsing first.
        /// </summary>
        public string Total_amount
        {
            get { return total_amount; }
            set { total_amount = value; }
        }

        public string Refunded_amount
        {
            get { return refunded_amount; }
            set { refunded_amount = value; }
        }
        
        public string Remanent_amount
        {
            get { return remanent_amount; }
            set { remanent_amount = value; }
        }

        public string Userid
        {
            get { return userid; }
            set { userid = value; }
        }

        public string Openid
        {
            get { return openid; }
            set { openid = value; }
        }       
    }
}
