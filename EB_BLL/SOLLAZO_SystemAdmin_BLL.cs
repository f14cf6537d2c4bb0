/*
 * Business logic for the system administrator table: it wraps a single data-access object for
 * paging, add, update, delete, existence checks and lookups, and turns returned DataRow and
 * DataTable results into SOLLAZO_SystemAdmin_Model objects. Methods with an optional
 * SqlTransaction pass null when none is given, so one operation can run alone or inside a caller's
 * transaction. Static helpers read and clear the administrator login cookie named by Admin and
 * write redirect scripts straight into the current HTTP response. Passwords are encrypted with
 * defaultKey before they reach the data layer, both when logging in and through EncryptPass.
 */
using System;
using System.Collections.Generic;
using EldaTor;
using EB_DAL;
using System.Web;
using System.Data;
using TorleNo;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using EvmeTix;
namespace EB_BLL
{
    /// <summary>
    /// 【系统管理员】表的业务逻辑
    /// </summary>
    public class SOLLAZO_SystemAdmin_BLL
    {
        /// <summary>
        /// Each BLL instance creates its own DAL instance, and every data method below delegates to
        /// it.
        /// </summary>
        SOLLAZO_SystemAdmin_DAL service = new SOLLAZO_SystemAdmin_DAL();

        #region Massage

        /// <summary>
        /// DES加解密专用
        /// </summary>
        public readonly static byte[] defaultKey = Convert.FromBase64String(System.Configuration.ConfigurationManager.AppSettings["PassKey"]);
        /// <summary>
        /// Cookie键
        /// </summary>
        public static string Admin = "BespeakSAdmin";
        #endregion

        #region 分页查询记录===Pageing(...)===

        /// <summary>
        /// 分页查询该表记录
        /// </summary>
        /// <param name="column">同Sql语句</param>
        /// <param name="from">同Sql语句</param>
        /// <param name="where">同Sql语句</param>
        /// <param name="order">同Sql语句</param>
        /// <param name="param">同Sql语句</param>
        /// <param name="count">总记录数</param>
        /// <param name="pageStart">开始位置</param>
        /// <param name="pageEnd">结束位置</param>
        /// <returns></returns>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Passes everything through unchanged; the total row count comes back through count,
            // set by the DAL.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        #endregion

        #region 添加记录===Add(SOLLAZO_SystemAdmin_Model model)===

        /// <summary>
        /// 添加记录(无事务)
        /// </summary>
        /// <param name="model">SOLLAZO_SystemAdmin_Model对象</param>
        /// <returns>是否添加成功</returns>
        public bool Add(SOLLAZO_SystemAdmin_Model model)
        {
            // A null transaction tells the DAL to run the insert on its own.
            return service.Add(model, null);
        }

