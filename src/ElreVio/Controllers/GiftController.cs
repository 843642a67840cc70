/*
 * Manages the member gift records behind a data service context: it lists them newest first with
 * paging done in memory, and it creates, shows, edits and deletes them. Gift images are sent to a
 * remote image client. Every action shares the one db context field, and records are found either
 * by numeric ID through getGifts or by serial number. Images are stored remotely under "zeng" plus
 * the serial number, while ImageUrl keeps the serial number plus the uploaded file's extension.
 * The actions that change data redirect back to List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SalesManager;
using System.IO;
using ConvertInt;
using System.Configuration;
using ElreVio.Models.ExchangeGift;
using ElreVio.GiftService;
using ElreVio.ProductImageService;
namespace ElreVio.Controllers
{
    public class GiftController : Controller
    {
        /// <summary>
        /// Page size shared by List and GetBPPageIndex.
        /// </summary>
        private int skip = 10;
        string svc = ConfigurationManager.AppSettings["DataServiceUri"].ToString();
        private MemberManagerEntities db = new MemberManagerEntities(new Uri(ConfigurationManager.AppSettings["DataServiceUri"].ToString()));

        [AuthFilter]
        public ActionResult List()
        {
            int count = 0;
            int page = 1;
            GiftModel model = new GiftModel();
            int[] param = new int[2];
            string PageIndex = (Request["PageIndex"] ?? "").Trim();
            if (PageIndex != "")
            {
                page = ConvertToInt.GetInt(PageIndex, 1);
            }
            // All gifts are loaded and then sliced in memory, so the total count and the current
            // page come from the same list.
            List<MemberGifts> gifts = (from c in db.MemberGifts
                                    orderby c.ID descending
                                    select c).ToList();
            count = gifts.Count();
            // For example, page 3 with 25 gifts gives param {20, 3}, so the slice holds gifts 21
            // to 25.
            param = GetBPPageIndex(page, count);
            model.listGift = gifts.Skip(param[0]).Take(skip).ToList();
            model.AllPage = param[1];
            //保存当前页
            model.CurrentlyPage = page;
            return View(model);
        }
        /// <summary>
        /// Returns {rows to skip, total pages}, where total pages is count divided by skip, rounded
        /// up. With count 25 that is 2 remainder 5, giving 3 pages; with count 0 it is 0 pages. The
        /// page p is not checked against the total, so a page past the end gives an empty slice.
        /// </summary>
        private int[] GetBPPageIndex(int p, int count)
        {
            //保存总页数
            int pnum = count / skip;
            int remainder = count % skip;
            if (remainder != 0)
            {
                pnum++;
            }
            int[] paging = new int[2];
            //数据库分页参数
            int skipIndex = (p - 1) * skip;
            paging[0] = skipIndex;
            paging[1] = pnum;
            return paging;
        }
        [AuthFilter]
        public ActionResult Add() {
            return View();
        }
        [ValidateInput(false)]
        [AcceptVerbs(HttpVerbs.Post)]
        [AuthFilter]
        public ActionResult Add(FormCollection formValues)
        {
            string sn = formValues["GiftsSN"];
            MemberGifts mg = new MemberGifts();
            mg.GiftsName = formValues["GiftsName"];
            mg.GiftsSN = sn;
            mg.GiftNum = ConvertToInt.GetInt(formValues["GiftNum"],1);
            mg.Integral = ConvertToInt.GetInt(formValues["Integral"],1000);
            // Convert.ToDecimal turns a missing field into 0 but throws on text that is not
            // numeric.
            mg.Weight = Convert.ToDecimal(formValues["Weight"]);
            mg.Type = "";
            mg.GiftDetail = Request["HelpContent"] ?? "";
            mg.Condition = "";
            if (Request.Files.Count > 0)
            {
                HttpPostedFileBase file = Request.Files[0];
                // The stored name keeps the uploaded file's extension, so the same serial number
                // can map to different file types.
                string fileName = mg.GiftsSN + Path.GetExtension(file.FileName);
                ProductImageClient client = new ProductImageClient();
                FileUploadMessage message = new FileUploadMessage();
                message.FileData = file.InputStream;
                message.FileName = fileName;
                client.UploadFile(message.FileName, "zeng" + mg.GiftsSN, message.FileData);
                client.Close();
                mg.ImageUrl = formValues["GiftsSN"] + Path.GetExtension(file.FileName);
            }
            else
            {
                mg.ImageUrl = "";
            }
            // The record is added only after the upload call returns, so an upload that throws
            // leaves nothing saved.
            db.AddToMemberGifts(mg);
            db.SaveChanges();
            return RedirectToAction("List");
        }
        [AuthFilter]
        public ActionResult Detail(string id)
        {
            DetailModel model = new DetailModel();
            int ids = ConvertToInt.GetInt(id, 0);
            MemberGifts mg = getGifts(ids);
            // If no gift matches, model.gift is left unset and the view gets an empty model.
            if (mg != null)
            {
                model.gift = mg;
            }
            return View(model);
        }
        [AuthFilter]
        public ActionResult Delete(string id)
        {
            int ids = ConvertToInt.GetInt(id, 0);
            MemberGifts mg = getGifts(ids);
            if (mg != null)
            {
                ProductImageClient client = new ProductImageClient();
                string[] a = mg.ImageUrl.Split('.');
                // The remote image is removed with the same key used on upload, before the record
                // itself is deleted.
                client.DelGoodsImg("zeng"+mg.GiftsSN);
                client.Close();
                db.DeleteObject(mg);
                db.SaveChanges();
            }
            return RedirectToAction("List");
        }
        [AuthFilter]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult UpdateDetail()
        {
            int ids = ConvertToInt.GetInt(Request["ID"], 0);
            MemberGifts mg = getGifts(ids);
            if (mg != null)
            {
                string sn = Request["GiftsSN"];
                mg.GiftsName = Request["GiftsName"];
                mg.GiftNum = ConvertToInt.GetInt(Request["GiftNum"], 0);
                mg.GiftsSN = Request["GiftsSN"];
                mg.Integral = ConvertToInt.GetInt(Request["Integral"], 1000);
                mg.Weight = Convert.ToDecimal(Request["Weight"]);
                db.UpdateObject(mg);
                db.SaveChanges();
            }
            return RedirectToAction("List");
        }
        [AuthFilter]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult UpdateImage()
        {
            // Looks up the gift by serial number, not by ID. Only the remote image under the same
            // key is replaced; the record is not changed, so nothing is saved.
            string sn = Request["SN"];
            MemberGifts mg = (from c in db.MemberGifts
                              where c.GiftsSN == sn
                              select c).FirstOrDefault();
            if (mg != null)
            {
                if (Request.Files.Count > 0)
                {
                    HttpPostedFileBase file = Request.Files[0];
                    string fileName = sn + Path.GetExtension(file.FileName);
                    ProductImageClient client = new ProductImageClient();
                    FileUploadMessage message = new FileUploadMessage();
                    message.FileData = file.InputStream;
                    message.FileName = fileName;
                    client.UploadFile(message.FileName, "zeng" + sn, message.FileData);
                    client.Close();
                }
            }
            return RedirectToAction("List");
        }
        [ValidateInput(false)]
        [AuthFilter]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult UpdateCondition()
        {
            int ids = ConvertToInt.GetInt(Request["ID"], 0);
            MemberGifts mg = getGifts(ids);
            if (mg != null)
            {
                // ValidateInput(false) on this action lets the posted HelpContent carry HTML. A
                // missing value becomes an empty string.
                mg.GiftDetail = Request["HelpContent"] ?? "";
                db.UpdateObject(mg);
                db.SaveChanges();
            }
            return RedirectToAction("List");
        }
        public MemberGifts getGifts(int gid)
        {
            // Returns null when no ID matches, which includes an ID of 0 from text that did not
            // parse.
            return db.MemberGifts.Where(c => c.ID == gid).FirstOrDefault();
        }
        /// <summary>
        /// Returns true when no gift uses sn and false when one already does.
        /// </summary>
        public bool isSn(string sn)
        {
            MemberGifts mg = (from c in db.MemberGifts
                                 where c.GiftsSN == sn
                                 select c).FirstOrDefault();
            if (mg != null)
            {
                return false;
            }
            else
                return true;
        }
    }
}
