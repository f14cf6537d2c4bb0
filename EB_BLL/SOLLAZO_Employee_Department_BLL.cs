/*
 * Business layer for employee–department links. It forwards CRUD and queries to
 * SOLLAZO_Employee_Department_DAL and maps rows to SOLLAZO_Employee_Department_Model, setting
 * DBNull_ flags for NULL columns. It also expands the departments a user manages to every
 * descendant by asking SOLLAZO_Department_BLL for children one level at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EB_DAL;
using EldaTor;
using TorleNo;
using Jayrock.Json;

namespace EB_BLL
{
	/// <summary>
	/// 员工机构-业务逻辑类SOLLAZO_Employee_Department_BLL
	///</summary>
	public class SOLLAZO_Employee_Department_BLL
	{
		/// <summary>
		/// 数据访问对象
		/// </summary>
		private SOLLAZO_Employee_Department_DAL service = new SOLLAZO_Employee_Department_DAL();

		public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}
		#region  基础方法

		#region 添加
		///<summary>
		///添加一条数据
		///</summary>
		public bool Add(SOLLAZO_Employee_Department_Model model)
		{
			return Add(model, null);
		}

		///<summary>
		///添加一条数据
		///</summary>
		public bool Add(SOLLAZO_Employee_Department_Model model, SqlTransaction tran)
		{
			return service.Add(model, tran);
		}
		#endregion

		#region 更新
		///<summary>
		///更新一条数据
		///</summary>
		public bool Update(SOLLAZO_Employee_Department_Model model)
		{
			return Update(model, null);
		}

		///<summary>
		///更新一条数据
		///</summary>
		public bool Update(SOLLAZO_Employee_Department_Model model, SqlTransaction tran)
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
			// One key runs without a transaction and gives 1 or 0; several keys share one
			// transaction, and the deletes that returned true are counted before everything is
			// committed together.
			if (keys.Length == 1)
			{
				if (service.Delete(string.Format("{0}=@{0}", SOLLAZO_Employee_Department_DAL.ed_id), null, service.ed_idParam(new Guid(keys[0]))))
				{
					return 1;
				}
				return 0;
			}
			else if (keys.Length > 1)
			{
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
			return 0;
		}

		///<summary>
		///删除一条数据
		///</summary>
		public bool Delete(Guid key, SqlTransaction tran)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Employee_Department_DAL.ed_id), tran, service.ed_idParam(key));
		}

		public bool Delete(Guid key)
		{
			return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Employee_Department_DAL.ed_id), null, service.ed_idParam(key));
		}
		#endregion

		///<summary>
		///查检一个列的值是否在表中存在
		///</summary>
		public bool isExist(string columnName, object value)
		{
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
		public SOLLAZO_Employee_Department_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null));
		}
		///<summary>
		///获取实体
		///</summary>
		public SOLLAZO_Employee_Department_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}
		#endregion

		#region  实体转换
		///<summary>
		///数据实体转换
		///</summary>
		public SOLLAZO_Employee_Department_Model DataRowToModel(DataRow row)
		{
			if (row != null)
			{
				SOLLAZO_Employee_Department_Model model = new SOLLAZO_Employee_Department_Model();
				// Columns must unbox to exactly Guid, int or DateTime; a NULL column sets the
				// matching DBNull_ flag instead.
				if (row["ed_id"] != Convert.DBNull)
				{
					model.ed_id = (Guid)row["ed_id"];
				}
				else
				{
					model.DBNull_ed_id = true;
				}

				if (row["ed_index"] != Convert.DBNull)
				{
					model.ed_index = (int)row["ed_index"];
				}
				else
				{
					model.DBNull_ed_index = true;
				}

				if (row["ed_eid"] != Convert.DBNull)
				{
					model.ed_eid = (Guid)row["ed_eid"];
				}
				else
				{
					model.DBNull_ed_eid = true;
				}

				if (row["ed_did"] != Convert.DBNull)
				{
					model.ed_did = (Guid)row["ed_did"];
				}
				else
				{
					model.DBNull_ed_did = true;
				}

				if (row["ed_cdate"] != Convert.DBNull)
				{
					model.ed_cdate = (DateTime)row["ed_cdate"];
				}
				else
				{
					model.DBNull_ed_cdate = true;
				}

				if (row["ed_udate"] != Convert.DBNull)
				{
					model.ed_udate = (DateTime)row["ed_udate"];
				}
				else
				{
					model.DBNull_ed_udate = true;
				}

				return model;
			}
			return null;
		}

		///<summary>
		///数据集转换
		///</summary>
		public List<SOLLAZO_Employee_Department_Model> DataTableToList(DataTable dt)
		{
			List<SOLLAZO_Employee_Department_Model> modelList = new List<SOLLAZO_Employee_Department_Model>();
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

		/// <summary>
		/// Each ed_did is returned as text in the Guid's default string form, which is the form the
		/// department tree builders compare against for selection.
		/// </summary>
		public List<string> GetEmployeeDepartmentKeys(Guid eid)
		{
			DataTable table = service.GetEmployeeDepartmentKeys(eid);
			List<string> list = new List<string>();
			foreach (DataRow row in table.Rows)
			{
				list.Add(row["ed_did"].ToString());
			}
			return list;
		}

		/// <summary>
		/// 获取部门人员
		/// </summary>
		/// <param name="did"></param>
		/// <returns></returns>
		public DataTable GetDepartmentEmployee(Guid did)
		{
			return service.GetDepartmentEmployee(did);
		}

		/// <summary>
		/// 获取已有员工机构关系
		/// </summary>
		/// <param name="dlist"></param>
		/// <param name="ee_id"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public DataTable GetExistEmployeeDepartment(List<Guid> dlist, Guid ee_id, SqlTransaction tran)
		{
			return service.GetExistEmployeeDepartment(dlist, ee_id, tran);
		}

		/// <summary>
		/// 移除不存在的员工机构关系
		/// </summary>
		/// <param name="dlist"></param>
		/// <param name="ee_id"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public int RemoveNotExistEmployeeDepartment(List<Guid> dlist, Guid ee_id, SqlTransaction tran)
		{
			return service.RemoveNotExistEmployeeDepartment(dlist, ee_id, tran);
		}

		/// <summary>
		/// 获取用户管理机构
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public List<Guid> GetDepartmentOfUserManager(Guid key)
		{
			// The first column of each returned row is unboxed as a Guid, so it must be a non-NULL
			// uniqueidentifier.
			DataTable data = service.GetDepartmentOfUserManager(key);
			List<Guid> list = new List<Guid>();
			foreach (DataRow row in data.Rows)
			{
				list.Add((Guid)row[0]);
			}
			// list.ToArray() copies the starting ids, so list can grow during the expansion
			// without changing the first frontier.
			GetFilterDepartmentOfUserManager(list, list.ToArray());
			return list;
		}

		/// <summary>
		/// Breadth-first expansion: ps is the current frontier, its direct children are fetched in
		/// one query, and only ids not yet in list are appended and form the next frontier. Start
		/// [A], where A has children B and C and B has child D: round one adds B and C, round two
		/// with [B, C] adds D, and round three with [D] finds nothing and stops, leaving [A, B, C,
		/// D].
		/// </summary>
		private void GetFilterDepartmentOfUserManager(List<Guid> list, Guid[] ps)
		{
			SOLLAZO_Department_BLL deptBLL = new SOLLAZO_Department_BLL();
			DataTable data = deptBLL.GetChildrenDepartment(ps);
			List<Guid> currentChildList = new List<Guid>(data.Rows.Count);

			foreach (DataRow row in data.Rows)
			{
				Guid did = (Guid)row[0];
				// Skipping ids already present means each department is expanded at most once, so
				// the recursion ends even if the d_parent links loop back.
				if (!list.Contains(did))
				{
					list.Add(did);
					currentChildList.Add(did);
				}
			}
			// Recursion depth equals the number of levels below the starting departments.
			if (currentChildList.Count > 0)
			{
				GetFilterDepartmentOfUserManager(list, currentChildList.ToArray());
			}

		}
		#endregion
		#endregion
	}
}
