using AlneTro.Proc;
using CommonService.PubData;
using Xunit;

namespace AlneTro.Tests
{
    public class PosProcTests
    {
        [Fact]
        public void SaleWithUndefinedInterfaceIsRefused()
        {
            object req = new { InterfaceId = "999", TradeType = "SALE", Sktno = "01", Jlbh = "1", OutTradeNo = "T1", TotalFee = "100", BuyerCode = "134567890123456789" };

            bool ok = PosProc.General(req, out object res, out MsgInfo msg);

            Assert.False(ok);
            Assert.Null(res);
            Assert.Equal("2002", msg.Code);
            Assert.Equal("此接口参数未定义", msg.Message);
        }
    }
}
