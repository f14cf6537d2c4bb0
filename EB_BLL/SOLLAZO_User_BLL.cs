/*
 * Serves as the business layer for user accounts over SOLLAZO_User_DAL: pass-through paging, CRUD
 * and existence calls with row-to-model conversion, cookie-based login state, and a few query
 * pass-throughs. The static login helpers all use the cookie named by Admin. IsLogin accepts the
 * cookie only when GetLoginKey can read a Guid from it. NotLoginBack and Exit write redirect
 * scripts to different pages and end the response. CreateUser and UpdatePass run the
 * duplicate-name check and the write on one RepeatableRead transaction and report the outcome as a
 * message string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
using EvmeTix;
using EB_DAL;
using EldaTor;
using TorleNo;
using System.Web;

namespace EB_BLL
{
	/// <summary>
	///	SOLLAZO_User_BLL.cs
	///	业务逻辑类
	/// </summary>
	public class SOLLAZO_User_BLL
	{
		/// <summary>
		/// Each BLL instance creates its own DAL object, and no state here is shared between
		/// instances.
		/// </summary>
		private EB_DAL.SOLLAZO_User_DAL service = new EB_DAL.SOLLAZO_User_DAL();

		/// <summary>
		/// 分页的方法
		/// </summary>
		/// <param name="column">显示字段</param>
		/// <param name="from">数据源</param>
		/// <param name="where">条件</param>
		/// <param name="order">排序</param>
		/// <param name="param">参数</param>
		/// <param name="pageStart">开始位置</param>
		/// <param name="pageEnd">结束位置</param>
		/// <param name="count">总个数</param>
		/// <returns></returns>
		public DataTable Pageing(string column, string from, string where, string order,
			SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{			
			// Only the values in param are sent as parameters; the other strings reach the DAL as
			// the caller wrote them, and count is filled by the DAL call.
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		/// <summary>
		/// 增加一条记录（开启事务）
		/// </summary>
		public bool Add(SOLLAZO_User_Model model)
		{			
			// Passes null for the transaction; use the overload below when the insert must join a
			// caller's transaction.
			return service.Add(model, null);
		}

		/// <summary>
		/// 增加一条记录（没有开启事务）
		/// </summary>
		public bool Add(SOLLAZO_User_Model model, SqlTransaction tran)
		{			
			return service.Add(model,tran);
		}

		/// <summary>
		/// 更新一条记录（开启事务）
		/// </summary>
		public bool Update(SOLLAZO_User_Model model)
		{			
			return service.Update(model, null);
		}

		/// <summary>
		/// 更新一条记录（没有开启事务）
		/// </summary>
		public bool Update(SOLLAZO_User_Model model, SqlTransaction tran)
		{			
			return service.Update(model,tran);
		}

		/// <summary>
		/// 根据主键删除SOLLAZO_User信息
		/// </summary>
		/// <param name="keys">编码</param>
		/// <returns></returns>
		public int Delete(params string[] keys)
		{
			// One key goes through Delete(Guid) and so through Delete(key, null). Two or more keys
			// share one transaction. An empty array gives 0. A key that is not a Guid string
			// throws FormatException.
			if (keys.Length == 1)
			{				
				if (!Delete(new Guid(keys[0])))
				{
					return 0;
				}

				return 1;
			}
			else if (keys.Length > 1)
			{
				using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
				{
					conn.Open();
					SqlTransaction tran = conn.BeginTransaction();

					int count = 0;
					// count rises only for deletes the DAL reports as done. Commit runs after the
					// loop whatever the count. If an exception escapes, Commit is skipped and the
					// connection is disposed with the earlier deletes uncommitted.
					foreach (string key in keys)
					{
						if (Delete(new Guid(key), tran))
						{
							count++;
						}
					}

					tran.Commit();

					return count;
				}
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// 根据主键删除SOLLAZO_User信息（没有开启事务）
		/// </summary>
		/// <param name="key">编码</param>
		/// <returns></returns>
		public bool Delete(Guid key, SqlTransaction tran)
		{			
			// The condition is built from the key column's name, giving "u_id=@u_id", and
			// u_idParam supplies the value.
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_User_DAL.u_id.ToString()), tran, service.u_idParam(key));
		}

		/// <summary>
		/// 根据主键删除SOLLAZO_User信息
		/// </summary>
		/// <param name="key">编码</param>
		/// <returns></returns>
		public bool Delete(Guid key)
		{
			// Routes through the transaction overload with null, so both overloads build the same
			// condition.
			return Delete(key, null);
		}

		
		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="columnName">列名</param>
		/// <param name="value">值</param>
		/// <returns></returns>
		public bool isExist(string columnName, object value)
		{
			// The column name is written into the condition text, so only letters, digits and
			// underscores pass; anything else returns false without a query. "u_user" gives
			// "u_user = @u_user".
			if (columnName == null || !System.Text.RegularExpressions.Regex.IsMatch(columnName, @"^\w+$"))
			{
				return false;
			}

			return service.isExist(string.Format("{0} = @{0}", columnName),new SqlParameter(columnName, value));
		}



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_User_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null)); ;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_User_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran)); ;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_User_Model DataRowToModel(DataRow row)
		{
			// Null row gives null. For each of the ten columns, DBNull sets the matching DBNull_
			// flag and leaves the property at its default; other values are converted. A missing
			// column makes the indexer throw.
			if (row != null)
			{
				SOLLAZO_User_Model model = new SOLLAZO_User_Model();

				if (row[SOLLAZO_User_DAL.u_id.ToString()] != Convert.DBNull)
				{
					model.u_id = new Guid(row[SOLLAZO_User_DAL.u_id.ToString()].ToString());
				}
				else
				{					
					model.DBNull_u_id = true;
				}
				if (row[SOLLAZO_User_DAL.u_index.ToString()] != Convert.DBNull)
				{
					model.u_index = int.Parse(row[SOLLAZO_User_DAL.u_index.ToString()].ToString());
				}
				else
				{					
					model.DBNull_u_index = true;
				}
				if (row[SOLLAZO_User_DAL.u_user.ToString()] != Convert.DBNull)
				{
					model.u_user = (string)row[SOLLAZO_User_DAL.u_user.ToString()];
				}
				else
				{					
					model.DBNull_u_user = true;
				}
				if (row[SOLLAZO_User_DAL.u_pass.ToString()] != Convert.DBNull)
				{
					model.u_pass = (string)row[SOLLAZO_User_DAL.u_pass.ToString()];
				}
				else
				{					
					model.DBNull_u_pass = true;
				}
				if (row[SOLLAZO_User_DAL.u_name.ToString()] != Convert.DBNull)
				{
					model.u_name = (string)row[SOLLAZO_User_DAL.u_name.ToString()];
				}
				else
				{					
					model.DBNull_u_name = true;
				}
				if (row[SOLLAZO_User_DAL.u_phone.ToString()] != Convert.DBNull)
				{
					model.u_phone = (string)row[SOLLAZO_User_DAL.u_phone.ToString()];
				}
				else
				{					
					model.DBNull_u_phone = true;
				}
				if (row[SOLLAZO_User_DAL.u_sex.ToString()] != Convert.DBNull)
				{
					model.u_sex = (string)row[SOLLAZO_User_DAL.u_sex.ToString()];
				}
				else
				{					
					model.DBNull_u_sex = true;
				}
				if (row[SOLLAZO_User_DAL.u_note.ToString()] != Convert.DBNull)
				{
					model.u_note = (string)row[SOLLAZO_User_DAL.u_note.ToString()];
				}
				else
				{					
					model.DBNull_u_note = true;
				}
				if (row[SOLLAZO_User_DAL.u_islogin.ToString()] != Convert.DBNull)
				{
					// A direct cast, so the value must already be a bool, or InvalidCastException
					// is thrown.
					model.u_islogin = (bool)row[SOLLAZO_User_DAL.u_islogin.ToString()];
				}
				else
				{					
					model.DBNull_u_islogin = true;
				}
				if (row[SOLLAZO_User_DAL.u_cdate.ToString()] != Convert.DBNull)
				{
					// The date goes through ToString and DateTime.Parse, so it round-trips as text
					// in the current culture.
					model.u_cdate = DateTime.Parse(row[SOLLAZO_User_DAL.u_cdate.ToString()].ToString());
				}
				else
				{					
					model.DBNull_u_cdate = true;
				}
				if (row[SOLLAZO_User_DAL.u_udate.ToString()] != Convert.DBNull)
				{
					model.u_udate = DateTime.Parse(row[SOLLAZO_User_DAL.u_udate.ToString()].ToString());
				}
				else
				{					
					model.DBNull_u_udate = true;
				}




				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 把DataTable转换成对象实体列表
		/// </summary>
		public List<SOLLAZO_User_Model> DataTableToList(DataTable dt)
		{
			List<SOLLAZO_User_Model> objectList = new List<SOLLAZO_User_Model>();
			// An empty table gives an empty list, never null; otherwise the list holds one model
			// per row, in row order.
			if (dt.Rows.Count == 0)
			{
				return objectList;
			}

			foreach (DataRow row in dt.Rows)
			{
				objectList.Add(DataRowToModel(row));
			}

			return objectList;
		}

		#region 自定义业务逻辑
		/// <summary>
		/// 全局加密秘钥
		/// </summary>
		public readonly static byte[] BKLoginKey = Encoding.UTF8.GetBytes("REPLACE_WITH_24_BYTE_KEY");

		/// <summary>
		/// 管理员登陆标示
		/// </summary>
		public static string Admin = "ruser";

		
				 
		/// <summary>
		/// 密码加密
		/// </summary>
		/// <param name="pass"></param>
		/// <returns></returns>
		public static string EncryptPass(string pass)
		{           
	
		   // Returns whatever EncryptString.Encrypt produces for pass with this class's key bytes.
		   return EncryptString.Encrypt(pass,BKLoginKey);
		}

		/// <summary>
		/// 是否登陆
		/// </summary>
		public static void NotLoginBack()
		{
			  
			if (!IsLogin())
			{
				string relstr = "<Script Language='JavaScript'>if ( window.confirm('登陆超时，请重新登陆！！')) { top.location.href='/weixin/Login.aspx' }else{ top.location.href='/weixin/Login.aspx' } </script>";
				HttpContext.Current.Response.Write(relstr);
				HttpContext.Current.Response.End();
			}
		}

		/// <summary>
		/// 得到当前登陆用户ID
		/// </summary>
		/// <returns></returns>
		public static Guid GetLoginKey()
		{
			// Throws if the cookie value cannot be read or does not parse as a Guid; IsLogin
			// relies on that.
			return new Guid(CookieEncrypt.GetEncryptedCookieValue(Admin).ToString());
		}

		/// <summary>
		/// 是否登陆
		/// </summary>
		public static bool IsLogin()
		{
			var cookieValue = CookieEncrypt.GetCookie(Admin);

			// A missing or empty cookie counts as not logged in, and no decryption is tried.
			if (cookieValue == null || cookieValue.Value == string.Empty) 
			{
				return false;
			}
			
			try
			{
				// The result is discarded; the call only tests that a Guid can be read, and any
				// exception means not logged in.
				GetLoginKey();
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 注销登陆
		/// </summary>
		public static void Exit()
		{
			// An expiry a year in the past plus an empty value makes the browser drop the cookie,
			// and the redirect goes to /BKLogin.aspx?e=u, not the login page NotLoginBack uses.
			HttpContext.Current.Response.Cookies[Admin].Expires = DateTime.Now.AddYears(-1);
			HttpContext.Current.Response.Cookies[Admin].Value =  string.Empty;

			string relstr = "<Script Language='JavaScript'> top.location.href='/BKLogin.aspx?e=u'  </script>";
			HttpContext.Current.Response.Write(relstr);
			HttpContext.Current.Response.End();
		}


		/// <summary>
		/// 注销登陆并跳转
		/// </summary>
		public static void Exit(bool isback)
		{
			HttpContext.Current.Response.Cookies[Admin].Expires = DateTime.Now.AddYears(-1);
			HttpContext.Current.Response.Cookies[Admin].Value =  string.Empty;

		    // With isback false the cookie is still cleared, but no script is written and the
		    // response goes on, leaving the next step to the caller.
		    if (isback)
			{
			   string relstr = "<Script Language='JavaScript'> top.location.href='/BKLogin.aspx?e=u'  </script>";
			   HttpContext.Current.Response.Write(relstr);
			   HttpContext.Current.Response.End();
			}
		}		


		/// <summary>
		/// 登陆获得用户名
		/// </summary>
		/// <param name="user"></param>
		/// <param name="pass"></param>
		/// <returns></returns>
		public SOLLAZO_User_Model LoginModel(string user,string pass)
		{
			// If the DAL returns a null row for the name and password, the result is null.
			return DataRowToModel(service.LoginModel(user,pass));
			 
		}

		/// <summary>
		/// Returns an empty string on success; otherwise a message saying the user name exists or
		/// the save failed.
		/// </summary>
		public string CreateUser(SOLLAZO_User_Model model)
		{
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
			{
				conn.Open();

				// RepeatableRead holds shared locks on rows the name check reads until the
				// transaction ends.
				SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);

				if(service.isExistUser(model.u_user,tran))
				{
					// Returns without Commit; the using block then disposes the connection with
					// the transaction still open.
					return "用户名已存在，请重新填写!";
				}
          // The insert runs on the same transaction as the check, and a false result rolls back
          // before the message is returned.
          if (!Add(model, tran))
				{
					tran.Rollback();
					return "保存失败";
				}

				tran.Commit();

				return string.Empty;
			}
		}

		/// <summary>
		/// Follows the CreateUser pattern, but the name check also receives the record's own u_id,
		/// and the whole model is written through Update, not only the password.
		/// </summary>
		public string UpdatePass(SOLLAZO_User_Model model)
		{
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
			{
				conn.Open();

				SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.RepeatableRead);

				if (service.isExistUser(model.u_user,model.u_id, tran))
				{
					return "用户名已存在，请重新填写!";
				}

				if (!Update(model, tran))
				{
					tran.Rollback();
					return "保存失败";
				}

				tran.Commit();

				return string.Empty;
			}
		}

		public DataTable GetAutoComplete(string query)
		{
			// Passes query to the DAL unchanged and returns its table; no checks are made here.
			return service.GetAutoComplete(query);
		}

		public DataTable GetQuery(string search)
		{
			// Passes search to the DAL unchanged and returns its table.
			return service.GetQuery(search);
		}

		public DataTable GetOptions()
		{
			return service.GetOptions();
		}
		#endregion
	}
}
