/*
 * Runs the admin pages for customer return and exchange requests, which live in two stores:
 * applications, read and updated through MemberManagerEntities (a data service client built from
 * url), and exchange orders with their detail lines and delivery records in CoreBusinessEntities.
 * AgreeQuit and AgreeChange approve an application in one of two ways: they add a detail line to
 * the core order whose State is "0" for the same original order, or they create a new order keyed
 * by a getLocal timestamp, and then set the application's State to 2. SendChangeOrders records a
 * pickup and moves the order from "0" to "2". DefineChangeOrder confirms that pickup, moving the
 * order to "1" and its applications to State 1. Cancel and RemindedUser touch only the
 * application, setting State 9 or 3. The list actions page through GetBPPageIndex, and the detail
 * views split lines by TType and resolve region names through getAddredd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ElreVio.ApplyService;
using ElreVio.Models.Exchange;
using System.Data;
using System.Data.Common;
using ConvertInt;
using System.Data.Services.Client;
using ServiceHelper;
using ElreVio.PSAService;
namespace ElreVio.Controllers
{
    public class ExchangeController : Controller 
    {
        /// <summary>
        /// Service root shared by every action that reads or writes applications; each request
        /// builds a fresh MemberManagerEntities from it, so no tracked state carries over between
        /// requests.
        /// </summary>
        public static string url = @"http://service.member.shop.example/DBService.svc/";
        /// <summary>
        /// Page size for both list actions and for GetBPPageIndex; it is public, static and
        /// writable, so a change made anywhere affects every request.
        /// </summary>
        public static int skip = 10;
        
        /// <summary>
        /// 显示列表
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult List(string state, string taketype, string pageIndex)
        {
            // Pages are 1-based; when pageIndex is missing or empty, page stays 1, and otherwise
            // GetInt is given 1 as its default.
            int page = 1;
            int[] paging = new int[2];
            if (pageIndex != null && pageIndex != string.Empty)
            {
                page = pageIndex.GetInt(1);
            }
            ListChangeModel doModel = new ListChangeModel();
            int take = 1;
            int states = 0;
            int countNumber = 0;
            List<ElreVio.ApplyService.ExchangeOrder> listExchangeOrde = new List<ElreVio.ApplyService.ExchangeOrder>();
            IQueryable<ElreVio.ApplyService.ExchangeOrder> doIQuery = null;
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            // taketype is read only when state is given; with no state, states is 0 and take keeps
            // its initial 1, which is what the model echoes back.
            if (state != null && state != string.Empty)
            {
                states = state.GetInt(0);
                if (taketype != null && taketype != string.Empty)
                {
                    take = taketype.GetInt(1);
                }
                else
                {
                    take = 1;
                }
            }
            else
            {
                states = 0;

            }

            // Each branch filters applications on the integer State. The values handled are 0, 1,
            // 9, 2 and the pair State 3 with TakeType 3.
            if (states == 0)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == 0);
            }
            else if (states == 1)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == 1);
            }
            else if (states == 9) 
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == 9);
            }
            else if (states == 2)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == 2);
            }
            else if (states == 3 && take == 3) 
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == 3 && c.TakeType == 3);
            }
            else
            {
                 // Any unrecognised state, such as 5, or 3 without take 3, shows State 0
                 // applications, while doModel.state still reports the parsed number.
                 doIQuery = mm.ExchangeOrder.Where(c => c.State == 0);
            }

            if (doIQuery != null)
            {
                // The count runs as its own query before paging, so the page count reflects the
                // whole filtered set and not just the ten rows fetched.
                countNumber = doIQuery.Count();
            }
            // paging[0] is the row offset and paging[1] the total page count, both computed from
            // the count above.
            paging = GetBPPageIndex(page, countNumber);

            if (doIQuery != null)
            {

                // Rows are ordered newest AddTime first before Skip and Take; paging needs a
                // stable ordering for the offset to mean anything.
                listExchangeOrde =
                   doIQuery.Select(m => m).OrderByDescending(m => m.AddTime).Skip(paging[0])
                   .Take(skip).ToList();
            }
            doModel.listExchangeOrde = listExchangeOrde;
            doModel.allPage = paging[1];
            doModel.pageIndex = page;
            doModel.allCount = countNumber;
            // state and taketype go back to the view as strings so the filter controls can keep
            // their selection across pages.
            doModel.state = states.ToString();
            doModel.taketype= take.ToString();
            return View(doModel);
        }

        /// <summary>
        /// 同意退款申请
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult AgreeQuit()
        {
            // GET step of the return approval: loads the application by eid for the confirmation
            // form. A missing or unparsable eid is passed as 0, and an unmatched id gives a null
            // model.
            int eid = base.Request["eid"].GetInt(0);
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            ElreVio.ApplyService.ExchangeOrder application = new ElreVio.ApplyService.ExchangeOrder();
            application = mm.ExchangeOrder.Where(c => c.ID == eid).FirstOrDefault();
            return View(application);
        }
        /// <summary>
        ///同意退款申请PSOT
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        [HttpPost]
        public ActionResult AgreeQuit(FormCollection formValues)
        {
            // The posted eid and orderSn must both match the same application; orderSn is also the
            // key that links it to core exchange orders through RelatedOrderID.
            int ID = formValues["eid"].GetInt(0);
            int orderSn = formValues["orderSn"].GetInt(0);

            MemberManagerEntities mme = new MemberManagerEntities(new Uri(url));
            // Convert.ToDecimal returns 0 for a missing field and throws FormatException for
            // non-numeric text, before anything is written.
            decimal shippfie = Convert.ToDecimal(formValues["shippFie"]);
            // Generated up front but used only if a new core order is created, as its ExchangeID.
            String local = getLocal();

            #region MyRegion
            if (ID != 0)
            {
                // Because && binds tighter than ||, this matches State 0 with any CType, or State
                // 3 only when CType is "0". State 2 (already approved) and 9 (rejected) never
                // match, which blocks approving twice.
                ElreVio.ApplyService.ExchangeOrder ex = mme.ExchangeOrder.Where(c => c.ID == ID && c.OrderSn == orderSn && (c.State == 0 || c.State == 3 && c.CType == "0")).FirstOrDefault();
                if (ex != null)
                {
                    // A zero orderSn can still match an application whose OrderSn is 0; this guard
                    // refuses it with the failure message.
                    if (orderSn != 0)
                    {
                        CoreBusinessEntities cbe = new CoreBusinessEntities();
                        // The connection is opened explicitly and the serializable transaction
                        // started on it before any query, so the lookup of the open order and the
                        // later SaveChanges run in one transaction, and concurrent approvals for
                        // the same order cannot both create a new order.
                        cbe.Connection.Open();
                        DbTransaction trans = cbe.Connection.BeginTransaction(IsolationLevel.Serializable);
                        try
                        {
                            // An order with State "0" for the same original order collects further
                            // approved lines instead of starting a second one.
                            ExchangeOrder tem = cbe.ExchangeOrder.Where(c => c.RelatedOrderID == orderSn && c.State == "0").FirstOrDefault();

                            if (tem != null)
                            {
                                // The application's description is appended to the existing
                                // remark, so the remark accumulates one segment per merged
                                // application.
                                tem.ReMark = tem.ReMark + "-----" + ex.Description;
                                ExchangeOrderDetail tOrderdetail = new ExchangeOrderDetail();
                                tOrderdetail.TAllTotal = ex.AllTotal;
                                tOrderdetail.TGoodsName = ex.GoodsName;
                                tOrderdetail.TGoodsNumber = ex.GoodsNumber;
                                tOrderdetail.TGoodsSn = ex.GoodsSn;
                                tOrderdetail.TPrice = ex.Price;
                                tOrderdetail.TType = "0";
                                tOrderdetail.State = "0";
                                tOrderdetail.ApplyId = ex.ID;
                                tOrderdetail.EID = tem.ExchangeID;
                                // Totals on exchange orders are negative amounts owed back. For
                                // example, an order at AllTotal -120 and Price -110 that gets a 50
                                // line becomes -170 and -160. Shipping is not charged again on a
                                // merge.
                                tem.AllTotal = tem.AllTotal - tOrderdetail.TAllTotal;
                                tem.Price = tem.Price - tOrderdetail.TAllTotal;
                                cbe.AddToExchangeOrderDetail(tOrderdetail);
                                try
                                {
                                    // Core changes are saved first and the application is marked
                                    // State 2 second; if either save throws, the catch rolls the
                                    // core transaction back, so no detail line is committed for an
                                    // application left unapproved.
                                    cbe.SaveChanges();
                                    ex.State = 2;
                                    mme.UpdateObject(ex);
                                    mme.SaveChanges();
                                    trans.Commit();
                                }
                                catch
                                {
                                    // Every failure inside the save block shows the shared Success
                                    // view with a message and a link back to the list, rather than
                                    // the List redirect.
                                    trans.Rollback();
                                    ViewData["Message"] = "生成退货单失败!";
                                    ViewData["Url"] = "/Exchange/List";
                                    return base.View("Success");
                                }
                            }
                            else
                            {
                                // First approved line for this original order: a new core order
                                // copies the consignee, address, region ids and contact numbers
                                // from the application.
                                ExchangeOrder tOrder = new ExchangeOrder();
                                tOrder.Address = ex.Address;
                                tOrder.AddTime = DateTime.Now;
                                tOrder.areaID = ex.areaID;
                                tOrder.cityID = ex.cityID;
                                tOrder.Consignee = ex.Consignee;
                                // ExchangeID is the string key that detail lines use in EID, so
                                // the order and its first line share the getLocal value.
                                tOrder.ExchangeID = local;
                                tOrder.provinceID = ex.provinceID;
                                tOrder.RelatedOrderID = ex.OrderSn;
                                tOrder.ShippingPice = shippfie;
                                tOrder.State = "0";
                                tOrder.UserID = ex.UserID;
                                tOrder.Mobile = ex.Mobile;
                                tOrder.Phone = ex.Phone;
                                tOrder.ReMark = ex.Description;
                                ExchangeOrderDetail tOrderdetail = new ExchangeOrderDetail();
                                tOrderdetail.TAllTotal = ex.AllTotal;
                                tOrderdetail.TGoodsName = ex.GoodsName;
                                tOrderdetail.TGoodsNumber = ex.GoodsNumber;
                                tOrderdetail.TGoodsSn = ex.GoodsSn;
                                tOrderdetail.TPrice = ex.Price;
                                tOrderdetail.TType = "0";
                                tOrderdetail.State = "0";
                                tOrderdetail.ApplyId = ex.ID;
                                tOrderdetail.EID = tOrder.ExchangeID;
                                // The new order starts from the negated line total plus shipping.
                                // For example, a line of 120 with shipping 10 gives AllTotal -120
                                // and Price -110.
                                tOrder.AllTotal = 0 - tOrderdetail.TAllTotal;
                                tOrder.Price = tOrder.AllTotal + shippfie;
                                // TakeType is an int on the application but a string on the core
                                // order, so it is converted here and stored as text.
                                tOrder.TakeType = ex.TakeType.ToString();
                                cbe.AddToExchangeOrder(tOrder);
                                cbe.AddToExchangeOrderDetail(tOrderdetail);
                                try
                                {
                                    cbe.SaveChanges();
                                    ex.State = 2;
                                    mme.UpdateObject(ex);
                                    mme.SaveChanges();
                                    trans.Commit();
                                }
                                catch
                                {
                                    trans.Rollback();
                                    ViewData["Message"] = "生成退货单失败!";
                                    ViewData["Url"] = "/Exchange/List";
                                    return base.View("Success");
                                }
                            }
                        }
                        finally
                        {
                            // Runs on both the normal path and the early returns from the catch
                            // blocks, so the transaction is disposed whichever way the method
                            // leaves.
                            if (trans != null) trans.Dispose();

                        }
                        // Reached only after a successful commit, because every failure path
                        // returns from inside the try.
                        cbe.Connection.Dispose();
                        cbe.Dispose();
                    }
                    else
                    {
                        ViewData["Message"] = "生成退货单失败!";
                        ViewData["Url"] = "/Exchange/List";
                        return base.View("Success");

                    }
                }
            }
            else
            {
                ViewData["Message"] = "生成退货单失败!";
                ViewData["Url"] = "/Exchange/List";
                return base.View("Success");
            }
            #endregion
            // Also reached when no application matched the ID, orderSn and State filter: nothing
            // is saved and the admin simply lands back on the list.
            return RedirectToAction("List");
        }

        /// <summary>
        /// 同意换货申请
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult AgreeChange()
        {
            int id = base.Request["eid"].GetInt(0);
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            ElreVio.ApplyService.ExchangeOrder application = new ElreVio.ApplyService.ExchangeOrder();
            application = mm.ExchangeOrder.Where(c => c.ID == id).FirstOrDefault();
            return View(application);
        }
        [HttpPost]
        [SalesManager.AuthFilter]
        public ActionResult AgreeChange(FormCollection formValues)
        {
            int ID = formValues["eid"].GetInt(0);
            int orderSn = formValues["orderSn"].GetInt(0);
            String local = getLocal();
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
           decimal shipp=Convert.ToDecimal(formValues["shippFie"]);
            if (ID != 0)
            {
                // Same matching rule as the return approval, except that a State 3 application
                // must carry CType "1" here.
                ElreVio.ApplyService.ExchangeOrder ex = mm.ExchangeOrder.Where(c => c.ID == ID && c.OrderSn == orderSn && (c.State == 0 || c.State == 3 && c.CType == "1")).FirstOrDefault();
                if (ex != null)
                {
                    if (orderSn != 0)
                    {

                        CoreBusinessEntities cbe = new CoreBusinessEntities();
                        cbe.Connection.Open();
                        DbTransaction trans = cbe.Connection.BeginTransaction(IsolationLevel.Serializable);
                        try
                        {
                            ExchangeOrder tem = cbe.ExchangeOrder.Where(c => c.RelatedOrderID == orderSn && c.State == "0").FirstOrDefault();

                            if (tem != null)
                            {
                                tem.ReMark = tem.ReMark + "-----" + ex.Description;
                                ExchangeOrderDetail tOrderdetail = new ExchangeOrderDetail();
                                tOrderdetail.TAllTotal = ex.AllTotal;
                                tOrderdetail.TGoodsName = ex.GoodsName;
                                tOrderdetail.TGoodsNumber = ex.GoodsNumber;
                                tOrderdetail.TGoodsSn = ex.GoodsSn;
                                tOrderdetail.TPrice = ex.Price;
                                // TType "1" marks a line as an exchange, where the return approval
                                // writes "0"; the detail views still list both types together in
                                // listTui.
                                tOrderdetail.TType = "1";
                                tOrderdetail.State = "0";
                                tOrderdetail.ApplyId = ex.ID;
                                tOrderdetail.EID = tem.ExchangeID;
                                
                                tem.AllTotal = tem.AllTotal- tOrderdetail.TAllTotal;
                                tem.Price =  tem.Price -tOrderdetail.TAllTotal;

                                cbe.AddToExchangeOrderDetail(tOrderdetail);
                                // local now points at the existing order, so the final redirect
                                // opens AddExchangeOrder for the order the line was merged into.
                                local = tem.ExchangeID;
                                try
                                {
                                    cbe.SaveChanges();
                                    ex.State = 2;
                                    mm.UpdateObject(ex);
                                    mm.SaveChanges();
                                    trans.Commit();

                                }
                                catch(Exception ed)
                                {
                                    trans.Rollback();
                                    // Unlike the return approval, the exception text is appended
                                    // to the message shown to the admin.
                                    ViewData["Message"] = "生成换货单失败!"+ed;
                                    ViewData["Url"] = "/Exchange/List";
                                    return base.View("Success");
                                }
                            }
                            else
                            {
                                ExchangeOrder tOrder = new ExchangeOrder();
                                tOrder.Address = ex.Address;
                                tOrder.AddTime = DateTime.Now;
                                tOrder.Mobile = ex.Mobile;
                                tOrder.areaID = ex.areaID;
                                tOrder.cityID = ex.cityID;
                                tOrder.Consignee = ex.Consignee;
                                tOrder.ExchangeID = local;
                                tOrder.provinceID = ex.provinceID;
                                tOrder.RelatedOrderID = ex.OrderSn;
                                tOrder.ReMark = ex.Description;
                                // The posted shipping fee is used only when a new order is
                                // created; merged lines never add shipping.
                                tOrder.ShippingPice = shipp;
                                tOrder.State = "0";
                                tOrder.UserID = ex.UserID;
                                ExchangeOrderDetail tOrderdetail = new ExchangeOrderDetail();
                                tOrderdetail.TAllTotal = ex.AllTotal;
                                tOrderdetail.TGoodsName = ex.GoodsName;
                                tOrderdetail.TGoodsNumber = ex.GoodsNumber;
                                tOrderdetail.TGoodsSn = ex.GoodsSn;
                                tOrderdetail.TPrice = ex.Price;
                                tOrderdetail.TType = "1";
                                tOrderdetail.State = "0";
                                tOrderdetail.ApplyId = ex.ID;
                                tOrderdetail.EID = tOrder.ExchangeID;
                                tOrder.Phone = ex.Phone;
                                tOrder.AllTotal = 0 - tOrderdetail.TAllTotal;
                                // Same arithmetic as the return approval: for example, a 120 line
                                // with shipp 10 gives AllTotal -120 and Price -110.
                                tOrder.Price = tOrder.AllTotal + shipp;
                                tOrder.TakeType = ex.TakeType.ToString();
                                cbe.AddToExchangeOrder(tOrder);
                                cbe.AddToExchangeOrderDetail(tOrderdetail);
                                try
                                {
                                    cbe.SaveChanges();
                                    ex.State = 2;
                                    mm.UpdateObject(ex);
                                    mm.SaveChanges();
                                    trans.Commit();

                                }
                                catch (Exception ed)
                                {
                                    trans.Rollback();
                                    ViewData["Message"] = "生成换货单失败!"+ed;
                                    ViewData["Url"] = "/Exchange/List";
                                    return base.View("Success");
                                }
                            }

                        }
                        finally
                        {
                            if (trans != null) trans.Dispose();

                        }
                        cbe.Connection.Dispose();
                        cbe.Dispose();
                    }
                    else
                    {
                        ViewData["Message"] = "没有此申请单!";
                        ViewData["Url"] = "/Exchange/List";
                        return base.View("Success");

                    }
                }
            }
            else
            {
                ViewData["Message"] = "没有此申请单!";
                ViewData["Url"] = "/Exchange/List";
                return base.View("Success");

            }
            // Reached after a successful commit, and also when no application matched; in that
            // case local still holds the unused getLocal timestamp.
            return Redirect("/Exchange/AddExchangeOrder?eid=" + local);
        }
           
       

        /// <summary>
        /// 拒绝申请
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult Cancel()
        {
            // GET step of rejection: loads the application by eid to show in the rejection form,
            // with a null model when none matches.
            int id = base.Request["eid"].GetInt(0);
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            ElreVio.ApplyService.ExchangeOrder application = new ElreVio.ApplyService.ExchangeOrder();
            application = mm.ExchangeOrder.Where(c => c.ID == id).FirstOrDefault();
            return View(application);
        }

        /// <summary>
        /// 拒绝申请post
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        [HttpPost]
        public ActionResult Cancel(FormCollection formValues)
        {
            string str = "";
            int id = formValues["eid"].GetInt(0);

            if (id != 0)
            {
                MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
                // Only an application in State 0 (pending review) can be rejected; any other state
                // leads to the failure message.
                ElreVio.ApplyService.ExchangeOrder application = mm.ExchangeOrder.Where(c => c.ID == id && c.State == 0).FirstOrDefault();
                if (application != null)
                {
                    // State 9 marks a rejection; the posted Explained text and the current time
                    // are stored with it and sent through the data service.
                    application.State = 9;
                    application.Explained = formValues["Explained"];
                    application.CrossTime = DateTime.Now;
                    mm.UpdateObject(application);
                    mm.SaveChanges();

                }
                else
                {
                    ViewData["Message"] = "拒绝失败!没有此申请，或此申请的状态不为待审核!";
                    ViewData["Url"] = "/Exchange/List";
                    str = "Success";
                }

            }
            // An empty view name makes MVC use the action name, so success, or an eid of 0,
            // renders the Cancel view; only the failure path sets str to the Success view.
            return View(str);
        }

        /// <summary>
        /// 让用户发货
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult RemindedUser(){
            // Runs from a plain GET link and writes state. An eid of 0 or an application that does
            // not match is ignored without any message.
            int id = base.Request["eid"].GetInt(0);
            if (id != 0) {
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
              // Only a pending application (State 0) with TakeType 3 moves to State 3, the state
              // that List shows only together with take 3 and that the approvals still accept.
              ElreVio.ApplyService.ExchangeOrder application = mm.ExchangeOrder.Where(c => c.ID == id && c.State==0&&c.TakeType==3).FirstOrDefault();
             if (application != null) {
               application.State = 3;
               mm.UpdateObject(application);
               mm.SaveChanges();
             }
            }
            return RedirectToAction("List");
        }
        /// <summary>
        /// 获取页码
        /// </summary>
        /// <param name="p"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private int[] GetBPPageIndex(int p, int count)
        {
            // Returns {row offset, page count}. For example, with skip 10, a count of 25 and page
            // 3: 25/10 = 2 with remainder 5, so there are 3 pages and the offset is 20. A count of
            // 0 gives 0 pages.
            int[] pageIndex = new int[2];
            int countPage = count / skip;//总共的页数
            int totalNum = count % skip;//余数
            if (totalNum != 0)
            {
                countPage++;
            }
            // Offset for a 1-based page number; page 1 starts at row 0.
            pageIndex[0] = (p - 1) * skip;
            pageIndex[1] = countPage;
            return pageIndex;
        }

        /// <summary>
        /// 退换货订单表（List）
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult ExchangeOrderList(string state, string taketype, string pageIndex)
        {
            int page = 1;
            int[] paging = new int[2];
            if (pageIndex != null && pageIndex != string.Empty)
            {
                page = pageIndex.GetInt(1);
            }
            ListLocalChangeModel doModel = new ListLocalChangeModel();
            int states = 0;
            int countNumber = 0;
            List<ExchangeOrder> listExchangeOrde = new List<ExchangeOrder>();
            IQueryable<ExchangeOrder> doIQuery = null;
            // Lists core exchange orders, not applications; here State is a string compared
            // against digit literals.
            CoreBusinessEntities mm = new CoreBusinessEntities();
            if (state != null && state != string.Empty)
            {
                states = state.GetInt(0);
            }
            else
            {
                states = 0;

            }

            // Order states seen in this controller: "0" waiting for dispatch, "2" dispatched, "1"
            // completed; "9" is also listed here.
            if (states == 0)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == "0");
            }
            else if (states == 1)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == "1");
            }
            else if (states == 2)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == "2");
            }
            else if (states == 9)
            {
                doIQuery = mm.ExchangeOrder.Where(c => c.State == "9");
            }
            else
            {
                // The fallback differs from List: an unknown state shows completed orders ("1"),
                // while an empty or missing state shows "0".
                doIQuery = mm.ExchangeOrder.Where(c => c.State == "1");
            }

            if (doIQuery != null)
            {
                countNumber = doIQuery.Count();
            }
            paging = GetBPPageIndex(page, countNumber);

            if (doIQuery != null)
            {

                listExchangeOrde =
                   doIQuery.Select(m => m).OrderByDescending(m => m.AddTime).Skip(paging[0])
                   .Take(skip).ToList();
            }
            doModel.listExchangeOrde = listExchangeOrde;
            // The context can be disposed here because ToList has already materialised the page.
            mm.Dispose();
            doModel.allPage = paging[1];
            doModel.pageIndex = page;
            doModel.allCount = countNumber;
            doModel.state = states.ToString();
            // taketype is fixed to "1" because this list has no take-type filter.
            doModel.taketype = "1";
            return View(doModel);

        }


        /// <summary>
        /// 退换货凭证(Select)
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult PrintChangeOrder()
        {
            SendChangeModel sendChange = new SendChangeModel();
            List<TuiChangeModel> listTui = new List<TuiChangeModel>();
            List<NaChangeModel> listNa = new List<NaChangeModel>();
            List<HuanChangeModel> listHuan = new List<HuanChangeModel>();
            // cid is the core order's numeric ID; 0 skips all lookups and renders empty lists with
            // a blank order.
            int cid = base.Request["cid"].GetInt(0);
            ExchangeOrder hasChangeo = new ExchangeOrder();
            if (cid != 0)
            {
                CoreBusinessEntities core = new CoreBusinessEntities();
                // Only orders still in State "0" can be printed; a different state leaves
                // hasChangeo null, which becomes the view's exOrder.
                hasChangeo = core.ExchangeOrder.Where(c => c.ID == cid && c.State == "0").FirstOrDefault();

                if (hasChangeo != null)
                {
                    // Detail lines are joined on the string ExchangeID, not on the numeric ID, and
                    // only lines still in State "0" are included.
                    List<ExchangeOrderDetail> listEx = core.ExchangeOrderDetail.Where(c => c.EID == hasChangeo.ExchangeID && c.State == "0").ToList();

                    if (listEx != null && listEx.Count != 0)
                    {
                        // Return lines (TType "0") are added to listTui first.
                        List<ExchangeOrderDetail> listEx0 = listEx.Where(c => c.TType == "0").ToList();
                        foreach (var ee in listEx0)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        List<ExchangeOrderDetail> listEx2 = listEx.Where(c => c.TType == "2").ToList();
                        // Exchange lines (TType "1") are also added to listTui after the return
                        // lines, so both appear in one table.
                        List<ExchangeOrderDetail> listEx1 = listEx.Where(c => c.TType == "1").ToList();

                        foreach (var ee in listEx1)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        // Only TType "2" lines go to listHuan; neither approval action writes that
                        // type, so this list fills only from rows created elsewhere.
                        foreach (var ee in listEx2)
                        {
                            HuanChangeModel huan = new HuanChangeModel();
                            huan.GoodsName = ee.TGoodsName;
                            huan.GoodsNumber = ee.TGoodsNumber;
                            huan.GoodsPrice = ee.TPrice;
                            huan.GoodsSn = ee.TGoodsSn;
                            huan.AllTotal = ee.TAllTotal;
                            listHuan.Add(huan);
                        }


                    }

                    // The address is resolved only when the order was found, since getAddredd
                    // needs its region ids.
                    sendChange.addressModel = getAddredd(hasChangeo.provinceID, hasChangeo.cityID, hasChangeo.areaID);
                }
                core.Dispose();
            }
            sendChange.listHuanModel = listHuan;
            // listNa is passed empty; nothing in these actions fills it.
            sendChange.listNaModel = listNa;
            sendChange.listTuiModel = listTui;
            sendChange.exOrder = hasChangeo;
            return View(sendChange);

        }

        /// <summary>
        /// 发货退换货订单表（Select）
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult SendChangeOrders()
        {
            SendChangeModel sendChange = new SendChangeModel();
            List<TuiChangeModel> listTui = new List<TuiChangeModel>();
            List<NaChangeModel> listNa = new List<NaChangeModel>();
            List<HuanChangeModel> listHuan = new List<HuanChangeModel>();
            List<Operator> listOper = new List<Operator>();
            int cid = base.Request["cid"].GetInt(0);
            ExchangeOrder hasChangeo = new ExchangeOrder();
            if (cid != 0)
            {
                CoreBusinessEntities core = new CoreBusinessEntities();
                // Same lookup and grouping as the print view: the order must still be in State "0"
                // (waiting for dispatch).
                hasChangeo = core.ExchangeOrder.Where(c => c.ID == cid && c.State == "0").FirstOrDefault();

                if (hasChangeo != null)
                {
                    List<ExchangeOrderDetail> listEx = core.ExchangeOrderDetail.Where(c => c.EID == hasChangeo.ExchangeID && c.State == "0").ToList();

                    if (listEx != null && listEx.Count != 0)
                    {
                        List<ExchangeOrderDetail> listEx0 = listEx.Where(c => c.TType == "0").ToList();
                        foreach (var ee in listEx0)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        List<ExchangeOrderDetail> listEx2 = listEx.Where(c => c.TType == "2").ToList();
                        List<ExchangeOrderDetail> listEx1 = listEx.Where(c => c.TType == "1").ToList();

                        foreach (var ee in listEx1)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        foreach (var ee in listEx2)
                        {
                            HuanChangeModel huan = new HuanChangeModel();
                            huan.GoodsName = ee.TGoodsName;
                            huan.GoodsNumber = ee.TGoodsNumber;
                            huan.GoodsPrice = ee.TPrice;
                            huan.GoodsSn = ee.TGoodsSn;
                            huan.AllTotal = ee.TAllTotal;
                            listHuan.Add(huan);
                        }

                    }


                    // Operators whose op_limit is "1" are loaded only when the order exists, and
                    // sent to the view as listOper.
                    listOper = core.Operator.Where(c => c.op_limit == "1").ToList();
                    sendChange.listOper = listOper;

                    sendChange.addressModel = getAddredd(hasChangeo.provinceID, hasChangeo.cityID, hasChangeo.areaID);
                }
                else
                {
                    // A null address tells the view there is no valid order to show, both for a
                    // failed lookup and for a cid of 0.
                    sendChange.addressModel = null;
                }
                core.Dispose();
            }
            else
            {
                sendChange.addressModel = null;
            }

            sendChange.listHuanModel = listHuan;
            sendChange.listNaModel = listNa;
            sendChange.listTuiModel = listTui;
            sendChange.exOrder = hasChangeo;
            return View(sendChange);

        }

        /// <summary>
        /// 发货退换货订单表（POST）
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        [HttpPost]
        public ActionResult SendChangeOrders(FormCollection formValues)
        {
            // The form field orderSN carries the core order's numeric ID here, not the original
            // order number used by the approvals.
            int cid = formValues["orderSN"].GetInt(0);
            string urlStr = "List";//执行完成后的URL
            string driverName = formValues["dirverName"];//司机姓名
            string expressId = formValues["ExpressId"]??"";//流水号
            CoreBusinessEntities core = new CoreBusinessEntities();
            core.Connection.Open();
            // Serializable transaction on an explicitly opened connection, so the check for an
            // existing pickup and the insert of a new one cannot interleave with a second dispatch
            // of the same order.
            DbTransaction trans = core.Connection.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // Only orders in State "0" can be dispatched; once dispatched they move to "2" and
                // no longer match.
                ExchangeOrder hasEx = core.ExchangeOrder.Where(c => c.ID == cid && c.State == "0").FirstOrDefault();
                if (hasEx != null)
                {
                    // TakeExchangeOrder.EID stores the order's numeric ID, unlike
                    // ExchangeOrderDetail.EID, which stores the ExchangeID string; at most one
                    // pickup record per order is allowed.
                    TakeExchangeOrder tex = core.TakeExchangeOrder.Where(c => c.EID == cid).FirstOrDefault();//查询所有的派送表的数据
                    if (tex == null)
                    {
                        TakeExchangeOrder model = new TakeExchangeOrder();
                        model.DriverName = driverName;//司机名
                        model.EID = cid;//退换货表ID
                        model.KID = expressId;//流水号
                        // This literal State marks a dispatched pickup; DefineChangeOrder searches
                        // for exactly this value, so the two must stay identical.
                        model.State = "已发";//已发
                        model.TakeTime = DateTime.Now;
                        core.AddToTakeExchangeOrder(model);

                        // The order moves to "2" in the same SaveChanges as the pickup insert, so
                        // both are committed or neither.
                        hasEx.State = "2"; //退换货状态变为在途中
                        try
                        {
                            core.SaveChanges();
                            trans.Commit();
                            urlStr = "ExchangeOrderList";
                            // Returning from inside the try still runs the finally block, so the
                            // transaction and context are disposed before the redirect executes.
                            return RedirectToAction(urlStr);
                        }
                        catch
                        {
                            ViewData["Message"] = "拿货出错！";
                            ViewData["Url"] = "/Exchange/ExchangeOrderList";
                            urlStr = "Success";
                            trans.Rollback();
                        }
                    }
                    else
                    {
                        // A second dispatch is refused, and the message names the driver already
                        // recorded on the existing pickup.
                        ViewData["Message"] = "此退货单已被"+tex.DriverName+"拿走";
                        ViewData["Url"] = "/Exchange/ExchangeOrderList";
                        urlStr = "Success";
                    }

                }
                else
                {
                    ViewData["Message"] = "没有此退货单，或退换单的状态不为待发货";
                    ViewData["Url"] = "/Exchange/ExchangeOrderList";
                    urlStr = "Success";
                }
            }
            finally
            {
                // Every exit path, including the redirect and exceptions from the queries,
                // disposes the transaction and closes the connection here.
                if (trans != null) trans.Dispose();
                core.Connection.Close();
                core.Dispose();
            }

            return View(urlStr);


        }

        /// <summary>
        /// 用户返回换货单
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult AddExchangeOrder()
        {
            List<string> list = new List<string>();
            // Landing page after an exchange approval: the eid query value (an ExchangeID string,
            // or "" when absent) is passed as a single-item list.
            string exid = base.Request["eid"]??"";
            list.Add(exid);
            return View(list);
        }



        #region 《终端拿货》

        /// <summary>
        /// 终端拿货列表
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult Define()
        {
            // Entry form for confirming a pickup; its form submits the ID that DefineChangeOrder
            // looks up.
            return View();
        }

        /// <summary>
        /// 终端拿货-获取数据
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult DefineChangeOrder(string id)
        {

            SendChangeModel sendChange = new SendChangeModel();
            List<TuiChangeModel> listTui = new List<TuiChangeModel>();
            List<NaChangeModel> listNa = new List<NaChangeModel>();
            List<HuanChangeModel> listHuan = new List<HuanChangeModel>();
            List<Operator> listOper = new List<Operator>();
            // Same parsing helper called statically; an unparsable id gives 0.
            int cid = ConvertInt.ConvertToInt.GetInt(id,0);
            ExchangeOrder hasChangeo = new ExchangeOrder();
            if (cid != 0)
            {
                CoreBusinessEntities core = new CoreBusinessEntities();
                // Only dispatched orders (State "2") can be confirmed; the detail lines must still
                // be in State "0".
                hasChangeo = core.ExchangeOrder.Where(c => c.ID == cid && c.State == "2").FirstOrDefault();

                if (hasChangeo != null)
                {
                    List<ExchangeOrderDetail> listEx = core.ExchangeOrderDetail.Where(c => c.EID == hasChangeo.ExchangeID && c.State == "0").ToList();

                    if (listEx != null && listEx.Count != 0)
                    {
                        List<ExchangeOrderDetail> listEx0 = listEx.Where(c => c.TType == "0").ToList();
                        foreach (var ee in listEx0)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        List<ExchangeOrderDetail> listEx2 = listEx.Where(c => c.TType == "2").ToList();
                        List<ExchangeOrderDetail> listEx1 = listEx.Where(c => c.TType == "1").ToList();

                        foreach (var ee in listEx1)
                        {
                            TuiChangeModel tui = new TuiChangeModel();
                            tui.GoodsName = ee.TGoodsName;
                            tui.GoodsNumber = ee.TGoodsNumber;
                            tui.GoodsPrice = ee.TPrice;
                            tui.GoodsSn = ee.TGoodsSn;
                            tui.AllTotal = ee.TAllTotal;
                            listTui.Add(tui);
                        }
                        foreach (var ee in listEx2)
                        {
                            HuanChangeModel huan = new HuanChangeModel();
                            huan.GoodsName = ee.TGoodsName;
                            huan.GoodsNumber = ee.TGoodsNumber;
                            huan.GoodsPrice = ee.TPrice;
                            huan.GoodsSn = ee.TGoodsSn;
                            huan.AllTotal = ee.TAllTotal;
                            listHuan.Add(huan);
                        }

                    }

                    sendChange.addressModel = getAddredd(hasChangeo.provinceID, hasChangeo.cityID, hasChangeo.areaID);
                }

                core.Dispose();
            }
            // Only a failed lookup returns to the Define form; with a cid of 0, hasChangeo keeps
            // its blank new instance and the detail view renders with empty lists.
            if (hasChangeo == null)
            {
                return View("Define");
            }
            else
            {
                sendChange.listHuanModel = listHuan;
                sendChange.listNaModel = listNa;
                sendChange.listTuiModel = listTui;
                sendChange.exOrder = hasChangeo;
                return View(sendChange);
            }

        }

        /// <summary>
        /// 终端拿货-POST
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        [HttpPost]
        public ActionResult DefineChangeOrder(FormCollection formValues)
        {
            // The confirmation form posts the core order ID as cid.
            int cid =ConvertInt.ConvertToInt.GetInt(formValues["cid"],0);
            string urlStr = "Define";

            CoreBusinessEntities core = new CoreBusinessEntities();


            // Application updates go through this data service context, which is separate from the
            // core transaction below.
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            core.Connection.Open();
            DbTransaction trans = core.Connection.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // The order must still be in State "2"; a missing order or cid of 0 leaves urlStr
                // as Define and nothing is saved.
                ExchangeOrder hasExchange = core.ExchangeOrder.Where(c => c.ID == cid && c.State == "2").FirstOrDefault();
                if (hasExchange != null)
                {
                    // The pickup must carry the same dispatched State that SendChangeOrders
                    // writes.
                    TakeExchangeOrder te = core.TakeExchangeOrder.Where(c => c.EID == cid && c.State=="已发").FirstOrDefault();
                    if (te != null)
                    {
                        List<ExchangeOrderDetail> listex = core.ExchangeOrderDetail.Where(c => c.EID == hasExchange.ExchangeID && c.State == "0").ToList();
                        // Each pending line is completed, and the application it came from
                        // (through ApplyId) is set to State 1 with a completion time; a line whose
                        // application cannot be found is still completed.
                        foreach (var item in listex)
                        {
                            ElreVio.ApplyService.ExchangeOrder eo = mm.ExchangeOrder.Where(c => c.ID == item.ApplyId).FirstOrDefault();
                            if (eo != null)
                            {
                                eo.State = 1;
                                eo.CrossTime = DateTime.Now;
                                mm.UpdateObject(eo);
                            }
                            item.State = "1";
                        }
                        te.State = "已完";
                        te.CrossTime = DateTime.Now;
                        // The actually refunded amount comes from the form; a missing value gives
                        // 0 and non-numeric text throws before anything is saved.
                        te.ActualTotal=Convert.ToDecimal(formValues["ActualTotal"]);//实退金额
                    }
                    // The order is marked completed even when no dispatched pickup was found; in
                    // that case the lines, applications and pickup stay unchanged.
                    hasExchange.State = "1";//退换表的状态变为已完成

                    try
                    {
                        // Core changes are saved before the batched application updates; if either
                        // throws, the core transaction is rolled back and the Success view shows
                        // the error.
                        core.SaveChanges();
                        mm.SaveChanges();
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        ViewData["Message"] = "拿货确认出错！";
                        ViewData["Url"] = "/Exchange/Define";
                        urlStr = "Success";
                    }

                }
            }
            finally
            {
                if (trans != null) trans.Dispose();

            }
            // Reached after the finally block on normal exits; the connection is closed and the
            // context disposed here.
            core.Connection.Close();
            core.Dispose();

            return View(urlStr);

        }

        #endregion

        public string getLocal()
        {
            // Converts the current time to a Windows file time (100-nanosecond ticks since 1601)
            // and returns its decimal string, which becomes a new order's ExchangeID.
            return DateTime.Now.ToFileTimeUtc().ToString();
        }
        #region 退换详情
        /// <summary>
        /// 申请详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult ApplyDetail(string id)
        {
            ApplyDetailModel adModel = new ApplyDetailModel();

            // Shows one application with its resolved region names.
            int eid = ConvertInt.ConvertToInt.GetInt(id, 0);
            MemberManagerEntities mm = new MemberManagerEntities(new Uri(url));
            ElreVio.ApplyService.ExchangeOrder application = new ElreVio.ApplyService.ExchangeOrder();
            try
            {
                application = mm.ExchangeOrder.Where(c => c.ID == eid).FirstOrDefault();
                // If no application matches, reading its provinceID throws; the catch turns that,
                // or any data service error, into a null exOrder and no address.
                adModel.addressModel = getAddredd(application.provinceID, application.cityID, application.areaID);
            }
            catch
            {
                application = null;
            }
            adModel.exOrder = application;
            return View(adModel);
        }

        /// <summary>
        /// 退换详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult ExchangeOrderDetail(string id)
        {
            ChangeOrderDetailModel adModel = new ChangeOrderDetailModel();
            List<TuiChangeModel> listTui = new List<TuiChangeModel>();
            List<HuanChangeModel> listHuan = new List<HuanChangeModel>();
            int eid = ConvertInt.ConvertToInt.GetInt(id, 0);
            CoreBusinessEntities core = new CoreBusinessEntities();

            // Unlike the print and dispatch views, this detail view accepts an order in any state.
            ExchangeOrder hasOrder = core.ExchangeOrder.Where(c => c.ID == eid).FirstOrDefault();
            if (hasOrder != null)
            {
                // Lines are fetched without a State filter, so completed lines (State "1") appear
                // next to pending ones.
                List<ExchangeOrderDetail> listdetail = core.ExchangeOrderDetail.Where(c => c.EID == hasOrder.ExchangeID).ToList();
                if (listdetail != null && listdetail.Count != 0)
                {
                    List<ExchangeOrderDetail> listEx0 = listdetail.Where(c => c.TType == "0").ToList();
                    List<ExchangeOrderDetail> listEx2 = listdetail.Where(c => c.TType == "2").ToList();
                    List<ExchangeOrderDetail> listEx1 = listdetail.Where(c => c.TType == "1").ToList();
                    foreach (var ee in listEx0)
                    {
                        TuiChangeModel tui = new TuiChangeModel();
                        tui.GoodsName = ee.TGoodsName;
                        tui.GoodsNumber = ee.TGoodsNumber;
                        tui.GoodsPrice = ee.TPrice;
                        tui.GoodsSn = ee.TGoodsSn;
                        tui.AllTotal = ee.TAllTotal;
                        listTui.Add(tui);
                    }
                    // As in the other views, exchange lines (TType "1") go into listTui after the
                    // return lines.
                    foreach (var ee in listEx1)
                    {
                        TuiChangeModel tui = new TuiChangeModel();
                        tui.GoodsName = ee.TGoodsName;
                        tui.GoodsNumber = ee.TGoodsNumber;
                        tui.GoodsPrice = ee.TPrice;
                        tui.GoodsSn = ee.TGoodsSn;
                        tui.AllTotal = ee.TAllTotal;
                        listTui.Add(tui);
                    }
                    foreach (var ee in listEx2)
                    {
                        HuanChangeModel huan = new HuanChangeModel();
                        huan.GoodsName = ee.TGoodsName;
                        huan.GoodsNumber = ee.TGoodsNumber;
                        huan.GoodsPrice = ee.TPrice;
                        huan.GoodsSn = ee.TGoodsSn;
                        huan.AllTotal = ee.TAllTotal;
                        listHuan.Add(huan);
                    }
                }
                // The address is resolved only for a found order; otherwise addressModel stays
                // unset and exOrder is null.
                adModel.addressModel = getAddredd(hasOrder.provinceID, hasOrder.cityID, hasOrder.areaID);
            }
            adModel.listHuanModel = listHuan;
            adModel.listTuiModel = listTui;
            adModel.exOrder = hasOrder;
            return View(adModel);
        }

        /// <summary>
        /// 获取地理地址
        /// </summary>
        /// <returns></returns>
        public AddressModel getAddredd(int? pro, int? cit, int? cou)
        {
            AddressModel addressModel = new AddressModel();
            try
            {

                // A null region id becomes an empty string, which would need an AreaCode of "" to
                // match.
                string ProStr = pro.ToString();
                // Looks up District rows by area code and takes the first match; a code with no
                // match makes FirstOrDefault return null, and reading AreaName then throws.
                addressModel.pro = ServiceHelper.PSAEntityManager.GetList<District>("District").Where(d => d.AreaCode == ProStr).Select(d => d).FirstOrDefault().AreaName;
                string CitStr = cit.ToString();
                // Each level runs its own GetList call, so one address costs three district
                // fetches.
                addressModel.cit = ServiceHelper.PSAEntityManager.GetList<District>("District").Where(d => d.AreaCode == CitStr).Select(d => d).FirstOrDefault().AreaName;
                string CouStr = cou.ToString();
                addressModel.cou = ServiceHelper.PSAEntityManager.GetList<District>("District").Where(d => d.AreaCode == CouStr).Select(d => d).FirstOrDefault().AreaName;
            }
            catch
            {
                // Any failure, at any of the three levels, replaces all three names with
                // placeholder text, including names already filled in.
                addressModel.pro = "未知省";
                addressModel.cit = "未知市";
                addressModel.cou = "未知区";
            }
            return addressModel;
        }

        #endregion
    }
}
