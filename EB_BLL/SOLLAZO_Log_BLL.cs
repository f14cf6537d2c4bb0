/*
 * Business-layer wrapper over SOLLAZO_Log_DAL for log records. Calls forward to the private
 * service instance, and rows read back pass through DataRowToModel into SOLLAZO_Log_Model objects.
 * Overloads without a transaction hand null to the transaction overload. The multi-key Delete
 * opens its own connection and transaction so its deletes commit together. AddLog fills a new
 * record with a fresh Guid and current timestamps and stores it through Add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EldaTor;
using EB_DAL;
using EvmeTix;
namespace EB_BLL
{


	public class SOLLAZO_Log_BLL
	{

		/// <summary>
		/// Each SOLLAZO_Log_BLL owns one DAL object, shared by every member.
		/// </summary>
		private EB_DAL.SOLLAZO_Log_DAL service = new EB_DAL.SOLLAZO_Log_DAL();




        public DataTable Pageing(string column, string from, string where, string order, System.Data.SqlClient.SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		public bool Add(EldaTor.SOLLAZO_Log_Model model)
		{
			return this.Add(model, null);
		}

		public bool Add(EldaTor.SOLLAZO_Log_Model model,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		public bool Update(EldaTor.SOLLAZO_Log_Model model)
		{
			return this.Update(model, null);
		}

		public bool Update(EldaTor.SOLLAZO_Log_Model model,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Update(model, tran);
		}

		/// <summary>
		/// Returns how many deletions reported success. An empty argument list gives 0, and a
		/// single key runs without a transaction and gives 0 or 1. Several keys share one
		/// transaction, so three keys with two true returns give 2. Each string must parse as a
		/// Guid, otherwise the Guid constructor throws FormatException.
		/// </summary>
		public int Delete(params string[] keys)
		{
			if(keys.Length==1)
			{
			    System.Guid key=new System.Guid( keys[0]);
				bool isSussess=service.Delete(string.Format("{0}=@{0}", SOLLAZO_Log_DAL.l_id),null,service.l_idParam(key));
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
					// Reached only if no key threw; an exception leaves the using block with the
					// transaction uncommitted.
					tran.Commit();
					return count;
				}
			}
			else
			{
				return 0;
			}
		}

		public bool Delete(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Log_DAL.l_id),tran,service.l_idParam(key));
		}

		public bool Delete(System.Guid key)
		{

			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Log_DAL.l_id),null,service.l_idParam(key));
		}


		public bool isExist(string columnName,object value)
		{
			return service.isExist(columnName + " = @" + columnName,new System.Data.SqlClient.SqlParameter(columnName,value));
		}

		public EldaTor.SOLLAZO_Log_Model GetModel(System.Guid key)
		{
			return DataRowToModel(service.GetModelData(key,null));
		}

		public EldaTor.SOLLAZO_Log_Model GetModel(System.Guid key,System.Data.SqlClient.SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key,tran));
		}

		/// <summary>
		/// Returns null for a null row. Otherwise each DBNull column sets the matching DBNull_ flag
		/// and leaves the property at its default. Other values are cast directly, so a column of
		/// an unexpected type throws InvalidCastException.
		/// </summary>
		public EldaTor.SOLLAZO_Log_Model DataRowToModel(DataRow row)
		{
			if (row!=null)
			{
				EldaTor.SOLLAZO_Log_Model model=new EldaTor.SOLLAZO_Log_Model();
				if (row[SOLLAZO_Log_DAL.l_id]!=Convert.DBNull)
				{
					model.l_id = (System.Guid)row[SOLLAZO_Log_DAL.l_id];
				}
				else
				{
					model.DBNull_l_id=true;
				}

				if (row[SOLLAZO_Log_DAL.l_index]!=Convert.DBNull)
				{
					model.l_index = (int)row[SOLLAZO_Log_DAL.l_index];
				}
				else
				{
					model.DBNull_l_index=true;
				}

				if (row[SOLLAZO_Log_DAL.l_name]!=Convert.DBNull)
				{
					model.l_name = (string)row[SOLLAZO_Log_DAL.l_name];
				}
				else
				{
					model.DBNull_l_name=true;
				}

				// Uses a literal column name, not a SOLLAZO_Log_DAL constant, so a renamed column
				// must be changed here as well.
				if (row["l_note"]!=Convert.DBNull)
				{
					model.l_note = (string)row["l_note"];
				}
				else
				{
					model.DBNull_l_note=true;
				}

				if (row[SOLLAZO_Log_DAL.l_cdate]!=Convert.DBNull)
				{
					model.l_cdate = (System.DateTime)row[SOLLAZO_Log_DAL.l_cdate];
				}
				else
				{
					model.DBNull_l_cdate=true;
				}

				if (row[SOLLAZO_Log_DAL.l_udate]!=Convert.DBNull)
				{
					model.l_udate = (System.DateTime)row[SOLLAZO_Log_DAL.l_udate];
				}
				else
				{
					model.DBNull_l_udate=true;
				}

				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// An empty table yields an empty list, not null; each row maps through DataRowToModel.
		/// </summary>
		public List<EldaTor.SOLLAZO_Log_Model> DataTableToList(DataTable dt)
		{
			List<EldaTor.SOLLAZO_Log_Model> modelList =new List<EldaTor.SOLLAZO_Log_Model>();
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


        public bool AddLog(string oper , string log)
        {
            var model = new SOLLAZO_Log_Model();
            model.l_id = Guid.NewGuid();
            model.l_name = oper;
            model.l_note = log;
            // Two separate DateTime.Now calls, so l_cdate and l_udate can differ slightly.
            model.l_cdate = DateTime.Now;
            model.l_udate = DateTime.Now;
            
            return Add(model);
        }

	}
}
