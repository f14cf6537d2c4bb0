/*
 * Passes company-record work from callers to a single data-access object and turns the rows it
 * returns into company models. Single-row reads go through DataRowToModel, and DataTableToList
 * maps whole tables the same way. Writes and deletes take an optional SqlTransaction so they can
 * join a caller's transaction, and the multi-key Delete opens its own connection and transaction
 * to share across all of its keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaTor;
using System.Data;
using System.Data.SqlClient;
using EB_DAL;


namespace EB_BLL
{
	/// <summary>
	/// 业务逻辑类SOLLAZO_Company_BLL 的摘要说明。
	/// </summary>
	public class SOLLAZO_Company_BLL
	{
		/// <summary>
		/// The one data-access instance every method here delegates to; each BLL object gets its
		/// own.
		/// </summary>
		private readonly EB_DAL.SOLLAZO_Company_DAL service = new EB_DAL.SOLLAZO_Company_DAL();
		public SOLLAZO_Company_BLL()
		{}


		#region  BasicMethod

        #region  查询分页数据
        /// <summary>
        /// 查询分页数据
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        #endregion

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(EldaTor.SOLLAZO_Company_Model model)
		{
			// Passes a null transaction, so the two-argument overload is the only route to
			// service.Add.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(EldaTor.SOLLAZO_Company_Model model, SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EldaTor.SOLLAZO_Company_Model model)
		{
			return Update(model, null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EldaTor.SOLLAZO_Company_Model model, SqlTransaction tran)
		{
			return service.Update(model, tran);
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(params string[] keys)
		{
			// With one key nothing is opened here; new Guid throws FormatException on a badly
			// formed key before any delete runs.
			if (keys.Length == 1)
			{
                if (service.Delete(string.Format("{0}=@{0}", "cy_id"), null, service.cy_idParam(new Guid(keys[0]))))
					return 1;
				return 0;
			}
			else if (keys.Length > 1)
			{
				// With several keys, every delete shares this connection and transaction. For
				// example, three keys where one matches no row return 2.
				using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
				{
					conn.Open();
					SqlTransaction tran = conn.BeginTransaction();
					int count = 0;
					foreach (string key in keys)
					{
						if (Delete(new Guid(key), tran))
							count++;
					}
					// Commit is reached only if every key parsed. An exception in the loop leaves
					// the transaction uncommitted when the using block disposes the connection.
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
            // string.Format turns "cy_id" into the filter "cy_id=@cy_id", which matches the
            // parameter built by cy_idParam.
            return service.Delete(string.Format("{0}=@{0}", "cy_id"), tran, service.cy_idParam(key));
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(Guid key)
		{
            return service.Delete(string.Format("{0}=@{0}", "cy_id"), null, service.cy_idParam(key));
		}

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool isExist(string columnName, object value)
        {
            // Only the value travels as a parameter; columnName goes straight into the SQL text,
            // for example "cy_name = @cy_name".
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 获得数据实体
		/// </summary>
        public EldaTor.SOLLAZO_Company_Model GetModel(Guid key)
		{
			// DataRowToModel returns null for a null row, so a key with no match yields null here
			// rather than an exception.
			return DataRowToModel(service.GetModelData(key, null));
		}

		/// <summary>
		/// 获得数据实体
		/// </summary>
		public EldaTor.SOLLAZO_Company_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EldaTor.SOLLAZO_Company_Model DataRowToModel(DataRow row)
		{
			if (row == null) return null;

			EldaTor.SOLLAZO_Company_Model model = new EldaTor.SOLLAZO_Company_Model();

						// Each of the seven columns must exist in the row and hold the cast type
						// (Guid, int, string or DateTime), or the indexer or cast throws. A DBNull
						// sets the matching DBNull_ flag instead of the value.
						if (row["cy_id"] != Convert.DBNull)
						{
							model.cy_id = (Guid)row["cy_id"];
						}
						else
						{
							model.DBNull_cy_id = true;
						}

						if (row["cy_index"] != Convert.DBNull)
						{
							model.cy_index = (int)row["cy_index"];
						}
						else
						{
							model.DBNull_cy_index = true;
						}

						if (row["cy_name"] != Convert.DBNull)
						{
							model.cy_name = (string)row["cy_name"];
						}
						else
						{
							model.DBNull_cy_name = true;
						}

						if (row["cy_address"] != Convert.DBNull)
						{
							model.cy_address = (string)row["cy_address"];
						}
						else
						{
							model.DBNull_cy_address = true;
						}

						if (row["cy_note"] != Convert.DBNull)
						{
							model.cy_note = (string)row["cy_note"];
						}
						else
						{
							model.DBNull_cy_note = true;
						}

						if (row["cy_cdate"] != Convert.DBNull)
						{
							model.cy_cdate = (DateTime)row["cy_cdate"];
						}
						else
						{
							model.DBNull_cy_cdate = true;
						}

						if (row["cy_udate"] != Convert.DBNull)
						{
							model.cy_udate = (DateTime)row["cy_udate"];
						}
						else
						{
							model.DBNull_cy_udate = true;
						}

			return model;
		}

		/// <summary>
		/// 得到model泛型集合
		/// </summary>
		public List<EldaTor.SOLLAZO_Company_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_Company_Model> modelList = new List<EldaTor.SOLLAZO_Company_Model>();
			// An empty table yields an empty list, never null. A null table throws here.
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
        /// 获取公司选项
        /// </summary>
        public DataTable GetOption()
        {
            return service.GetOption();
        }
	}
}
