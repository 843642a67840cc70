/*
 * An ASP.NET page that edits one row of the specialspecial table. Page_Load reads an id from the
 * request and, on first load, fills five text inputs from that row joined with goods.
 * Button1_Click writes the inputs back, as an update when id is positive or an insert otherwise,
 * then redirects to SpecialSpecial.aspx. The id field is shared state: Page_Load sets it on every
 * request, and the click handler, which runs later in the same request, reads it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebApplication1
{
    public partial class SpecialSpeciaDetails : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // TryParse leaves id at 0 when "id" is missing or not a number, e.g. "abc" gives 0,
            // which later selects insert mode.
            int.TryParse(Request["id"], out id);
            // Skipping the load on postback keeps values the user typed from being overwritten
            // before the click handler reads them.
            if (id > 0 && !IsPostBack)
                GetSpecialSpecia(id);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string sql = "";
            // Example: a request with id=7 builds an update ending in "where ID=7;", while id 0
            // inserts a new row.
            if (id > 0)
                sql = "update specialspecial set [GoodsSN] = @GoodsSN ,[Price]=@Price"
                    + ",[StartTime]=@StartTime,[EndTime]=@EndTime,[MaxCount]=@MaxCount"
                    + " where ID=" + id + ";";
            else
                sql = "insert into [specialspecial] ([goodssn],[price] ,[starttime] ,[endtime] ,[maxcount])"
                + " values(@GoodsSN ,@Price ,@StartTime ,@EndTime ,@MaxCount)";
            System.Data.SqlClient.SqlConnection m_Con
                  = new System.Data.SqlClient.SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                m_Con.Open();
                System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(sql, m_Con);
                // The input values are sent as strings, so the database converts them to column
                // types, and a malformed price or date makes ExecuteNonQuery throw into the catch.
                com.Parameters.AddWithValue("@GoodsSN", (object)txtGoodsSN.Value ?? DBNull.Value);
                com.Parameters.AddWithValue("@Price", (object)txtPrice.Value ?? DBNull.Value);
                com.Parameters.AddWithValue("@StartTime", (object)txtStartTime.Value ?? DBNull.Value);
                com.Parameters.AddWithValue("@EndTime", (object)txtEndTime.Value ?? DBNull.Value);
                com.Parameters.AddWithValue("@MaxCount", (object)txtMaxCount.Value ?? DBNull.Value);
                com.ExecuteNonQuery();
                m_Con.Close();
                // Redirect ends the request by throwing ThreadAbortException, which passes through
                // the catch after a second Close.
                Response.Redirect("SpecialSpecial.aspx");
            }
            catch
            {
                m_Con.Close();
                throw;
            }
        }
        int id = 0;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtGoodsSN;
        protected System.Web.UI.HtmlControls.HtmlInputText txtPrice;
        protected System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText txtEndTime;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMaxCount;
        protected System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// 查询数据
        /// </summary>
        private void GetSpecialSpecia(int id)
        {
            System.Data.SqlClient.SqlConnection m_Con
                  = new System.Data.SqlClient.SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // The right outer join keeps the specialspecial row even when no goods row has its
                // GoodsSN.
                string sqlSelect = "select specialspecial.*, goods.* from goods right outer join specialspecial on goods.goodssn = specialspecial.goodssn "
                    + " where specialspecial.id=" + id + ";";
                m_Con.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(sqlSelect, m_Con);
                System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand);
                System.Data.DataSet ds = new System.Data.DataSet();
                sqlDataAdapter.Fill(ds);
                // With no matching row the inputs keep their markup defaults.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Since specialspecial.* comes first, the plain GoodsSN name belongs to its
                    // column, and a duplicate goods column gets a numbered name.
                    txtGoodsSN.Value = ds.Tables[0].Rows[0]["GoodsSN"].ToString();
                    txtPrice.Value = ds.Tables[0].Rows[0]["Price"].ToString();
                    txtStartTime.Value = ds.Tables[0].Rows[0]["StartTime"].ToString();
                    txtEndTime.Value = ds.Tables[0].Rows[0]["EndTime"].ToString();
                    txtMaxCount.Value = ds.Tables[0].Rows[0]["MaxCount"].ToString();
                }
                m_Con.Close();
            }
            catch
            {
                m_Con.Close();
                throw;
            }
        }
    }
}
