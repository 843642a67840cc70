/*
 * Moves data between Excel workbooks and ADO.NET through the Jet OLE DB provider: one method reads
 * a sheet into a DataSet, two append the rows of a DataView to a sheet as INSERT statements, and
 * one runs a fixed UPDATE. Each method builds its own connection string from the path, opens a
 * connection, runs its SQL and closes it, so no state is shared between calls. The sheet name is
 * written into the SQL, Sheet1 for reading and sheet1 for writing. The INSERT column lists name
 * the sheet's columns, so they must match its header cells.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;

namespace DormeNex
{
	/// <summary>
	/// Three methods are static, but SaveFP2toExcel is an instance method and needs an object made
	/// through the empty constructor.
	/// </summary>
	public class ExcelHelper
	{
		//构造
		public ExcelHelper()
		{
		}		

		/// <summary>
		/// read the excel file to dataset
		/// </summary>
		/// <param name="Path">excel path</param>
		/// <returns>dataset</returns>
		public static DataSet  ExcelToDS(string Path)
		{
			// Only OleDbException is turned into a null result, so callers must check for null;
			// any other exception propagates.
			try
			{
				// The path goes straight into the connection string; Excel 8.0 selects the .xls
				// workbook format.
				string strConn="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path +";Extended Properties=Excel 8.0;";
				OleDbConnection conn=new OleDbConnection(strConn);
				conn.Open();
				string strExcel="";
                OleDbDataAdapter myCommand = null;
				DataSet ds=null;
				strExcel="select * from [Sheet1$]";
				myCommand=new OleDbDataAdapter(strExcel,conn);
				ds=new DataSet();
				// Fill creates a table named "table1" in the new DataSet, so callers find the
				// sheet data there or at Tables[0].
				myCommand.Fill(ds, "table1");
				conn.Close();
				return ds;
			}
			catch(OleDbException)
			{
				// Any OleDbException, whether from opening the file or from the query, yields null
				// instead of an exception.
				return null;
			}
		}
		/// <summary>
		/// this function is used to read data from DataView into exceltable 
		/// if NameMap and DataGrid has same columnName, it will be readed to specified column in excel
		/// <param name="dataview">dataview</param>
		/// <param name="Path">excel file path</param>
		/// <param name="NameMap">column name map</param>
		/// <remarks>
		/// 		eg: 
		///	Hashtable   ht   =   new   Hashtable(); 
		///	ht.Add( "ContractName " , "合同名称 ")根据此HashTable的对应关系,将DataGrid的ContractName列信息写入Excel的合同名称列 
		/// exceltable name is sheet1, if you want to change please modify the insert string.
		/// columns of the DataView that are not in NameMap are skipped
		/// </remarks>
		/// <returns>void </returns>
		public static void DataTableToExcel(DataView dataview,string Path,Hashtable NameMap)
		{
			try
			{
				string strConn="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path +";Extended Properties=Excel 8.0;";
				OleDbConnection conn=new OleDbConnection(strConn);
				conn.Open();
				OleDbCommand cmd=new OleDbCommand();
				cmd.Connection=conn;		
				string iisql= String.Empty;
				string strSql = String.Empty;
				// One INSERT runs per row of the view, in view order. The same command object is
				// reused, so its parameters are cleared before each row.
				for(int j=0;j<dataview.Count;j++)
				{
					iisql="INSERT INTO [sheet1$] (";
					strSql=") values(";
					cmd.Parameters.Clear();
					for(int i=0;i<dataview.Table.Columns.Count;i++)
					{
						// Only columns whose name is a key in NameMap are written, under the
						// mapped name. For view columns A, B, C and a map {A→X, C→Z}, the
						// statement becomes "INSERT INTO [sheet1$] (X,Z) values(?,?)".
						if(NameMap.ContainsKey(dataview.Table.Columns[i].ColumnName))
						{
							iisql +=NameMap[dataview.Table.Columns[i].ColumnName]+",";
							strSql +="?,";
							// OLE DB parameters are positional, so the "?" name does not matter
							// and the order of AddWithValue calls must follow the column list.
							// Every value is sent as its ToString() text, so a DBNull becomes an
							// empty string.
							cmd.Parameters.AddWithValue("?", dataview[j][i].ToString());
						}
					}
					try
					{
						// The trailing commas are trimmed from both lists. If no column matched,
						// both lists are empty and the statement is sent as "() values()".
						if(iisql.EndsWith(","))
							iisql=iisql.Substring(0,iisql.Length-1);
						if(strSql.EndsWith(","))
							strSql=strSql.Substring(0,strSql.Length-1);
						strSql+=")";
						iisql+=strSql;
						cmd.CommandText =iisql;
						cmd.ExecuteNonQuery();
					
					}
					catch(Exception e)
					{
						// The connection is closed before the error is rethrown. Rows already
						// inserted stay in the sheet, because no transaction is used.
						conn.Close();
						// The new message is the SQL text followed directly by the provider
						// message. Because this is a plain Exception, the outer OleDbException
						// handler does not catch it.
						throw new  Exception(iisql +e.Message);
					}
				}
				conn.Close();
			}
			catch (OleDbException)
			{
				// Only an OleDbException raised outside the per-row try, such as one from opening
				// the connection, reaches this handler.
				throw;
			}
		}


        /// <summary>
        /// 该函数用于将Datatable写入已有的excel中
        /// </summary>
        /// <param name="dataview">dataview</param>
        /// <param name="Path">excel文件路径</param>
        /// <returns>void </returns>
        public static void DataTableToExcel(DataView dataview, string Path)
        {
            try
            {
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0;";
                OleDbConnection conn = new OleDbConnection(strConn);
                conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = conn;

                string iisql = String.Empty;
                string strSql = String.Empty;
                //循环往库中插入数据
                for (int j = 0; j < dataview.Count; j++)
                {
                    iisql = "INSERT INTO [sheet1$] (";
                    strSql = ") values(";
                    cmd.Parameters.Clear();
                    // Every column of the underlying table is written under its own ColumnName,
                    // the same as the mapped overload with a map from each name to itself.
                    for (int i = 0; i < dataview.Table.Columns.Count; i++)
                    {
                        iisql += dataview.Table.Columns[i].ColumnName + ",";
                        strSql += "?,";
                        // The parameter order follows the table's column order, which matches the
                        // column list built on the line above.
                        cmd.Parameters.AddWithValue("?", dataview[j][i].ToString());

                    }
                    try
                    {
                        if (iisql.EndsWith(","))
                            iisql = iisql.Substring(0, iisql.Length - 1);
                        if (strSql.EndsWith(","))
                            strSql = strSql.Substring(0, strSql.Length - 1);
                        strSql += ")";
                        iisql += strSql;
                        cmd.CommandText = iisql;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Debug.WriteLine is dropped from release builds; after it, the same
                        // wrapped exception as in the other overload is thrown.
                        System.Diagnostics.Debug.WriteLine("写入Excel发生错误：" + iisql + e.Message);
                        conn.Close();
                        throw new  Exception(iisql +e.Message);
                    }
                }
                conn.Close();
            }
            catch (OleDbException e)
            {
                // Failures inside the row loop arrive here already rewrapped, so this handler sees
                // only the OleDbExceptions raised before the loop.
                System.Diagnostics.Debug.WriteLine("写入Excel发生错误：" + e.Message );
                throw;
            }
        }



        /// <summary>
        /// 该函数用于更新Excel中的数据
        /// </summary>
        /// <param name="Path">excel文件路径</param>
        /// <returns>bool</returns>
        public bool SaveFP2toExcel(string Path)
        {
            try
            {
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path + ";Extended Properties=Excel 8.0;";
                OleDbConnection conn = new OleDbConnection(strConn);
                conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = conn;

                // A single fixed UPDATE sets the 姓名 column to a literal value in the rows whose 工号
                // cell equals '日期'. The path is the only input.
                string iisql = "UPDATE [sheet1$] SET 姓名='2005-01-01' WHERE 工号='日期'";
                cmd.CommandText = iisql;
                cmd.ExecuteNonQuery();
                conn.Close();
                // The count from ExecuteNonQuery is ignored, so true is returned even when no row
                // matched.
                return true;
            }
            catch (OleDbException e)
            {
                System.Diagnostics.Debug.WriteLine("写入Excel发生错误：" + e.Message);
                // An OleDbException gives false; any other exception propagates to the caller.
                return false;
            }
        }


	}
}
