/*
 * Entry point for scan-pay trades from the POS. General turns the caller's object into a
 * P_Innner_Request and dispatches on its trade type to one of four handlers. Each handler runs the
 * same steps in order: MakeRequest builds the gateway request, the matching PosBussiness call
 * sends it, and only if that call returns true does MakeResponse turn the reply into an
 * R_Innner_Resp. On success MakeResponse also records the payment, and the save's message becomes
 * the handler's msgInfo. No state is shared; everything passes through parameters.
 */
using System;
using AlneTro.InnerData;
using CommonService.PubData;
using AlneTro.Bussiness;
using CommonService.Utils.Common;
using CommonService;
using AlneTro.DBProc;
using AlneTro.Data;

namespace AlneTro.Proc
{
    /// <summary>
    /// 扫码支付处理类
    /// </summary>
    public class PosProc
    {
        /// <summary>
        /// Returns false with an E2001 message when conversion fails, when the trade type is empty,
        /// or when it matches none of the four constants. Otherwise it returns the handler's
        /// result, resObj and msgInfo as they are.
        /// </summary>
        public static bool General(object reqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;

            P_Innner_Request innerObj = null;

            try
            {
                // Serializing the caller's object and reading it back lets any object with
                // matching member names become a P_Innner_Request.
                innerObj = JsonHelper.FromJson<P_Innner_Request>(JsonHelper.ToJson(reqObj));
            }
            catch (Exception)
            {
                msgInfo = ErrorMsg.E2001("入参转化失败");
                return false;
            }
            string TradeType = innerObj.TradeType;
            if (string.IsNullOrEmpty(TradeType))
            {
                msgInfo = ErrorMsg.E2001("交易类型错误");
                return false;
            }

            switch (TradeType)
            {
                case CommonData.TRADETYPE_SALE:
                    return Func_SALE(innerObj, out resObj, out msgInfo);
                case CommonData.TRADETYPE_QUERY:
                    return Func_QUERY(innerObj, out resObj, out msgInfo);
                case CommonData.TRADETYPE_REFUND:
                    return Func_REFUND(innerObj, out resObj, out msgInfo);
                case CommonData.TRADETYPE_REFUNDQUERY:
                    return Func_REFUNDQUERY(innerObj, out resObj, out msgInfo);
                default:
                    msgInfo = ErrorMsg.E2001("不支持此交易类型");
                    return false;
            }
        }

