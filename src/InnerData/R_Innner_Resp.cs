/*
 * The result returned to the POS caller. PosProc.MakeResponse builds it from whichever gateway
 * reply came back, then hands it to PosDBProc.SavePaymentDetail when the trade succeeded. Every
 * value is a string, including the amounts and the status.
 */
namespace AlneTro.InnerData
{
    /// <summary>
    /// 返回结果最大集合
    /// </summary>
    public class R_Innner_Resp
    {
        private string returnCode;//返回码，返回码见【错误码说明】
        private string returnMsg;//返回码信息，返回码说明
        private string status;//0：失败，1：成功，2：关闭的交易，3：退款
        private string outTradeNo;//支付平台订单号,付款码支付和委托支付的返回
        /// <summary>
        /// MakeResponse stores the gateway's Channel_trade_no here, not in ChannelTradeNo, and
        /// SavePaymentDetail saves it as the transaction id.
        /// </summary>
        private string transactionId;//支付平台订单号,付款码支付和委托支付的返回

        private string orderTime;//原交易的下单时间，接口里面的下单统一为yyyy-MM-dd HH:mm:ss
        private string payTime;//原交易的支付时间
        private string merchantId;
        private string merchantName;

        /// <summary>
        /// ActTotalFee echoes the request's TotalFee in cents and must be an integer string, since
        /// SavePaymentDetail int.Parses it. The coupon fields may be empty, and the save treats
        /// empty as 0.
        /// </summary>
        private string actTotalFee;//实收金额
        private string couponFee;//优惠金额
        private string couponFee_Shop;//商户优惠金额

        private string channelTradeNo;//渠道订单号

        /// <summary>
        /// Holds "WECHAT", "ALIPAY" or "YLEWM" for the three recognised gateway types; otherwise it
        /// holds the gateway's Trade_type unchanged.
        /// </summary>
        private string channelType;//支付方式

        #region 属性
        public string ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }

        public string ReturnMsg
        {
            get { return returnMsg; }
            set { returnMsg = value; }
        }

        /// <summary>
        /// MakeResponse sets this only to "0", "1" or "2", or leaves it null for any other gateway
        /// status. Only "1" comes with the payment fields filled in and a save.
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        public string TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        public string OrderTime
        {
            get { return orderTime; }
            set { orderTime = value; }
        }

        public string PayTime
        {
            get { return payTime; }
            set { payTime = value; }
        }

        public string MerchantId
        {
            get { return merchantId; }
            set { merchantId = value; }
        }

        public string MerchantName
        {
            get { return merchantName; }
            set { merchantName = value; }
        }

        public string ActTotalFee
        {
            get { return actTotalFee; }
            set { actTotalFee = value; }
        }

        public string CouponFee
        {
            get { return couponFee; }
            set { couponFee = value; }
        }

        public string CouponFee_Shop
        {
            get { return couponFee_Shop; }
            set { couponFee_Shop = value; }
        }

        public string ChannelTradeNo
        {
            get { return channelTradeNo; }
            set { channelTradeNo = value; }
        }

        public string ChannelType
        {
            get { return channelType; }
            set { channelType = value; }
        }              
        #endregion
    }
}
