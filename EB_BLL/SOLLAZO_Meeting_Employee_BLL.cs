/*
 * Meeting-employee rows, keyed by the GUID column me_id, are read and written through one
 * SOLLAZO_Meeting_Employee_DAL instance, and nearly every method simply forwards to it. A null
 * SqlTransaction means the call runs outside any caller transaction. Delete(params string[]) turns
 * text keys into Guids. When it gets more than one key, it opens its own connection and
 * transaction so the whole batch commits together. Reads come back as DataRow or DataTable.
 * DataRowToModel copies each column onto the model and sets the matching DBNull_ flag where the
 * column is null, and DataTableToList applies it row by row.
 */
namespace EB_BLL
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using TorleNo;
	using EB_DAL;
	using EvmeTix;
	/// 
	/// 表 SOLLAZO_Meeting_Employee_BLL 的摘要说明
	/// 
	public class SOLLAZO_Meeting_Employee_BLL
	{
		public SOLLAZO_Meeting_Employee_BLL()
		{}
		/// <summary>
		/// Created with each BLL object and used by every method below, so a transaction reaches
		/// the DAL only through the tran arguments passed in.
		/// </summary>
		SOLLAZO_Meeting_Employee_DAL service  =new SOLLAZO_Meeting_Employee_DAL();
		#region 获取分页
		/// <summary>
		/// 获取分页
		/// </summary>
		/// <param name="column">列</param>
		/// <param name="from">表</param>
		/// <param name="where">条件</param>
		/// <param name="order">排序</param>
		/// <param name="param">参数</param>
		/// <param name="pageStart">起始行</param>
		/// <param name="pageEnd">结束行</param>
		/// <param name="count">总数</param>
		/// <returns></returns>
		public System.Data.DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd ,out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd,out count);
		}
		#endregion
		#region 增加一条数据
		/// <summary>
		/// 增加一条数据
		/// </summary>
		/// <param name="model">实体</param>
		/// <returns></returns>
		public bool Add(EldaTor.SOLLAZO_Meeting_Employee_Model model)
		{
			// Passing null routes through the transactional overload, so both Add paths end in the
			// same DAL call.
			return Add(model, null);
		}
		#endregion 
		#region 增加一条数据
		/// <summary>
		/// 增加一条数据
		/// </summary>
		/// <param name="model">实体</param>
		/// <param name="tran">事物</param>
		/// <returns></returns>
		public bool Add(EldaTor.SOLLAZO_Meeting_Employee_Model model,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Add(model, tran);
		}
		#endregion
		#region 更新一條數據
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model">实体</param>
		/// <returns></returns>
		public bool Update(EldaTor.SOLLAZO_Meeting_Employee_Model model)
		{
			return Update(model, null);
		}
		#endregion
		#region 更新一条数据
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="model">实体</param>
		/// <param name="tran">事务</param>
		/// <returns>返回状态，成功返回true,否则返回false</returns>
		public bool Update(EldaTor.SOLLAZO_Meeting_Employee_Model model, System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Update(model, tran);
		}
		#endregion
		#region 删除一条数据
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="keys">keys</param>
		public int Delete(params string[] keys)
		{
			// Chooses a path by key count: one key deletes without a transaction, several keys
			// share one transaction, and an empty array returns 0 without touching the database. A
			// key that is not a valid Guid string makes new Guid throw FormatException.
			if (keys.Length == 1)
			{
				// The filter comes from formatting the column name twice: "{0}=@{0}" with "me_id"
				// gives "me_id=@me_id", and me_idParam supplies the matching parameter.
				bool result = service.Delete(string.Format("{0}=@{0}", "me_id"), null, service.me_idParam(new Guid(keys[0])));
				return result ? 1 : 0;
			}
			else if (keys.Length > 1)
			{
				// Each key is deleted on this connection's transaction, and count includes only
				// deletes that report true. For keys a, b and c where b reports false, the method
				// returns 2.
				using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
				{
					conn.Open();
					SqlTransaction tran = conn.BeginTransaction();
					int count = 0;
					foreach (string id in keys)
					{
						if (Delete(new Guid(id), tran))
						{
							count++;
						}
					}
					// Commit runs once after the loop. If a malformed key throws first, Commit is
					// never reached, and disposing the connection rolls back the deletes already
					// made.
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
		/// 删除一条数据
		/// </summary>
		/// <param name="key">实体主键</param>
		/// <param name="tran">事务</param>
		/// <returns>返回状态</returns>
		public bool Delete(Guid key, System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Delete(string.Format("{0}=@{0}", "me_id"), tran, service.me_idParam(key));
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="key">实体</param>
		/// <returns>返回状态</returns>
		public bool Delete(Guid key)
		{
			return service.Delete(string.Format("{0}=@{0}", "me_id"), null, service.me_idParam(key));
		}
		#endregion
		#region 是否存在数据
		/// <summary>
		/// 是否存在数据
		/// </summary>
		/// <param name="columnName">列名</param>
		/// <param name="value">值</param>
		/// <returns>返回状态</returns>
		public bool isExist(string columnName,object value)
		{
			// The column name is pasted into the SQL text, so it must be an identifier: an ASCII
			// letter or underscore, then letters, digits or underscores. "me_eid" passes and
			// becomes "me_eid = @me_eid"; "me eid", null or "" return false with no query.
			if (string.IsNullOrEmpty(columnName) || !System.Text.RegularExpressions.Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
			{
				return false;
			}
			return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName,value));
		}
		#endregion
		#region 获取一个对象
		/// <summary>
		/// 获取一个对象
		/// </summary>
		/// <param name="key">主键</param>
		/// <returns>实体</returns>
		public EldaTor.SOLLAZO_Meeting_Employee_Model GetModel(System.Guid key)
		{
			// DataRowToModel turns a null row into a null model, so callers must check the result
			// when GetModelData yields no row.
			return DataRowToModel(service.GetModelData(key, null));
		}
		#endregion
		#region 获取一个对象
		/// <summary>
		/// 获取一个对象
		/// </summary>
		/// <param name="key">主键</param>
		/// <param name="tran">事务</param>
		/// <returns>实体</returns>
		public EldaTor.SOLLAZO_Meeting_Employee_Model GetModel(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}
		#endregion
		#region DataRowToModel
		/// <summary>
		/// DataRow转换为实体对象
		/// </summary>
		/// <param name="row">DataRow</param>
		/// <returns>实体对象</returns>
		public EldaTor.SOLLAZO_Meeting_Employee_Model DataRowToModel(DataRow row)
		{
			if (row != null)
			{
				EldaTor.SOLLAZO_Meeting_Employee_Model model = new EldaTor.SOLLAZO_Meeting_Employee_Model();
				// Convert.DBNull is DBNull.Value, so this tests for a database null. The direct
				// casts need the stored types to be exactly Guid, Int32 or DateTime, or they throw
				// InvalidCastException. A null leaves the property unassigned and sets its DBNull_
				// flag instead.
				if (row["me_id"] != System.Convert.DBNull)
				{
					model.me_id = (System.Guid)row["me_id"];
                }
				else
				{
					model.DBNull_me_id = true;
				}
				if (row["me_index"] != System.Convert.DBNull)
				{
					model.me_index = (System.Int32)row["me_index"];
                }
				else
				{
					model.DBNull_me_index = true;
				}
				if (row["me_mid"] != System.Convert.DBNull)
				{
					model.me_mid = (System.Guid)row["me_mid"];
                }
				else
				{
					model.DBNull_me_mid = true;
				}
				if (row["me_eid"] != System.Convert.DBNull)
				{
					model.me_eid = (System.Guid)row["me_eid"];
                }
				else
				{
					model.DBNull_me_eid = true;
				}
				if (row["me_cdate"] != System.Convert.DBNull)
				{
					model.me_cdate = (System.DateTime)row["me_cdate"];
                }
				else
				{
					model.DBNull_me_cdate = true;
				}
				if (row["me_udate"] != System.Convert.DBNull)
				{
					model.me_udate = (System.DateTime)row["me_udate"];
                }
				else
				{
					model.DBNull_me_udate = true;
				}
				return model;
			}
			return null;
		}
		#endregion
		#region 获取list
		/// <summary>
		/// 获取list
		/// </summary>
		/// <param name="dt">数据集</param>
		/// <returns>实体list</returns>
		public List<EldaTor.SOLLAZO_Meeting_Employee_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_Meeting_Employee_Model> result = new List<EldaTor.SOLLAZO_Meeting_Employee_Model>();
			// An empty table yields an empty list rather than null.
			if (dt.Rows.Count == 0) return result;
			foreach (DataRow row in dt.Rows)
			{
				result.Add(DataRowToModel(row));
			}
			return result;
		}
		#endregion
		#region 获取会议参加人员
		/// <summary>
		/// 获取会议参加人员
		/// </summary>
		/// <param name="mid">会议主键</param>
		/// <returns>数据集</returns>
		public DataTable GetMeetingEmployee(Guid mid)
        {
            return service.GetMeetingEmployee(mid);
        }
        #endregion
        #region 移除与会议相关的参加人员
        /// <summary>
        /// 移除与会议相关的参加人员
        /// </summary>
        /// <param name="m_id">会议主键</param>
        /// <param name="tran">事务</param>
        /// <returns>操作结果</returns>
        public int RemoveMeetingEmployee(Guid m_id, System.Data.SqlClient.SqlTransaction tran)
        {
            // Takes the caller's transaction, so removing a meeting's attendees commits or rolls
            // back together with the caller's other writes.
            return service.RemoveMeetingEmployee(m_id, tran);
        }
        #endregion
    }
}
