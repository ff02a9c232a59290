/*
 * Gateway reply to a barcode payment, read by PosProc.MakeResponse once return_code equals 10000.
 * Trade_status chooses the inner status. On the success branch, Trade_end_time becomes both
 * OrderTime and PayTime, Channel_trade_no becomes TransactionId and Out_trade_no is copied across.
 * Trade_type sets the channel type.
 */
namespace AlneTro.Data
{
    public class R_MICROPAY : BaseResponse
    {
        private string out_trade_no;//第三方订单号 
        private string trade_no;//网关订单号
        private string channel_trade_no;//渠道订单号，该交易在渠道上的交易流水号
        private string trade_type;//交易类型：wxp微信，alp支付宝，unionqr
        private int trade_status;//交易状态:2处理中，3成功，4交易关闭，5失败
        private string accept_status;//受理状态： 2处理中，3成功，5失败
        private string trade_end_time;//交易完成时间<canceltime,refundtime,payendtime>格式：yyyy-MM-dd HH:mm:ss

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

        public string Trade_type
        {
            get { return trade_type; }
            set { trade_type = value; }
        }

        /// <summary>
        /// This is an int, so when it is not set it stays 0, which matches none of MakeResponse's
        /// status branches.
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

        public string Trade_end_time
        {
            get { return trade_end_time; }
            set { trade_end_time = value; }
        }
    }
}
