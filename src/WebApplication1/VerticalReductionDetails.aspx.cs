/*
 * Edits an existing row of the verticalreduction table, or creates a new one. On the first load
 * with a positive id, the page reads that row, joined to goods, into the text inputs. On a button
 * click, a positive id updates that row and any other id inserts a new row; the page then
 * redirects to VerticalReduction.aspx. The id field is read again from the request on every load,
 * including postbacks, so the click handler sees it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace WebApplication1
{
    public partial class VerticalReductionDetails : System.Web.UI.Page
    {
        
        /// <summary>
        /// 0 means a new record; int.TryParse leaves 0 for a missing or non-numeric id.
        /// </summary>
        private int id=0;
        protected void Page_Load(object sender, EventArgs e)
        {
            int.TryParse(Request["id"], out id);
            // Filling the inputs only on the first load keeps the values the user typed from being
            // overwritten on the postback before Button1_Click reads them.
            if (id > 0 && !IsPostBack)
                GetVerticalReduction(id);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string command = "";
            if (id > 0)
                command = "update [verticalreduction] set [GoodsSN] = @GoodsSN ,[MeetPrice]=@MeetPrice,[MeetCount]=@MeetCount,[ReductionPrice]=@ReductionPrice,[StartTime]=@StartTime,[EndTime]=@EndTime where ID=" + id + ";";
            else
                command = "insert into [verticalreduction] ([goodssn],[meetprice],[meetcount],[reductionprice] ,[starttime] ,[endtime]) values(@GoodsSN ,@MeetPrice ,@MeetCount  ,@ReductionPrice  ,@StartTime ,@EndTime )";
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                conn.Open();
                SqlCommand myCommand = new SqlCommand(command, conn);
                // The input text goes in as string parameters, and the database converts it to the
                // column types; text it cannot convert makes ExecuteNonQuery throw.
                myCommand.Parameters.AddWithValue("@GoodsSN", txtGoodsSN.Value);
                myCommand.Parameters.AddWithValue("@MeetPrice", txtMeetPrice.Value);
                myCommand.Parameters.AddWithValue("@MeetCount", txtMeetCount.Value);
                myCommand.Parameters.AddWithValue("@ReductionPrice", txtReductionPrice.Value);
                myCommand.Parameters.AddWithValue("@StartTime", txtStartTime.Value);
                myCommand.Parameters.AddWithValue("@EndTime", txtEndTime.Value);
                myCommand.ExecuteNonQuery();
                // The connection is closed before Redirect because Redirect ends the request, so
                // code after it would not run.
                conn.Close();
                Response.Redirect("VerticalReduction.aspx");
            }
            catch
            {
                // The connection is closed before rethrowing, so it is released while the error
                // still reaches the caller.
                conn.Close();
                throw;
            }
        }
        private void GetVerticalReduction(int id)
        {
            SqlConnection conn= new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                // The right outer join keeps the reduction row even when no goods row matches, in
                // which case the goods columns are null. verticalreduction.* comes first, so when
                // the adapter renames same-named goods columns, the lookups below read the
                // reduction's values.
                string sql = "select verticalreduction.*, goods.* from goods right outer join verticalreduction on goods.goodssn = verticalreduction.goodssn where verticalreduction.id="+id+";";
                conn.Open();
                SqlCommand myCommand = new SqlCommand(sql, conn);
                SqlDataAdapter da = new SqlDataAdapter(myCommand);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // When no row matches, the inputs stay empty and a click would insert a new row.
                if(ds!=null&&ds.Tables[0].Rows.Count>0)
                {
                    txtGoodsSN.Value = ds.Tables[0].Rows[0]["GoodsSN"].ToString();
                    txtMeetPrice.Value = ds.Tables[0].Rows[0]["meetprice"].ToString();
                    txtMeetCount.Value = ds.Tables[0].Rows[0]["MeetCount"].ToString();
                    txtReductionPrice.Value = ds.Tables[0].Rows[0]["reductionprice"].ToString();
                    // The dates come back as DateTime values, so ToString formats them in the
                    // current culture.
                    txtStartTime.Value = ds.Tables[0].Rows[0]["StartTime"].ToString();
                    txtEndTime.Value = ds.Tables[0].Rows[0]["EndTime"].ToString();
                }
                conn.Close();
            }
            catch
            {
                conn.Close();
                throw;
            }
        }
    }
}
