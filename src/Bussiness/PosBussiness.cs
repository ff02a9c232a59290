/*
 * Sends four kinds of request to a remote payment gateway: a scanned-code payment, an order query,
 * a refund and a refund query. Each method follows the same sequence. It loads gateway settings
 * for req.interfaceId through PosDBProc and copies the credentials into the request. It then signs
 * a sorted set of fields, serialises the request to JSON and posts it to the gateway base URL plus
 * an endpoint path. Finally it deserialises the reply into the matching response type. A failed
 * lookup or post sets msg through ErrorMsg.E2002, leaves res null and returns false.
 */
using System;
using System.Collections.Generic;
using CommonService.Utils.Common;
using CommonService.Utils.Crypto;
using AlneTro.Data;
using AlneTro.DBProc;
using CommonService.PubData;
using AlneTro.Utils;

namespace AlneTro.Bussiness
{
    /// <summary>
    /// Holds no state of its own; every method is static and changes only the request object passed
    /// in, adding credentials and the sign to it.
    /// </summary>
    public class PosBussiness
    {
        #region 被扫支付
        /// <summary> 
        /// 被扫支付
        /// </summary>
        /// <param name="req">请求体</param>
        /// <param name="res">响应体</param>
        /// <param name="msg">提示消息</param>
        /// <returns>是否成功</returns>
        public static bool MicroPay(P_MICROPAY req, out R_MICROPAY res, out MsgInfo msg)
        {
            msg = null;
            string error_msg = string.Empty;
            res = null;
            InterfaceParam item = null;
            // On failure GetInterfaceParam reports false and a text in error_msg, which is wrapped
            // into msg; on success item supplies the base URL, key, secret and merchant number
            // used below.
            bool blnRes = PosDBProc.GetInterfaceParam(req.interfaceId, out item, out error_msg);
            if (!blnRes)
            {
                msg = ErrorMsg.E2002(error_msg);
                return false;
            }

            // Credentials always come from the stored settings, overwriting anything the caller
            // put on the request.
            req.accessid = item.Appkey;
            req.accesskey = item.Appsecret;
            // Only MicroPay sets a merchant number, taken from Val2, and signs it.
            req.Merch_no = item.Val2;

            // The sorted map orders the signed fields by key, so the signature string is the same
            // whatever order the Add calls run in.
            SortedDictionary<string, string> signMap = new SortedDictionary<string, string>();
            signMap.Add("accessid", req.accessid);
            signMap.Add("auth_code", req.Auth_code);
            signMap.Add("merch_no", req.Merch_no);
            signMap.Add("out_trade_no", req.Out_trade_no);
            signMap.Add("total_amount", req.Total_amount);
            signMap.Add("sn", req.Sn);

            // The secret is appended after the joined fields rather than added as a field, so it
            // enters the hash without being a map entry; with fields accessid=A and sn=S and
            // secret K, the text hashed is the joined form of A and S followed by K.
            string text = WebUtils.CreateLinkString(signMap);
            text = text + req.accesskey;

            //获取sign
            string sign = EncryptUtils.GetMD5(text, "utf-8");
            // The MD5 result is upper-cased before it is stored in req.sign, which the JSON below
            // carries.
            req.sign = sign.ToUpper();

            // Leaving out accesskey keeps the secret out of the posted body, while sign and
            // accessid are still sent.
            string[] ignoreArry = { "interfaceId", "accesskey", "tradeType" };
            string message = JsonHelper.ToJson(req, false, ignoreArry);

            string result = string.Empty;
            // Each operation differs here only by the path appended to the stored base URL.
            string url = item.Url + "/passivepay";
            // True means only that the post succeeded; the reply body is deserialised without
            // checking its contents, so any outcome the gateway reports comes back with a true
            // return, inside res.
            if (NetUtils.PostTrans_Json(url, message, ref result))
            {
                blnRes = true;
                res = JsonHelper.FromJson<R_MICROPAY>(result);
            }
            else
            {
                // On a failed post, result holds whatever text the network helper returned,
                // prefixed with the failure notice.
                msg = ErrorMsg.E2002("调用失败:" + result);
                return false;
            }
            return blnRes;
        }
        #endregion

        #region 查询订单
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="req">请求体</param>
        /// <param name="res">响应体</param>
        /// <param name="msg">提示消息</param>
        /// <returns>是否成功</returns>
        public static bool Query(P_QUERY req, out R_QUERY res, out MsgInfo msg)
        {
            msg = null;
            string error_msg = string.Empty;
            res = null;
            InterfaceParam item = null;
            bool blnRes = PosDBProc.GetInterfaceParam(req.interfaceId, out item, out error_msg);
            if (!blnRes)
            {
                msg = ErrorMsg.E2002(error_msg);
                return false;
            }

            req.accessid = item.Appkey;
            req.accesskey = item.Appsecret;


            SortedDictionary<string, string> signMap = new SortedDictionary<string, string>();
            signMap.Add("accessid", req.accessid);
            // Optional identifiers are signed only when non-empty, so a query can name the order
            // by any one of the three.
            if (!string.IsNullOrEmpty(req.Trade_no)) signMap.Add("trade_no", req.Trade_no);
            if (!string.IsNullOrEmpty(req.Out_trade_no)) signMap.Add("out_trade_no", req.Out_trade_no);
            if (!string.IsNullOrEmpty(req.Channel_trade_no)) signMap.Add("channel_trade_no", req.Channel_trade_no);
            string text = WebUtils.CreateLinkString(signMap);
            text = text + req.accesskey;

            //获取sign
            string sign = EncryptUtils.GetMD5(text, "utf-8");
            req.sign = sign.ToUpper();

            string[] ignoreArry = { "interfaceId", "accesskey", "tradeType" };
            string message = JsonHelper.ToJson(req, false, ignoreArry);

            string result = string.Empty;
            string url = item.Url + "/query";
            if (NetUtils.PostTrans_Json(url, message, ref result))
            {
                blnRes = true;
                res = JsonHelper.FromJson<R_QUERY>(result);
            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + result);
                return false;
            }
            return blnRes;
        }
        #endregion

