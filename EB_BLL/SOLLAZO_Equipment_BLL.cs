/*
 * Business layer for equipment. It forwards CRUD, paging and the two usage reports to
 * SOLLAZO_Equipment_DAL and maps rows to SOLLAZO_Equipment_Model, setting a DBNull_ flag for each
 * NULL column. Deletes by key use one transaction when several keys are given, and the report
 * methods return the data layer's tables unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EB_DAL;
using EldaTor;
using TorleNo;

namespace EB_BLL
{
    /// <summary>
    /// 设备管理-业务逻辑类SOLLAZO_Equipment_BLL
    /// </summary>
    public class SOLLAZO_Equipment_BLL
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private SOLLAZO_Equipment_DAL service = new SOLLAZO_Equipment_DAL();

        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        #region  基础方法

        #region 添加
        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_Equipment_Model model)
        {
            // Calls the data layer directly with a null transaction, the same call the
            // two-argument overload makes.
            return service.Add(model, null);
        }

        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_Equipment_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion

        #region 更新
        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_Equipment_Model model)
        {
            return service.Update(model, null);
        }

        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_Equipment_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        #endregion

        #region 删除
        ///<summary>
        ///删除数据
        ///</summary>
        public int Delete(params string[] keys)
        {
            // A single key runs without a transaction and gives 1 or 0; the string must be a valid
            // Guid, or new Guid throws.
            if (keys.Length == 1)
            {
                if (service.Delete(string.Format("{0}=@{0}", SOLLAZO_Equipment_DAL.e_id), null, service.e_idParam(new Guid(keys[0]))))
                {
                    return 1;
                }
                return 0;
            }
            else if (keys.Length > 1)
            {
                // Multiple keys share a transaction; a throw in any delete skips Commit, and the
                // count includes only deletes that returned true.
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int result = 0;
                    foreach (string value in keys)
                    {
                        if (Delete(new Guid(value), tran) == true)
                        {
                            result++;
                        }
                    }
                    tran.Commit();
                    return result;
                }
            }
            // Zero keys return 0 without touching the database.
            return 0;
        }

        ///<summary>
        ///删除一条数据
        ///</summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Equipment_DAL.e_id), tran, service.e_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Equipment_DAL.e_id), null, service.e_idParam(key));
        }
        #endregion

        ///<summary>
        ///查检一个列的值是否在表中存在
        ///</summary>
        public bool isExist(string columnName, object value)
        {
            // columnName becomes both part of the filter text and the parameter name, e.g. "e_name
            // = @e_name", so it must be a plain column name.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        #region Exists
        ///<summary>
        ///是否存在该记录
        ///</summary>
        public bool Exists(string value, int type)
        {
            return service.Exists(value, type);
        }
        #endregion

        #region  获取数据

        #region 获取
        ///<summary>
        ///获取实体
        ///</summary>
        public SOLLAZO_Equipment_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }
        ///<summary>
        ///获取实体
        ///</summary>
        public SOLLAZO_Equipment_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        #endregion

        #region  实体转换
        ///<summary>
        ///数据实体转换
        ///</summary>
        public SOLLAZO_Equipment_Model DataRowToModel(DataRow row)
        {
            // Unlike the other fields, e_id, e_index, e_cdate and e_udate are read through
            // ToString and parsed, so any column type whose text parses is accepted. The remaining
            // columns are unboxed and must match the cast type exactly; e.g. e_fee must be decimal
            // and e_allow a bool.
            if (row != null)
            {
                SOLLAZO_Equipment_Model model = new SOLLAZO_Equipment_Model();
                if (row["e_id"] != Convert.DBNull)
                {
                    // new Guid accepts the text Guid.ToString produces, so a uniqueidentifier
                    // value round-trips unchanged.
                    model.e_id = new Guid(row["e_id"].ToString());
                }
                else
                {
                    model.DBNull_e_id = true;
                }

                if (row["e_index"] != Convert.DBNull)
                {
                    // The value is parsed from its current-culture text; text beyond int's range
                    // throws OverflowException.
                    model.e_index = int.Parse(row["e_index"].ToString());
                }
                else
                {
                    model.DBNull_e_index = true;
                }

                if (row["e_name"] != Convert.DBNull)
                {
                    model.e_name = (string)row["e_name"];
                }
                else
                {
                    model.DBNull_e_name = true;
                }

                if (row["e_note"] != Convert.DBNull)
                {
                    model.e_note = (string)row["e_note"];
                }
                else
                {
                    model.DBNull_e_note = true;
                }

                if (row["e_cdate"] != Convert.DBNull)
                {
                    // The DateTime is rebuilt from its current-culture text, and the default text
                    // form has no fractional seconds, so stored milliseconds are not kept in
                    // e_cdate; e_udate below works the same way.
                    model.e_cdate = DateTime.Parse(row["e_cdate"].ToString());
                }
                else
                {
                    model.DBNull_e_cdate = true;
                }

                if (row["e_udate"] != Convert.DBNull)
                {
                    model.e_udate = DateTime.Parse(row["e_udate"].ToString());
                }
                else
                {
                    model.DBNull_e_udate = true;
                }

                if (row["e_img"] != Convert.DBNull)
                {
                    model.e_img = (string)row["e_img"];
                }
                else
                {
                    model.DBNull_e_img = true;
                }

                if (row["e_allow"] != Convert.DBNull)
                {
                    // e_allow is unboxed directly, so the column value must arrive as a bool, such
                    // as from a bit column.
                    model.e_allow = (bool)row["e_allow"];
                }
                else
                {
                    model.DBNull_e_allow = true;
                }

                if (row["e_said"] != Convert.DBNull)
                {
                    model.e_said = (Guid)row["e_said"];
                }
                else
                {
                    model.DBNull_e_said = true;
                }

                if (row["e_max"] != Convert.DBNull)
                {
                    model.e_max = (int)row["e_max"];
                }
                else
                {
                    model.DBNull_e_max = true;
                }

                if (row["e_min"] != Convert.DBNull)
                {
                    model.e_min = (int)row["e_min"];
                }
                else
                {
                    model.DBNull_e_min = true;
                }

                if (row["e_before"] != Convert.DBNull)
                {
                    model.e_before = (int)row["e_before"];
                }
                else
                {
                    model.DBNull_e_before = true;
                }

                if (row["e_before2"] != Convert.DBNull)
                {
                    model.e_before2 = (int)row["e_before2"];
                }
                else
                {
                    model.DBNull_e_before2 = true;
                }

                // e_fee must arrive as decimal; a float or double column value would throw on this
                // unboxing.
                if (row["e_fee"] != Convert.DBNull)
                {
                    model.e_fee = (decimal)row["e_fee"];
                }
                else
                {
                    model.DBNull_e_fee = true;
                }

                if (row["e_eno"] != Convert.DBNull)
                {
                    model.e_eno = (int)row["e_eno"];
                }
                else
                {
                    model.DBNull_e_eno = true;
                }

                if (row["e_top"] != Convert.DBNull)
                {
                    model.e_top = (int)row["e_top"];
                }
                else
                {
                    model.DBNull_e_top = true;
                }

                if (row["e_left"] != Convert.DBNull)
                {
                    model.e_left = (int)row["e_left"];
                }
                else
                {
                    model.DBNull_e_left = true;
                }

                return model;
            }
            else
            {
                return null;
            }
        }

        ///<summary>
        ///数据集转换
        ///</summary>
        public List<SOLLAZO_Equipment_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Equipment_Model> modelList = new List<SOLLAZO_Equipment_Model>();
            // An empty table gives an empty list rather than null; dt must not be null because
            // Rows is read first.
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }

            foreach (DataRow row in dt.Rows)
            {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }
        #endregion

        ///<summary>
        ///获取DropDownList数据源
        ///</summary>
        public DataTable GetOption()
        {
            return service.GetOption();
        }

        ///<summary>
        ///设备使用时长汇总（按 groupColumn 分组：""、e_name、u_name、p_name）
        ///</summary>
        public DataTable GetEquipmenetUseTime(string where, SqlParameter[] param, string groupColumn)
        {
            // groupColumn passes through unchanged; the summary lists "", e_name, u_name and
            // p_name as its values, and the data layer applies the grouping.
            return service.GetEquipmentUseTime(where, param, groupColumn);
        }

        ///<summary>
        ///设备使用统计
        ///</summary>
        public DataTable GetEquipmentUseStatistics()
        {
            return service.GetEquipmentUseStatistics();
        }
        #endregion
        #endregion
    }
}
