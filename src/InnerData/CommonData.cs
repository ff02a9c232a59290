/*
 * Trade type constants that PosProc switches on to route, build and read each request. Also maps
 * ChannelType values to the channel strings stored with a payment.
 */
namespace AlneTro.InnerData
{
    public class CommonData
    {
        //交易类型
        public const string TRADETYPE_SALE = "SALE";
        /// <summary>
        /// C# string switches compare exactly and case-sensitively, so only these uppercase values
        /// are dispatched by PosProc.General.
        /// </summary>
        public const string TRADETYPE_QUERY = "SALEQUERY";
        public const string TRADETYPE_REFUND = "REFUND";
        public const string TRADETYPE_REFUNDQUERY = "REFUNDQUERY";

        /// <summary>
        /// Unlisted channel types map to an empty string.
        /// </summary>
        public static string GetChannelType(ChannelType channelType)
        {
            // MakeResponse uses only CT_WX, CT_ZFB and CT_YLEWM here, which give "WECHAT",
            // "ALIPAY" and "YLEWM".
            switch (channelType)
            {
                case ChannelType.CT_BANK:
                    return "BANK";
                case ChannelType.CT_WX:
                    return "WECHAT";
                case ChannelType.CT_ZFB:
                    return "ALIPAY";
                case ChannelType.CT_YLEWM:
                    return "YLEWM";
                case ChannelType.CT_OTHERS:
                    return "OTHER";
                default:
                    return "";
            }
            
        }
    }
}
