/*
 * Data access for the SOLLAZO_ExternalPerson table, built on SqlPagingHandler and the
 * SQLServerHelper calls. Column-name constants and matching parameter factories give every
 * statement one shared naming rule: a placeholder is '@' plus the column name. Add and Update use
 * that rule to pair placeholders with values, and they take only the model fields whose
 * IsAssignment flag is set. Methods that take a SqlTransaction run inside it when one is given,
 * and otherwise run on WebConnection.ConnectionString. The paging, existence, autocomplete and
 * extension queries always use the connection string. The extension queries join the department or
 * company tables, and PageData pages its results with row_number.
 */
using TorleNo;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace EB_DAL
{
    /// <summary>
    /// 数据库表SOLLAZO_ExternalPerson数据层。
    /// </summary>
    public class SOLLAZO_ExternalPerson_DAL : SqlPagingHandler
    {
        #region 表名
        /// <summary>
        /// Read by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar. PageData,
        /// GetAutoComplete and GetListModel write the table name literally, so changing this field
        /// does not reach them.
        /// </summary>
        public static string TableName = "SOLLAZO_ExternalPerson";
        #endregion


        public SOLLAZO_ExternalPerson_DAL(){}

        #region 列名
        /// <summary>
        /// dep_id
        /// </summary>
        public const string dep_id = "dep_id";

        /// <summary>
        /// dep_index
        /// </summary>
        public const string dep_index = "dep_index";

        /// <summary>
        /// dep_did
        /// </summary>
        public const string dep_did = "dep_did";

        /// <summary>
        /// dep_name
        /// </summary>
        public const string dep_name = "dep_name";

        /// <summary>
        /// dep_initials
        /// </summary>
        public const string dep_initials = "dep_initials";

        /// <summary>
        /// dep_phone
        /// </summary>
        public const string dep_phone = "dep_phone";

        /// <summary>
        /// dep_email
        /// </summary>
        public const string dep_email = "dep_email";

        /// <summary>
        /// dep_company
        /// </summary>
        public const string dep_company = "dep_company";

        /// <summary>
        /// dep_job
        /// </summary>
        public const string dep_job = "dep_job";

        /// <summary>
        /// dep_cdate
        /// </summary>
        public const string dep_cdate = "dep_cdate";

        /// <summary>
        /// dep_udate
        /// </summary>
        public const string dep_udate = "dep_udate";

        #endregion

        #region 参数列
        /// <summary>
        /// dep_id
        /// </summary>
        public SqlParameter dep_idParam(object value)
        {
            // The parameter name is '@' plus the column constant, and Add and Update depend on
            // that when they emit '@'+column placeholders. SourceColumn maps the parameter back to
            // its column for DataAdapter use. The value is passed as given, so callers send DBNull
            // for a database NULL.
            return new System.Data.SqlClient.SqlParameter("@dep_id",System.Data.SqlDbType.UniqueIdentifier) {SourceColumn = dep_id, Value = value };
        }
        /// <summary>
        /// dep_index
        /// </summary>
        public SqlParameter dep_indexParam(object value)
        {
            // Add and Update never write dep_index. The column is only read back, through
            // GetAllColumn and as the row_number order in PageData.
            return new System.Data.SqlClient.SqlParameter("@dep_index",System.Data.SqlDbType.Int) {SourceColumn = dep_index, Value = value };
        }
        /// <summary>
        /// dep_did
        /// </summary>
        public SqlParameter dep_didParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_did",System.Data.SqlDbType.UniqueIdentifier) {SourceColumn = dep_did, Value = value };
        }
        /// <summary>
        /// dep_name
        /// </summary>
        public SqlParameter dep_nameParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_name",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_name, Value = value };
        }
        /// <summary>
        /// dep_initials
        /// </summary>
        public SqlParameter dep_initialsParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_initials",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_initials, Value = value };
        }
        /// <summary>
        /// dep_phone
        /// </summary>
        public SqlParameter dep_phoneParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_phone",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_phone, Value = value };
        }
        /// <summary>
        /// dep_email
        /// </summary>
        public SqlParameter dep_emailParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_email",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_email, Value = value };
        }
        /// <summary>
        /// dep_company
        /// </summary>
        public SqlParameter dep_companyParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_company",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_company, Value = value };
        }
        /// <summary>
        /// dep_job
        /// </summary>
        public SqlParameter dep_jobParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_job",System.Data.SqlDbType.NVarChar) {SourceColumn = dep_job, Value = value };
        }
        /// <summary>
        /// dep_cdate
        /// </summary>
        public SqlParameter dep_cdateParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_cdate",System.Data.SqlDbType.DateTime) {SourceColumn = dep_cdate, Value = value };
        }
        /// <summary>
        /// dep_udate
        /// </summary>
        public SqlParameter dep_udateParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@dep_udate",System.Data.SqlDbType.DateTime) {SourceColumn = dep_udate, Value = value };
        }

        #endregion

        #region 方法

        /// <summary>
	    /// 增加一行记录。
	    /// </summary>
	    /// <param name="model">数据库表SOLLAZO_ExternalPerson模型</param>
	    /// <param name="tran">事务对象</param>
        public bool Add(EldaTor.SOLLAZO_ExternalPerson_Model model,System.Data.SqlClient.SqlTransaction tran)
	    {
        // row and param grow in step, so the i-th column name matches the i-th parameter. Only
        // fields whose IsAssignment flag is set enter either list, so unassigned columns fall back
        // to whatever the table itself supplies.
        List<SqlParameter> param = new List<SqlParameter>();
        List<string> row = new List<string>();
            if (model.IsAssignment_dep_id) {
                row.Add(dep_id);
                // A set DBNull flag sends System.Convert.DBNull, a database NULL, in place of the
                // model value. The object cast lets the Guid value and DBNull share one
                // conditional expression type.
                param.Add( dep_idParam(model.DBNull_dep_id ? System.Convert.DBNull : (object)model.dep_id ));
            }

            if (model.IsAssignment_dep_did) {
                row.Add(dep_did);
                param.Add( dep_didParam(model.DBNull_dep_did ? System.Convert.DBNull : (object)model.dep_did ));
            }

            if (model.IsAssignment_dep_name) {
                row.Add(dep_name);
                param.Add( dep_nameParam(model.DBNull_dep_name ? System.Convert.DBNull : model.dep_name ));
            }

            if (model.IsAssignment_dep_initials) {
                row.Add(dep_initials);
                param.Add( dep_initialsParam(model.DBNull_dep_initials ? System.Convert.DBNull : model.dep_initials ));
            }

            if (model.IsAssignment_dep_phone) {
                row.Add(dep_phone);
                param.Add( dep_phoneParam(model.DBNull_dep_phone ? System.Convert.DBNull : model.dep_phone ));
            }

            if (model.IsAssignment_dep_email) {
                row.Add(dep_email);
                param.Add( dep_emailParam(model.DBNull_dep_email ? System.Convert.DBNull : model.dep_email ));
            }

            if (model.IsAssignment_dep_company) {
                row.Add(dep_company);
                param.Add( dep_companyParam(model.DBNull_dep_company ? System.Convert.DBNull : model.dep_company ));
            }

            if (model.IsAssignment_dep_job) {
                row.Add(dep_job);
                param.Add( dep_jobParam(model.DBNull_dep_job ? System.Convert.DBNull : model.dep_job ));
            }

            if (model.IsAssignment_dep_cdate) {
                row.Add(dep_cdate);
                param.Add( dep_cdateParam(model.DBNull_dep_cdate ? System.Convert.DBNull : (object)model.dep_cdate ));
            }

            if (model.IsAssignment_dep_udate) {
                row.Add(dep_udate);
                param.Add( dep_udateParam(model.DBNull_dep_udate ? System.Convert.DBNull : (object)model.dep_udate ));
            }


            // Example: with only dep_id and dep_name assigned, the text becomes INSERT INTO
            // SOLLAZO_ExternalPerson(dep_id,dep_name) VALUES (@dep_id,@dep_name). At least one
            // field must be assigned for the column and value lists to be well formed.
            StringBuilder insert = new StringBuilder();
            insert.Append("INSERT INTO ");
            insert.Append(SOLLAZO_ExternalPerson_DAL.TableName);
            insert.Append('(');
            insert.Append(string.Join(",", row.ToArray()));
            insert.Append(") VALUES (");

            foreach (string str in row) {
                insert.Append('@' );
                insert.Append(str);
                insert.Append(",");
            }
            insert.Remove(insert.Length-1, 1);//remove last
            insert.Append(')');
            int count = 0;
            // With a transaction the insert joins it and commits or rolls back with the caller's
            // other work. Without one it runs alone on the web connection string.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, insert.ToString(),param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, insert.ToString(), param.ToArray());
            }

            // True when the helper reports at least one affected row.
            if (count > 0) { return true; }
            return false;

	    }

        /// <summary>
	    /// 更新一行记录。
	    /// </summary>
	    /// <param name="model">数据库表SOLLAZO_ExternalPerson模型</param>
	    /// <param name="tran">事务对象</param>
        public bool Update(EldaTor.SOLLAZO_ExternalPerson_Model model,System.Data.SqlClient.SqlTransaction tran)
	    {
        // dep_id never enters the SET list. It only identifies the row in the WHERE clause, and it
        // is passed as model.dep_id without looking at its assignment or DBNull flags.
        List<SqlParameter> param = new List<SqlParameter>();
        StringBuilder update = new StringBuilder();
            update.Append(string.Format("Update {0} Set ",TableName));
            if (model.IsAssignment_dep_did) {
                update.Append(string.Format("{0} = @{0},", dep_did));
                param.Add( dep_didParam(model.DBNull_dep_did ? System.Convert.DBNull : (object)model.dep_did));
            }

            if (model.IsAssignment_dep_name) {
                update.Append(string.Format("{0} = @{0},", dep_name));
                param.Add( dep_nameParam(model.DBNull_dep_name ? System.Convert.DBNull : model.dep_name));
            }

            if (model.IsAssignment_dep_initials) {
                update.Append(string.Format("{0} = @{0},", dep_initials));
                param.Add( dep_initialsParam(model.DBNull_dep_initials ? System.Convert.DBNull : model.dep_initials));
            }

            if (model.IsAssignment_dep_phone) {
                update.Append(string.Format("{0} = @{0},", dep_phone));
                param.Add( dep_phoneParam(model.DBNull_dep_phone ? System.Convert.DBNull : model.dep_phone));
            }

            if (model.IsAssignment_dep_email) {
                update.Append(string.Format("{0} = @{0},", dep_email));
                param.Add( dep_emailParam(model.DBNull_dep_email ? System.Convert.DBNull : model.dep_email));
            }

            if (model.IsAssignment_dep_company) {
                update.Append(string.Format("{0} = @{0},", dep_company));
                param.Add( dep_companyParam(model.DBNull_dep_company ? System.Convert.DBNull : model.dep_company));
            }

            if (model.IsAssignment_dep_job) {
                update.Append(string.Format("{0} = @{0},", dep_job));
                param.Add( dep_jobParam(model.DBNull_dep_job ? System.Convert.DBNull : model.dep_job));
            }

            if (model.IsAssignment_dep_cdate) {
                update.Append(string.Format("{0} = @{0},", dep_cdate));
                param.Add( dep_cdateParam(model.DBNull_dep_cdate ? System.Convert.DBNull : (object)model.dep_cdate));
            }

            if (model.IsAssignment_dep_udate) {
                update.Append(string.Format("{0} = @{0},", dep_udate));
                param.Add( dep_udateParam(model.DBNull_dep_udate ? System.Convert.DBNull : (object)model.dep_udate));
            }

            // The builder always holds the 'Update ... Set ' prefix, so this length test is always
            // true and the last character is always removed; when any field is assigned, that
            // character is the trailing comma. Example: assigning name and phone gives Update
            // SOLLAZO_ExternalPerson Set dep_name = @dep_name,dep_phone = @dep_phone Where
            // dep_id=@dep_id.
            update = update.Length > 0 ? update.Remove(update.Length-1,1) : update;
            update.Append(" Where dep_id=@dep_id  ");
            // The key parameter is added after the SET parameters. SqlClient binds parameters by
            // name, so this order does not affect binding.
            param.Add(dep_idParam(model.dep_id));
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, update.ToString(),param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, update.ToString(), param.ToArray());
            }
            // A dep_id that matches no row yields false rather than an exception.
            if (count > 0) { return true; }
            return false;
	    }

        /// <summary>
	    /// 根据主键得到数据行。
	    /// </summary>
	    /// <param name="key">查询条件</param>
	    /// <param name="tran">事务对象</param>
        public DataRow GetModelData(System.Guid key, SqlTransaction tran)
	    {
            // Selects every column listed by GetAllColumn for the single row whose dep_id equals
            // key.
            StringBuilder select = new StringBuilder();
            select.Append("Select ");
            select.Append(GetAllColumn());
            select.Append(string.Format(" From {0} ",TableName));
            select.Append(string.Format(" Where {0}=@{0} ",dep_id));

            DataTable dt =  null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, select.ToString(),new SqlParameter[] { this.dep_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, select.ToString(), new SqlParameter[] { this.dep_idParam(key) });
            }
            // Only the first row is returned, and null means no row had that key; callers must
            // check for null before reading columns.
            if(dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;	
        }

        /// <summary>
        /// 获取列集合
        /// </summary>
        public string GetAllColumn() 
        {
            // The order of this list is a contract: Exists picks a column by its position here (0
            // dep_id, 1 dep_index, 2 dep_did, 3 dep_name, and so on). Reordering or inserting
            // names changes what Exists checks.
            return "dep_id, dep_index, dep_did, dep_name, dep_initials, dep_phone, dep_email, dep_company, dep_job, dep_cdate, dep_udate";        
        }

        /// <summary>
        /// 游标分页查询
        /// </summary>
        /// <param name="execSql">执行语句</param>
        /// <param name="pageindex">页码</param>
        /// <param name="pagesize">每页记录数</param>
        /// <param name="pageCount">总共页数</param>
        /// <param name="recoredcount">总记录数</param>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount) 
        {
            // Delegates to the inherited cursor pager on the web connection. execSql runs as
            // given, and the page count and row count come back through the out parameters.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// RowNumber分页查询
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">查询表</param>
        /// <param name="Where">查询条件，不包含where查询</param>
        /// <param name="Order">查询排序，不包含order by</param>
        /// <param name="param">查询参数</param>
        /// <param name="pageStart">起使行编号如从1开始</param>
        /// <param name="pageEnd">结束行编号</param>
        /// <param name="count">返回总行数</param>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {            
            // Counting first lets an empty result return a fresh empty DataTable without running
            // the paged query. The same Where, From and param feed both queries. pageStart and
            // pageEnd are row numbers, for example 11 and 20 for the second page of ten.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0) { return new DataTable(); }
            return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // The outer Select 1 yields a row only when the inner query finds a match, so a
            // non-null scalar means the record exists. where is inserted as raw SQL text. Only an
            // empty string drops the WHERE keyword, in which case the check asks whether the table
            // has any row at all; a null where still emits WHERE.
            string result = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,where != string.Empty ? "WHERE" : string.Empty,where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, result, param) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where leaves no WHERE clause, so the statement deletes every row in the
            // table. where is raw SQL text, and its parameters come through param. Returns the
            // affected row count reported by the helper.
            string result = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, result, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return count;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        { 
            // Reduces the affected count to true when at least one row was deleted.
            if (this.DeleteWhere(where, tran, param) > 0) 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取单列
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are placed into the text unchanged and may reference the parameters
            // in param. The source is always this table.
            var result = string.Format
            (
                "Select {0} From {1} {2} {3} ",
                column,
                TableName,
                where != string.Empty ? "WHERE" : string.Empty,
                where
            );

            object scalar = null;
            if (tran != null)
            {
                scalar = SQLServerHelper.ExecuteScalar(tran,CommandType.Text, result,param);
            }
            else 
            {
                scalar = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return scalar;
        }

        /// <summary>
        /// 根据条件获取数据
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike GetScalar, the source is the caller's From text, so joins are possible. The
            // WHERE and ORDER BY keywords are added only when Where and Order are non-empty.
            string result = string.Format
            (
                "Select {0} From {1} {2} {3} {4} {5}  ",
                Column,
                From,
                Where != string.Empty ? "WHERE " : string.Empty,
                Where,
                Order != string.Empty ? "ORDER BY " : string.Empty,
                Order
            );
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, result, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return dt;
        }


        #endregion

        #region 扩展
        /// <summary>
        /// 带有条件的分页方法
        /// </summary>
        /// <param name="did">部门编号集合</param>
        /// <param name="name">姓名</param>
        /// <param name="phone">电话</param>
        /// <param name="initials">首字母</param>
        /// <param name="pageStartIndex">起始行编号</param>
        /// <param name="pageEndIndex">结束行编号</param>
        /// <param name="isNullAll">部门编号为空时是否查询全部</param>
        /// <param name="count">返回总行数</param>
        public DataTable PageData(System.Guid[] did,string name, string phone,string initials, int pageStartIndex, int pageEndIndex,bool isNullAll, out int count)
        {
            // Each filter parameter stays null when its filter is not given. The same three-slot
            // array, nulls included, is passed to both the count query and the page query.
            SqlParameter paramName = null;
            SqlParameter paramPhone = null;
            SqlParameter paramInitials = null;

            StringBuilder whereSegment = new StringBuilder();

            // With no department ids and isNullAll false, the method returns zero rows at once.
            // With isNullAll true it continues with no dep_did condition, covering every
            // department.
            if (did == null || did.Length <= 0)
            {
                if (!isNullAll)
                {
                    count = 0;
                    return new DataTable();
                }
            }
            else
            {
                // The ids are written into the SQL as quoted literals rather than parameters,
                // using Guid's default hyphenated text form. For example, two ids give dep_did in
                // ('…','…').
                StringBuilder strId  = new StringBuilder();
                foreach (Guid rowId in did)
                {
                    strId.Append("'");
                    strId.Append(rowId);
                    strId.Append("'");
                    strId.Append(",");
                }
                // The array is non-empty on this branch, so the builder always holds at least one
                // id and the removed character is the trailing comma.
                string strIdString = strId.Length > 0 ? strId.Remove(strId.Length - 1, 1).ToString() : string.Empty; 
                whereSegment.Append(string.Format("dep_did in ({0})", strIdString));
            }

            if (!string.IsNullOrEmpty(name))
            {
                paramName = new SqlParameter("@dep_name", SqlDbType.NVarChar);
                paramName.Value = name;
                // AND is added only when the segment already holds a condition, so the first
                // condition has no leading connective. Example: ids plus a name give dep_did in
                // ('…') AND dep_name=@dep_name.
                whereSegment.Append(string.Format(" {0} dep_name=@dep_name",whereSegment.Length > 0 ? "AND": string.Empty));            
            }

            if (!string.IsNullOrEmpty(phone))
            {
                paramPhone = new SqlParameter("@dep_phone", SqlDbType.NVarChar);
                paramPhone.Value = phone;
                whereSegment.Append(string.Format(" {0} dep_phone=@dep_phone", whereSegment.Length > 0 ? "AND" : string.Empty));
            }

            if (!string.IsNullOrEmpty(initials))
            {
                // The parameter is named @initials rather than following the column-based naming,
                // and the condition below refers to it by that name.
                paramInitials = new SqlParameter("@initials", SqlDbType.NVarChar);
                paramInitials.Value = initials;
                whereSegment.Append(string.Format(" {0} dep_initials=@initials", whereSegment.Length > 0 ? "AND" : string.Empty));
            }

            // The inner join on dep_did = d_id counts only people whose dep_did matches a
            // SOLLAZO_Department row. This is the same set the page query numbers, so count and
            // pages agree.
            string countSql = string.Format
                (@"
                            SELECT COUNT(*)
                            FROM  SOLLAZO_Department INNER JOIN SOLLAZO_ExternalPerson ON dep_did = d_id
                            {0} {1}", whereSegment.Length > 0 ? "WHERE" : string.Empty, whereSegment
                );
              // The count is taken even when it is zero. Unlike Pageing, the page query below
              // still runs in that case.
              count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, countSql, new SqlParameter[] { paramName, paramPhone, paramInitials }));

            // Rows are numbered by dep_index in descending order, and BETWEEN includes both ends,
            // so bounds 1 and 10 return the ten rows with the highest dep_index. Placeholders 0
            // and 1 are the row bounds; 2 and 3 are the optional WHERE keyword and the segment.
            // The department columns d_index and d_name come back beside the person columns.
            string sql = string.Format(@"SELECT *
                        FROM 
                        (
                            SELECT row_number() OVER(ORDER BY dep_index desc) AS  rownum, 
                            dep_id,d_index,d_name,dep_name,dep_initials,dep_phone,
                            dep_email,dep_company,dep_job,dep_udate     
                            FROM  SOLLAZO_Department INNER JOIN SOLLAZO_ExternalPerson ON dep_did = d_id
                            {2} {3}
                        )
                        AS A WHERE A.rownum BETWEEN {0} AND {1} ", pageStartIndex, pageEndIndex, whereSegment.Length > 0 ? " WHERE " : string.Empty, whereSegment.ToString());
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, new SqlParameter[] { paramName, paramPhone, paramInitials });                   
        }

        /// <summary>
        /// 自动补全取值
        /// </summary>
        /// <param name="query">查询关键字</param>
        public DataTable GetAutoComplete(string query)
        {
            // This is a prefix match because '%' is appended to the parameter inside the SQL, so a
            // query of ab matches initials or names starting with ab. Only people whose dep_did
            // equals some SOLLAZO_Company cy_id are returned, each with that cy_name.
            string sql = @"Select dep_id,dep_name,cy_name From SOLLAZO_ExternalPerson INNER JOIN SOLLAZO_Company ON cy_id = dep_did Where dep_initials like @query + '%' OR dep_name like @query + '%'";
            SqlParameter paramQuery = new SqlParameter("@query", SqlDbType.NVarChar);
            // A null query becomes an empty string, which makes the pattern a bare '%'. That
            // matches every joined row whose name or initials is not null.
            paramQuery.Value = query ?? string.Empty;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, new SqlParameter[] { paramQuery });
        }

        /// <summary>
        /// 获取模型集合
        /// </summary>
        /// <param name="epList">编号集合</param>
        /// <param name="tran">事务对象</param>
        public DataTable GetListModel(string [] epList,SqlTransaction tran)
        {
            // A null or empty list returns an empty table without touching the database. This also
            // keeps the comma removal below from running on an empty builder.
            if (epList == null || epList.Length == 0) { return new DataTable(); }
            StringBuilder builder = new StringBuilder();
            List<SqlParameter> param = new List<SqlParameter>();
            // Each id gets its own numbered parameter, so three ids produce dep_id in
            // (@ep0,@ep1,@ep2). A null id is sent as an empty string.
            for (int i = 0; i < epList.Length; i++) 
            { 
                string epId = epList[i];
                builder.Append("@ep");
                builder.Append(i);
                builder.Append(',');
                param.Add(new SqlParameter("@ep" + i, SqlDbType.NVarChar) { Value = (object)epId ?? string.Empty });
            }
            string where = builder.Remove(builder.Length - 1, 1).ToString();
            string sql = string.Format("Select {0} From SOLLAZO_ExternalPerson Where dep_id in ({1})",GetAllColumn(),where);
            // With a transaction the lookup can see rows written earlier in that same transaction.
            if (tran != null)
            {
                return SQLServerHelper.DataTable(tran, CommandType.Text, sql, param.ToArray());
            }
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param.ToArray());
        }
        #endregion

        #region Exists
        /// <summary>
        /// 是否存在该记录：type 为列在 GetAllColumn() 中的序号（0 为主键），value 为该列的值
        /// </summary>
        public bool Exists(string value, int type)
        {
            // Splits the column list on commas, trims the space that follows each comma, and picks
            // a column by position. For example, type 3 gives dep_name, and the check becomes
            // dep_name=@value. A type outside 0 to 10 throws IndexOutOfRangeException.
            string column = GetAllColumn().Split(',')[type].Trim();
            // The parameter is built from a string, so its type is inferred as NVarChar. Comparing
            // it with Guid, int or date columns is left to SQL Server's implicit conversion.
            return isExist(string.Format("{0}=@value", column), new SqlParameter("@value", value));
        }
        #endregion
    }
}
