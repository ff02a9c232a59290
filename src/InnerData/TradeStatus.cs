namespace AlneTro.InnerData
{
    /// <summary>
    /// 交易状态
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// Numbered 0 to 3 in order; don't reorder these or insert new ones before the end.
        /// </summary>
        TS_FAILED = 0,  //失败

        TS_SUCCESS, //成功

        TS_NEEDQUERY,   //需要查询

        TS_UNKNOWN  //未知
    }
}
