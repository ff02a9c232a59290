/*
 * Reads one payment interface's settings from the POS_INTERFACE table and records a completed
 * scan-pay trade through CommonService's SavePayment_o2o. Both methods return a bool and hand back
 * details through out parameters. PosProc.MakeResponse calls SavePaymentDetail after a successful
 * gateway reply.
 */
using System;
using System.Linq;
using System.Text;
using AlneTro.Data;
using CommonService.Utils.Db;
using System.Data;
using CommonService;
using AlneTro.InnerData;
using CommonService.PubData;

namespace AlneTro.DBProc
{
    public class PosDBProc
    {
        /// <summary>
        /// Looks up one POS_INTERFACE row by its numeric id and copies the columns into an
        /// InterfaceParam. If the query returns several rows, only the first is used.
        /// </summary>
        public static bool GetInterfaceParam(string id, out InterfaceParam res, out string msg)
        {
            msg = string.Empty;
            res = null;

            // The id is parsed before the try block, so a non-numeric id throws to the caller
            // instead of returning false.
            int _interfaceid = int.Parse(id);
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select ID,NAME,APPKEY,APPSECRET,URL,VAL1,VAL2 from POS_INTERFACE WHERE ID= :ID ");
                object param = new { ID = _interfaceid };
                DataTable dt = DbHelper.SelectAll(strSql.ToString(), param);
                // A null table and an empty table both end with the "not defined" message, and res
                // stays null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    res = new InterfaceParam();
                    res.Id = _interfaceid;
                    res.Name = DbUtils.GetString(dt.Rows[0]["NAME"]);
                    res.Url = DbUtils.GetString(dt.Rows[0]["URL"]);
                    res.Appkey = DbUtils.GetString(dt.Rows[0]["APPKEY"]);
                    res.Appsecret = DbUtils.GetString(dt.Rows[0]["APPSECRET"]);
                    res.Val1 = DbUtils.GetString(dt.Rows[0]["VAL1"]);
                    res.Val2 = DbUtils.GetString(dt.Rows[0]["VAL2"]);
                }
                else
                {
                    msg = "此接口参数未定义";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // A query exception becomes msg and a false result, and res stays null.
                msg = "查询接口参数异常:" + ex.Message;
                LogHelper.Info(msg + ":" + ex.Message,"");
                return false;
            }
        }

        public static bool SavePaymentDetail(string tradeType, string channelType, string payCode, string sktno, string jlbh, R_Innner_Resp res, out MsgInfo msgInfo)
        {
            // The order number is sktno, then jlbh left-padded with zeros to 7 characters, then
            // the local time as HHmmss. For example, sktno "01" and jlbh "123" at 14:05:09 give
            // "010000123140509". A jlbh longer than 7 characters is kept whole.
            msgInfo = null;

            //拼凑交易流水
            string orderno = sktno + jlbh.PadLeft(7, '0') + DateTime.Now.ToString("HHmmss");
            P_PosO2OPay reqObj = new P_PosO2OPay();
            reqObj.Orderno = orderno;
            reqObj.PayCode = payCode;
            reqObj.PosId = sktno;
            reqObj.ReceiptNo = jlbh;
            reqObj.AppType = tradeType;
            reqObj.BuyerCode = channelType;
            reqObj.Guid = Guid.NewGuid().ToString("N");

            R_PosO2OPay resObj = new R_PosO2OPay();
            // ActTotalFee must be an integer string. MakeResponse fills it from the request's
            // TotalFee and never sets the coupon fields, so on that path both coupon values become
            // 0.
            resObj.actTotalFee = int.Parse(res.ActTotalFee);
            resObj.couponFee = string.IsNullOrEmpty(res.CouponFee) ? 0 : int.Parse(res.CouponFee);
            resObj.couponFee_Shop = string.IsNullOrEmpty(res.CouponFee_Shop) ? 0 : int.Parse(res.CouponFee_Shop);
            resObj.transactionId = res.TransactionId;
            resObj.outTradeNo = res.OutTradeNo;
            bool blnRes = CommonService.CommonProc.CommonProc.SavePayment_o2o(reqObj, resObj, ref msgInfo);
            if (!blnRes)
            {
                // On failure the message is logged and msgInfo is cleared, so the POS caller gets
                // back no save error through MakeResponse.
                LogHelper.Info("SavePayment_o2o失败：" + orderno + ":" + msgInfo, "");
                msgInfo = null;
            }
            return blnRes;
        }       
    }
}
