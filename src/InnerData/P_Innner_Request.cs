/*
 * Holds every field a POS call may carry. PosProc.General fills it through a JSON round trip of
 * the caller's object. MakeRequest, MakeResponse and PosDBProc.SavePaymentDetail then read it.
 */
namespace AlneTro.InnerData
{
    /// <summary>
    /// 有效入参结构体，每个入口入参最大集合
    /// </summary>
    public class P_Innner_Request
    {
        //通用
        private string interfaceId;//支付接口ID
        /// <summary>
        /// Must equal one of the CommonData TRADETYPE_ values exactly, or General rejects the call.
        /// </summary>
        private string tradeType;//交易类型"sale"
        private string sktno;//商户
        private string jlbh;//员工
        private string operator1;//操作员
        private string outTradeNo;//商户订单号，可选，如果不传，则需要HK_RT生成
        /// <summary>
        /// For SALE and REFUND this must be an integer string in cents, because MakeRequest
        /// int.Parses it; "1234" becomes the gateway amount "12.34". On success it is also echoed
        /// back as ActTotalFee.
        /// </summary>
        private string totalFee;//交易金额单位分,MICROPAY
        private string buyerCode;//买家支付码,委托支付码MICROPAY

        //特殊
        private string attach;//附加参数
        /// <summary>
        /// Copied into the base storeId of every gateway request.
        /// </summary>
        private string storeId;//门店ID只传数字，不带预定义，HK_RT用于原交易查找使用

        //REFUND特有
        private string refundNo;//如交易类型是退款"refund"，则此项必传，用于指定哪一笔交易需要退款，

        //用于区分退款来源的收款方式
        private string skfs;//1:WX;2:ZFB;3:YLEWM;0:Other

        #region 属性

        public string InterfaceId
        {
            get { return interfaceId; }
            set { interfaceId = value; }
        }

        public string TradeType
        {
            get { return tradeType; }
            set { tradeType = value; }
        }

        public string Sktno
        {
            get { return sktno; }
            set { sktno = value; }
        }

        public string Jlbh
        {
            get { return jlbh; }
            set { jlbh = value; }
        }

        public string Operator1
        {
            get { return operator1; }
            set { operator1 = value; }
        }

        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        public string TotalFee
        {
            get { return totalFee; }
            set { totalFee = value; }
        }

        public string BuyerCode
        {
            get { return buyerCode; }
            set { buyerCode = value; }
        }

        public string Attach
        {
            get { return attach; }
            set { attach = value; }
        }

        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }

        /// <summary>
        /// For REFUND this names the original order and becomes the gateway out_trade_no, while
        /// OutTradeNo becomes the refund number. For REFUNDQUERY it becomes Refund_no.
        /// </summary>
        public string RefundNo
        {
            get { return refundNo; }
            set { refundNo = value; }
        }

        /// <summary>
        /// Passed to SavePaymentDetail as the payment code. Sktno and Jlbh go with it and also make
        /// up the saved order number.
        /// </summary>
        public string Skfs
        {
            get { return skfs; }
            set { skfs = value; }
        }
        #endregion
    }
}
