/*
 * Serves finance pages for orders paid online: two paged lists split by PayStatus, a manual
 * confirmation action, and an automatic check against Alipay and then IPS. Each action builds its
 * own BackOrderEntities context for the order service and filters BackOrder rows. For updates it
 * loads the order by OrderSN, edits it, and calls UpdateObject before SaveChanges. The list
 * actions page by pSize and flag each order whose SN the stock service reports. AutoPosting gets
 * its Alipay query URL from CreatUrl, which sorts the parameters with BubbleSort and signs them
 * with GetMD5 plus the partner key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Mvc;
using ElreVio.BackOrderService;
using ElreVio.Models.Order;
using Help888.WebFramework;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Web.Configuration;
using System.Net;
using ElreVio.cn.com.ips.pay;

namespace ElreVio.Controllers
{
    public class FinanceController : Controller {//财务控制器
        #region 可变参数
        /// <summary>
        /// Page size shared by both list actions; it sets the Skip offset and is also passed to
        /// PagingModel.
        /// </summary>
        private const int pSize = 8;//每个分页 中显示 多少记录
        #endregion

        //公共  财务管理  已付款，未审核账目
        [SalesManager.AuthFilter]
        public ActionResult OnlinePaymentNotCheck()
        {
            BackOrderEntities backOrder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            Dictionary<string, string> Params = new Dictionary<string, string>();
            int pageIndex = 0;
            string strPageIndex = Request["page"];
            // A missing or empty page parameter means page 1; any other value goes through
            // Convert.ToInt32, which throws on non-numeric text.
            if (strPageIndex == "" || strPageIndex == null)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex = Convert.ToInt32(strPageIndex);
            }

            int total = 0;
            List<RemoteOrderPro> proData = new List<RemoteOrderPro>();
            // The total is counted with the same filter as the page query so PagingModel gets the
            // full count; an empty set redirects to the message page instead of rendering an empty
            // list.
            total = backOrder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.PayStatus < 22 && o.PayName == "在线支付").Count();
            if (total == 0) return Redirect("/TipInfo/Message/此项目下，没有订单记录");//跳转

            //取出满足条件的  订单
            List<BackOrder> bo = backOrder.BackOrder.Where(o => o.OrderStatus == "待确认" && o.PayStatus < 22 && o.PayName == "在线支付").OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();

            //订单互推商品
            var stockOutOrderSNs = GoodsStock.RemoteStockOutOrderSN(bo.Select(o => o.OrderSN).ToArray());

            // bo holds at most pSize orders; for example, page=3 skips (3-1)*8 = 16 rows in
            // descending OrderID order and takes the next 8.
            foreach (BackOrder o in bo)
            {
                // An order is flagged stockout when its OrderSN appears anywhere in the list the
                // stock service returned for this page's SNs.
                proData.Add(new RemoteOrderPro
                {
                    order = o,
                    stockout = stockOutOrderSNs.Where(so => so == o.OrderSN).Count() == 0 ? false : true
                });
            }

            var PagingModel = new PagingModel<RemoteOrderPro>(proData, pageIndex, total, pSize, "/Finance/OnlinePaymentNotCheck/", Params);
            return View(PagingModel);
        }
        //公共  财务管理  已付款，已审核账目
        [SalesManager.AuthFilter]
        public ActionResult OnlinePaymentCheck()
        {
            BackOrderEntities backOrder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            Dictionary<string, string> Params = new Dictionary<string, string>();
            int pageIndex = 0;
            string strPageIndex = Request["page"];
            if (strPageIndex == "" || strPageIndex == null)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex = Convert.ToInt32(strPageIndex);
            }

            int total = 0;
            List<RemoteOrderPro> proData = new List<RemoteOrderPro>();
            // Lists only PayStatus exactly 22, the value PostingToAccounts writes; AutoPosting
            // writes 21, which still matches the < 22 filter of OnlinePaymentNotCheck while
            // OrderStatus is unchanged.
            total = backOrder.BackOrder.Where(o => o.PayStatus == 22 && o.PayName == "在线支付").Count();
            if (total == 0) return Redirect("/TipInfo/Message/此项目下，没有订单记录");//跳转
            //取出满足条件的  订单
            List<BackOrder> bo = backOrder.BackOrder.Where(o => o.PayStatus == 22 && o.PayName == "在线支付").OrderByDescending(b => b.OrderID).Skip((pageIndex - 1) * pSize).Take(pSize).ToList();
            //订单互推商品
            var stockOutOrderSNs = GoodsStock.RemoteStockOutOrderSN(bo.Select(o => o.OrderSN).ToArray());

            foreach (BackOrder o in bo)
            {
                proData.Add(new RemoteOrderPro
                {
                    order = o,
                    stockout = stockOutOrderSNs.Where(so => so == o.OrderSN).Count() == 0 ? false : true
                });
            }

            var PagingModel = new PagingModel<RemoteOrderPro>(proData, pageIndex, total, pSize, "/Finance/OnlinePaymentCheck/", Params);
            return View(PagingModel);
        }
        //公共  财务管理  订单到账确认
        [SalesManager.AuthFilter]
        public ActionResult PostingToAccounts(int id)
        {
            //记录操作日志
            var loginUser = Session["LoginUser"] as Help.UserLoginModel;
            // The log entry is written before the order is looked up, so it is recorded even when
            // the update below does not complete.
            LogHelp.setLog("人工到账确认，订单号是" + id , loginUser.loginUser.Account, loginUser.loginUser.uid);

            //在线支付 订单状态 确认为  invoice
            BackOrderEntities backOrder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
            // id is matched against OrderSN, not OrderID.
            BackOrder bo = backOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
            bo.PayStatus = 22;
            bo.PayTime = DateTime.Now;
            // UpdateObject marks the entity as modified in the service context; without it
            // SaveChanges would not send the new PayStatus and PayTime.
            backOrder.UpdateObject(bo);
            backOrder.SaveChanges();
            return RedirectToAction("OnlinePaymentNotCheck");
        }

        //公共 财务管理  自动到账
        [SalesManager.AuthFilter]
        public ActionResult AutoPosting(int id)
        {
            //检查支付宝
            string alipay = System.Configuration.ConfigurationManager.AppSettings["AlipayGateway"];
            string partner = System.Configuration.ConfigurationManager.AppSettings["partner"];
            string key = System.Configuration.ConfigurationManager.AppSettings["alikey"];

            XElement alipayresponse;
            // CreatUrl yields a signed GET URL that XmlReader fetches directly; DTD processing is
            // prohibited, so a response containing a DTD makes the reader throw.
            using (XmlReader alipayReader = XmlReader.Create(CreatUrl(alipay, "single_trade_query", partner, "MD5", id.ToString(), key, "gb2312"), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                alipayresponse = XElement.Load(alipayReader);
            }

            //支付宝是否支付成功
            #region 检查支付宝自动到帐
            if (alipayresponse.Value.Length > 20)
            {
                // Value is all text of the response joined together, and only a response with more
                // than 20 characters of text is treated as carrying trade details; only
                // TRADE_SUCCESS and TRADE_FINISHED count as paid, and any other status falls
                // through to the IPS check.
                if (new[] { "TRADE_SUCCESS", "TRADE_FINISHED" }.Contains(alipayresponse.Descendants("trade_status").FirstOrDefault().Value.ToString()))
                {
                    string AlipayBillNo = alipayresponse.Descendants("trade_no").FirstOrDefault().Value.ToString();
                    //支付时间
                    string ipsBillTime = null;
                    // When gmt_payment is absent, FirstOrDefault returns null and .Value throws;
                    // the empty catch leaves the time null so the last-modified time is used
                    // instead.
                    try {
                    ipsBillTime = alipayresponse.Descendants("gmt_payment").FirstOrDefault().Value;
                    }
                    catch (Exception)
                    {

                    }
                    
                    if (ipsBillTime == null)
                    {
                        ipsBillTime =alipayresponse.Descendants("gmt_last_modified_time").FirstOrDefault().Value;
                    }
                    //支付邮箱
                    string AlipayEmail = alipayresponse.Descendants("buyer_email").FirstOrDefault().Value;

                    

                    //在线支付 订单状态 确认为  invoice
                    BackOrderEntities backOrder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
                    BackOrder bo = backOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
                    bo.OnlinePayType = "支付宝 " + AlipayBillNo;
                    // Automatic posting writes 21, not the 22 used by manual confirmation.
                    bo.PayStatus = 21;
                    // Convert.ToDateTime parses the gateway's time text under the current culture.
                    bo.PayTime = Convert.ToDateTime(ipsBillTime);
                    if (AlipayEmail != null) {
                        bo.Email = AlipayEmail;
                    }
                    backOrder.UpdateObject(bo);
                    backOrder.SaveChanges();
                    return Redirect("/Order/RemoteOrderDetail/" + id);
                }
            }
            #endregion
            #region 检查ips
            string Mer_code = System.Configuration.ConfigurationManager.AppSettings["Mer_code"];//商户ID
            int OrderStatus = 3;//返回的订单结果的种类
            string OrdQueUrl = "NT";
            
            string OrderNo = id.ToString();
            string OrderEno = id.ToString();
            int Scantype = 1;
            int Scanaccount = 10;
            
            string MerCert=System.Configuration.ConfigurationManager.AppSettings["MerCert"];//商户证书
            
            // The signature input is the query fields and the merchant certificate joined with no
            // separators in this fixed order; OrderNo and OrderEno both carry id.
            string BillContent =  Mer_code+ OrderStatus + OrdQueUrl + OrderNo + OrderEno + Scantype + Scanaccount + MerCert; //拼写的字符串

            // HashPasswordForStoringInConfigFile returns uppercase hex, so ToLower gives a
            // 32-character lowercase MD5 digest in the same format as GetMD5.
            string MerBillNo = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(BillContent, "MD5").ToLower();
           
            IpsCheckTrade ipsct = new IpsCheckTrade();
            OrderMsg om = ipsct.GetOrderByNo(Mer_code, MerBillNo, OrderStatus, OrdQueUrl, OrderNo, OrderEno, Scantype, Scanaccount);
            // ErrCode "0000" with Flag 1 on the first record is the only IPS result that posts the
            // order; only that first record is read.
            if (om.ErrCode == "0000")
            {
                if (om.OrderRecords[0].Flag == 1)
                {
                    string IpsBillNo = om.OrderRecords[0].IPSOrderNo;
                    //支付时间
                    string ipsBillTime = om.OrderRecords[0].IPSOrderTime;
                    //修改订单
                   
                    //在线支付 订单状态 确认为  invoice
                    BackOrderEntities backOrder = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));
                    BackOrder bo = backOrder.BackOrder.Where(o => o.OrderSN == id).FirstOrDefault();
                    bo.OnlinePayType = "环迅 " + IpsBillNo;
                    bo.PayStatus = 21;
                    // IPSOrderTime must be exactly 14 digits, year through seconds with no
                    // separators, or ParseExact throws.
                    bo.PayTime = DateTime.ParseExact(ipsBillTime,"yyyyMMddHHmmss",null);
                    backOrder.UpdateObject(bo);
                    backOrder.SaveChanges();
                    return Redirect("/Order/RemoteOrderDetail/" + id);
                }
            }
            #endregion

            // Reached when neither gateway confirms payment; the order is left unchanged.
            return Redirect("/Order/RemoteOrderDetail/" + id);
        }

        //通过网址获得返回的数据
        [NonAction]
        public string Get_Http(string a_strUrl, int timeout)
        {
            string strResult;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
                // HttpWebRequest.Timeout is in milliseconds.
                myReq.Timeout = timeout;
                HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                // Decodes with Encoding.Default, the system's ANSI code page under .NET Framework.
                StreamReader sr = new StreamReader(myStream, System.Text.Encoding.Default);
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                while (-1 != sr.Peek())
                {
                    // Lines are appended with no separator, so line breaks in the body are
                    // dropped.
                    strBuilder.Append(sr.ReadLine());
                }

                strResult = strBuilder.ToString();
                HttpWResp.Close();
            }
            catch (Exception exp)
            {
                // Any failure, including a timeout, returns this prefixed message instead of
                // throwing, so callers must inspect the returned string.
                strResult = "错误：" + exp.Message;
            }
            return strResult;
        }

        //MD5加密
        public static string GetMD5(string s, string _input_charset)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The text is encoded with the named charset before hashing, so the same text gives
            // different digests under different charsets.
            var t = md5.ComputeHash(System.Text.Encoding.GetEncoding(_input_charset).GetBytes(s));
            var sb = new System.Text.StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                // Each byte becomes lowercase hex padded to two digits, so 0x0A gives "0a" and the
                // result is always 32 characters.
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sorts the array in place by ordinal comparison and returns the same array. Each pass
        /// walks from the end down to i, moving the smallest remaining entry to position i. A pass
        /// with no swap ends the sort early.
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {

            for (int i = 0; i < r.Length; i++)//交换排序
            {
                bool exchange = false;  //订立交换标识符，为假时结束排序

                for (int j = r.Length - 2; j >= i; j--)
                {
                    // Ordinal order compares character codes, so '_' (95) sorts before any
                    // lowercase letter.
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        exchange = true;

                    }
                }
                if (!exchange)
                {
                    break;
                }
            }
            return r;

        }

        //生成连接
        public string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no, string key, string _input_charset)
        {
            //待签名字符串
            string[] unsign = new string[] { "service=" + service, "partner=" + partner, "out_trade_no=" + out_trade_no, "_input_charset=" + _input_charset };

            // The four pairs come out as _input_charset, out_trade_no, partner, service, because
            // '_' (95) < 'o' < 'p' < 's'.
            string[] signed = BubbleSort(unsign);
            System.Text.StringBuilder unsigned = new System.Text.StringBuilder();
            for (int i = 0; i < signed.Length; i++)
            {
                // Pairs are joined with '&', and the last pair gets no trailing separator.
                if (i == signed.Length - 1)
                {
                    unsigned.Append(signed[i]);
                }
                else
                {
                    unsigned.Append(signed[i] + "&");
                }
            }

            // The key is appended right after the last pair with no '&' before hashing, and it
            // never appears in the URL.
            unsigned.Append(key);
            //生成签名结果
            string sign = GetMD5(unsigned.ToString(), _input_charset);

            char[] s = new char[] { '=' };

            var url = new System.Text.StringBuilder();
            // gateway is used as the prefix as it stands, so it must already end where the query
            // string begins.
            url.Append(gateway);
            for (int i = 0; i < signed.Length; i++)
            {
                // Only values are URL-encoded; the signature was computed over the unencoded
                // values.
                url.Append(signed[i].Split(s)[0] + "=" + System.Web.HttpUtility.UrlEncode(signed[i].Split(s)[1]) + "&");
            }
            url.Append("sign=" + sign + "&sign_type=" + sign_type);
            return url.ToString();
        }
    }
}