        #region 退款
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="req">请求体</param>
        /// <param name="res">响应体</param>
        /// <param name="msg">提示消息</param>
        /// <returns>是否成功</returns>
        public static bool Refund(P_REFUND req, out R_REFUND res, out MsgInfo msg)
        {
            msg = null;
            string error_msg = string.Empty;
            res = null;
            InterfaceParam item = null;
            bool blnRes = PosDBProc.GetInterfaceParam(req.interfaceId, out item, out error_msg);
            if (!blnRes)
            {
                msg = ErrorMsg.E2002(error_msg);
                return false;
            }

            req.accessid = item.Appkey;
            req.accesskey = item.Appsecret;


            SortedDictionary<string, string> signMap = new SortedDictionary<string, string>();
            signMap.Add("accessid", req.accessid);
            // The refund number and amount are always signed, even when empty, unlike the optional
            // fields that follow.
            signMap.Add("out_refund_no", req.Out_refund_no);
            signMap.Add("refund_amount", req.Refund_amount);

            // Each optional field is signed only when present, so the signature covers exactly the
            // values the caller supplied.
            if (!string.IsNullOrEmpty(req.Sn)) signMap.Add("sn", req.Sn);
            if (!string.IsNullOrEmpty(req.Remark)) signMap.Add("remark", req.Remark);
            if (!string.IsNullOrEmpty(req.Notify_url)) signMap.Add("notify_url", req.Notify_url);
            if (!string.IsNullOrEmpty(req.Trade_no)) signMap.Add("trade_no", req.Trade_no);
            if (!string.IsNullOrEmpty(req.Out_trade_no)) signMap.Add("out_trade_no", req.Out_trade_no);
            if (!string.IsNullOrEmpty(req.Channel_trade_no)) signMap.Add("channel_trade_no", req.Channel_trade_no);


            string text = WebUtils.CreateLinkString(signMap);
            text = text + req.accesskey;

            //获取sign
            string sign = EncryptUtils.GetMD5(text, "utf-8");
            req.sign = sign.ToUpper();

            string[] ignoreArry = { "interfaceId", "accesskey", "tradeType" };
            string message = JsonHelper.ToJson(req, false, ignoreArry);

            string result = string.Empty;
            string url = item.Url + "/refund";
            if (NetUtils.PostTrans_Json(url, message, ref result))
            {
                blnRes = true;
                res = JsonHelper.FromJson<R_REFUND>(result);
            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + result);
                return false;
            }
            return blnRes;
        }
        #endregion

        #region 退款查询
        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="req">请求体</param>
        /// <param name="res">响应体</param>
        /// <param name="msg">提示消息</param>
        /// <returns>是否成功</returns>
        public static bool RefundQuery(P_REFUNDQUERY req, out R_REFUNDQUERY res, out MsgInfo msg)
        {
            msg = null;
            string error_msg = string.Empty;
            res = null;
            InterfaceParam item = null;
            bool blnRes = PosDBProc.GetInterfaceParam(req.interfaceId, out item, out error_msg);
            if (!blnRes)
            {
                msg = ErrorMsg.E2002(error_msg);
                return false;
            }

            req.accessid = item.Appkey;
            req.accesskey = item.Appsecret;


            SortedDictionary<string, string> signMap = new SortedDictionary<string, string>();
            signMap.Add("accessid", req.accessid);
            // As in Query, only the refund identifiers that are present are signed.
            if (!string.IsNullOrEmpty(req.Refund_no)) signMap.Add("refund_no", req.Refund_no);
            if (!string.IsNullOrEmpty(req.Out_refund_no)) signMap.Add("out_refund_no", req.Out_refund_no);
            if (!string.IsNullOrEmpty(req.Channel_trade_no)) signMap.Add("channel_trade_no", req.Channel_trade_no);
            string text = WebUtils.CreateLinkString(signMap);
            text = text + req.accesskey;

            //获取sign
            string sign = EncryptUtils.GetMD5(text, "utf-8");
            req.sign = sign.ToUpper();

            string[] ignoreArry = { "interfaceId", "accesskey", "tradeType" };
            string message = JsonHelper.ToJson(req, false, ignoreArry);

            string result = string.Empty;
            // Refund queries post to their own endpoint; the reply is read as R_REFUNDQUERY.
            string url = item.Url + "/refundquery";
            if (NetUtils.PostTrans_Json(url, message, ref result))
            {
                blnRes = true;
                res = JsonHelper.FromJson<R_REFUNDQUERY>(result);
            }
            else
            {
                msg = ErrorMsg.E2002("调用失败:" + result);
                return false;
            }
            return blnRes;
        }
        #endregion
    }
}
