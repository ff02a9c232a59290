namespace AlneTro.Data
{
    /// <summary>
    /// Response of the refund status query; filled from the gateway's JSON reply by RefundQuery.
    /// </summary>
    public class R_REFUNDQUERY : BaseResponse
    {

        private string refund_no;
        /// <summary>
        /// 系统退款流水号(同退款接口返回退款流水号)
        /// </summary>
        public string Refund_no
        {
            get { return refund_no; }
            set { refund_no = value; }
        }
        private string out_refund_no;
        /// <summary>
        /// 客户系统退款流水号 客户系统的退款流水号，8到25位，必须是数字和字母组合，理论上不可超过25位，必须保证客户内部系统的唯一性
        /// </summary>
        public string Out_refund_no
        {
            get { return out_refund_no; }
            set { out_refund_no = value; }
        }
        private string channel_trade_no;
        /// <summary>
        /// 外部支付订单号（微信订单号）
        /// </summary>
        public string Channel_trade_no
        {
            get { return channel_trade_no; }
            set { channel_trade_no = value; }
        }
        private string trade_type;
        /// <summary>
        /// 支付方式：
        /// WECHAT： 微信支付
        /// ALIPAY： 支付宝支付
        /// BESTPAY:翼支付 
        /// EBPAY:翼本付
        /// </summary>
        public string Trade_type
        {

            get { return trade_type; }
            set { trade_type = value; }
        }
        /// <summary>
        /// MakeResponse reads 1 as success, 2 as a failed refund and 3 as closed, as for the other
        /// replies, not by the meanings listed below.
        /// </summary>
        private int refund_status;
        /// <summary>
        /// 交易状态：0 表示失败    1 表示成功  2 需要查询  3 未知 
        /// </summary>
        public int Refund_status
        {
            get { return refund_status; }
            set { refund_status = value; }
        }

        /// <summary>
        /// Amounts are kept as the strings the gateway sent and are never parsed here.
        /// </summary>
        private string refund_amount;
        /// <summary>
        /// 退款金额
        /// </summary>
        public string Refund_amount
        {
            get { return refund_amount; }
            set { refund_amount = value; }
        }
        private string total_amount;
        /// <summary>
        /// 交易的总金额
        /// </summary>
        public string Total_amount
        {
            get { return total_amount; }
            set { total_amount = value; }
        }
        private string trade_end_time;
        /// <summary>
        /// 退款结束时间 
        /// </summary>
        public string Trade_end_time
        {
            get { return trade_end_time; }
            set { trade_end_time = value; }
        }

        /// <summary>
        /// A value of "-1" is a marker for no remaining amount, not a negative sum, so check for it
        /// before any arithmetic.
        /// </summary>
        private string remanent_amount;
        /// <summary>
        /// 剩余可退款金额，金额为-1时说明剩余可退金额为空
        /// </summary>
        public string Remanent_amount
        {
            get { return remanent_amount; }
            set { remanent_amount = value; }
        }




    }
}
