/*
 * Wraps the booking-time data access object so callers work with SOLLAZO_BookingTime_Model objects
 * instead of raw rows. Reads, adds, updates and paging go straight to the DAL held in the service
 * field. GetModel and DataTableToList turn the returned rows into models through DataRowToModel.
 * When Delete gets several keys, it opens its own connection and transaction, runs every deletion
 * inside that transaction and then commits it.
 */
using System;
using System.Data;
using EldaTor;
using EB_DAL;
using System.Data.SqlClient;
using System.Collections.Generic;
using EB_BLL;
using TorleNo;

namespace EB_BLL
{
    public class SOLLAZO_BookingTime_BLL
    {
        /// <summary>
        /// One DAL instance is shared by every method of this object. Each overload that takes no
        /// SqlTransaction passes null to it in place of one.
        /// </summary>
        SOLLAZO_BookingTime_DAL service = new SOLLAZO_BookingTime_DAL();


        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        public bool Add(SOLLAZO_BookingTime_Model model)
        {
            return service.Add(model, null);
        }
        public bool Add(SOLLAZO_BookingTime_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        public bool Update(SOLLAZO_BookingTime_Model model)
        {
            return service.Update(model, null);
        }
        public bool Update(SOLLAZO_BookingTime_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }


        /// <summary>
        /// Returns how many rows were removed. A single key is deleted directly by bt_id. Several
        /// keys are deleted inside one transaction, and each deletion that reports success is
        /// counted: keys {a, b, c} where only b is found return 1 after the commit. An empty array
        /// returns 0. Any key that is not Guid text makes new Guid throw FormatException.
        /// </summary>
        public int Delete(params string[] keys)
        {
            if (keys.Length == 1)
            {
                if (service.Delete(string.Format("{0}=@{0}", "bt_id"), null, service.bt_idParam(new Guid(keys[0]))) == false)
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
                    // The transaction belongs to conn, which is opened just above, so each
                    // Delete(Guid, tran) call in the loop runs on this connection.
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string Id in keys)
                    {
                        if (Delete(new Guid(Id), tran) == true)
                            count++;
                    }
                    tran.Commit();
                    return count;
                }
            }
            return 0;

        }

        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "bt_id"), tran, service.bt_idParam(key));
        }

        public bool Delete(Guid key)
        {

            return service.Delete(string.Format("{0}=@{0}", "bt_id"), null, service.bt_idParam(key));

        }


        public bool isExist(string columnName, object value)
        {
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        public SOLLAZO_BookingTime_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }
        public SOLLAZO_BookingTime_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Copies each named column into the model, parsing the column's text form into a Guid,
        /// DateTime or int. A DBNull column leaves that property as the model sets it and sets the
        /// matching DBNull_ flag instead, so a row with a null bt_end yields DBNull_bt_end = true.
        /// A null row returns null, which GetModel passes straight back to its caller.
        /// </summary>
        public SOLLAZO_BookingTime_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                SOLLAZO_BookingTime_Model model = new SOLLAZO_BookingTime_Model();
                if (row["bt_id"] != Convert.DBNull)
                {
                    model.bt_id = new Guid(row["bt_id"].ToString());
                }
                else
                {
                    model.DBNull_bt_id = true;
                }
                if (row["bt_bid"] != Convert.DBNull)
                {
                    model.bt_bid = new Guid(row["bt_bid"].ToString());
                }
                else
                {
                    model.DBNull_bt_bid = true;
                }
                if (row["bt_start"] != Convert.DBNull)
                {
                    model.bt_start = DateTime.Parse(row["bt_start"].ToString());
                }
                else
                {
                    model.DBNull_bt_start = true;
                }
                if (row["bt_end"] != Convert.DBNull)
                {
                    model.bt_end = DateTime.Parse(row["bt_end"].ToString());
                }
                else
                {
                    model.DBNull_bt_end = true;
                }
                if (row["bt_index"] != Convert.DBNull)
                {
                    model.bt_index = int.Parse(row["bt_index"].ToString());
                }
                else
                {
                    model.DBNull_bt_index = true;
                }

                return model;
            }
            return null;
        }

        /// <summary>
        /// Builds one model per row, in table order. An empty table returns an empty list rather
        /// than null.
        /// </summary>
        public List<SOLLAZO_BookingTime_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_BookingTime_Model> modelList = new List<SOLLAZO_BookingTime_Model>();
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            for (int n = 0; n < rowsCount; n++)
            {
                DataRow row = dt.Rows[n];
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }

        public DataTable GetTimeList(string bid)
        {
            return service.GetTimeList(bid);
        }
    }
}
