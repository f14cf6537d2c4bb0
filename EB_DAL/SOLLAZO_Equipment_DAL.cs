/*
 * Maps SOLLAZO_Equipment rows, holding name, note, image path, booking limits, fee, position and
 * the responsible admin id, to SQL Server commands, and adds usage statistics drawn from
 * SOLLAZO_EquipmentUse. The column constants feed parameter helpers named '@' plus the column, and
 * Add and Update rely on these names for their generated placeholders. Common methods run on a
 * caller's SqlTransaction when one is given and otherwise on WebConnection.ConnectionString, and
 * the paging methods forward to the inherited SqlPagingHandler. The statistics methods join the
 * use table to the equipment, user and project tables and turn summed minutes into hours with one
 * decimal.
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
    /// 资产管理
    /// </summary>
    public class SOLLAZO_Equipment_DAL:SqlPagingHandler
    {
        /// <summary>
        /// Used by the common methods; GetOption and the statistics queries name their tables
        /// directly.
        /// </summary>
        public static string TableName = "SOLLAZO_Equipment";
        #region 列
        /// <summary>
        /// Each constant doubles as the column name and, with '@' prefixed, the parameter name.
        /// GetAllColumn lists the same seventeen columns in this order.
        /// </summary>
        public const string e_id = "e_id";
        public const string e_index = "e_index";
        public const string e_name = "e_name";
        public const string e_note = "e_note";
        public const string e_cdate = "e_cdate";
        public const string e_udate = "e_udate";
        public const string e_img = "e_img";
        public const string e_allow = "e_allow";
        public const string e_said = "e_said";
        public const string e_max = "e_max";
        public const string e_min = "e_min";
        public const string e_before = "e_before";
        public const string e_before2 = "e_before2";
        public const string e_fee = "e_fee";
        public const string e_eno = "e_eno";
        public const string e_top = "e_top";
        public const string e_left = "e_left";
        #endregion

        #region  构建Parameter 
        /// <summary>
        /// e_id：
        /// </summary>
		public SqlParameter e_idParam(object value){
            // The helpers store value as given, so SQL NULL is expressed by passing
            // Convert.DBNull; only the name and SqlDbType differ between them.
            return new SqlParameter("@e_id",SqlDbType.UniqueIdentifier){SourceColumn=e_id,Value=value};
        }
        /// <summary>
        /// e_index：编号
        /// </summary>
		public SqlParameter e_indexParam(object value){
            return new SqlParameter("@e_index",SqlDbType.Int){SourceColumn=e_index,Value=value};
        }
        /// <summary>
        /// e_name：物品名称
        /// </summary>
		public SqlParameter e_nameParam(object value){
            return new SqlParameter("@e_name",SqlDbType.NVarChar){SourceColumn=e_name,Value=value};
        }
        /// <summary>
        /// e_note：摘要
        /// </summary>
		public SqlParameter e_noteParam(object value){
            return new SqlParameter("@e_note",SqlDbType.NVarChar){SourceColumn=e_note,Value=value};
        }
        /// <summary>
        /// e_cdate：创建日期
        /// </summary>
		public SqlParameter e_cdateParam(object value){
            return new SqlParameter("@e_cdate",SqlDbType.DateTime){SourceColumn=e_cdate,Value=value};
        }
        /// <summary>
        /// e_udate：修改日期
        /// </summary>
		public SqlParameter e_udateParam(object value){
            return new SqlParameter("@e_udate",SqlDbType.DateTime){SourceColumn=e_udate,Value=value};
        }
        /// <summary>
        /// e_img：图片路径
        /// </summary>
		public SqlParameter e_imgParam(object value){
            return new SqlParameter("@e_img",SqlDbType.NVarChar){SourceColumn=e_img,Value=value};
        }
        /// <summary>
        /// e_allow：允许预约
        /// </summary>
		public SqlParameter e_allowParam(object value){
            // The bool goes out as Bit, stored as 0 or 1.
            return new SqlParameter("@e_allow",SqlDbType.Bit){SourceColumn=e_allow,Value=value};
        }
        /// <summary>
        /// e_said：负责管理员
        /// </summary>
		public SqlParameter e_saidParam(object value){
            return new SqlParameter("@e_said",SqlDbType.UniqueIdentifier){SourceColumn=e_said,Value=value};
        }
        /// <summary>
        /// e_max：最长预约时间（分钟）
        /// </summary>
		public SqlParameter e_maxParam(object value){
            return new SqlParameter("@e_max",SqlDbType.Int){SourceColumn=e_max,Value=value};
        }
        /// <summary>
        /// e_min：最短预约时间（分钟）
        /// </summary>
		public SqlParameter e_minParam(object value){
            return new SqlParameter("@e_min",SqlDbType.Int){SourceColumn=e_min,Value=value};
        }
        /// <summary>
        /// e_before：最长提前预约天数
        /// </summary>
		public SqlParameter e_beforeParam(object value){
            return new SqlParameter("@e_before",SqlDbType.Int){SourceColumn=e_before,Value=value};
        }
        /// <summary>
        /// e_before2：最短提前预约天数
        /// </summary>
		public SqlParameter e_before2Param(object value){
            return new SqlParameter("@e_before2",SqlDbType.Int){SourceColumn=e_before2,Value=value};
        }
        /// <summary>
        /// e_fee：收费标准（元/小时）
        /// </summary>
		public SqlParameter e_feeParam(object value){
            return new SqlParameter("@e_fee",SqlDbType.Decimal){SourceColumn=e_fee,Value=value};
        }
        /// <summary>
        /// e_eno：设备序号
        /// </summary>
		public SqlParameter e_enoParam(object value){
            return new SqlParameter("@e_eno",SqlDbType.Int){SourceColumn=e_eno,Value=value};
        }
        /// <summary>
        /// e_top：位置（上）
        /// </summary>
		public SqlParameter e_topParam(object value){
            return new SqlParameter("@e_top",SqlDbType.Int){SourceColumn=e_top,Value=value};
        }
        /// <summary>
        /// e_left：位置（左）
        /// </summary>
		public SqlParameter e_leftParam(object value){
            return new SqlParameter("@e_left",SqlDbType.Int){SourceColumn=e_left,Value=value};
        }
        #endregion

        #region 常用方法
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public bool Add(SOLLAZO_Equipment_Model model,SqlTransaction tran)
        {
			
			// Column names and parameters are appended in step, so position n of each matches. An
			// unassigned field is left out of the INSERT, and e_index has no branch, so Add never
			// supplies it.
			List<SqlParameter> listPara=new List<SqlParameter>();
            List<string> listColumnName=new List<string>();
			if( model.IsAssignment_e_id)
                {
			  listColumnName.Add(e_id);
			  listPara.Add(e_idParam( model.DBNull_e_id ? Convert.DBNull : (object)model.e_id ));
                }
			if( model.IsAssignment_e_name)
                {
			  listColumnName.Add(e_name);
			  // String fields need no (object) cast because string converts to object, which gives
			  // the conditional with Convert.DBNull the type object. The value-type fields below
			  // are cast explicitly.
			  listPara.Add(e_nameParam( model.DBNull_e_name ? Convert.DBNull : model.e_name ));
                }
			if( model.IsAssignment_e_note)
                {
			  listColumnName.Add(e_note);
			  listPara.Add(e_noteParam( model.DBNull_e_note ? Convert.DBNull : model.e_note ));
                }
			if( model.IsAssignment_e_cdate)
                {
			  listColumnName.Add(e_cdate);
			  listPara.Add(e_cdateParam( model.DBNull_e_cdate ? Convert.DBNull : (object)model.e_cdate ));
                }
			if( model.IsAssignment_e_udate)
                {
			  listColumnName.Add(e_udate);
			  listPara.Add(e_udateParam( model.DBNull_e_udate ? Convert.DBNull : (object)model.e_udate ));
                }
			if( model.IsAssignment_e_img)
                {
			  listColumnName.Add(e_img);
			  listPara.Add(e_imgParam( model.DBNull_e_img ? Convert.DBNull : model.e_img ));
                }
			if( model.IsAssignment_e_allow)
                {
			  listColumnName.Add(e_allow);
			  listPara.Add(e_allowParam( model.DBNull_e_allow ? Convert.DBNull : (object)model.e_allow ));
                }
			if( model.IsAssignment_e_said)
                {
			  listColumnName.Add(e_said);
			  listPara.Add(e_saidParam( model.DBNull_e_said ? Convert.DBNull : (object)model.e_said ));
                }
			if( model.IsAssignment_e_max)
                {
			  listColumnName.Add(e_max);
			  listPara.Add(e_maxParam( model.DBNull_e_max ? Convert.DBNull : (object)model.e_max ));
                }
			if( model.IsAssignment_e_min)
                {
			  listColumnName.Add(e_min);
			  listPara.Add(e_minParam( model.DBNull_e_min ? Convert.DBNull : (object)model.e_min ));
                }
			if( model.IsAssignment_e_before)
                {
			  listColumnName.Add(e_before);
			  listPara.Add(e_beforeParam( model.DBNull_e_before ? Convert.DBNull : (object)model.e_before ));
                }
			if( model.IsAssignment_e_before2)
                {
			  listColumnName.Add(e_before2);
			  listPara.Add(e_before2Param( model.DBNull_e_before2 ? Convert.DBNull : (object)model.e_before2 ));
                }
			if( model.IsAssignment_e_fee)
                {
			  listColumnName.Add(e_fee);
			  listPara.Add(e_feeParam( model.DBNull_e_fee ? Convert.DBNull : (object)model.e_fee ));
                }
			if( model.IsAssignment_e_eno)
                {
			  listColumnName.Add(e_eno);
			  listPara.Add(e_enoParam( model.DBNull_e_eno ? Convert.DBNull : (object)model.e_eno ));
                }
			if( model.IsAssignment_e_top)
                {
			  listColumnName.Add(e_top);
			  listPara.Add(e_topParam( model.DBNull_e_top ? Convert.DBNull : (object)model.e_top ));
                }
			if( model.IsAssignment_e_left)
                {
			  listColumnName.Add(e_left);
			  listPara.Add(e_leftParam( model.DBNull_e_left ? Convert.DBNull : (object)model.e_left ));
                }
			// For a model with only e_id and e_name assigned this builds INSERT INTO
			// SOLLAZO_Equipment(e_id,e_name) VALUES (@e_id,@e_name).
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
            // Removes the comma left after the final placeholder.
            strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(')');

            int i=0;
            // Joins the caller's transaction when one is given; otherwise the insert runs on its
            // own connection.
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            // Reports success as at least one inserted row.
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
        public bool Update(SOLLAZO_Equipment_Model model,SqlTransaction tran)
        {
			// The SET list holds only assigned fields. e_id stays out because it selects the row,
			// and e_index has no branch.
			List<SqlParameter> listPara=new List<SqlParameter>();
            StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ",TableName));
			if( model.IsAssignment_e_name)
               {
                // Each assigned field appends 'column = @column,'.
                strSql.Append(string.Format("{0} = @{0},",e_name));
                listPara.Add(e_nameParam( model.DBNull_e_name ? Convert.DBNull : model.e_name ));
                }
			if( model.IsAssignment_e_note)
               {
                strSql.Append(string.Format("{0} = @{0},",e_note));
                listPara.Add(e_noteParam( model.DBNull_e_note ? Convert.DBNull : model.e_note ));
                }
			if( model.IsAssignment_e_cdate)
               {
                strSql.Append(string.Format("{0} = @{0},",e_cdate));
                listPara.Add(e_cdateParam( model.DBNull_e_cdate ? Convert.DBNull : (object)model.e_cdate ));
                }
			if( model.IsAssignment_e_udate)
               {
                strSql.Append(string.Format("{0} = @{0},",e_udate));
                listPara.Add(e_udateParam( model.DBNull_e_udate ? Convert.DBNull : (object)model.e_udate ));
                }
			if( model.IsAssignment_e_img)
               {
                strSql.Append(string.Format("{0} = @{0},",e_img));
                listPara.Add(e_imgParam( model.DBNull_e_img ? Convert.DBNull : model.e_img ));
                }
			if( model.IsAssignment_e_allow)
               {
                strSql.Append(string.Format("{0} = @{0},",e_allow));
                listPara.Add(e_allowParam( model.DBNull_e_allow ? Convert.DBNull : (object)model.e_allow ));
                }
			if( model.IsAssignment_e_said)
               {
                strSql.Append(string.Format("{0} = @{0},",e_said));
                listPara.Add(e_saidParam( model.DBNull_e_said ? Convert.DBNull : (object)model.e_said ));
                }
			if( model.IsAssignment_e_max)
               {
                strSql.Append(string.Format("{0} = @{0},",e_max));
                listPara.Add(e_maxParam( model.DBNull_e_max ? Convert.DBNull : (object)model.e_max ));
                }
			if( model.IsAssignment_e_min)
               {
                strSql.Append(string.Format("{0} = @{0},",e_min));
                listPara.Add(e_minParam( model.DBNull_e_min ? Convert.DBNull : (object)model.e_min ));
                }
			if( model.IsAssignment_e_before)
               {
                strSql.Append(string.Format("{0} = @{0},",e_before));
                listPara.Add(e_beforeParam( model.DBNull_e_before ? Convert.DBNull : (object)model.e_before ));
                }
			if( model.IsAssignment_e_before2)
               {
                strSql.Append(string.Format("{0} = @{0},",e_before2));
                listPara.Add(e_before2Param( model.DBNull_e_before2 ? Convert.DBNull : (object)model.e_before2 ));
                }
			if( model.IsAssignment_e_fee)
               {
                strSql.Append(string.Format("{0} = @{0},",e_fee));
                listPara.Add(e_feeParam( model.DBNull_e_fee ? Convert.DBNull : (object)model.e_fee ));
                }
			if( model.IsAssignment_e_eno)
               {
                strSql.Append(string.Format("{0} = @{0},",e_eno));
                listPara.Add(e_enoParam( model.DBNull_e_eno ? Convert.DBNull : (object)model.e_eno ));
                }
			if( model.IsAssignment_e_top)
               {
                strSql.Append(string.Format("{0} = @{0},",e_top));
                listPara.Add(e_topParam( model.DBNull_e_top ? Convert.DBNull : (object)model.e_top ));
                }
			if( model.IsAssignment_e_left)
               {
                strSql.Append(string.Format("{0} = @{0},",e_left));
                listPara.Add(e_leftParam( model.DBNull_e_left ? Convert.DBNull : (object)model.e_left ));
                }
			// Strips the final comma: with e_name and e_max assigned the statement becomes Update
			// SOLLAZO_Equipment Set e_name = @e_name,e_max = @e_max Where e_id=@e_id.
			strSql=strSql.Length>0 ? strSql.Remove(strSql.Length-1,1) : strSql;
	        strSql.Append(" Where e_id=@e_id  ");
			// The key parameter uses model.e_id as is; its DBNull flag is not consulted.
			listPara.Add(e_idParam( model.e_id ));

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            // False when no row carried this e_id.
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
            // Columns come from GetAllColumn, so the returned row carries all seventeen in that
            // order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ",TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ",e_id));
           
            DataTable dt = null;

            if (tran == null)
            {
                dt= SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter[] { e_idParam(key) });
            }
            else
            { 
                dt= SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), new SqlParameter[] { e_idParam(key) });
            }

            // First row, or null when no equipment has this key.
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
            // Exists indexes into this list: 0 e_id, 1 e_index, 2 e_name, 3 e_note, and so on up
            // to 16 e_left.
            return  "e_id, e_index, e_name, e_note, e_cdate, e_udate, e_img, e_allow, e_said, e_max, e_min, e_before, e_before2, e_fee, e_eno, e_top, e_left";
        }
        
        /// <summary>
        /// 游标分页
        /// </summary>
        public DataTable CursorPageingQuery(string execSql,int pageindex,int pagesize,out int pageCount,out int recoredcount)
        {
            // Cursor paging always opens its own connection from WebConnection.ConnectionString
            // and never joins a transaction.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex,pagesize, out pageCount, out recoredcount);
        }
        /// <summary>
        /// RowNumber分页
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order,SqlParameter[] param, int pageStart, int pageEnd,out int count)
        {
            // Counts matching rows first; when there are none the page query is skipped and a
            // table without columns is returned.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);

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
            // The outer 1 comes back only if the subquery matches, so a null scalar means no such
            // row. An empty where checks whether the table holds any equipment.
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
            // An empty where drops the Where keyword, so every equipment row is deleted.
            strSql.Append(string.Format("Delete From {0} {1} {2} ",TableName, where == string.Empty ? string.Empty : "Where", where));

            int result = 0;
            // Uses tran when given, otherwise a connection opened from
            // WebConnection.ConnectionString.
            if (tran != null)
            {
                result =  SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }

            // Returns the affected row count, which Delete turns into a bool.
            return result;
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when the delete removed at least one row.
            if (DeleteWhere(where, tran, param) > 0)
            { 
                return true;
            }
             return false;
        }

        public object GetScalar(string column,string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where go into the SQL text verbatim; only values passed in param are
            // bound.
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
            // Keywords appear only for non-empty parts, e.g. Where 'e_allow=@e_allow' with Order
            // 'e_name' gives Select ... From ... WHERE e_allow=@e_allow ORDER BY e_name.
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

        /// <summary>
        /// 获取资产Option
        /// </summary>
        public DataTable GetOption()
        {
            // One row per equipment, id and name, sorted by e_name.
            const string strSql = @"Select e_id,e_name From SOLLAZO_Equipment Order by e_name ";

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql);
        }

        #region 使用统计
        /// <summary>
        /// 设备使用时长汇总：groupName（分组列的值，不分组时为“合计”）, useCount（次数）, useHours（小时）。
        /// 只计有使用人的记录；where 可用 eu_/e_/u_/p_ 各列。
        /// </summary>
        public DataTable GetEquipmentUseTime(string where, SqlParameter[] param, string groupColumn)
        {
            // A null or empty groupColumn yields one total row instead of one row per group.
            bool group = !string.IsNullOrEmpty(groupColumn);
            // groupColumn is inlined three times, as the label, in Group by and in Order by, so it
            // has to be valid in all three places. The inner joins count only uses whose equipment
            // and user rows exist, while the left join to SOLLAZO_Project keeps uses with no
            // project. DATEDIFF gives minutes per use, and the sum divided by 60.0 is hours: uses
            // of 90 and 60 minutes give 150 / 60.0 = 2.5. ISNULL turns an empty sum into 0.
            string strSql = string.Format(@"Select {0} AS groupName, Count(*) AS useCount, CAST(ISNULL(SUM(DATEDIFF(minute, eu_start, eu_end)), 0) / 60.0 AS decimal(18,1)) AS useHours
                From ((SOLLAZO_EquipmentUse INNER JOIN SOLLAZO_Equipment ON eu_eid = e_id) INNER JOIN SOLLAZO_User ON eu_uid = u_id)
                LEFT OUTER JOIN SOLLAZO_Project ON eu_pid = p_id
                {1} {2} {3}",
                group ? groupColumn : "@groupName", string.IsNullOrEmpty(where) ? string.Empty : "Where " + where,
                group ? "Group by " + groupColumn : string.Empty, group ? "Order by " + groupColumn : string.Empty);
            // Copies the caller's parameters so the extra one can be added without touching their
            // array; a null param becomes an empty list.
            List<SqlParameter> list = new List<SqlParameter>(param ?? new SqlParameter[0]);
            // Only the ungrouped query references @groupName, so the label parameter is added just
            // then. Without GROUP BY the aggregates return exactly one row, with useCount 0 when
            // nothing matches.
            if (!group)
            {
                list.Add(new SqlParameter("@groupName", SqlDbType.NVarChar) { Value = "合计" });
            }
            // Always reads through WebConnection.ConnectionString, outside any transaction.
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, list.ToArray());
        }

        /// <summary>
        /// 各设备使用统计：e_id, e_name, useCount（次数）, useHours（小时），只计有使用人的记录
        /// </summary>
        public DataTable GetEquipmentUseStatistics()
        {
            // The eu_uid IS NOT NULL test sits in the ON clause rather than a WHERE. Equipment
            // with no counted use therefore still appears, with useCount 0 because Count(eu_id)
            // skips the null side, and useHours 0. e_index is in the Group by so the rows can be
            // ordered by it.
            const string strSql = @"Select e_id, e_name, Count(eu_id) AS useCount, CAST(ISNULL(SUM(DATEDIFF(minute, eu_start, eu_end)), 0) / 60.0 AS decimal(18,1)) AS useHours
                From SOLLAZO_Equipment LEFT OUTER JOIN SOLLAZO_EquipmentUse ON eu_eid = e_id AND eu_uid IS NOT NULL
                Group by e_id, e_index, e_name Order by e_index";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql);
        }
        #endregion

        #region Exists
        /// <summary>
        /// 是否存在该记录：type 为列在 GetAllColumn() 中的序号（0 为主键），value 为该列的值
        /// </summary>
        public bool Exists(string value, int type)
        {
            // Splitting on commas and trimming turns type 2 into 'e_name'. A type below 0 or above
            // 16 throws IndexOutOfRangeException before any query runs. value is bound as a string
            // and compared to the column after SQL Server's conversion.
            string column = GetAllColumn().Split(',')[type].Trim();
            return isExist(string.Format("{0}=@value", column), new SqlParameter("@value", value));
        }
        #endregion
    }
}
