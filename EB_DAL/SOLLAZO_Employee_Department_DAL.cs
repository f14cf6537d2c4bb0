/*
 * Maps rows of SOLLAZO_Employee_Department, which links an employee (ed_eid) to a department
 * (ed_did), to SQL Server commands built as text. The column-name constants feed the parameter
 * helpers. Each helper names its parameter '@' plus the column, so the '@column' placeholders that
 * Add and Update generate bind by name. The common methods run on a caller's SqlTransaction when
 * one is given and otherwise on WebConnection.ConnectionString, while the paging methods pass
 * through to the inherited SqlPagingHandler helpers. The employee-department methods at the end
 * run fixed or list-built queries, and the two list-based ones run only on the supplied
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using TorleNo;
using EldaTor;
using System.Text;
namespace EB_DAL
{
    /// <summary>
    /// 员工部门
    /// </summary>
    public class SOLLAZO_Employee_Department_DAL:SqlPagingHandler
    {
        /// <summary>
        /// Used by the common methods to build their SQL; the employee-department queries below
        /// spell the table name out, so changing this value does not reach them.
        /// </summary>
        public static string TableName = "SOLLAZO_Employee_Department";
        #region 列
        /// <summary>
        /// Each constant is both a column name and, with '@' prepended, the parameter name used by
        /// the matching helper below.
        /// </summary>
        public const string ed_id = "ed_id";
        public const string ed_index = "ed_index";
        public const string ed_eid = "ed_eid";
        public const string ed_did = "ed_did";
        public const string ed_cdate = "ed_cdate";
        public const string ed_udate = "ed_udate";
        #endregion

        #region  构建Parameter 
        /// <summary>
        /// ed_id：
        /// </summary>
		public SqlParameter ed_idParam(object value){
            // Value is stored as given, so callers pass Convert.DBNull for SQL NULL; SourceColumn
            // ties the parameter to the column of the same name.
            return new SqlParameter("@ed_id",SqlDbType.UniqueIdentifier){SourceColumn=ed_id,Value=value};
        }
        /// <summary>
        /// ed_index：人员编号
        /// </summary>
		public SqlParameter ed_indexParam(object value){
            return new SqlParameter("@ed_index",SqlDbType.Int){SourceColumn=ed_index,Value=value};
        }
        /// <summary>
        /// ed_eid：人员ID
        /// </summary>
		public SqlParameter ed_eidParam(object value){
            return new SqlParameter("@ed_eid",SqlDbType.UniqueIdentifier){SourceColumn=ed_eid,Value=value};
        }
        /// <summary>
        /// ed_did：部门ID
        /// </summary>
		public SqlParameter ed_didParam(object value){
            return new SqlParameter("@ed_did",SqlDbType.UniqueIdentifier){SourceColumn=ed_did,Value=value};
        }
        /// <summary>
        /// ed_cdate：创建日期
        /// </summary>
		public SqlParameter ed_cdateParam(object value){
            return new SqlParameter("@ed_cdate",SqlDbType.DateTime){SourceColumn=ed_cdate,Value=value};
        }
        /// <summary>
        /// ed_udate：修改日期
        /// </summary>
		public SqlParameter ed_udateParam(object value){
            return new SqlParameter("@ed_udate",SqlDbType.DateTime){SourceColumn=ed_udate,Value=value};
        }
        #endregion

        #region 常用方法
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public bool Add(SOLLAZO_Employee_Department_Model model,SqlTransaction tran)
        {
			
			// The two lists grow in step, so the n-th column name pairs with the n-th parameter.
			// Only fields whose IsAssignment flag is set are written, and the others are left out
			// of the INSERT. ed_index has no branch here, so Add never supplies it.
			List<SqlParameter> listPara=new List<SqlParameter>();
            List<string> listColumnName=new List<string>();
			if( model.IsAssignment_ed_id)
                {
			  listColumnName.Add(ed_id);
			  // A set DBNull flag overrides the field value and stores SQL NULL; the (object) cast
			  // gives the Guid and Convert.DBNull one common type for the conditional.
			  listPara.Add(ed_idParam( model.DBNull_ed_id ? Convert.DBNull : (object)model.ed_id ));
                }
			if( model.IsAssignment_ed_eid)
                {
			  listColumnName.Add(ed_eid);
			  listPara.Add(ed_eidParam( model.DBNull_ed_eid ? Convert.DBNull : (object)model.ed_eid ));
                }
			if( model.IsAssignment_ed_did)
                {
			  listColumnName.Add(ed_did);
			  listPara.Add(ed_didParam( model.DBNull_ed_did ? Convert.DBNull : (object)model.ed_did ));
                }
			if( model.IsAssignment_ed_cdate)
                {
			  listColumnName.Add(ed_cdate);
			  listPara.Add(ed_cdateParam( model.DBNull_ed_cdate ? Convert.DBNull : (object)model.ed_cdate ));
                }
			if( model.IsAssignment_ed_udate)
                {
			  listColumnName.Add(ed_udate);
			  listPara.Add(ed_udateParam( model.DBNull_ed_udate ? Convert.DBNull : (object)model.ed_udate ));
                }
			// With ed_eid and ed_did assigned this yields INSERT INTO
			// SOLLAZO_Employee_Department(ed_eid,ed_did) VALUES (@ed_eid,@ed_did).
			StringBuilder strSql=new StringBuilder();
			strSql.Append("INSERT INTO ");
		    strSql.Append(TableName);
		    strSql.Append('(');
		    strSql.Append(string.Join(",",listColumnName.ToArray()));
            strSql.Append(") VALUES (");
            foreach (string item in listColumnName)
            {
                strSql.Append('@');
                strSql.Append(item);
                strSql.Append(",");
            }
            // Drops the comma after the last placeholder.
            strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(')');

            int i=0;
            // A non-null transaction makes the insert part of the caller's unit of work; otherwise
            // it runs on its own connection.
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            // True when at least one row was inserted.
            if (i > 0)
            {
				return true;
            }
            else
            {
				return false;
            }

        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(SOLLAZO_Employee_Department_Model model,SqlTransaction tran)
        {
			// Only assigned fields go into the SET list. ed_id is never updated because it is the
			// key in the WHERE clause, and ed_index has no branch.
			List<SqlParameter> listPara=new List<SqlParameter>();
            StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ",TableName));
			if( model.IsAssignment_ed_eid)
               {
                // Each assignment ends with a comma, e.g. 'ed_did = @ed_did,'.
                strSql.Append(string.Format("{0} = @{0},",ed_eid));
                listPara.Add(ed_eidParam( model.DBNull_ed_eid ? Convert.DBNull : (object)model.ed_eid ));
                }
			if( model.IsAssignment_ed_did)
               {
                strSql.Append(string.Format("{0} = @{0},",ed_did));
                listPara.Add(ed_didParam( model.DBNull_ed_did ? Convert.DBNull : (object)model.ed_did ));
                }
			if( model.IsAssignment_ed_cdate)
               {
                strSql.Append(string.Format("{0} = @{0},",ed_cdate));
                listPara.Add(ed_cdateParam( model.DBNull_ed_cdate ? Convert.DBNull : (object)model.ed_cdate ));
                }
			if( model.IsAssignment_ed_udate)
               {
                strSql.Append(string.Format("{0} = @{0},",ed_udate));
                listPara.Add(ed_udateParam( model.DBNull_ed_udate ? Convert.DBNull : (object)model.ed_udate ));
                }
			// Removes the comma after the last assignment. With ed_did and ed_udate assigned, the
			// text becomes Update SOLLAZO_Employee_Department Set ed_did = @ed_did,ed_udate =
			// @ed_udate before the WHERE is appended.
			strSql=strSql.Length>0 ? strSql.Remove(strSql.Length-1,1) : strSql;
	        strSql.Append(" Where ed_id=@ed_id  ");
			// The key is taken from model.ed_id directly, without the DBNull check used for the
			// SET values.
			listPara.Add(ed_idParam( model.ed_id ));

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            // False when no row matched the key.
            if (i > 0)
            {
				return true;
            }
            else
            {
				return false;
            }

        }

        /// <summary>
        /// 通过主键获取一条对象记录
        /// </summary>
        public DataRow GetModelData(Guid key,SqlTransaction tran)
        {
            // Selects the columns in GetAllColumn order, so callers can read the returned row by
            // those names.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ",TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ",ed_id));
           
            DataTable dt = null;

            if (tran == null)
            {
                dt= SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter[] { ed_idParam(key) });
            }
            else
            { 
                dt= SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), new SqlParameter[] { ed_idParam(key) });
            }

            // Returns the first matching row, or null when the key is not found.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到所有列
        /// </summary>
        public string GetAllColumn()
        {
            // Exists indexes into this list as 0 ed_id, 1 ed_index, 2 ed_eid, 3 ed_did, 4
            // ed_cdate, 5 ed_udate; reordering it changes what each Exists type means.
            return  "ed_id, ed_index, ed_eid, ed_did, ed_cdate, ed_udate";
        }
        
        /// <summary>
        /// 游标分页
        /// </summary>
        public DataTable CursorPageingQuery(string execSql,int pageindex,int pagesize,out int pageCount,out int recoredcount)
        {
            // Always uses WebConnection.ConnectionString, so cursor paging never joins a caller's
            // transaction; execSql is handed to the inherited CursorPageInfo as is.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex,pagesize, out pageCount, out recoredcount);
        }
        /// <summary>
        /// RowNumber分页
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order,SqlParameter[] param, int pageStart, int pageEnd,out int count)
        {
            // The count runs first so that an empty result can skip the page query; pageStart and
            // pageEnd go on unchanged to RowNumberPaging.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);

            // The DataTable returned here has no columns, unlike a page read from the database.
            if (count == 0)
            {
                //如果0条，则直接返回
                return new DataTable();
            }
                return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            
                
        }

        
        /// <summary>
        /// 判断某个条件是否存在记录
        /// </summary>
        public bool isExist(string where,params SqlParameter [] param)
        {
            // The outer SELECT yields a row only when the subquery finds one, so the scalar is
            // non-null exactly when a match exists. An empty where tests whether the table has any
            // row at all. where is inserted as SQL text, and its values come through param.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,
                where == string.Empty ? string.Empty : "WHERE", where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            // An empty where leaves out the Where keyword and deletes every row in the table.
            strSql.Append(string.Format("Delete From {0} {1} {2} ",TableName, where == string.Empty ? string.Empty : "Where", where));

            int result = 0;
            if (tran != null)
            {
                result =  SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }

            // Returns the affected row count; Delete reduces it to a bool.
            return result;
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when at least one row was deleted.
            if (DeleteWhere(where, tran, param) > 0)
            { 
                return true;
            }
             return false;
        }

        public object GetScalar(string column,string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are inserted as SQL text; the result is whatever
            // SQLServerHelper.ExecuteScalar returns for that query.
            string strSql = string.Format("Select {0} From {1} {2} {3} ",column,TableName, where == string.Empty ? string.Empty : "WHERE", where);

            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql,param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql,param);
            }

            return obj;
        }

        public DataTable GetData(string Column,string From, string Where,string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // From is free text, so joins can be passed. The WHERE and ORDER BY keywords are added
            // only when their clause is non-empty, e.g. Where 'ed_eid=@ed_eid' with Order '' gives
            // Select ... From ... WHERE ed_eid=@ed_eid.
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column ,  From,
                Where == string.Empty  ? string.Empty : "WHERE " ,Where == string.Empty ? string.Empty : Where ,Order  == string.Empty ? string.Empty : "ORDER BY ",Order == string.Empty ? string.Empty : Order  );

            DataTable dt = null; ;
            // Inside tran the read sees changes already made in that transaction.
            if (tran != null)
            {
                 dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }

            return dt;

        }
        #endregion

        #region 业务接⼝

        /// <summary>
        /// 获取员工部门信息
        /// </summary>
        /// <param name="eid">员工id</param>
        public DataTable GetEmployeeDepartmentKeys(Guid eid)
        {
            // Returns one ed_did row per department linked to the employee; an employee with no
            // links gives an empty table.
            const string strSql = @"Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@ed_eid";

            SqlParameter p_eid = new SqlParameter("@ed_eid", SqlDbType.UniqueIdentifier);
            p_eid.Value = eid;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql,p_eid);

        }

        /// <summary>
        /// 获取部门员工数据
        /// </summary>
        /// <param name="did">部门ID</param>
        public DataTable GetDepartmentEmployee(Guid did)
        {
            // The inner join keeps only links whose ed_eid matches an ee_id in SOLLAZO_Employee,
            // and returns that employee's id and name once per link.
            const string strSql = @"Select ee_id,ee_name From SOLLAZO_Employee_Department INNER JOIN SOLLAZO_Employee ON ed_eid = ee_id Where ed_did=@ed_did";

            SqlParameter p_eid = new SqlParameter("@ed_did", SqlDbType.UniqueIdentifier);
            p_eid.Value = did;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p_eid);
        }

        /// <summary>
        /// 获取给定的员工部门ID列表存在于数据库的数据
        /// </summary>
        public DataTable GetExistEmployeeDepartment(List<Guid> dlist,Guid ee_id,SqlTransaction tran)
        {
            // An empty list returns at once with a columnless table, since 'in()' would not be
            // valid SQL.
            if  (dlist.Count == 0)
            {
                return  new DataTable();
            }
            StringBuilder strB = new StringBuilder();
            // Each Guid is written as a quoted literal; two ids give 'id1','id2' once the trailing
            // comma is removed.
            foreach (Guid item in dlist)
            {
                strB.Append('\'');
                strB.Append(item.ToString());
                strB.Append('\'');
                strB.Append(',');
            }

            string did = strB.Length > 0 ? strB.Remove(strB.Length - 1, 1).ToString() : string.Empty;

            string strSql = string.Format(@"Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@ed_eid AND ed_did in({0})",did);

            SqlParameter p_eid = new SqlParameter("@ed_eid", SqlDbType.UniqueIdentifier);
            p_eid.Value = ee_id;

            // Runs only on tran; unlike the common methods there is no connection-string branch
            // here.
            return SQLServerHelper.DataTable(tran, CommandType.Text, strSql, p_eid);
        }


        /// <summary>
        /// 移除数据库中存在但是不在给定列表的数据
        /// </summary>
        public int RemoveNotExistEmployeeDepartment(List<Guid> dlist, Guid ee_id, SqlTransaction tran)
        {
            // With an empty list every link of the employee is deleted, since no department is to
            // remain and 'not in()' would not be valid SQL.
            if (dlist.Count == 0)
            {
                SqlParameter p_all = new SqlParameter("@ed_eid", SqlDbType.UniqueIdentifier);
                p_all.Value = ee_id;
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, @"Delete From SOLLAZO_Employee_Department Where ed_eid=@ed_eid", p_all);
            }
            StringBuilder strB = new StringBuilder();
            foreach (Guid item in dlist)
            {
                strB.Append('\'');
                strB.Append(item.ToString());
                strB.Append('\'');
                strB.Append(',');
            }
            string did = strB.Length > 0 ? strB.Remove(strB.Length - 1, 1).ToString() : string.Empty;

            // Deletes only this employee's links whose department is not in dlist; links of other
            // employees are untouched.
            string strSql = string.Format(@"Delete From SOLLAZO_Employee_Department Where ed_eid=@ed_eid AND ed_did not in({0})", did);

            SqlParameter p_eid = new SqlParameter("@ed_eid", SqlDbType.UniqueIdentifier);
            p_eid.Value = ee_id;

            // Returns the number of links deleted.
            return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, p_eid);
        }

        /// <summary>
        /// 获取部门经理管理范围内的部门ID
        /// </summary>
        public DataTable GetDepartmentOfUserManager(Guid key)
        {
            // Same query as GetEmployeeDepartmentKeys: the department ids linked to the given
            // employee key.
            string strSql = @"Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@ed_eid";

            SqlParameter p_eid = new SqlParameter("@ed_eid", SqlDbType.UniqueIdentifier);
            p_eid.Value = key;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p_eid);
        }



        #endregion

        #region Exists
        /// <summary>
        /// 是否存在该记录：type 为列在 GetAllColumn() 中的序号（0 为主键），value 为该列的值
        /// </summary>
        public bool Exists(string value, int type)
        {
            // Splits on commas and trims, so type 3 gives 'ed_did'. A type below 0 or above 5
            // throws IndexOutOfRangeException before any query runs. value is bound as a string
            // parameter, and SQL Server converts it for the comparison.
            string column = GetAllColumn().Split(',')[type].Trim();
            return isExist(string.Format("{0}=@value", column), new SqlParameter("@value", value));
        }
        #endregion
    }
}
