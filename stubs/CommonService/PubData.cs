// Stand-in of the maker's common library CommonService (not here): the message and payment record types that AlneTro uses.
namespace CommonService.PubData
{
    /// <summary>
    /// A code and a message handed back to the till.
    /// </summary>
    public class MsgInfo
    {
        public string Code { get; set; }
        public string Message { get; set; }

        public MsgInfo(string code, string message)
        {
            Code = code;
            Message = message;
        }

        public override string ToString()
        {
            return Code + ":" + Message;
        }
    }

    public class ErrorMsg
    {
        /// <summary>
        /// Bad input from the till.
        /// </summary>
        public static MsgInfo E2001(string message)
        {
            return new MsgInfo("2001", message);
        }

        /// <summary>
        /// Interface settings or gateway call failed.
        /// </summary>
        public static MsgInfo E2002(string message)
        {
            return new MsgInfo("2002", message);
        }
    }

    /// <summary>
    /// The trade side of a payment record.
    /// </summary>
    public class P_PosO2OPay
    {
        public string Orderno { get; set; }
        public string PayCode { get; set; }
        public string PosId { get; set; }
        public string ReceiptNo { get; set; }
        public string AppType { get; set; }
        public string BuyerCode { get; set; }
        public string Guid { get; set; }
    }

    /// <summary>
    /// The result side of a payment record; amounts in fen.
    /// </summary>
    public class R_PosO2OPay
    {
        public int actTotalFee { get; set; }
        public int couponFee { get; set; }
        public int couponFee_Shop { get; set; }
        public string transactionId { get; set; }
        public string outTradeNo { get; set; }
    }
}
