using System;
using System.Data;
using AlneTro.InnerData;
using AlneTro.Proc;
using CommonService.PubData;
using CommonService.Utils.Db;
using Xunit;

namespace AlneTro.Tests
{
    public class PosProcTests : IClassFixture<GatewayFixture>
    {
        private static bool General(object req, out R_Innner_Resp res, out MsgInfo msg)
        {
            // A false result leaves resObj null, and casting null gives a null res, which the
            // failure tests assert.
            bool ok = PosProc.General(req, out object resObj, out msg);
            res = (R_Innner_Resp)resObj;
            return ok;
        }

        private static string NewNo()
        {
            // "A" plus 20 upper-case hex digits of a new GUID, 21 characters, so no two tests or
            // runs share an order number the gateway or the table could match.
            return "A" + Guid.NewGuid().ToString("N").Substring(0, 20).ToUpper();
        }

        private static R_Innner_Resp Sale(string outTradeNo, string buyerCode, string interfaceId = GatewayFixture.Good)
        {
            object req = new { InterfaceId = interfaceId, TradeType = "SALE", Sktno = "01", Jlbh = "1001", OutTradeNo = outTradeNo, TotalFee = "1234", BuyerCode = buyerCode, StoreId = "1", Skfs = "1" };
            // Only General's return value is asserted here; the message, when present, becomes the
            // assertion's failure text.
            Assert.True(General(req, out R_Innner_Resp res, out MsgInfo msg), msg?.ToString());
            return res;
        }

        [Fact]
        public void SaleWithUndefinedInterfaceIsRefused()
        {
            // The fixture writes no row with id 999.
            object req = new { InterfaceId = "999", TradeType = "SALE", Sktno = "01", Jlbh = "1", OutTradeNo = "T1", TotalFee = "100", BuyerCode = "134567890123456789" };

            bool ok = PosProc.General(req, out object res, out MsgInfo msg);

            Assert.False(ok);
            Assert.Null(res);
            Assert.Equal("2002", msg.Code);
            Assert.Equal("此接口参数未定义", msg.Message);
        }

        [Theory]
        [InlineData("134567890123456789", "WECHAT")]
        [InlineData("624567890123456789", "YLEWM")]
        public void SaleSucceedsAndIsRecorded(string buyerCode, string channelType)
        {
            string no = NewNo();

            R_Innner_Resp res = Sale(no, buyerCode);

            Assert.Equal("1", res.Status);
            Assert.Equal(channelType, res.ChannelType);
            Assert.Equal("1234", res.ActTotalFee);
            Assert.Equal(no, res.OutTradeNo);
            // BUYERCODE is asserted to hold the channel type, and ACTTOTALFEE the fee 1234 as an
            // integer.
            DataTable rows = DbHelper.SelectAll("select APPTYPE, BUYERCODE, ACTTOTALFEE, TRANSACTIONID from POS_O2OPAY where OUTTRADENO = :NO", new { NO = no });
            Assert.Single(rows.Rows);
            Assert.Equal("SALE", rows.Rows[0]["APPTYPE"]);
            Assert.Equal(channelType, rows.Rows[0]["BUYERCODE"]);
            Assert.Equal(1234, rows.Rows[0]["ACTTOTALFEE"]);
            Assert.Equal(res.TransactionId, rows.Rows[0]["TRANSACTIONID"]);
        }

        [Fact]
        public void SaleQueryFindsTheSale()
        {
            string no = NewNo();
            R_Innner_Resp sale = Sale(no, "134567890123456789");

            // The query carries only OutTradeNo, which the gateway matches against the sale's
            // out_trade_no.
            Assert.True(General(new { InterfaceId = GatewayFixture.Good, TradeType = "SALEQUERY", Sktno = "01", Jlbh = "1002", OutTradeNo = no, TotalFee = "1234" }, out R_Innner_Resp res, out _));

            Assert.Equal("1", res.Status);
            Assert.Equal(no, res.OutTradeNo);
            Assert.Equal(sale.TransactionId, res.TransactionId);
            Assert.Equal(sale.PayTime, res.PayTime);
        }

        [Fact]
        public void SaleQueryForUnknownOrderFails()
        {
            // An unknown order still returns true; Status "0" and the gateway's error_code
            // TRADE_NOT_EXIST tell the failure.
            Assert.True(General(new { InterfaceId = GatewayFixture.Good, TradeType = "SALEQUERY", OutTradeNo = NewNo(), TotalFee = "1" }, out R_Innner_Resp res, out _));

            Assert.Equal("0", res.Status);
            Assert.Equal("TRADE_NOT_EXIST", res.ReturnCode);
        }

