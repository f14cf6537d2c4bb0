/*
 * Business-layer wrapper over SOLLAZO_MeetingRepeat_DAL for records keyed by mr_id. Each method
 * forwards to the private service instance, and overloads without a transaction pass null. The
 * multi-key Delete opens its own connection so its deletes share one transaction and one commit.
 * GetModel and DataTableToList route rows through DataRowToModel, which builds
 * SOLLAZO_MeetingRepeat_Model objects with DBNull_ flags for null columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EldaTor;
using EB_DAL;
using EvmeTix;
namespace EB_BLL
{


	public class SOLLAZO_MeetingRepeat_BLL
	{

		/// <summary>
		/// One DAL object per BLL instance, used by every member.
		/// </summary>
		private EB_DAL.SOLLAZO_MeetingRepeat_DAL service = new EB_DAL.SOLLAZO_MeetingRepeat_DAL();




        /// <summary>
        /// Forwards the paging arguments unchanged; count is whatever the DAL sets, and the SQL
        /// fragments go through as given.
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, System.Data.SqlClient.SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		public bool Add(EldaTor.SOLLAZO_MeetingRepeat_Model model)
		{
			return this.Add(model, null);
		}

		public bool Add(EldaTor.SOLLAZO_MeetingRepeat_Model model,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		public bool Update(EldaTor.SOLLAZO_MeetingRepeat_Model model)
		{
			return this.Update(model, null);
		}

		public bool Update(EldaTor.SOLLAZO_MeetingRepeat_Model model,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Update(model, tran);
		}

		/// <summary>
		/// Counts deletes that reported success: three keys where the DAL returns true twice give
		/// 2. An empty call gives 0, and a single key uses no transaction. A malformed key string
		/// throws FormatException from the Guid constructor.
		/// </summary>
		public int Delete(params string[] keys)
		{
			if(keys.Length==1)
			{
			    System.Guid key=new System.Guid( keys[0]);
				bool isSussess=service.Delete(string.Format("{0}=@{0}", SOLLAZO_MeetingRepeat_DAL.mr_id),null,service.mr_idParam(key));
				return isSussess==false?0:1;
			}
			else if(keys.Length>1)
			{
				using(System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(TorleNo.WebConnection.ConnectionString))
				{
					conn.Open();
					System.Data.SqlClient.SqlTransaction tran=conn.BeginTransaction();
					int count=0;
					foreach(string key in keys)
					{
						if(this.Delete(new System.Guid( key),tran))
						{
							count++;
						}
					}
					// Reached only when no key threw; otherwise the connection is disposed with
					// the transaction uncommitted.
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
		/// The multi-key Delete calls this to run each delete inside its shared transaction.
		/// </summary>
		public bool Delete(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_MeetingRepeat_DAL.mr_id),tran,service.mr_idParam(key));
		}

		public bool Delete(System.Guid key)
		{

			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_MeetingRepeat_DAL.mr_id),null,service.mr_idParam(key));
		}


		public bool isExist(string columnName,object value)
		{
			return service.isExist(columnName + " = @" + columnName,new System.Data.SqlClient.SqlParameter(columnName,value));
		}

		/// <summary>
		/// Yields null when GetModelData returns no row, because DataRowToModel maps a null row to
		/// null.
		/// </summary>
		public EldaTor.SOLLAZO_MeetingRepeat_Model GetModel(System.Guid key)
		{
			return DataRowToModel(service.GetModelData(key,null));
		}

		public EldaTor.SOLLAZO_MeetingRepeat_Model GetModel(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key,tran));
		}

		/// <summary>
		/// Casts each non-null column straight to its expected type (mr_index and mr_rpt to int,
		/// mr_params to string), so a mismatch throws InvalidCastException. A missing column name
		/// throws ArgumentException from the DataRow indexer.
		/// </summary>
		public EldaTor.SOLLAZO_MeetingRepeat_Model DataRowToModel(DataRow row)
		{
			if (row!=null)
			{
				EldaTor.SOLLAZO_MeetingRepeat_Model model=new EldaTor.SOLLAZO_MeetingRepeat_Model();
				if (row[SOLLAZO_MeetingRepeat_DAL.mr_id]!=Convert.DBNull)
				{
					model.mr_id = (System.Guid)row[SOLLAZO_MeetingRepeat_DAL.mr_id];
				}
				else
				{
					model.DBNull_mr_id=true;
				}

				if (row[SOLLAZO_MeetingRepeat_DAL.mr_index]!=Convert.DBNull)
				{
					model.mr_index = (int)row[SOLLAZO_MeetingRepeat_DAL.mr_index];
				}
				else
				{
					model.DBNull_mr_index=true;
				}

				if (row[SOLLAZO_MeetingRepeat_DAL.mr_rpt]!=Convert.DBNull)
				{
					model.mr_rpt = (int)row[SOLLAZO_MeetingRepeat_DAL.mr_rpt];
				}
				else
				{
					model.DBNull_mr_rpt=true;
				}

				if (row[SOLLAZO_MeetingRepeat_DAL.mr_params]!=Convert.DBNull)
				{
					model.mr_params = (string)row[SOLLAZO_MeetingRepeat_DAL.mr_params];
				}
				else
				{
					model.DBNull_mr_params=true;
				}

				if (row[SOLLAZO_MeetingRepeat_DAL.mr_cdate]!=Convert.DBNull)
				{
					model.mr_cdate = (System.DateTime)row[SOLLAZO_MeetingRepeat_DAL.mr_cdate];
				}
				else
				{
					model.DBNull_mr_cdate=true;
				}

				if (row[SOLLAZO_MeetingRepeat_DAL.mr_udate]!=Convert.DBNull)
				{
					model.mr_udate = (System.DateTime)row[SOLLAZO_MeetingRepeat_DAL.mr_udate];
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

		/// <summary>
		/// A null table throws on dt.Rows; an empty one returns an empty list.
		/// </summary>
		public List<EldaTor.SOLLAZO_MeetingRepeat_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_MeetingRepeat_Model> modelList =new List<EldaTor.SOLLAZO_MeetingRepeat_Model>();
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

	}
}
