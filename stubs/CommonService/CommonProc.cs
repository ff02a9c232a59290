// Stand-in of the maker's common library CommonService (not here): the payment record, one row of POS_O2OPAY a trade.
using System;
using CommonService.PubData;
using CommonService.Utils.Db;
using Npgsql;

namespace CommonService.CommonProc
{
    public class CommonProc
    {
        /// <summary>
        /// Inserts the trade into POS_O2OPAY; false with msgInfo when it could not.
        /// </summary>
        public static bool SavePayment_o2o(P_PosO2OPay req, R_PosO2OPay res, ref MsgInfo msgInfo)
        {
            string sql = "insert into POS_O2OPAY (GUID,ORDERNO,PAYCODE,POSID,RECEIPTNO,APPTYPE,BUYERCODE,ACTTOTALFEE,COUPONFEE,COUPONFEE_SHOP,TRANSACTIONID,OUTTRADENO)"
                + " values (:GUID,:ORDERNO,:PAYCODE,:POSID,:RECEIPTNO,:APPTYPE,:BUYERCODE,:ACTTOTALFEE,:COUPONFEE,:COUPONFEE_SHOP,:TRANSACTIONID,:OUTTRADENO)";
            object param = new
            {
                GUID = req.Guid, ORDERNO = req.Orderno, PAYCODE = req.PayCode, POSID = req.PosId, RECEIPTNO = req.ReceiptNo,
                APPTYPE = req.AppType, BUYERCODE = req.BuyerCode, ACTTOTALFEE = res.actTotalFee, COUPONFEE = res.couponFee,
                COUPONFEE_SHOP = res.couponFee_Shop, TRANSACTIONID = res.transactionId, OUTTRADENO = res.outTradeNo
            };
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(DbHelper.ConnectionString))
                {
                    conn.Open();
                    using (NpgsqlCommand cmd = DbHelper.Command(sql, param, conn))
                    {
                        return cmd.ExecuteNonQuery() == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                msgInfo = new MsgInfo("9999", "记录支付流水失败:" + ex.Message);
                return false;
            }
        }
    }
}