        [Fact]
        public void RefundOfPartOfASaleSucceeds()
        {
            string no = NewNo();
            // Prefix 28 lies in 25–30, which the gateway maps to ALP, expected here as ALIPAY.
            R_Innner_Resp sale = Sale(no, "284567890123456789");

            // RefundNo carries the sale's order number and OutTradeNo a new one for the refund;
            // 500 of the 1234 is refunded.
            Assert.True(General(new { InterfaceId = GatewayFixture.Good, TradeType = "REFUND", Sktno = "01", Jlbh = "1003", OutTradeNo = NewNo(), RefundNo = no, TotalFee = "500", Skfs = "2" }, out R_Innner_Resp res, out _));

            Assert.Equal("1", res.Status);
            // The gateway numbers refunds with prefix "R".
            Assert.StartsWith("R", res.OutTradeNo);
            Assert.Equal(sale.TransactionId, res.TransactionId);
            Assert.Equal("500", res.ActTotalFee);
            Assert.Equal("ALIPAY", res.ChannelType);
        }

        [Fact]
        public void RefundQueryFindsTheRefund()
        {
            string no = NewNo();
            Sale(no, "134567890123456789");
            // The refund's result is used unchecked: its OutTradeNo, the gateway's refund number,
            // becomes RefundNo of the query and is matched against refund_no.
            General(new { InterfaceId = GatewayFixture.Good, TradeType = "REFUND", Sktno = "01", Jlbh = "1003", OutTradeNo = NewNo(), RefundNo = no, TotalFee = "200" }, out R_Innner_Resp refund, out _);

            Assert.True(General(new { InterfaceId = GatewayFixture.Good, TradeType = "REFUNDQUERY", Sktno = "01", Jlbh = "1004", RefundNo = refund.OutTradeNo, TotalFee = "200" }, out R_Innner_Resp res, out MsgInfo msg), msg?.ToString());

            Assert.Equal("1", res.Status);
            Assert.Equal(refund.OutTradeNo, res.OutTradeNo);
            Assert.Equal(refund.TransactionId, res.TransactionId);
            Assert.Equal("WECHAT", res.ChannelType);
        }

        [Fact]
        public void RefundOfUnknownSaleFails()
        {
            // A fresh RefundNo matches no sale, so the gateway answers TRADE_NOT_EXIST with
            // "原交易不存在".
            Assert.True(General(new { InterfaceId = GatewayFixture.Good, TradeType = "REFUND", Sktno = "01", Jlbh = "1003", OutTradeNo = NewNo(), RefundNo = NewNo(), TotalFee = "500" }, out R_Innner_Resp res, out _));

            Assert.Equal("0", res.Status);
            Assert.Equal("TRADE_NOT_EXIST", res.ReturnCode);
            Assert.Equal("原交易不存在", res.ReturnMsg);
        }

        [Theory]
        [InlineData(null, "交易类型错误")]
        [InlineData("CANCEL", "不支持此交易类型")]
        public void MissingOrUnknownTradeTypeIsRefused(string tradeType, string message)
        {
            // A missing and an unknown trade type are both refused as bad input, code 2001, with
            // no result.
            Assert.False(General(new { InterfaceId = GatewayFixture.Good, TradeType = tradeType }, out R_Innner_Resp res, out MsgInfo msg));

            Assert.Null(res);
            Assert.Equal("2001", msg.Code);
            Assert.Equal(message, msg.Message);
        }

        [Fact]
        public void UnreachableGatewayIsACallFailure()
        {
            object req = new { InterfaceId = GatewayFixture.Unreachable, TradeType = "SALE", Sktno = "01", Jlbh = "1", OutTradeNo = NewNo(), TotalFee = "100", BuyerCode = "134567890123456789" };

            Assert.False(General(req, out R_Innner_Resp res, out MsgInfo msg));

            Assert.Null(res);
            Assert.Equal("2002", msg.Code);
            // Nothing answers on the Unreachable port, so the post fails and the failure is
            // reported with code 2002.
            Assert.StartsWith("调用失败:", msg.Message);
        }

        [Fact]
        public void WrongSecretIsReportedWithTheGatewayReturnCode()
        {
            string no = NewNo();
            // The WrongSecret row signs with "wrongsecret" while the server holds "testsecret" for
            // TESTKEY, so the gateway answers 40002 "签名错误".
            R_Innner_Resp res = Sale(no, "134567890123456789", GatewayFixture.WrongSecret);

            Assert.Equal("0", res.Status);
            Assert.NotEqual("10000", res.ReturnCode);
            Assert.Equal("签名错误", res.ReturnMsg);
            // A refused sale leaves no POS_O2OPAY row.
            Assert.Empty(DbHelper.SelectAll("select 1 from POS_O2OPAY where OUTTRADENO = :NO", new { NO = no }).Rows);
        }
    }
}
