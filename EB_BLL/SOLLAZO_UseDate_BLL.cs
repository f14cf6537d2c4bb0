/*
 * Serves as the business layer for one date table over SOLLAZO_UseDate_DAL, passing paging,
 * insert, update, delete and existence calls through and turning rows into SOLLAZO_UseDate_Model
 * objects with DataRowToModel. Overloads that take a SqlTransaction let a caller group several
 * calls; the others pass null. Delete with several string keys opens its own connection and
 * transaction. The class also offers an existence check by date and a string id, and an option
 * list filtered by an eid string, both handled by the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
using EvmeTix;
using EB_DAL;
using EldaTor;
using TorleNo;

namespace EB_BLL
{
	/// <summary>
	///	SOLLAZO_UseDate_BLL.cs
	///	业务逻辑类
	/// </summary>
	public class SOLLAZO_UseDate_BLL
	{
		/// <summary>
		/// Each BLL instance creates its own DAL object, and no state here is shared between
		/// instances.
		/// </summary>
		private EB_DAL.SOLLAZO_UseDate_DAL service = new EB_DAL.SOLLAZO_UseDate_DAL();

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
		public bool Add(SOLLAZO_UseDate_Model model)
		{			
			// Passes null for the transaction; use the overload below when the insert must join a
			// caller's transaction.
			return service.Add(model, null);
		}

		/// <summary>
		/// 增加一条记录（没有开启事务）
		/// </summary>
		public bool Add(SOLLAZO_UseDate_Model model, SqlTransaction tran)
		{			
			return service.Add(model,tran);
		}

		/// <summary>
		/// 更新一条记录（开启事务）
		/// </summary>
		public bool Update(SOLLAZO_UseDate_Model model)
		{			
			return service.Update(model, null);
		}

		/// <summary>
		/// 更新一条记录（没有开启事务）
		/// </summary>
		public bool Update(SOLLAZO_UseDate_Model model, SqlTransaction tran)
		{			
			return service.Update(model,tran);
		}

		/// <summary>
		/// 根据主键删除SOLLAZO_UseDate信息
		/// </summary>
		/// <param name="keys">编码</param>
		/// <returns></returns>
		public int Delete(params string[] keys)
		{
			// One key is deleted directly with no transaction and gives 1 or 0. Two or more keys
			// share one transaction. An empty array gives 0. A key that is not a Guid string
			// throws FormatException.
			if (keys.Length == 1)
			{				
				// The condition is built from the key column's name, giving "ud_id=@ud_id", and
				// ud_idParam supplies the value.
				if (!service.Delete(string.Format("{0}=@{0}", SOLLAZO_UseDate_DAL.ud_id.ToString()), null, service.ud_idParam(new Guid(keys[0]))))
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
		/// 根据主键删除SOLLAZO_UseDate信息（没有开启事务）
		/// </summary>
		/// <param name="key">编码</param>
		/// <returns></returns>
		public bool Delete(Guid key, SqlTransaction tran)
		{			
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_UseDate_DAL.ud_id.ToString()), tran, service.ud_idParam(key));
		}

		/// <summary>
		/// 根据主键删除SOLLAZO_UseDate信息
		/// </summary>
		/// <param name="key">编码</param>
		/// <returns></returns>
		public bool Delete(Guid key)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_UseDate_DAL.ud_id.ToString()), null, service.ud_idParam(key));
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
			// underscores pass; anything else returns false without a query. "ud_eid" gives
			// "ud_eid = @ud_eid".
			if (columnName == null || !System.Text.RegularExpressions.Regex.IsMatch(columnName, @"^\w+$"))
			{
				return false;
			}

			return service.isExist(string.Format("{0} = @{0}", columnName),new SqlParameter(columnName, value));
		}



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_UseDate_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null)); ;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_UseDate_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran)); ;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_UseDate_Model DataRowToModel(DataRow row)
		{
			// Null row gives null. For each of the four columns, DBNull sets the matching DBNull_
			// flag and leaves the property at its default; other values are converted from their
			// string form. A missing column makes the indexer throw.
			if (row != null)
			{
				SOLLAZO_UseDate_Model model = new SOLLAZO_UseDate_Model();

				if (row[SOLLAZO_UseDate_DAL.ud_id.ToString()] != Convert.DBNull)
				{
					model.ud_id = new Guid(row[SOLLAZO_UseDate_DAL.ud_id.ToString()].ToString());
				}
				else
				{					
					model.DBNull_ud_id = true;
				}
				if (row[SOLLAZO_UseDate_DAL.ud_date.ToString()] != Convert.DBNull)
				{
					// The date round-trips through ToString and DateTime.Parse as text in the
					// current culture.
					model.ud_date = DateTime.Parse(row[SOLLAZO_UseDate_DAL.ud_date.ToString()].ToString());
				}
				else
				{					
					model.DBNull_ud_date = true;
				}
				if (row[SOLLAZO_UseDate_DAL.ud_eid.ToString()] != Convert.DBNull)
				{
					// ud_eid is parsed as a Guid, while the methods below take eid as a string and
					// hand it to the DAL unchanged.
					model.ud_eid = new Guid(row[SOLLAZO_UseDate_DAL.ud_eid.ToString()].ToString());
				}
				else
				{					
					model.DBNull_ud_eid = true;
				}
				if (row[SOLLAZO_UseDate_DAL.ud_index.ToString()] != Convert.DBNull)
				{
					model.ud_index = int.Parse(row[SOLLAZO_UseDate_DAL.ud_index.ToString()].ToString());
				}
				else
				{					
					model.DBNull_ud_index = true;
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
		public List<SOLLAZO_UseDate_Model> DataTableToList(DataTable dt)
		{
			List<SOLLAZO_UseDate_Model> objectList = new List<SOLLAZO_UseDate_Model>();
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

		/// <summary>
		/// Overloads isExist by argument types: a DateTime and a string go to the DAL's own check,
		/// not through the column-name form above.
		/// </summary>
		public bool isExist(DateTime date, string udeid)
		{
			return service.isExist(date,udeid);
		}
		/// <summary>
		/// 根据eid查找
		/// </summary>
		/// <param name="eid"></param>
		/// <returns></returns>
		public DataTable GetOptions(string eid)
		{
			return service.GetOptions(eid);
		}
	}
}