        /// <summary>
        /// Sends a barcode payment. If MicroPay returns false, resObj stays null and msgInfo is
        /// whatever MicroPay set. If it returns true, resObj is filled even when the gateway's
        /// return_code reports an error, because MakeResponse handles that case itself.
        /// </summary>
        public static bool Func_SALE(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;
            //组成请求报文
            object tempObj = null;
            // MakeRequest always returns true and builds a P_MICROPAY for a SALE request, so the
            // cast holds when General routes here.
            MakeRequest(innerReqObj, out tempObj, out msgInfo);
            P_MICROPAY reqObj = (P_MICROPAY)tempObj;

            R_MICROPAY result;
            bool blnRes = PosBussiness.MicroPay(reqObj, out result, out msgInfo);

            if (blnRes)
            {
                R_Innner_Resp _Innner_Resp;
                // MakeResponse replaces msgInfo again: with the payment save's message on the
                // success branch, otherwise with null.
                MakeResponse(innerReqObj, result, out _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }
            return blnRes;
        }

        /// <summary>
        /// Queries an existing order by OutTradeNo, with the same steps and out-parameter rules as
        /// Func_SALE.
        /// </summary>
        public static bool Func_QUERY(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;
            //组成请求报文
            object tempObj = null;
            MakeRequest(innerReqObj, out tempObj, out msgInfo);
            P_QUERY reqObj = (P_QUERY)tempObj;

            R_QUERY result;
            bool blnRes = PosBussiness.Query(reqObj, out result, out msgInfo);

            if (blnRes)
            {
                R_Innner_Resp _Innner_Resp;
                MakeResponse(innerReqObj, result, out _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }
            return blnRes;
        }

        /// <summary>
        /// Refunds the order named by RefundNo, following the Func_SALE pattern. A successful
        /// refund is also saved, with REFUND as its trade type.
        /// </summary>
        public static bool Func_REFUND(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;
            //组成请求报文
            object tempObj = null;
            MakeRequest(innerReqObj, out tempObj, out msgInfo);
            P_REFUND reqObj = (P_REFUND)tempObj;

            R_REFUND result;
            bool blnRes = PosBussiness.Refund(reqObj, out result, out msgInfo);

            if (blnRes)
            {
                R_Innner_Resp _Innner_Resp;
                MakeResponse(innerReqObj, result, out _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }
            return blnRes;
        }

        /// <summary>
        /// Refund query: same flow as sale, using the gateway refund query message.
        /// </summary>
        public static bool Func_REFUNDQUERY(P_Innner_Request innerReqObj, out object resObj, out MsgInfo msgInfo)
        {
            resObj = null;
            msgInfo = null;
            //组成请求报文
            object tempObj = null;
            // The cast holds when TradeType is REFUNDQUERY, which is the only value General routes
            // here.
            MakeRequest(innerReqObj, out tempObj, out msgInfo);
            P_REFUNDQUERY reqObj = (P_REFUNDQUERY)tempObj;

            R_REFUNDQUERY result;
            bool blnRes = PosBussiness.RefundQuery(reqObj, out result, out msgInfo);

            if (blnRes)
            {
                R_Innner_Resp _Innner_Resp;
                MakeResponse(innerReqObj, result, out _Innner_Resp, out msgInfo);
                resObj = _Innner_Resp;
            }
            return blnRes;
        }

        /// <summary>
        /// Builds the gateway request for the trade type and copies InterfaceId and StoreId into
        /// the base fields each time. An unknown trade type leaves req null, and the method still
        /// returns true.
        /// </summary>
        private static bool MakeRequest(P_Innner_Request reqObj, out object req, out MsgInfo msgInfo)
        {
            req = null;
            msgInfo = null;

            switch (reqObj.TradeType)
            {
                case CommonData.TRADETYPE_SALE:
                    // A SALE with TotalFee "1234" sends Total_amount "12.34", with BuyerCode as
                    // the auth code and Sktno as Sn. A non-integer TotalFee throws from int.Parse
                    // and propagates out of General.
                    req = new P_MICROPAY();
                    ((P_MICROPAY)req).interfaceId = reqObj.InterfaceId;
                    ((P_MICROPAY)req).Out_trade_no = reqObj.OutTradeNo;
                    ((P_MICROPAY)req).Auth_code = reqObj.BuyerCode;
                    ((P_MICROPAY)req).storeId = reqObj.StoreId;
                    ((P_MICROPAY)req).Total_amount =(int.Parse(reqObj.TotalFee)/100.00).ToString();
                    ((P_MICROPAY)req).Sn = reqObj.Sktno;
                    break;
                case CommonData.TRADETYPE_QUERY:
                    req = new P_QUERY();
                    ((P_QUERY)req).interfaceId = reqObj.InterfaceId;
                    ((P_QUERY)req).Out_trade_no = reqObj.OutTradeNo;
                    ((P_QUERY)req).storeId = reqObj.StoreId;
                    break;
                case CommonData.TRADETYPE_REFUND:
                    // For a refund the roles swap: RefundNo names the original order and
                    // OutTradeNo becomes the new refund number. TotalFee "550" gives Refund_amount
                    // "5.5".
                    req = new P_REFUND();
                    ((P_REFUND)req).interfaceId = reqObj.InterfaceId;
                    ((P_REFUND)req).Out_trade_no = reqObj.RefundNo;
                    ((P_REFUND)req).storeId = reqObj.StoreId;
                    ((P_REFUND)req).Out_refund_no = reqObj.OutTradeNo;
                    ((P_REFUND)req).Refund_amount = (int.Parse(reqObj.TotalFee) / 100.00).ToString();
                    ((P_REFUND)req).Sn = reqObj.Sktno;
                    break;
                case CommonData.TRADETYPE_REFUNDQUERY:
                    req = new P_REFUNDQUERY();
                    ((P_REFUNDQUERY)req).interfaceId = reqObj.InterfaceId;
                    ((P_REFUNDQUERY)req).Refund_no = reqObj.RefundNo; 
                    ((P_REFUNDQUERY)req).storeId = reqObj.StoreId;
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Maps any gateway reply to an R_Innner_Resp in two steps. First return_code decides
        /// whether the call went through; then the trade or refund status chooses the inner Status.
        /// It always returns true. The casts assume resObj matches the request's trade type.
        /// </summary>
        private static bool MakeResponse(P_Innner_Request _Innner_Request, object resObj, out R_Innner_Resp _Innner_Resp, out MsgInfo msgInfo)
        {
            msgInfo = null;
            _Innner_Resp = new R_Innner_Resp();

            BaseResponse baseRes = (BaseResponse)resObj;
            // Any return_code other than 10000 gives Status "0" with the gateway's return code and
            // message, and the status switch is skipped.
            if (baseRes.return_code != 10000)//交易异常，出现系统错误
            {
                _Innner_Resp.Status = "0";//交易状态
                _Innner_Resp.ReturnCode = baseRes.return_code.ToString();
                _Innner_Resp.ReturnMsg = baseRes.return_msg;
            }
            else
            {
                // 开始封装交易返回报文

                int _status = 0;
                string tradeType = _Innner_Request.TradeType;
                // Sale and query replies carry Trade_status, while refund and refund query replies
                // carry Refund_status. An unknown trade type leaves _status at 0.
                switch (tradeType)
                {
                    case CommonData.TRADETYPE_SALE:
                        _status = ((R_MICROPAY)resObj).Trade_status;
                        break;
                    case CommonData.TRADETYPE_QUERY:
                        _status = ((R_QUERY)resObj).Trade_status;                        
                        break;
                    case CommonData.TRADETYPE_REFUND:
                        _status = ((R_REFUND)resObj).Refund_status;
                        break;
                    case CommonData.TRADETYPE_REFUNDQUERY:
                        _status = ((R_REFUNDQUERY)resObj).Refund_status;                    
                        break;
                    default:
                        break;
                }

                // Only 1, 2 and 3 are handled. Status 3 gives "2", and 2 gives "0" with Error_code
                // and Error_msg. Any other value leaves Status, ReturnCode and ReturnMsg null.
                if (_status == 3)//交易关闭成功，退款状态不应该有这个返回
                {
                    _Innner_Resp.Status = "2";//交易状态
                    _Innner_Resp.ReturnCode = baseRes.return_code.ToString();
                    _Innner_Resp.ReturnMsg = baseRes.return_msg;
                }
                else if (_status == 2)//交易失败
                {
                    _Innner_Resp.Status = "0";//交易状态
                    _Innner_Resp.ReturnCode = baseRes.Error_code.ToString();
                    _Innner_Resp.ReturnMsg = baseRes.Error_msg;
                }
                else if (_status == 1)//交易成功
                {
                    // Only this branch fills in the payment details and writes the record.
                    _Innner_Resp.ReturnCode = baseRes.return_code.ToString();
                    _Innner_Resp.ReturnMsg = baseRes.return_msg;
                    _Innner_Resp.Status = "1";//交易状态

                    // Collects the gateway's trade type from whichever reply arrived, for the
                    // channel mapping below. An unknown trade type leaves it empty, which carries
                    // through as an empty channel type.
                    string payType = "";
                    switch (tradeType)
                    {
                        case CommonData.TRADETYPE_SALE:
                            // The reply has a single end time, so it serves as both the order time
                            // and the pay time.
                            _Innner_Resp.OrderTime = ((R_MICROPAY)resObj).Trade_end_time;
                            _Innner_Resp.PayTime = ((R_MICROPAY)resObj).Trade_end_time;
                            // For every trade type, ActTotalFee echoes the requested TotalFee in
                            // cents rather than any amount from the reply.
                            _Innner_Resp.ActTotalFee = _Innner_Request.TotalFee;
                            _Innner_Resp.TransactionId = ((R_MICROPAY)resObj).Channel_trade_no;
                            _Innner_Resp.OutTradeNo = ((R_MICROPAY)resObj).Out_trade_no;
                            payType = ((R_MICROPAY)resObj).Trade_type;
                            break;
                        case CommonData.TRADETYPE_QUERY:
                            _Innner_Resp.OrderTime = ((R_QUERY)resObj).Trade_end_time;
                            _Innner_Resp.PayTime = ((R_QUERY)resObj).Trade_end_time;
                            _Innner_Resp.ActTotalFee = _Innner_Request.TotalFee;
                            _Innner_Resp.TransactionId = ((R_QUERY)resObj).Channel_trade_no;
                            _Innner_Resp.OutTradeNo = ((R_QUERY)resObj).Out_trade_no;
                            payType = ((R_QUERY)resObj).Trade_type;
                            break;
                        case CommonData.TRADETYPE_REFUND:
                            // Refund replies have no end-time field, so refunds and refund queries
                            // stamp the local time in yyyy-MM-dd HH:mm:ss format.
                            _Innner_Resp.OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _Innner_Resp.PayTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _Innner_Resp.ActTotalFee = _Innner_Request.TotalFee;
                            _Innner_Resp.TransactionId = ((R_REFUND)resObj).Channel_trade_no;
                            // For refunds, OutTradeNo carries the gateway refund number instead of
                            // an order number.
                            _Innner_Resp.OutTradeNo = ((R_REFUND)resObj).Refund_no;
                            payType = ((R_REFUND)resObj).Trade_type;
                            break;
                        case CommonData.TRADETYPE_REFUNDQUERY:
                            _Innner_Resp.OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _Innner_Resp.PayTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _Innner_Resp.ActTotalFee = _Innner_Request.TotalFee;
                            _Innner_Resp.TransactionId = ((R_REFUNDQUERY)resObj).Channel_trade_no;
                            _Innner_Resp.OutTradeNo = ((R_REFUNDQUERY)resObj).Refund_no;
                            payType = ((R_REFUNDQUERY)resObj).Trade_type;
                            break;
                        default:
                            break;
                    }

                    // The comparison is exact and case-sensitive: "WXP" becomes "WECHAT", "ALP"
                    // becomes "ALIPAY" and "UNIONQR" becomes "YLEWM". Any other value, such as
                    // "wxp", is stored as received.
                    if (payType.Equals("WXP"))
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_WX);
                    else if (payType.Equals("ALP"))
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_ZFB);
                    else if (payType.Equals("UNIONQR"))
                        _Innner_Resp.ChannelType = CommonData.GetChannelType(ChannelType.CT_YLEWM);
                    else
                        _Innner_Resp.ChannelType = payType;

                    // The save runs before the handler returns. A false result or an exception,
                    // for example from parsing ActTotalFee, does not change the trade result;
                    // exceptions are only logged.
                    try
                    {
                        PosDBProc.SavePaymentDetail(tradeType, _Innner_Resp.ChannelType, _Innner_Request.Skfs, _Innner_Request.Sktno, _Innner_Request.Jlbh, _Innner_Resp, out msgInfo);
                    }catch(Exception ex)
                    {
                        LogHelper.Info("写表失败：" + ex.Message, "");
                    }

                }

                

            }
            return true;
        }
    }
}
