using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TorleNo;
using EldaTor;

namespace EB_DAL
{
    /// <summary>
    /// 调查项目问卷选择题
    /// </summary>
    public class PT_ChoiceQuestion_DAL : SqlPagingHandler
    {
        public static string TableName = "PT_ChoiceQuestion";
        #region 列
        public const string pcq_id = "pcq_id";
        public const string pcq_qid = "pcq_qid";
        public const string pcq_vertical = "pcq_vertical";
        public const string pcq_index = "pcq_index";
        public const string pcq_questionNo = "pcq_questionNo";
        public const string pcq_type = "pcq_type";
        public const string pcq_question = "pcq_question";
        public const string pcq_tip = "pcq_tip";
        public const string pcq_note = "pcq_note";
        public const string pcq_cancel = "pcq_cancel";
        public const string pcq_sort = "pcq_sort";
        public const string pcq_cdate = "pcq_cdate";
        public const string pcq_udate = "pcq_udate";
        #endregion

        #region 构建Parameter
        /// <summary>
        /// pcq_id：主键
        /// </summary>
        public SqlParameter pcq_idParam(object value)
        {
            return new SqlParameter("@pcq_id", SqlDbType.UniqueIdentifier) { SourceColumn = pcq_id, Value = value };
        }
        /// <summary>
        /// pcq_qid：项目问卷ID
        /// </summary>
        public SqlParameter pcq_qidParam(object value)
        {
            return new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier) { SourceColumn = pcq_qid, Value = value };
        }
        /// <summary>
        /// pcq_vertical：选项竖排
        /// </summary>
        public SqlParameter pcq_verticalParam(object value)
        {
            return new SqlParameter("@pcq_vertical", SqlDbType.Bit) { SourceColumn = pcq_vertical, Value = value };
        }
        /// <summary>
        /// pcq_questionNo：题号
        /// </summary>
        public SqlParameter pcq_questionNoParam(object value)
        {
            return new SqlParameter("@pcq_questionNo", SqlDbType.NVarChar) { SourceColumn = pcq_questionNo, Value = value };
        }
        /// <summary>
        /// pcq_type：0单选1多选
        /// </summary>
        public SqlParameter pcq_typeParam(object value)
        {
            return new SqlParameter("@pcq_type", SqlDbType.Int) { SourceColumn = pcq_type, Value = value };
        }
        /// <summary>
        /// pcq_question：大标题
        /// </summary>
        public SqlParameter pcq_questionParam(object value)
        {
            return new SqlParameter("@pcq_question", SqlDbType.NVarChar) { SourceColumn = pcq_question, Value = value };
        }
        /// <summary>
        /// pcq_tip：小标题
        /// </summary>
        public SqlParameter pcq_tipParam(object value)
        {
            return new SqlParameter("@pcq_tip", SqlDbType.NVarChar) { SourceColumn = pcq_tip, Value = value };
        }
        /// <summary>
        /// pcq_note：备注（标题描述）
        /// </summary>
        public SqlParameter pcq_noteParam(object value)
        {
            return new SqlParameter("@pcq_note", SqlDbType.NVarChar) { SourceColumn = pcq_note, Value = value };
        }
        /// <summary>
        /// pcq_cancel：取消
        /// </summary>
        public SqlParameter pcq_cancelParam(object value)
        {
            return new SqlParameter("@pcq_cancel", SqlDbType.Bit) { SourceColumn = pcq_cancel, Value = value };
        }
        /// <summary>
        /// pcq_sort：排序
        /// </summary>
        public SqlParameter pcq_sortParam(object value)
        {
            return new SqlParameter("@pcq_sort", SqlDbType.Int) { SourceColumn = pcq_sort, Value = value };
        }
        /// <summary>
        /// pcq_cdate：创建时间
        /// </summary>
        public SqlParameter pcq_cdateParam(object value)
        {
            return new SqlParameter("@pcq_cdate", SqlDbType.DateTime) { SourceColumn = pcq_cdate, Value = value };
        }
        /// <summary>
        /// pcq_udate：修改时间
        /// </summary>
        public SqlParameter pcq_udateParam(object value)
        {
            return new SqlParameter("@pcq_udate", SqlDbType.DateTime) { SourceColumn = pcq_udate, Value = value };
        }
        #endregion

