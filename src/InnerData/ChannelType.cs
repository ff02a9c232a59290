using System.ComponentModel;

namespace AlneTro.InnerData
{
    /// <summary>
    /// 支付类型
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// 微信
        /// </summary>
        [Description("WECHAT")]
        CT_WX = 1,
        /// <summary>
        /// 支付宝
        /// </summary>
        [Description("ALIPAY")]
        CT_ZFB = 2,
        /// <summary>
        /// 银联二维码
        /// </summary>
        [Description("YLEWM")]
        CT_YLEWM = 3,
        /// <summary>
        /// 银行卡
        /// </summary>
        [Description("BANK")]
        CT_BANK = 4,
        /// <summary>
        /// 其他
        /// </summary>
        [Description("OTHER")]
        CT_OTHERS = 5,

    }
}
