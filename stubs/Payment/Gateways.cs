// Stand-ins for the payment gateways, which are billing services that cannot be had here. They
// answer unpaid or refused: the Alipay trade query (AlipayGateway.ashx) says every trade waits for
// the buyer, the IPS trade query (IpsCheckTrade.asmx) finds every order unpaid, and the ChinaPay
// refund gateway (ChinaPayRefund.ashx) refuses every refund and sends the browser back to the
// return page it names. Only a test's own call may mark an order paid (Paid).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Services;
using System.Xml.Linq;
using ElreVio.cn.com.ips.pay;

namespace Stubs
{
    public static class PaymentGateways
    {
        /// <summary>Order numbers the gateways answer as paid; set by tests only.</summary>
        public static readonly HashSet<string> Paid = new HashSet<string>();
    }

    public class AlipayGateway : IHttpHandler
    {
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            string orderNo = context.Request.QueryString["out_trade_no"] ?? "";
            bool paid = PaymentGateways.Paid.Contains(orderNo);
            var trade = new XElement("trade",
                new XElement("out_trade_no", orderNo),
                new XElement("trade_status", paid ? "TRADE_SUCCESS" : "WAIT_BUYER_PAY"));
            if (paid)
                trade.Add(new XElement("trade_no", "2026" + orderNo),
                    new XElement("gmt_payment", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)),
                    new XElement("buyer_email", "buyer@example.com"));
            context.Response.ContentType = "text/xml";
            context.Response.Write(new XElement("alipay",
                new XElement("is_success", "T"),
                new XElement("response", trade)).ToString());
        }
    }

    [WebService(Namespace = "http://webservice.ips.com.cn")]
    public class IpsCheckTrade : WebService
    {
        [WebMethod]
        public OrderMsg GetOrderByNo(string MerCode, string Sign, int Flag, string TradeType, string StartNo, string EndNo, int Page, int Max)
        {
            bool paid = PaymentGateways.Paid.Contains(StartNo);
            return new OrderMsg
            {
                ErrCode = "0000",
                Count = 1,
                Total = 1,
                Page = 1,
                OrderRecords = new[]
                {
                    new OrderRecord
                    {
                        OrderNo = StartNo,
                        Flag = paid ? 1 : 0,
                        IPSOrderNo = paid ? "IPS" + StartNo : "",
                        IPSOrderTime = paid ? DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) : ""
                    }
                }
            };
        }
    }

    public class ChinaPayRefundGateway : IHttpHandler
    {
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            var form = context.Request.Form;
            var answer = new Dictionary<string, string>
            {
                { "MerID", form["MerID"] },
                { "ProcessDate", DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) },
                { "TransType", form["TransType"] },
                { "OrderId", form["OrderId"] },
                { "RefundAmout", form["RefundAmount"] },
                { "Status", "2" }
            };
            context.Response.ContentType = "text/html";
            context.Response.Write("<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(form["ReturnURL"]) + "\">");
            foreach (var field in answer)
                context.Response.Write("<input type=\"hidden\" name=\"" + field.Key + "\" value=\"" + HttpUtility.HtmlAttributeEncode(field.Value) + "\" />");
            context.Response.Write("<p>退款被拒绝</p><input type=\"submit\" value=\"返回商户\" /></form></body></html>");
        }
    }
}