        #region 常用方法
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public bool Add(PT_ChoiceQuestion_Model model, SqlTransaction tran)
        {
            List<SqlParameter> listPara = new List<SqlParameter>();
            List<string> listColumnName = new List<string>();
            if (model.IsAssignment_pcq_id)
            {
                listColumnName.Add(pcq_id);
                listPara.Add(pcq_idParam(model.DBNull_pcq_id ? Convert.DBNull : (object)model.pcq_id));
            }
            if (model.IsAssignment_pcq_qid)
            {
                listColumnName.Add(pcq_qid);
                listPara.Add(pcq_qidParam(model.DBNull_pcq_qid ? Convert.DBNull : (object)model.pcq_qid));
            }
            if (model.IsAssignment_pcq_vertical)
            {
                listColumnName.Add(pcq_vertical);
                listPara.Add(pcq_verticalParam(model.DBNull_pcq_vertical ? Convert.DBNull : (object)model.pcq_vertical));
            }
            if (model.IsAssignment_pcq_questionNo)
            {
                listColumnName.Add(pcq_questionNo);
                listPara.Add(pcq_questionNoParam(model.DBNull_pcq_questionNo ? Convert.DBNull : model.pcq_questionNo));
            }
            if (model.IsAssignment_pcq_type)
            {
                listColumnName.Add(pcq_type);
                listPara.Add(pcq_typeParam(model.DBNull_pcq_type ? Convert.DBNull : (object)model.pcq_type));
            }
            if (model.IsAssignment_pcq_question)
            {
                listColumnName.Add(pcq_question);
                listPara.Add(pcq_questionParam(model.DBNull_pcq_question ? Convert.DBNull : model.pcq_question));
            }
            if (model.IsAssignment_pcq_tip)
            {
                listColumnName.Add(pcq_tip);
                listPara.Add(pcq_tipParam(model.DBNull_pcq_tip ? Convert.DBNull : model.pcq_tip));
            }
            if (model.IsAssignment_pcq_note)
            {
                listColumnName.Add(pcq_note);
                listPara.Add(pcq_noteParam(model.DBNull_pcq_note ? Convert.DBNull : model.pcq_note));
            }
            if (model.IsAssignment_pcq_cancel)
            {
                listColumnName.Add(pcq_cancel);
                listPara.Add(pcq_cancelParam(model.DBNull_pcq_cancel ? Convert.DBNull : (object)model.pcq_cancel));
            }
            if (model.IsAssignment_pcq_sort)
            {
                listColumnName.Add(pcq_sort);
                listPara.Add(pcq_sortParam(model.DBNull_pcq_sort ? Convert.DBNull : (object)model.pcq_sort));
            }
            if (model.IsAssignment_pcq_cdate)
            {
                listColumnName.Add(pcq_cdate);
                listPara.Add(pcq_cdateParam(model.DBNull_pcq_cdate ? Convert.DBNull : (object)model.pcq_cdate));
            }
            if (model.IsAssignment_pcq_udate)
            {
                listColumnName.Add(pcq_udate);
                listPara.Add(pcq_udateParam(model.DBNull_pcq_udate ? Convert.DBNull : (object)model.pcq_udate));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            strSql.Append(string.Join(",", listColumnName.ToArray()));
            strSql.Append(") VALUES (@");
            strSql.Append(string.Join(",@", listColumnName.ToArray()));
            strSql.Append(')');

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            return i > 0;
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(PT_ChoiceQuestion_Model model, SqlTransaction tran)
        {
            List<SqlParameter> listPara = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_pcq_qid)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_qid));
                listPara.Add(pcq_qidParam(model.DBNull_pcq_qid ? Convert.DBNull : (object)model.pcq_qid));
            }
            if (model.IsAssignment_pcq_vertical)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_vertical));
                listPara.Add(pcq_verticalParam(model.DBNull_pcq_vertical ? Convert.DBNull : (object)model.pcq_vertical));
            }
            if (model.IsAssignment_pcq_questionNo)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_questionNo));
                listPara.Add(pcq_questionNoParam(model.DBNull_pcq_questionNo ? Convert.DBNull : model.pcq_questionNo));
            }
            if (model.IsAssignment_pcq_type)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_type));
                listPara.Add(pcq_typeParam(model.DBNull_pcq_type ? Convert.DBNull : (object)model.pcq_type));
            }
            if (model.IsAssignment_pcq_question)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_question));
                listPara.Add(pcq_questionParam(model.DBNull_pcq_question ? Convert.DBNull : model.pcq_question));
            }
            if (model.IsAssignment_pcq_tip)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_tip));
                listPara.Add(pcq_tipParam(model.DBNull_pcq_tip ? Convert.DBNull : model.pcq_tip));
            }
            if (model.IsAssignment_pcq_note)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_note));
                listPara.Add(pcq_noteParam(model.DBNull_pcq_note ? Convert.DBNull : model.pcq_note));
            }
            if (model.IsAssignment_pcq_cancel)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_cancel));
                listPara.Add(pcq_cancelParam(model.DBNull_pcq_cancel ? Convert.DBNull : (object)model.pcq_cancel));
            }
            if (model.IsAssignment_pcq_sort)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_sort));
                listPara.Add(pcq_sortParam(model.DBNull_pcq_sort ? Convert.DBNull : (object)model.pcq_sort));
            }
            if (model.IsAssignment_pcq_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_cdate));
                listPara.Add(pcq_cdateParam(model.DBNull_pcq_cdate ? Convert.DBNull : (object)model.pcq_cdate));
            }
            if (model.IsAssignment_pcq_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", pcq_udate));
                listPara.Add(pcq_udateParam(model.DBNull_pcq_udate ? Convert.DBNull : (object)model.pcq_udate));
            }
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(" Where pcq_id=@pcq_id");
            listPara.Add(pcq_idParam(model.pcq_id));

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            return i > 0;
        }

        /// <summary>
        /// 通过主键获取一条对象记录
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            string strSql = string.Format("Select {0} From {1} Where {2}=@{2}", GetAllColumn(), TableName, pcq_id);
            if (tran == null)
            {
                return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql, pcq_idParam(key));
            }
            return SQLServerHelper.DataRow(tran, CommandType.Text, strSql, pcq_idParam(key));
        }

        /// <summary>
        /// 得到所有列
        /// </summary>
        public string GetAllColumn()
        {
            return "pcq_id, pcq_qid, pcq_vertical, pcq_index, pcq_questionNo, pcq_type, pcq_question, pcq_tip, pcq_note, pcq_cancel, pcq_sort, pcq_cdate, pcq_udate";
        }

        /// <summary>
        /// RowNumber分页
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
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
        public bool isExist(string where, params SqlParameter[] param)
        {
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,
                where == string.Empty ? string.Empty : "WHERE", where);
            return SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null;
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where == string.Empty ? string.Empty : "Where", where);
            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            return DeleteWhere(where, tran, param) > 0;
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 执行命令（tran 为 null 时自行打开连接）
        /// </summary>
        private int Execute(string strSql, SqlTransaction tran, params SqlParameter[] param)
        {
            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// 问卷各选择题选项的作答人数：pcq_id, pcq_questionNo, pcq_question, paqo_id, paqo_option, answerCount
        /// </summary>
        public DataTable GetADOptionShare(Guid qid)
        {
            const string strSql = @"Select pcq_id, pcq_questionNo, pcq_question, paqo_id, paqo_option, Count(acq_id) AS answerCount
                From (PT_ChoiceQuestion INNER JOIN PT_ChoiceQuestionOption ON paqo_cqid = pcq_id)
                LEFT OUTER JOIN PT_AnswerChoiceQuestion ON acq_cqoid = paqo_id
                Where pcq_qid=@pcq_qid AND pcq_cancel=0
                Group by pcq_id, pcq_questionNo, pcq_question, pcq_sort, pcq_index, paqo_id, paqo_option, paqo_sort, paqo_index
                Order by pcq_sort, pcq_index, paqo_sort, paqo_index";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, pcq_qidParam(qid));
        }

        /// <summary>
        /// 取 inlist（逗号分隔的题目ID）中的选择题，不含 cqid 本身
        /// </summary>
        public DataTable GetChoiceQuestion(string inlist, Guid cqid)
        {
            List<SqlParameter> parm = new List<SqlParameter>();
            List<string> names = new List<string>();
            foreach (string item in (inlist ?? string.Empty).Split(','))
            {
                Guid id;
                if (Guid.TryParse(item.Trim().Trim('\''), out id))
                {
                    string name = "@pcqid" + parm.Count;
                    names.Add(name);
                    parm.Add(new SqlParameter(name, SqlDbType.UniqueIdentifier) { Value = id });
                }
            }
            parm.Add(pcq_idParam(cqid));
            string strSql = string.Format("Select {0} From PT_ChoiceQuestion Where pcq_id IN ({1}) AND pcq_id<>@pcq_id Order by pcq_sort, pcq_index",
                GetAllColumn(), names.Count > 0 ? string.Join(",", names.ToArray()) : "NULL");
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, parm.ToArray());
        }

        /// <summary>
        /// 作废题目（已有作答时）
        /// </summary>
        public bool SetQuestionCancel(Guid key, SqlTransaction tran)
        {
            const string strSql = "Update PT_ChoiceQuestion Set pcq_cancel=1, pcq_udate=@pcq_udate Where pcq_id=@pcq_id";
            return Execute(strSql, tran, pcq_udateParam(DateTime.Now), pcq_idParam(key)) > 0;
        }

        /// <summary>
        /// 删除题目及其选项（没有作答时）
        /// </summary>
        public bool DeleteQuestion(Guid key, SqlTransaction tran)
        {
            Execute("Delete From PT_ChoiceQuestionOption Where paqo_cqid=@pcq_id", tran, pcq_idParam(key));
            return Execute("Delete From PT_ChoiceQuestion Where pcq_id=@pcq_id", tran, pcq_idParam(key)) > 0;
        }
        #endregion

    }
}