/*
 * Deletes one VerticalReduction row when the request holds a positive id, then redirects to the
 * page without it; otherwise reads every row with its goods and binds them to GridView1. Both
 * paths use one connection, which the finally block closes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace WebApplication1
{
    /// <summary>
    /// 纵向优惠列表，?id=N 删除一条
    /// </summary>
    public partial class VerticalReduction : System.Web.UI.Page
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            int id = 0;
            // A missing, empty, non-numeric, zero or negative id leaves id at 0, so the page only
            // lists.
            int.TryParse(Request["id"], out id);
            SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString);
            try
            {
                conn.Open();
                if (id > 0)
                {
                    SqlCommand myCommand = new SqlCommand("delete from [VerticalReduction] where ID = @id", conn);
                    myCommand.Parameters.AddWithValue("@id", id);
                    myCommand.ExecuteNonQuery();
                    // The id is dropped from the URL, so reloading the page lists the rows and
                    // does not delete again.
                    Response.Redirect("VerticalReduction.aspx");
                    return;
                }
                // The right join keeps reduction rows that have no matching goods; their goods
                // columns come back null.
                string sql = "select goods.*, verticalreduction.* from goods right outer join verticalreduction on goods.goodssn = verticalreduction.goodssn;";
                SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(sql, conn));
                DataSet ds = new DataSet();
                da.Fill(ds);
                GridView1.DataSource = ds.Tables[0].DefaultView;
                GridView1.DataBind();
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
