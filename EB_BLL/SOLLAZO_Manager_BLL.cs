/*
 * Business layer for manager account records. It wraps one data-access object for paging,
 * existence checks, reads and writes, and turns returned DataRows into model objects field by
 * field, flagging each DBNull column. Passwords go through EncryptPass before Add, Update and the
 * login lookup, so the stored value and the value compared at login are both the encrypted form.
 * Login state is one session entry holding the manager's Guid: Login sets it, Exit clears it, and
 * IsLogin and NotLoginBack check it against the database. The static members need
 * HttpContext.Current with session state available.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EldaTor;
using EB_DAL;
using EvmeTix;
namespace EB_BLL
{


	public class SOLLAZO_Manager_BLL
	{

		/// <summary>
		/// One data-access instance is shared by all instance methods; the static IsLogin creates
		/// its own BLL instance to reach it.
		/// </summary>
		private EB_DAL.SOLLAZO_Manager_DAL service = new EB_DAL.SOLLAZO_Manager_DAL();




        public DataTable Pageing(string column, string from, string where, string order, System.Data.SqlClient.SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		/// <summary>
		/// Delegates to the transaction overload with no transaction, and that overload encrypts
		/// mr_pass first.
		/// </summary>
		public bool Add(EldaTor.SOLLAZO_Manager_Model model)
		{
            return this.Add(model, null);
		}

		/// <summary>
		/// Delegates to the transaction overload with no transaction, and that overload encrypts
		/// mr_pass only when it is non-empty.
		/// </summary>
		public bool Update(EldaTor.SOLLAZO_Manager_Model model)
		{
            return this.Update(model, null);
		}

		/// <summary>
		/// Returns the number of rows deleted. One key is deleted without a transaction and gives 0
		/// or 1. Several keys are deleted in one transaction; for example, three keys of which two
		/// match give 2. No keys give 0. Each key must parse as a Guid, or the Guid constructor
		/// throws FormatException.
		/// </summary>
		public int Delete(params string[] keys)
		{
			if(keys.Length==1)
			{
			    System.Guid key=new System.Guid( keys[0]);
				// Builds the filter "mr_id=@mr_id" from the column constant, and the key is bound
				// through the parameter rather than inlined.
				bool isSussess=service.Delete(string.Format("{0}=@{0}", SOLLAZO_Manager_DAL.mr_id),null,service.mr_idParam(key));
				return isSussess==false?0:1;
			}
			else if(keys.Length>1)
			{
				using(System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(TorleNo.WebConnection.ConnectionString))
				{
					conn.Open();
					// Every per-key delete below runs on this one transaction, so they commit
					// together.
					System.Data.SqlClient.SqlTransaction tran=conn.BeginTransaction();
					int count=0;
					foreach(string key in keys)
					{
						if(this.Delete(new System.Guid( key),tran))
						{
							count++;
						}
					}
					// Commit happens only after the loop finishes, so an exception on any key
					// leaves nothing committed when the connection is disposed.
					tran.Commit();
					return count;
				}
			}
			else
			{
				return 0;
			}
		}

		public bool Delete(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Manager_DAL.mr_id),tran,service.mr_idParam(key));
		}

		public bool Delete(System.Guid key)
		{

			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Manager_DAL.mr_id),null,service.mr_idParam(key));
		}


		public bool isExist(string columnName,object value)
		{
			return service.isExist(columnName + " = @" + columnName,new System.Data.SqlClient.SqlParameter(columnName,value));
		}

		/// <summary>
		/// Yields null when the data layer returns no row, because DataRowToModel maps a null row
		/// to null.
		/// </summary>
		public EldaTor.SOLLAZO_Manager_Model GetModel(System.Guid key)
		{
			return DataRowToModel(service.GetModelData(key,null));
		}

		public EldaTor.SOLLAZO_Manager_Model GetModel(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key,tran));
		}

		/// <summary>
		/// A null row yields null. For each column, a non-DBNull value is cast to the property's
		/// type; otherwise the matching DBNull_ flag is set and the property keeps its default. A
		/// column of another type throws InvalidCastException.
		/// </summary>
		public EldaTor.SOLLAZO_Manager_Model DataRowToModel(DataRow row)
		{
			if (row!=null)
			{
				EldaTor.SOLLAZO_Manager_Model model=new EldaTor.SOLLAZO_Manager_Model();
				if (row[SOLLAZO_Manager_DAL.mr_id]!=Convert.DBNull)
				{
					model.mr_id = (System.Guid)row[SOLLAZO_Manager_DAL.mr_id];
				}
				else
				{
					model.DBNull_mr_id=true;
				}

				if (row[SOLLAZO_Manager_DAL.mr_index]!=Convert.DBNull)
				{
					model.mr_index = (int)row[SOLLAZO_Manager_DAL.mr_index];
				}
				else
				{
					model.DBNull_mr_index=true;
				}

				if (row[SOLLAZO_Manager_DAL.mr_name]!=Convert.DBNull)
				{
					model.mr_name = (string)row[SOLLAZO_Manager_DAL.mr_name];
				}
				else
				{
					model.DBNull_mr_name=true;
				}

				// These columns are read by literal name rather than through the data-layer
				// constants.
				if (row["mr_user"]!=Convert.DBNull)
				{
					model.mr_user = (string)row["mr_user"];
				}
				else
				{
					model.DBNull_mr_user=true;
				}

				if (row["mr_pass"]!=Convert.DBNull)
				{
					model.mr_pass = (string)row["mr_pass"];
				}
				else
				{
					model.DBNull_mr_pass=true;
				}

				if (row["mr_note"]!=Convert.DBNull)
				{
					model.mr_note = (string)row["mr_note"];
				}
				else
				{
					model.DBNull_mr_note=true;
				}
                if (row["mr_notAllowLogin"] != Convert.DBNull)
                {
                    model.mr_notAllowLogin = (bool)row["mr_notAllowLogin"];
                }
                else
                {
                    model.DBNull_mr_notAllowLogin = true;
                }
				if (row[SOLLAZO_Manager_DAL.mr_cdate]!=Convert.DBNull)
				{
					model.mr_cdate = (System.DateTime)row[SOLLAZO_Manager_DAL.mr_cdate];
				}
				else
				{
					model.DBNull_mr_cdate=true;
				}

				if (row[SOLLAZO_Manager_DAL.mr_udate]!=Convert.DBNull)
				{
					model.mr_udate = (System.DateTime)row[SOLLAZO_Manager_DAL.mr_udate];
				}
				else
				{
					model.DBNull_mr_udate=true;
				}

				return model;
			}
			else
			{
				return null;
			}
		}

		public List<EldaTor.SOLLAZO_Manager_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_Manager_Model> modelList =new List<EldaTor.SOLLAZO_Manager_Model>();
			// An empty table returns an empty list, never null.
			if (dt.Rows.Count == 0)
			{
				return modelList;
			}

			foreach (DataRow dr in dt.Rows)
			{
				modelList.Add(DataRowToModel(dr));
			}
			return modelList;
		}


        /// <summary>
        /// Session key under which Login stores the manager's Guid.
        /// </summary>
        public static string SessionUserName = "mamageruser";

        /// <summary>
        /// When not logged in, writes a script that sends the top window to the login page
        /// whichever confirm button is pressed, then ends the response so the rest of the page does
        /// not run.
        /// </summary>
        public static void NotLoginBack()
        {
            if (IsLogin() == false)
            {
                string OutMsg = "<Script Language='JavaScript'>if ( window.confirm('登陆超时，请重新登陆！！')) { top.location.href='/MLogin.aspx?e=u' }else{ top.location.href='/MLogin.aspx?e=u' } </script>";
                System.Web.HttpContext.Current.Response.Write(OutMsg);
                System.Web.HttpContext.Current.Response.End();
            }

        }


        public static Guid GetLoginKey()
        {
            // Unboxing throws when the session entry is missing, so call this only after IsLogin
            // succeeds.
            return (Guid)System.Web.HttpContext.Current.Session[SessionUserName];
        }

        public static bool IsLogin()
        {
            object ss = System.Web.HttpContext.Current.Session[SessionUserName];
            if (ss == null)
                return false;

            SOLLAZO_Manager_BLL BllModel = new SOLLAZO_Manager_BLL();

            // A session entry whose Guid no longer matches a record counts as logged out;
            // mr_notAllowLogin is not checked here.
            SOLLAZO_Manager_Model _Model = BllModel.GetModel(new Guid(ss.ToString()));
            if (_Model == null)
                return false;

            return true;
        }

        /// <summary>
        /// 密码加密的key
        /// </summary>
        public static readonly byte[] defaultKey = Convert.FromBase64String(System.Configuration.ConfigurationManager.AppSettings["PassKey"]);



        /// <summary>
        /// Every call uses the same key, which is read from app settings once when the type is
        /// first used.
        /// </summary>
        public static string EncryptPass(string pass)
        {
            return EncryptString.Encrypt(pass, defaultKey);
        }

        /// <summary>
        /// Returns an empty string on success and a message otherwise. A disabled account is
        /// refused even when the password is correct, and only a successful login writes mr_id to
        /// the session.
        /// </summary>
        public string Login(string user, string pass)
        {

            SOLLAZO_Manager_Model model_row = LoginModel(user, EncryptPass(pass));

            if (model_row == null)
                return "用户名或密码错误登录失败！";


            if (model_row.mr_notAllowLogin)
                return "您已被禁止登录，如需登录请联系管理员！";


            System.Web.HttpContext.Current.Session[SessionUserName] = model_row.mr_id;

            return String.Empty;
        }


        public static void Exit()
        {
            // Clearing the entry makes IsLogin return false on the next check.
            System.Web.HttpContext.Current.Session[SessionUserName] = null;
        }


        public SOLLAZO_Manager_Model LoginModel(string user, string pass)
        {
            DataRow dr = service.LoginModel(user, pass);
            return DataRowToModel(dr);
        }

        public bool Add(SOLLAZO_Manager_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Replaces the password on the caller's model itself, so passing the same model twice
            // encrypts it twice.
            model.mr_pass = EncryptPass(model.mr_pass);
            return service.Add(model, tran);
        }



        public bool Update(SOLLAZO_Manager_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            // A null or empty password goes to the data layer unencrypted.
            if (!string.IsNullOrEmpty(model.mr_pass))
            {
                model.mr_pass = EncryptPass(model.mr_pass);
            }
            return service.Update(model, tran);
        }


        public bool isExistUser(string ee_user)
        {
            return service.isExistUser(ee_user);
        }

        public bool isExistUser(string ee_user, Guid key)
        {
            return service.isExistUser(ee_user , key);
        }


    }
}
