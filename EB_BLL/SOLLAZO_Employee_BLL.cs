/*
 * Wraps the employee data-access service with the business rules of an ASP.NET web app: password
 * encryption before writes, session-based login tracking, and transactional work across employee
 * and department-link rows. Login encrypts the supplied password, looks up a matching row and
 * stores the employee's ee_id in the session under SessionUserName. IsLogin and the NotLoginBack
 * variants read that value back and reload the employee through GetModel. Multi-row operations
 * open their own SqlConnection and transaction and hand it to the per-row overloads, which forward
 * to the shared service object. DataRowToModel turns data rows into models on every read path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EldaTor;
using System.Data;
using System.Data.SqlClient;
using EB_DAL;
using EvmeTix;

namespace EB_BLL
{
    /// <summary>
    /// 业务逻辑类SOLLAZO_Employee_BLL 的摘要说明。
    /// </summary>
    public class SOLLAZO_Employee_BLL
    {
        /// <summary>
        /// Shared data-access object that every instance method forwards to, passing either a
        /// caller's transaction or null.
        /// </summary>
        private readonly EB_DAL.SOLLAZO_Employee_DAL service = new EB_DAL.SOLLAZO_Employee_DAL();
        public SOLLAZO_Employee_BLL()
        { }


        #region  BasicMethod
        

        #region  查询分页数据

        /// <summary>
        /// 查询分页数据
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Straight pass-through; count is filled by the data layer.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        #endregion

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(EldaTor.SOLLAZO_Employee_Model model)
        {
            // Delegates with a null transaction so that the password encryption in the
            // two-argument overload still runs.
            return Add(model, null);
        }
        /// <summary>
        /// Session key under which Login stores the employee's ee_id and which IsLogin, GetLoginKey
        /// and Exit read or clear.
        /// </summary>
        public static string SessionUserName = "bkuser";
        /// <summary>
        /// Read once, when the class is first used, from the PassKey app setting as Base64; a
        /// missing or malformed setting makes the type initializer throw, so every static and
        /// instance member becomes unusable.
        /// </summary>
        public static readonly byte[] defaultKey = Convert.FromBase64String(System.Configuration.ConfigurationManager.AppSettings["PassKey"]);
        /// <summary>
        /// 检查登录
        /// </summary>
        public static EldaTor.SOLLAZO_Employee_Model NotLoginBack()
        {
            // If there is no valid login, writes a script that sends the top frame to the login
            // page whichever button is pressed, then ends the response; Response.End aborts the
            // request, so in that case the return below is not reached and callers can treat the
            // result as non-null.
            EldaTor.SOLLAZO_Employee_Model model = IsLogin();
            if (model == null)
            {
                string Script = "<Script Language='JavaScript'>if ( window.confirm('登陆超时，请重新登陆！！')) { top.location.href='/Default.aspx?e=u' }else{ top.location.href='/Default.aspx?e=u' } </script>";
                System.Web.HttpContext.Current.Response.Write(Script);
                System.Web.HttpContext.Current.Response.End();
            }
            return model;
        }
        /// <summary>
        /// 检查手机登录
        /// </summary>
        public static EldaTor.SOLLAZO_Employee_Model NotPhoneLoginBack()
        {
            // Same flow as NotLoginBack, but the script targets the phone login page.
            EldaTor.SOLLAZO_Employee_Model model = IsLogin();
            if (model == null)
            {
                string Script = "<Script Language='JavaScript'>if ( window.confirm('登陆超时，请重新登陆！！')) { top.location.href='/user/phone/Login.aspx?e=u' }else{ top.location.href='/user/phone/Login.aspx?e=u' } </script>";
                System.Web.HttpContext.Current.Response.Write(Script);
                System.Web.HttpContext.Current.Response.End();
            }
            return model;
        }
        /// <summary>
        /// 检查登录获得登录键
        /// </summary>
        public static Guid GetLoginKey()
        {
            // Unboxes the session value directly, so it throws when no one is logged in; call it
            // only after a login check.
            return (Guid)(System.Web.HttpContext.Current.Session[SessionUserName]);
        }
        /// <summary>
        /// 退出登录
        /// </summary>
        public static void Exit()
        {
            // After this, IsLogin returns null until Login sets the key again.
            System.Web.HttpContext.Current.Session[SessionUserName] = null;
        }
        /// <summary>
        /// 检测是否登录
        /// </summary>
        /// <returns></returns>
        public static EldaTor.SOLLAZO_Employee_Model IsLogin()
        {
            // Nothing in the session means not logged in; no database call is made.
            object userKeyObj = System.Web.HttpContext.Current.Session[SessionUserName];
            if (userKeyObj == null)
            {
                return null;
            }
            SOLLAZO_Employee_BLL b = new SOLLAZO_Employee_BLL();
            EldaTor.SOLLAZO_Employee_Model model;
            // The employee is reloaded from the database on every check, so an employee whose row
            // was deleted reads as logged out; the Guid stored by Login round-trips through
            // ToString and the Guid constructor.
            model = b.GetModel(new Guid(userKeyObj.ToString()));
            if (model == null)
                return null;
            else
                return model;

        }
        public static string EncryptPass(string pass)
        {
            // Login compares against the encrypted form of the input, so stored passwords depend
            // on this key staying the same.
            return EncryptString.Encrypt(pass, defaultKey);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(EldaTor.SOLLAZO_Employee_Model model, SqlTransaction tran)
        {
            // Overwrites the caller's model field; calling Add twice with the same model would
            // encrypt an already encrypted value.
            model.ee_pass = EncryptPass(model.ee_pass); 
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(EldaTor.SOLLAZO_Employee_Model model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(EldaTor.SOLLAZO_Employee_Model model, SqlTransaction tran)
        {
            // Only a non-empty password is encrypted; a null or empty value reaches the data layer
            // as it is. As in Add, the caller's model is changed.
            if (!string.IsNullOrEmpty(model.ee_pass))
            {
                model.ee_pass = EncryptPass(model.ee_pass);
            }
            return service.Update(model, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys)
        {
            // One key deletes without a transaction and returns 1 or 0; several keys share one
            // connection and transaction and return how many deletes reported success; no keys
            // returns 0. Each key must parse as a Guid or the constructor throws.
            if (keys.Length == 1)
            {
                // The format yields the filter "ee_id=@ee_id", bound by the parameter from
                // ee_idParam.
                if (service.Delete(string.Format("{0}=@{0}", "ee_id"), null, service.ee_idParam(new Guid(keys[0]))))
                    return 1;
                return 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string key in keys)
                    {
                        // An exception here leaves the using block uncommitted, so disposing the
                        // connection rolls back the deletes already done.
                        if (Delete(new Guid(key), tran))
                            count++;
                    }
                    // Commits even when some deletes returned false, so partial results are kept.
                    tran.Commit();
                    return count;
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "ee_id"), tran, service.ee_idParam(key));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "ee_id"), null, service.ee_idParam(key));
        }

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool isExist(string columnName, object value)
        {
            // columnName becomes both the filter text and the parameter name; for "ee_user" the
            // filter is "ee_user = @ee_user".
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public EldaTor.SOLLAZO_Employee_Model GetModel(Guid key)
        {
            // A missing row comes back as null through DataRowToModel.
            return DataRowToModel(service.GetModelData(key, null));
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public EldaTor.SOLLAZO_Employee_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// 登录
        /// </summary>
        public EldaTor.SOLLAZO_Employee_Model LoginModel(string user, string pass)
        {
            // Expects pass already encrypted, as Login supplies it.
            return DataRowToModel(service.LoginModel(user, pass));
        }
        /// <summary>
        ///  登录
        /// </summary>
        /// <returns></returns>
        public string Login(string user, string pass)
        {
            EldaTor.SOLLAZO_Employee_Model model;
            // The input is encrypted first because LoginModel matches it against the stored
            // encrypted value.
            model = LoginModel(user, EncryptPass(pass));
            if (model == null)
            {
                return "用户名或密码错误登录失败！";
            }
            // Checked only after the credentials match, so a disabled account gets its own message
            // instead of the generic failure.
            if (model.ee_notAllowLogin)
            {
                return "您已被禁止登录，如需登录请联系管理员！";
            }

            EB_BLL.SOLLAZO_Log_BLL logService = new SOLLAZO_Log_BLL();
            // The log text carries only the date, not the time of day.
            logService.AddLog(model.ee_name, "用户登录:" + DateTime.Now.ToString("yyyy-MM-dd") + " ");
            // An empty string tells the caller the login succeeded; any other return is a message
            // to show.
            System.Web.HttpContext.Current.Session[SessionUserName] = model.ee_id;
            return string.Empty;
        }
        /// <summary>
        /// Inserts the employee and each department link in one transaction; the first failed
        /// insert rolls everything back and returns false. edList must be non-null once the
        /// employee insert succeeds, and model.ee_pass stays encrypted even after a rollback.
        /// </summary>
        public bool AddEmployee(EldaTor.SOLLAZO_Employee_Model model, List<EldaTor.SOLLAZO_Employee_Department_Model> edList)
        {

            using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Add(model, tran))
                {
                    EB_BLL.SOLLAZO_Employee_Department_BLL edService = new EB_BLL.SOLLAZO_Employee_Department_BLL();
                    foreach (EldaTor.SOLLAZO_Employee_Department_Model edModel in edList)
                    {
                        if (!edService.Add(edModel, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
                tran.Commit();
                return true;
            }
        }
        /// <summary>
        /// Replaces the employee's department links with dlist and updates the employee in one
        /// serializable transaction. dlist is modified: ids whose ed_did appears in existTable are
        /// removed from it. Example: existTable holds B and dlist is {B, C}; dlist becomes {C} and
        /// one link row is inserted for C.
        /// </summary>
        public bool UpdateEmployee(EldaTor.SOLLAZO_Employee_Model model, List<Guid> dlist)
        {

            using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.Serializable);
                EB_BLL.SOLLAZO_Employee_Department_BLL edService = new EB_BLL.SOLLAZO_Employee_Department_BLL();
                DataTable existTable = edService.GetExistEmployeeDepartment(dlist, model.ee_id, tran);
                // Runs before the loop below trims dlist, so it receives the full requested list.
                edService.RemoveNotExistEmployeeDepartment(dlist, model.ee_id, tran);
                foreach (DataRow existRow in existTable.Rows)
                {
                    // List.Remove drops only the first matching id and does nothing when the id is
                    // absent.
                    dlist.Remove((Guid)existRow["ed_did"]);
                }
                foreach (Guid did in dlist)
                {
                    EldaTor.SOLLAZO_Employee_Department_Model edModel = new EldaTor.SOLLAZO_Employee_Department_Model();
                    // New link rows get fresh ids and current creation and update times.
                    edModel.ed_id = Guid.NewGuid();
                    edModel.ed_eid = model.ee_id;
                    edModel.ed_did = did;
                    edModel.ed_cdate = DateTime.Now;
                    edModel.ed_udate = DateTime.Now;
                    if (!edService.Add(edModel, tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                }
                // The employee row is written last, in the same transaction, so a failure here
                // also undoes the link changes.
                if (!Update(model, tran))
                {
                    tran.Rollback();
                    return false;
                }
                tran.Commit();
                return true;
            }
        }
        /// <summary>
        /// Runs without a transaction and leaves department links untouched.
        /// </summary>
        public bool UpdateEmployee(EldaTor.SOLLAZO_Employee_Model model)
        {

            if (!Update(model))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public EldaTor.SOLLAZO_Employee_Model DataRowToModel(DataRow row)
        {
            // A null row yields a null model, which is how GetModel and LoginModel report that
            // nothing was found.
            if (row == null) return null;

            EldaTor.SOLLAZO_Employee_Model model = new EldaTor.SOLLAZO_Employee_Model();



            // For each column a database null leaves the field at its default and sets the
            // matching DBNull_ flag, so callers can tell a stored null from a real default. The
            // casts are direct, so column types must match exactly or an InvalidCastException is
            // thrown.
            if (row["ee_id"] != Convert.DBNull)
            {
                model.ee_id = (Guid)row["ee_id"];
            }
            else
            {
                model.DBNull_ee_id = true;
            }


            if (row["ee_index"] != Convert.DBNull)
            {
                model.ee_index = (int)row["ee_index"];
            }
            else
            {
                model.DBNull_ee_index = true;
            }


            if (row["ee_name"] != Convert.DBNull)
            {
                model.ee_name = (string)row["ee_name"];
            }
            else
            {
                model.DBNull_ee_name = true;
            }


            if (row["ee_job"] != Convert.DBNull)
            {
                model.ee_job = (string)row["ee_job"];
            }
            else
            {
                model.DBNull_ee_job = true;
            }


            if (row["ee_phone"] != Convert.DBNull)
            {
                model.ee_phone = (string)row["ee_phone"];
            }
            else
            {
                model.DBNull_ee_phone = true;
            }


            if (row["ee_email"] != Convert.DBNull)
            {
                model.ee_email = (string)row["ee_email"];
            }
            else
            {
                model.DBNull_ee_email = true;
            }


            if (row["ee_user"] != Convert.DBNull)
            {
                model.ee_user = (string)row["ee_user"];
            }
            else
            {
                model.DBNull_ee_user = true;
            }


            if (row["ee_pass"] != Convert.DBNull)
            {
                // Holds the stored, encrypted value, not the plain password.
                model.ee_pass = (string)row["ee_pass"];
            }
            else
            {
                model.DBNull_ee_pass = true;
            }


            if (row["ee_note"] != Convert.DBNull)
            {
                model.ee_note = (string)row["ee_note"];
            }
            else
            {
                model.DBNull_ee_note = true;
            }


            if (row["ee_initials"] != Convert.DBNull)
            {
                model.ee_initials = (string)row["ee_initials"];
            }
            else
            {
                model.DBNull_ee_initials = true;
            }


            if (row["ee_notAllowLogin"] != Convert.DBNull)
            {
                // When this column is null the field stays false, so Login does not block that
                // account.
                model.ee_notAllowLogin = (bool)row["ee_notAllowLogin"];
            }
            else
            {
                model.DBNull_ee_notAllowLogin = true;
            }


            if (row["ee_bespeak"] != Convert.DBNull)
            {
                model.ee_bespeak = (bool)row["ee_bespeak"];
            }
            else
            {
                model.DBNull_ee_bespeak = true;
            }


            if (row["ee_role"] != Convert.DBNull)
            {
                model.ee_role = (int)row["ee_role"];
            }
            else
            {
                model.DBNull_ee_role = true;
            }


            if (row["ee_cdate"] != Convert.DBNull)
            {
                model.ee_cdate = (DateTime)row["ee_cdate"];
            }
            else
            {
                model.DBNull_ee_cdate = true;
            }


            if (row["ee_udate"] != Convert.DBNull)
            {
                model.ee_udate = (DateTime)row["ee_udate"];
            }
            else
            {
                model.DBNull_ee_udate = true;
            }


            if (row["ee_mrid"] != Convert.DBNull)
            {
                model.ee_mrid = (Guid)row["ee_mrid"];
            }
            else
            {
                model.DBNull_ee_mrid = true;
            }


            return model;
        }

        /// <summary>
        /// 得到model泛型集合
        /// </summary>
        public List<EldaTor.SOLLAZO_Employee_Model> DataTableToList(DataTable dt)
        {
            List<EldaTor.SOLLAZO_Employee_Model> modelList = new List<EldaTor.SOLLAZO_Employee_Model>();
            // An empty table gives an empty list, never null; a null table throws on dt.Rows.
            if (dt.Rows.Count == 0)
                return modelList;

            foreach (DataRow row in dt.Rows)
            {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }

        #endregion  BasicMethod

        /// <summary>
        /// 获取自动完成列表
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            return service.GetAutoComplete(query);
        }
       /// <summary>
        /// 获取员工列表详情
        /// </summary>
        public DataTable PageData(Guid[] did, string initials, string name, string phone, string email, int pageStartIndex, int pageEndIndex, bool notdidAll, out int count)
        {
            return service.PageData(did, initials, name, phone, email, pageStartIndex, pageEndIndex, notdidAll, out count);
        }
       /// <summary>
        /// 获取员工列表详情
        /// </summary>
        public DataTable PageData(Guid did, string initials, string name, string phone, string email, int pageStartIndex, int pageEndIndex, bool notdidAll, out int count)
        {
            // Guid.Empty means no department filter and is passed on as null; any other id becomes
            // a one-element array.
            Guid[] dids = did==Guid.Empty?null:new Guid[] { did };
            return service.PageData(dids, initials, name, phone, email, pageStartIndex, pageEndIndex, notdidAll, out count);
        }
        public bool isExistUser(string ee_user)
       {
           return service.isExistUser(ee_user);
       }
        public bool isExistUser(string ee_user,Guid key)
       {
           return service.isExistUser(ee_user, key);
       }

        /// <summary>
        /// Returns a two-element array: index 0 joins phone numbers and index 1 joins email
        /// addresses with commas, each trimmed, with blank values skipped. Columns are read by
        /// position as phone then email, and a database null fails the string cast. Example: rows
        /// ("p1 ", "a@x") and ("", "b@y") give "p1" and "a@x,b@y"; an element stays null when
        /// nothing was appended.
        /// </summary>
        internal string[] GetKeyPhoneEmailList(Guid[] empList)
        {
            DataTable dt = service.GetKeyPhoneList(empList);
            StringBuilder sbPhone = new StringBuilder();
            StringBuilder sbEmail = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string phone=((string)row[0]).Trim();
                string email = ((string)row[1]).Trim();
                if (phone != string.Empty) 
                {
                    sbPhone.Append(phone);
                    sbPhone.Append(',');
                }
                if (email != string.Empty) 
                {
                    sbEmail.Append(email);
                    sbEmail.Append(',');
                }
            }
            string[] rs = new string[2];
            if (sbPhone.Length > 0)
            {
                // Drops the trailing comma left by the loop.
                rs[0] = sbPhone.Remove(sbPhone.Length - 1, 1).ToString();
            }
            if (sbEmail.Length > 0) 
            {
                rs[1] = sbEmail.Remove(sbEmail.Length - 1,1).ToString();
            }
            return rs;
        }
    }
}
