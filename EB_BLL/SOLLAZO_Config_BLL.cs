/*
 * Handles configuration entries keyed by an integer c_id, delegating storage to one data-access
 * object and mapping its rows to config models. Besides the usual add, update, delete and lookup
 * paths, GetModelList returns chosen entries as an id-to-value dictionary. UpdateConfig writes
 * many values inside one transaction, so either all of them are committed or, on the first failed
 * update, all are rolled back. Overloads that take an SqlTransaction let a caller group these
 * writes with other work on the same connection.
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
	/// 业务逻辑类SOLLAZO_Config_BLL 的摘要说明。
	/// </summary>
	public class SOLLAZO_Config_BLL
	{
		/// <summary>
		/// Shared data-access instance; every public method ends in a call on it.
		/// </summary>
		private readonly EB_DAL.SOLLAZO_Config_DAL service = new EB_DAL.SOLLAZO_Config_DAL();
		public SOLLAZO_Config_BLL()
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
		public bool Add(EldaTor.SOLLAZO_Config_Model model)
		{
			// Null transaction; the overload below is the single path to service.Add.
			return Add( model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(EldaTor.SOLLAZO_Config_Model model,SqlTransaction tran)
		{
			return service.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EldaTor.SOLLAZO_Config_Model model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(EldaTor.SOLLAZO_Config_Model model,SqlTransaction tran)
		{
			return service.Update(model,tran);
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(params string[] keys)
		{
			// Keys arrive as strings and go through int.Parse, so "12" deletes c_id 12, while
			// "abc" throws FormatException.
			if (keys.Length == 1)
			{
                if (service.Delete(string.Format("{0}=@{0}", "c_id"), null, service.c_idParam(int.Parse(keys[0]))))
					return 1;
				return 0;
			}
			else if (keys.Length > 1)
			{
				// Several keys share one connection and transaction. The return value counts only
				// the deletes that service.Delete reported as successful.
				using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
				{
					conn.Open();
					SqlTransaction tran = conn.BeginTransaction();
					int count = 0;
					foreach (string key in keys)
					{
						if (service.Delete(string.Format("{0}=@{0}", "c_id"), tran, service.c_idParam(int.Parse(key))))
							count++;
					}
					// Committed only after every key has parsed and been sent; zero keys never
					// reach here and return 0.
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
		public bool Delete(Guid key,SqlTransaction tran)
		{
            return service.Delete(string.Format("{0}=@{0}", "c_id"), tran, service.c_idParam(key));
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(Guid key)
		{
            return service.Delete(string.Format("{0}=@{0}", "c_id"), null, service.c_idParam(key));
		}

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        public bool isExist(string columnName, object value)
        {
            // columnName becomes part of the SQL text and the parameter name; only value is passed
            // as data.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        
        /// <summary>
        /// 获得数据实体
		/// </summary>
        public EldaTor.SOLLAZO_Config_Model GetModel(int key)
		{
			// A missing id gives a null row from GetModelData, which DataRowToModel turns into a
			// null model.
			return DataRowToModel(service.GetModelData(key, null));
		}

		/// <summary>
		/// 获得数据实体
		/// </summary>
		public EldaTor.SOLLAZO_Config_Model GetModel(int key,SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran)); 
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public EldaTor.SOLLAZO_Config_Model DataRowToModel(DataRow row)
		{
			// Null in, null out, which is what lets GetModel report "not found" as null.
			if (row == null) return null;
			
			EldaTor.SOLLAZO_Config_Model model=new EldaTor.SOLLAZO_Config_Model();
			   
			 
						// All five columns must be present and typed int, string or DateTime to
						// match the casts. A DBNull sets the DBNull_ flag and leaves the property
						// unset.
						if (row["c_id"]!=Convert.DBNull) 
						{
							model.c_id =(int)row["c_id"];
						}
						else
						{
							model.DBNull_c_id=true;
						}
							  
				  
						if (row["c_value"]!=Convert.DBNull) 
						{
							model.c_value =(string)row["c_value"];
						}
						else
						{
							model.DBNull_c_value=true;
						}
							  
				  
						if (row["c_note"]!=Convert.DBNull) 
						{
							model.c_note =(string)row["c_note"];
						}
						else
						{
							model.DBNull_c_note=true;
						}
							  
				  
						if (row["c_cdate"]!=Convert.DBNull) 
						{
							model.c_cdate =(DateTime)row["c_cdate"];
						}
						else
						{
							model.DBNull_c_cdate=true;
						}
							  
				  
						if (row["c_udate"]!=Convert.DBNull) 
						{
							model.c_udate =(DateTime)row["c_udate"];
						}
						else
						{
							model.DBNull_c_udate=true;
						}
							  
			   
			return model;
		}

		/// <summary>
		/// 得到model泛型集合
		/// </summary>
		public List<EldaTor.SOLLAZO_Config_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_Config_Model> modelList = new List<EldaTor.SOLLAZO_Config_Model>();
			// An empty table returns an empty list instead of null.
			if (dt.Rows.Count == 0)
				return modelList;

            foreach (DataRow row in dt.Rows)
            {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
		}
		
		#endregion  BasicMethod

		#region extend method
        /// <summary>
        /// 获取配置项列表
        /// </summary>
        public Dictionary<int, string> GetModelList(params int[] keys)
        {
            // For example, keys 1 and 3 give a dictionary with entries for 1 and 3, for whichever
            // rows the table holds. An id with no row is simply absent.
            DataTable dt = service.GetModelList(keys);
            Dictionary<int, string> configList = new Dictionary<int, string>();
            foreach (DataRow row in dt.Rows)
            {
                // ToString turns a DBNull c_value into an empty string. A c_id repeated in the
                // table makes Dictionary.Add throw ArgumentException.
                configList.Add((int)row["c_id"], row["c_value"].ToString());
            }
            return configList;
        }
        #endregion




        /// <summary>
        /// Each entry becomes a model with only c_id and c_value set, and all of them are updated
        /// inside one transaction.
        /// </summary>
        public bool UpdateConfig(Dictionary<int, string> ulist)
        {
            using (SqlConnection conn = new SqlConnection(TorleNo.WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();

                foreach (KeyValuePair<int, string> line in ulist)
                {
                    EldaTor.SOLLAZO_Config_Model nModel = new EldaTor.SOLLAZO_Config_Model();
                    nModel.c_id = line.Key;
                    nModel.c_value = line.Value;
                    // The first update that reports false rolls back the earlier ones too, so the
                    // caller sees all or none applied.
                    if (Update(nModel, tran) == false)
                    {
                        tran.Rollback();
                        return false;
                    }

                }
                // An empty dictionary reaches here at once and returns true without writing
                // anything.
                tran.Commit();
                return true;
            }
        }
        /// <summary>
        /// 更新单个配置
        /// </summary>
        public bool UpdateConfig(int key, string value)
        {

            // Same model shape as the batch version but with no transaction, so the result is that
            // of the single Update.
            EldaTor.SOLLAZO_Config_Model nModel = new EldaTor.SOLLAZO_Config_Model();
            nModel.c_id = key;
            nModel.c_value = value;
            if (Update(nModel) == false)
            {
                return false;
            }
            return true;
        }
	}
}
