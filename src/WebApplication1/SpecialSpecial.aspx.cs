/*
 * Lists rows from the SpecialSpecial table with matching goods columns in GridView1, and deletes a
 * row when the request carries a positive id. A delete request deletes, then redirects back to
 * this page without the id, so the list is rebuilt on the next request.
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
using System.Data.SqlClient;

namespace WebApplication1
{
    public partial class SpecialSpecial : System.Web.UI.Page
    {
        private int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric id leaves id at 0, so only a positive integer reaches
            // Delete.
            int.TryParse(Request["id"],out id);
            if (id > 0)
            { 
                
                Delete(id);
                // After the delete, the redirect sends the browser to this page with no id, so a
                // refresh does not repeat the delete. By default Response.Redirect also ends the
                // current response, so BindView is not reached on this request.
                Response.Redirect("SpecialSpecial.aspx");
            }
            if (!IsPostBack)
                BindView();
        }

        private void BindView()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString;
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            try
            {

                // The right outer join keeps every SpecialSpecial row even with no matching
                // goodssn; the goods columns are then null.
                string sql = "select goods.*, specialspecial.* from goods right outer join specialspecial on goods.goodssn = specialspecial.goodssn;";
                
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                DataSet dataSet = new DataSet();
                sqlDataAdapter.Fill(dataSet);
                GridView1.DataSource = dataSet.Tables[0].DefaultView;
                GridView1.DataBind();
                sqlConnection.Close();
            }
            catch
            {
                // Any failure only closes the connection, leaving GridView1 unbound and showing no
                // error.
                sqlConnection.Close();
            }
        }

        private void Delete(int id)
        {
            if (id > 0)
            {
                string connectionString = ConfigurationManager.ConnectionStrings["connectionString2"].ConnectionString;
                SqlConnection sqlConnection = new SqlConnection(connectionString);
                try
                {

                    string sql = "delete from [SpecialSpecial] where ID = @id";

                    sqlConnection.Open();
                    SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
                    // The id is sent as a parameter, not concatenated into the SQL text.
                    sqlCommand.Parameters.AddWithValue("@id", id);
                    sqlCommand.ExecuteNonQuery();
                    sqlConnection.Close();
                }
                catch
                {
                    sqlConnection.Close();
                }
            }
        }
    }
}
