/*
 * Reads and writes rows of SOLLAZO_Meeting_ExternalPerson, each tying a meeting key (mep_mid) to
 * an external person key (mep_depid) together with text fields for company, name, job, email,
 * phone and initials. The column constants and ...Param factories feed Add and Update, which write
 * only the fields the model marks as assigned and send DBNull.Value where the model flags a null.
 * Most methods that take a SqlTransaction use it when it is non-null and otherwise fall back to
 * WebConnection.ConnectionString; RemoveMeetingExternalPerson always uses the transaction
 * overload. Where, column, From and Order strings are pasted into the SQL text while values travel
 * as parameters. Paging is handed to the inherited SqlPagingHandler helpers.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TorleNo;
using System.Collections.Generic;
using EldaTor;

namespace EB_DAL
{
    /// <summary>
    /// Paging comes from SqlPagingHandler; the class itself declares no instance fields, only the
    /// static TableName and the constants.
    /// </summary>
    public class SOLLAZO_Meeting_ExternalPerson_DAL : SqlPagingHandler
    {
        #region 构造函数

        /// <summary>
        /// The new modifier hides the base class's TableName, so every statement built in this
        /// class targets this table; since it is a mutable static, changing it affects every
        /// instance at once.
        /// </summary>
        static public new string TableName = "SOLLAZO_Meeting_ExternalPerson";
        #endregion

        #region 数据字段与名称

        /// <summary>
        /// 会议外部人员主键
        /// </summary>
        public const string mep_id = "mep_id";
        /// <summary>
        /// 索引
        /// </summary>
        public const string mep_index = "mep_index";
        /// <summary>
        /// 会议主键
        /// </summary>
        public const string mep_mid = "mep_mid";
        /// <summary>
        /// 外部单位人员主键
        /// </summary>
        public const string mep_depid = "mep_depid";
        /// <summary>
        /// 公司
        /// </summary>
        public const string mep_company = "mep_company";
        /// <summary>
        /// 姓名
        /// </summary>
        public const string mep_name = "mep_name";
        /// <summary>
        /// 职务
        /// </summary>
        public const string mep_job = "mep_job";
        /// <summary>
        /// 邮箱
        /// </summary>
        public const string mep_email = "mep_email";
        /// <summary>
        /// 联系电话
        /// </summary>
        public const string mep_phone = "mep_phone";

        /// <summary>
        /// Handled like the documented fields: Add, Update and GetAllColumn all include this
        /// column.
        /// </summary>
        public const string mep_initials = "mep_initials";

        /// <summary>
        /// 创建时间
        /// </summary>
        public const string mep_cdate = "mep_cdate";
        /// <summary>
        /// 修改时间
        /// </summary>
        public const string mep_udate = "mep_udate";
        #endregion

        #region 参数字段

        /// <summary>
        /// 会议外部人员主键
        /// </summary>
        public SqlParameter mep_idParam(object _value)
        {
            // The parameter name is "@" plus the column constant, and the insert and update
            // builders write their placeholders from the same constant, so renaming one without
            // the other leaves a placeholder with no matching parameter.
            return new SqlParameter("@mep_id", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = mep_id,
                Value = _value
            };
        }
        /// <summary>
        /// 索引
        /// </summary>
        public SqlParameter mep_indexParam(object _value)
        {
            return new SqlParameter("@mep_index", SqlDbType.Int)
            {
                SourceColumn = mep_index,
                Value = _value
            };
        }
        /// <summary>
        /// 会议主键
        /// </summary>
        public SqlParameter mep_midParam(object _value)
        {
            return new SqlParameter("@mep_mid", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = mep_mid,
                Value = _value
            };
        }
        /// <summary>
        /// 外部单位人员主键
        /// </summary>
        public SqlParameter mep_depidParam(object _value)
        {
            return new SqlParameter("@mep_depid", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = mep_depid,
                Value = _value
            };
        }
        /// <summary>
        /// 公司
        /// </summary>
        public SqlParameter mep_companyParam(object _value)
        {
            // No Size is set on the NVarChar parameters, so SqlClient takes the length from the
            // value being sent.
            return new SqlParameter("@mep_company", SqlDbType.NVarChar)
            {
                SourceColumn = mep_company,
                Value = _value
            };
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public SqlParameter mep_nameParam(object _value)
        {
            return new SqlParameter("@mep_name", SqlDbType.NVarChar)
            {
                SourceColumn = mep_name,
                Value = _value
            };
        }
        /// <summary>
        /// 职务
        /// </summary>
        public SqlParameter mep_jobParam(object _value)
        {
            return new SqlParameter("@mep_job", SqlDbType.NVarChar)
            {
                SourceColumn = mep_job,
                Value = _value
            };
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public SqlParameter mep_emailParam(object _value)
        {
            return new SqlParameter("@mep_email", SqlDbType.NVarChar)
            {
                SourceColumn = mep_email,
                Value = _value
            };
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public SqlParameter mep_phoneParam(object _value)
        {
            return new SqlParameter("@mep_phone", SqlDbType.NVarChar)
            {
                SourceColumn = mep_phone,
                Value = _value
            };
        }

        /// <summary>
        /// Built the same way as the other text parameters; Value may be a string or DBNull.Value.
        /// </summary>
        public SqlParameter mep_initialsParam(object _value)
        {
            return new SqlParameter("@mep_initials", SqlDbType.NVarChar)
            {
                SourceColumn = mep_initials,
                Value = _value
            };
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public SqlParameter mep_cdateParam(object _value)
        {
            return new SqlParameter("@mep_cdate", SqlDbType.DateTime)
            {
                SourceColumn = mep_cdate,
                Value = _value
            };
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public SqlParameter mep_udateParam(object _value)
        {
            return new SqlParameter("@mep_udate", SqlDbType.DateTime)
            {
                SourceColumn = mep_udate,
                Value = _value
            };
        }
        #endregion

        #region 操作方法
        #region 新增

        /// <summary>
        /// 新增表数据
        /// </summary>
        /// <param name="model">表对应的实体模型类</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public bool Add(SOLLAZO_Meeting_ExternalPerson_Model model, SqlTransaction tran)
        {
            // col holds the column names and sp the parameters for the same assigned fields, so
            // every "@column" placeholder written later has a parameter of that name.
            List<SqlParameter> sp = new List<SqlParameter>();
            List<string> col = new List<string>();
            // mep_id is inserted only when the model marks it as assigned; otherwise the insert
            // leaves that column out.
            if (model.IsAssignment_mep_id)
            {
                col.Add(mep_id);
                // When the model flags the field as null, DBNull.Value is bound; the cast to
                // object lets the conditional's two branches share a type.
                sp.Add(mep_idParam(model.DBNull_mep_id ? DBNull.Value : (object)model.mep_id));
            }
            if (model.IsAssignment_mep_mid)
            {
                col.Add(mep_mid);
                sp.Add(mep_midParam(model.DBNull_mep_mid ? DBNull.Value : (object)model.mep_mid));
            }
            if (model.IsAssignment_mep_depid)
            {
                col.Add(mep_depid);
                sp.Add(mep_depidParam(model.DBNull_mep_depid ? DBNull.Value : (object)model.mep_depid));
            }
            // The text fields follow the same pattern, so an assigned but empty string is stored
            // as an empty string, and only the DBNull flag stores NULL.
            if (model.IsAssignment_mep_company)
            {
                col.Add(mep_company);
                sp.Add(mep_companyParam(model.DBNull_mep_company ? DBNull.Value : (object)model.mep_company));
            }
            if (model.IsAssignment_mep_name)
            {
                col.Add(mep_name);
                sp.Add(mep_nameParam(model.DBNull_mep_name ? DBNull.Value : (object)model.mep_name));
            }
            if (model.IsAssignment_mep_job)
            {
                col.Add(mep_job);
                sp.Add(mep_jobParam(model.DBNull_mep_job ? DBNull.Value : (object)model.mep_job));
            }
            if (model.IsAssignment_mep_email)
            {
                col.Add(mep_email);
                sp.Add(mep_emailParam(model.DBNull_mep_email ? DBNull.Value : (object)model.mep_email));
            }
            if (model.IsAssignment_mep_phone)
            {
                col.Add(mep_phone);
                sp.Add(mep_phoneParam(model.DBNull_mep_phone ? DBNull.Value : (object)model.mep_phone));
            }

            // mep_index has no branch in Add, so the insert never sets it, while mep_initials is
            // written like any other field.
            if (model.IsAssignment_mep_initials)
            {
                col.Add(mep_initials);
                sp.Add(mep_initialsParam(model.DBNull_mep_initials ? DBNull.Value : (object)model.mep_initials));
            }

            if (model.IsAssignment_mep_cdate)
            {
                col.Add(mep_cdate);
                sp.Add(mep_cdateParam(model.DBNull_mep_cdate ? DBNull.Value : (object)model.mep_cdate));
            }
            if (model.IsAssignment_mep_udate)
            {
                col.Add(mep_udate);
                sp.Add(mep_udateParam(model.DBNull_mep_udate ? DBNull.Value : (object)model.mep_udate));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            // With mep_mid, mep_depid and mep_name assigned, this produces "INSERT INTO
            // SOLLAZO_Meeting_ExternalPerson(mep_mid,mep_depid,mep_name) VALUES (".
            strSql.Append(string.Join(",", col.ToArray()));
            strSql.Append(") VALUES (");
            // Writes one placeholder per column, in the same order as the column list, each
            // followed by a comma.
            foreach (string s in col)
            {
                strSql.Append('@');
                strSql.Append(s);
                strSql.Append(",");
            }
            // Removes the trailing comma, giving "VALUES (@mep_mid,@mep_depid,@mep_name)" once the
            // parenthesis is closed.
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(')');

            int count = 0;
            // With a transaction the insert joins the caller's unit of work; without one it goes
            // through WebConnection.ConnectionString on its own.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), sp.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), sp.ToArray());
            }
            // Any positive affected-row count counts as success.
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 修改

        /// <summary>
        /// 修改表数据
        /// </summary>
        /// <param name="model">表对应的实体模型类</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public bool Update(SOLLAZO_Meeting_ExternalPerson_Model model, SqlTransaction tran)
        {
            // Parameters are collected in SET order, with the key parameter added last for the
            // WHERE clause.
            var param = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            // mep_id never appears in the SET list, so Update cannot change a row's key, only
            // select the row by it.
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_mep_mid)
            {
                // Each assigned field contributes "column = @column,"; with mep_phone and
                // mep_email assigned, the SET part reads "mep_email = @mep_email,mep_phone =
                // @mep_phone," before trimming.
                strSql.Append(string.Format("{0} = @{0},", mep_mid));
                param.Add(mep_midParam(model.DBNull_mep_mid ? DBNull.Value : (object)model.mep_mid));
            }
            if (model.IsAssignment_mep_depid)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_depid));
                param.Add(mep_depidParam(model.DBNull_mep_depid ? DBNull.Value : (object)model.mep_depid));
            }
            if (model.IsAssignment_mep_company)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_company));
                param.Add(mep_companyParam(model.DBNull_mep_company ? DBNull.Value : (object)model.mep_company));
            }
            if (model.IsAssignment_mep_name)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_name));
                param.Add(mep_nameParam(model.DBNull_mep_name ? DBNull.Value : (object)model.mep_name));
            }
            if (model.IsAssignment_mep_job)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_job));
                param.Add(mep_jobParam(model.DBNull_mep_job ? DBNull.Value : (object)model.mep_job));
            }
            if (model.IsAssignment_mep_email)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_email));
                param.Add(mep_emailParam(model.DBNull_mep_email ? DBNull.Value : (object)model.mep_email));
            }
            if (model.IsAssignment_mep_phone)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_phone));
                param.Add(mep_phoneParam(model.DBNull_mep_phone ? DBNull.Value : (object)model.mep_phone));
            }

            // mep_initials is updatable, but mep_index is not: it has no branch here either.
            if (model.IsAssignment_mep_initials)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_initials));
                param.Add(mep_initialsParam(model.DBNull_mep_initials ? DBNull.Value : (object)model.mep_initials));
            }

            if (model.IsAssignment_mep_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_cdate));
                param.Add(mep_cdateParam(model.DBNull_mep_cdate ? DBNull.Value : (object)model.mep_cdate));
            }
            if (model.IsAssignment_mep_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", mep_udate));
                param.Add(mep_udateParam(model.DBNull_mep_udate ? DBNull.Value : (object)model.mep_udate));
            }

            // Strips the comma after the last assignment so the WHERE clause follows a well-formed
            // SET list.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where mep_id=@mep_id  ");
            // The key always comes from model.mep_id, whether or not the model marks it as
            // assigned.
            param.Add(mep_idParam(model.mep_id));

            int count = 0;
            if (tran != null)
            {
                // The update goes to the transaction overload when tran is given, otherwise to the
                // connection-string overload.
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            // False means no row matched mep_id or nothing was affected.
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据主键，取表对应的模型
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // The query is assembled from GetAllColumn and TableName, keyed on mep_id, for example
            // "Select mep_id, ... , mep_udate From SOLLAZO_Meeting_ExternalPerson Where
            // mep_id=@mep_id".
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Select ");
            sbSql.Append(GetAllColumn());
            sbSql.Append(string.Format(" From {0} ", TableName));
            sbSql.Append(string.Format(" Where {0}=@{0} ", mep_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text,
                    sbSql.ToString(), new SqlParameter[] { mep_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text,
                    sbSql.ToString(), new SqlParameter[] { mep_idParam(key) });
            }

            // Only the first row is returned; null signals that no row has this key.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 获取所有列的字段名称
        /// </summary>
        public string GetAllColumn()
        {
            // Lists all twelve columns; a column added to the constants must also be added here
            // for GetModelData to read it.
            return "mep_id, mep_index, mep_mid, mep_depid, mep_company, mep_name, mep_job, mep_email, mep_phone, mep_initials, mep_cdate, mep_udate"; ;
        }
        #endregion

        #region 分页
        /// <summary>
        /// 游标方式进行分页查询
        /// </summary>
        /// <param name="execSql">sql语句</param>
        /// <param name="pageindex">页索引，从1开始</param>
        /// <param name="pagesize">一页显示的记录数</param>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="recoredcount">返回总个数</param>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // The inherited cursor paging always runs on WebConnection.ConnectionString, with no
            // transaction.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 把任意Select语句进行包装，分页查询
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">数据源</param>
        /// <param name="Where">查询条件</param>
        /// <param name="Order">排序字段</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">开始索引</param>
        /// <param name="pageEnd">结束索引</param>
        /// <param name="count">总记录数，0表示没有数据</param>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query uses the same Where, From and param as the page query below, so both
            // see the same rows.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                // Zero matches short-circuits to an empty DataTable with no columns, so the page
                // query never runs for an empty result.
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }
        #endregion

        #region 删除与获取记录总数与特殊查询

        public bool isExist(string where, params SqlParameter[] param)
        {
            // Wraps the check in "Select 1 Where Exists (...)", so the scalar is 1 when a row
            // matches and there is no row otherwise; string.Empty as where checks whether the
            // table holds any row.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            // A null scalar is read as "no such row".
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据条件删除符合的数据
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="tran">事务，为null表示没有事务</param>
        /// <param name="param">参数</param>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // where is inserted as raw SQL, with "Where" added only when it is non-empty, so an
            // empty where removes every row. For example where "mep_mid=@mep_mid" with
            // mep_midParam(id) deletes one meeting's rows.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            // Returns the raw count of deleted rows, which Delete reduces to a bool.
            return count;
        }

        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Any positive count from DeleteWhere gives true.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }

        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is pasted as written, so it may be an aggregate such as max(mep_index); the
            // result is returned as an object for the caller to convert.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return obj;
        }
        #endregion

        #region 获取特殊数据集合

        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Both From and Column come from the caller, allowing joins beyond this table. Where
            // "mep_mid=@mep_mid" with Order "mep_index" yields "Select ... From ... WHERE
            // mep_mid=@mep_mid ORDER BY mep_index"; an empty Order omits the ORDER BY keyword.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return dt;
        }

        /// <summary>
        /// 根据会议主键获取会议外部人员信息
        /// </summary>
        /// <param name="m_id">会议主键</param>
        public DataTable GetMeetingExternalPerson(Guid m_id)
        {
            // Joins each link to SOLLAZO_ExternalPerson on mep_depid = dep_id and then to
            // SOLLAZO_Company on cy_id = dep_did, returning mep_depid with cy_name and dep_name
            // ordered by mep_index. Being inner joins, a link is dropped when either its person or
            // that person's company row is absent.
            string strsql = "Select mep_depid,cy_name,dep_name From (SOLLAZO_Meeting_ExternalPerson INNER "+
                "JOIN SOLLAZO_ExternalPerson ON mep_depid = dep_id ) INNER JOIN SOLLAZO_Company ON cy_id = dep_did Where "
                + " mep_mid=@mep_mid Order by mep_index ";
            // Built by hand with the same name and type that mep_midParam would give; the query
            // always runs outside any transaction.
            SqlParameter parm = new SqlParameter("@mep_mid", SqlDbType.UniqueIdentifier);
            parm.Value = m_id;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, parm);
        }

        public int RemoveMeetingExternalPerson(Guid m_id, SqlTransaction tran)
        {
            string strsql = "Delete  From SOLLAZO_Meeting_ExternalPerson Where mep_mid=@mep_mid ";
            SqlParameter parm = new SqlParameter("@mep_mid", SqlDbType.UniqueIdentifier);
            parm.Value = m_id;
            // tran goes straight to the transaction overload with no null check, so this method
            // expects a transaction; it returns the number of rows removed for the meeting.
            return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strsql, parm);
        }
        #endregion
        #endregion
    }
}