        /// <summary>
        /// 添加记录(事务有效)
        /// </summary>
        /// <param name="model">SOLLAZO_SystemAdmin_Model对象</param>
        /// <returns>是否添加成功</returns>
        public bool Add(SOLLAZO_SystemAdmin_Model model,SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion

        #region 更新记录===Update(SOLLAZO_SystemAdmin_Model model)===

        /// <summary>
        /// 更新记录(无事务)
        /// </summary>
        /// <param name="model">SOLLAZO_SystemAdmin_Model对象</param>
        /// <returns>是否更新成功</returns>
        public bool Update(SOLLAZO_SystemAdmin_Model model)
        {
            return service.Update(model, null);
        }

        /// <summary>
        /// 更新记录(事务有效)
        /// </summary>
        /// <param name="model">SOLLAZO_SystemAdmin_Model对象</param>
        /// <returns>是否更新成功</returns>
        public bool Update(SOLLAZO_SystemAdmin_Model model,SqlTransaction tran)
        {
            return service.Update(model, tran);
        }

        #endregion

        #region 删除记录===Delete(Guid key)===

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="keys">Guid类型ID字符串</param>
        /// <returns>删除成功的条数</returns>
        public int Delete(params string[] keys)
        {
            // One key deletes without a transaction, several keys share one transaction, and an
            // empty array returns 0. Each string must parse as a Guid, or new Guid throws a
            // FormatException.
            if (keys.Length == 1)
            {
                if (!Delete(new Guid(keys[0]))) { return 0; }
                else { return 1; }
            }
            else if (keys.Length > 1)
            {
                // All deletes in this branch run on one connection and transaction, so they become
                // visible together when it commits.
                using (SqlConnection cnn = new SqlConnection(WebConnection.ConnectionString))
                {
                    cnn.Open();
                    SqlTransaction tran = cnn.BeginTransaction();
                    int count = 0;
                    foreach (string key in keys)
                    {
                        // Only deletes that the DAL reports as successful are counted. For three
                        // keys where one matches no row, the result is 2.
                        if (Delete(new Guid(key), tran)) { count++; }
                    }
                    // Commit is reached only after every key has been tried; an exception inside
                    // the loop skips it.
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
        /// 删除记录
        /// </summary>
        /// <param name="key">Guid类型ID</param>
        /// <returns>是否成功</returns>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            // Builds the clause "sa_id=@sa_id", and sa_idParam supplies the matching parameter for
            // the key.
            return service.Delete("sa_id" + "=@" + "sa_id", tran, service.sa_idParam(key));
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="key">Guid类型ID</param>
        /// <returns>是否成功</returns>
        public bool Delete(Guid key)
        {
            // Runs the delete without a transaction.
            return Delete(key, null);
        }

        #endregion

        #region 根据String列值，得到是否重名===isExist(string columnName,string value)===

        /// <summary>
        /// 根据String列值，得到是否重名
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">要判断的值</param>
        /// <returns>列值是否重名</returns>
        public bool isExist(string columnName, object value)
        {
            // The column name is joined into the SQL text, so only names made of letters, digits
            // and underscores that do not start with a digit are allowed. Null, or a name such as
            // "sa user", returns false without querying.
            if (columnName == null || !Regex.IsMatch(columnName, @"^[A-Za-z_][A-Za-z0-9_]*$")) { return false; }
            // For "sa_user" the clause is "sa_user = @sa_user", with the value bound as a
            // parameter.
            return service.isExist(columnName + " = @" + columnName, new SqlParameter(columnName, value));
        }
        #endregion

        #region 根据记录ID得到实体===GetModel(Guid key)===

        /// <summary>
        /// 根据记录ID得到实体
        /// </summary>
        /// <param name="key">Guid类型ID</param>
        /// <returns>SOLLAZO_SystemAdmin_Model</returns>
        public SOLLAZO_SystemAdmin_Model GetModel(Guid key)
        {
            // When the DAL finds no row, DataRowToModel returns null, so callers must check the
            // result.
            return DataRowToModel(service.GetModelData(key, null));
        }

        /// <summary>
        /// 根据记录ID得到实体
        /// </summary>
        /// <param name="key">Guid类型ID</param>
        /// <returns>SOLLAZO_SystemAdmin_Model</returns>
        public SOLLAZO_SystemAdmin_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        #endregion

        /// <summary>
        /// 根据DataRow转换成模型
        /// </summary>
        /// <param name="row">DataRow对象</param>
        /// <returns></returns>
        public SOLLAZO_SystemAdmin_Model DataRowToModel(DataRow row)
        {
            // A null row yields a null model rather than an empty one.
            if (row != null)
            {
                SOLLAZO_SystemAdmin_Model model = new SOLLAZO_SystemAdmin_Model();
                // For each column, a DBNull value leaves the property at its default and sets the
                // matching DBNull_ flag, so a null column can be told apart from a real default
                // value.
                if (row["sa_id"] != Convert.DBNull)
                {
                    model.sa_id = new Guid(row["sa_id"].ToString());
                }
                else
                {
                    model.DBNull_sa_id = true;
                }
                if (row["sa_index"] != Convert.DBNull)
                {
                    // The value is parsed from its string form, so any integer column type
                    // converts.
                    model.sa_index = int.Parse(row["sa_index"].ToString());
                }
                else
                {
                    model.DBNull_sa_index = true;
                }
                if (row["sa_user"] != Convert.DBNull)
                {
                    // String columns are cast directly, and a non-string value here would throw
                    // InvalidCastException.
                    model.sa_user = (string)row["sa_user"];
                }
                else
                {
                    model.DBNull_sa_user = true;
                }
                if (row["sa_pass"] != Convert.DBNull)
                {
                    model.sa_pass = (string)row["sa_pass"];
                }
                else
                {
                    model.DBNull_sa_pass = true;
                }
                if (row["sa_name"] != Convert.DBNull)
                {
                    model.sa_name = (string)row["sa_name"];
                }
                else
                {
                    model.DBNull_sa_name = true;
                }
                if (row["sa_note"] != Convert.DBNull)
                {
                    model.sa_note = (string)row["sa_note"];
                }
                else
                {
                    model.DBNull_sa_note = true;
                }
                if (row["sa_question"] != Convert.DBNull)
                {
                    model.sa_question = (string)row["sa_question"];
                }
                else
                {
                    model.DBNull_sa_question = true;
                }
                if (row["sa_answer"] != Convert.DBNull)
                {
                    model.sa_answer = (string)row["sa_answer"];
                }
                else
                {
                    model.DBNull_sa_answer = true;
                }
                if (row["sa_phone"] != Convert.DBNull)
                {
                    model.sa_phone = (string)row["sa_phone"];
                }
                else
                {
                    model.DBNull_sa_phone = true;
                }
                if (row["sa_cdate"] != Convert.DBNull)
                {
                    // The date goes through ToString and DateTime.Parse, so both use the current
                    // culture's date format.
                    model.sa_cdate = DateTime.Parse(row["sa_cdate"].ToString());
                }
                else
                {
                    model.DBNull_sa_cdate = true;
                }
                if (row["sa_udate"] != Convert.DBNull)
                {
                    model.sa_udate = DateTime.Parse(row["sa_udate"].ToString());
                }
                else
                {
                    model.DBNull_sa_udate = true;
                }
                return model;
            }
            return null;
        }

        /// <summary>
        /// 根据DataTable转换成模型集合
        /// </summary>
        /// <param name="dt">DataTable对象</param>
        /// <returns></returns>
        public List<SOLLAZO_SystemAdmin_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_SystemAdmin_Model> modelList = new List<SOLLAZO_SystemAdmin_Model>();
            // An empty table gives an empty list, never null; a null table throws before this
            // check returns.
            if (dt.Rows.Count == 0) { return modelList; }
            foreach (DataRow row in dt.Rows)
            {
                // Rows taken from the table are never null, so each entry is a populated model.
                modelList.Add(this.DataRowToModel(row));
            }
            return modelList;
        }

        
        #region 静态方法

        /// <summary>
        /// 将字符加密
        /// </summary>
        /// <param name="pass">要加密的字符</param>
        /// <returns>加密后的值</returns>
        public static string EncryptPass(string pass)
        {
            // defaultKey is decoded from the Base64 "PassKey" app setting at class load, so stored
            // passwords and login checks depend on that setting staying the same.
            return EncryptString.Encrypt(pass, defaultKey);
        }

        /// <summary>
        /// 强制当前未登陆容错并中间退出
        /// </summary>
        public static void NotLoginBack()
        {
            // When the login check fails, a script sends the top frame to the login page, and both
            // confirm answers go to the same URL.
            if (!IsLogin())
            {
                string send = "<Script Language='JavaScript'>if ( window.confirm('登陆超时，请重新登陆！！')) { top.location.href='/admin/SysLogin.aspx?e=s' }else{ top.location.href='/admin/SysLogin.aspx?e=s' } </script>";
                // Response.End stops the rest of the page from running, so nothing after a call to
                // NotLoginBack executes for a user who is not logged in.
                HttpContext.Current.Response.Write(send); HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 取得当前登陆管理员的管理员Key
        /// </summary>
        /// <returns>当前登陆人Key</returns>
        public static Guid GetLoginKey()
        {
            // Throws when the cookie is missing or its decrypted value is not a Guid string;
            // IsLogin relies on this throw.
            return new Guid(CookieEncrypt.GetEncryptedCookieValue(Admin).ToString());
        }
        /// <summary>
        /// 判断是否已经登陆
        /// </summary>
        /// <returns>是否登陆</returns>
        public static bool IsLogin()
        {
            HttpCookie cook = CookieEncrypt.GetCookie(Admin);
            // A missing or empty cookie fails before decryption is tried.
            if (cook == null || cook.Value == string.Empty)
            {
                return false;
            }
            try
            {
                // Decryption and Guid parsing are used as the validity check, and any exception
                // means the user is not logged in.
                GetLoginKey();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 清除Cookie退出
        /// </summary>
        public static void Exit()
        {
            // Setting the expiry a year in the past and blanking the value makes the browser
            // discard the cookie.
            HttpContext.Current.Response.Cookies[Admin].Expires = DateTime.Now.AddYears(-1);
            HttpContext.Current.Response.Cookies[Admin].Value = string.Empty;
            string send = "<Script Language='JavaScript'> top.location.href='/admin/SysLogin.aspx?e=s'  </script>";
            HttpContext.Current.Response.Write(send);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 清除Cookie退出
        /// </summary>
        public static void Exit(bool isback)
        {
            HttpContext.Current.Response.Cookies[Admin].Expires = DateTime.Now.AddYears(-1);
            HttpContext.Current.Response.Cookies[Admin].Value = string.Empty;
            // With isback false, only the cookie is cleared and the request keeps running.
            if (isback)
            {
                string send = "<Script Language='JavaScript'> top.location.href='/admin/SysLogin.aspx?e=s'  </script>";
                HttpContext.Current.Response.Write(send);
                HttpContext.Current.Response.End();
            }
        }
        #endregion

        /// <summary>
        /// 判断登陆，并返回模型
        /// </summary>
        /// <param name="user">账号</param>
        /// <param name="pass">密码（明文）</param>
        /// <returns></returns>
        public SOLLAZO_SystemAdmin_Model LoginModel(string user,string pass)
        {
            // The plain password is encrypted first, so the DAL compares it against stored
            // encrypted values. No match gives a null model.
            return DataRowToModel(service.LoginModel(user, EncryptPass(pass)));
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public string UpdatePass(SOLLAZO_SystemAdmin_Model model)
        {
            using (SqlConnection cnn = new SqlConnection(WebConnection.ConnectionString))
            {
                cnn.Open();
                // Runs the update under RepeatableRead and rolls back when the update reports
                // failure.
                SqlTransaction tran = cnn.BeginTransaction(IsolationLevel.RepeatableRead);
                if (!Update(model, tran))
                {
                    tran.Rollback();
                    // Failure returns a message and success returns an empty string, so callers
                    // test for an empty result.
                    return "保存失败";
                }
                else
                {
                    tran.Commit();
                    return string.Empty;
                }

            }
        }





        /// <summary>
        /// 登陆账号是否已经存在
        /// </summary>
        public bool isExistUser(string user)
        {
            // Passes the account name to the DAL's own existence query.
            return service.isExistUser(user);
        }
        /// <summary>
        /// 手机号是否已经存在
        /// </summary>
        public bool isExistPhone(string telePhone)
        {
            // Passes the phone number to the DAL's own existence query.
            return service.isExistPhone(telePhone);
        }

        /// <summary>
        /// Returns null when the DAL finds no row for the phone number.
        /// </summary>
        public SOLLAZO_SystemAdmin_Model GetPhoneModel(string phone)
        {
            return DataRowToModel(service.GetPhoneModel(phone));
        }

        /// <summary>
        /// 管理员下拉列表数据源：sa_id, sa_name
        /// </summary>
        public DataTable GetOptions()
        {
            // Selects only sa_id and sa_name from every row, with no filter, sorted by sa_name for
            // a dropdown list.
            return service.GetData("sa_id,sa_name", SOLLAZO_SystemAdmin_DAL.TableName, string.Empty, "sa_name", null);
        }

    }
}
