/*
 * Holds one project-questionnaire row as nine typed values, each guarded by an assigned flag and a
 * database-null flag. The value setter stores the value, marks it assigned and clears the null
 * flag. The DBNull setter accepts only true, marks it assigned and throws on false. The
 * IsAssignment setter changes its flag alone. The fields are independent of one another, so a
 * caller can fill any subset in any order and read back which ones were touched and which were
 * marked null.
 */
using System;

namespace EldaTor
{
    /// <summary>
    ///PT_ProjectQuestionnaire_Model:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	public class PT_ProjectQuestionnaire_Model
    {

        #region Model

        /// <summary>
        /// Backing store for pq_id. Setting DBNull_pq_id to true leaves the last Guid here, so the
        /// getter alone cannot show a null marking.
        /// </summary>
        private Guid _pq_id ;
        private bool _isAssignment_pq_id = false ;
        /// <summary>
        /// Cleared only by assigning pq_id. Neither IsAssignment_pq_id nor DBNull_pq_id = false can
        /// reset it, and the latter throws.
        /// </summary>
        private bool _DBNull_pq_id = false;
        
		public Guid pq_id
		{
			get
			{ 
			   return _pq_id ;
			}
			set
			{
                _pq_id = value;
				_isAssignment_pq_id=true ;
				_DBNull_pq_id=false;
			}		
		}

		public bool DBNull_pq_id
		{
			get
			{ 
                return _DBNull_pq_id;
            }
			set
			{
                // For example, after pq_index = 3 and then DBNull_pq_index = true, pq_index still
                // reads 3, while both flags for the field read true.
                if (value == true)
                {
                    _DBNull_pq_id = true;
                    _isAssignment_pq_id=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_id 不允许设置 false,如需取消NULL赋值 您可以赋值pq_id!");
                }
			}		
		}
		
		
		/// <summary>
		/// Setting this to false forgets that pq_id was assigned but keeps both the Guid and any
		/// null marking.
		/// </summary>
		public bool IsAssignment_pq_id
		{
			get
			{ 
                return _isAssignment_pq_id;
                }
			set
			{
                _isAssignment_pq_id = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_index accepts any int, including zero and negatives, and every assignment marks it
        /// assigned.
        /// </summary>
        private int _pq_index ;
        private bool _isAssignment_pq_index = false ;
        private bool _DBNull_pq_index = false;
        
         /// <summary>
        ///参数说明:排序
        /// </summary>
		public int pq_index
		{
			get
			{ 
			   return _pq_index ;
			}
			set
			{
                _pq_index = value;
				_isAssignment_pq_index=true ;
				_DBNull_pq_index=false;
			}		
		}

		public bool DBNull_pq_index
		{
			get
			{ 
                return _DBNull_pq_index;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_index = true;
                    _isAssignment_pq_index=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_index 不允许设置 false,如需取消NULL赋值 您可以赋值pq_index!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_index
		{
			get
			{ 
                return _isAssignment_pq_index;
                }
			set
			{
                _isAssignment_pq_index = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_eid is a Guid with the same three states as pq_id. Nothing here checks that it refers
        /// to an existing record.
        /// </summary>
        private Guid _pq_eid ;
        private bool _isAssignment_pq_eid = false ;
        private bool _DBNull_pq_eid = false;
        
         /// <summary>
        ///参数说明:启用调研WJDY_WJMB_Header_id
        /// </summary>
		public Guid pq_eid
		{
			get
			{ 
			   return _pq_eid ;
			}
			set
			{
                _pq_eid = value;
				_isAssignment_pq_eid=true ;
				_DBNull_pq_eid=false;
			}		
		}

		public bool DBNull_pq_eid
		{
			get
			{ 
                return _DBNull_pq_eid;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_eid = true;
                    _isAssignment_pq_eid=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_eid 不允许设置 false,如需取消NULL赋值 您可以赋值pq_eid!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_eid
		{
			get
			{ 
                return _isAssignment_pq_eid;
                }
			set
			{
                _isAssignment_pq_eid = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_number is an int, not a string, so leading zeros cannot be kept. Any int, including
        /// zero, marks the field assigned.
        /// </summary>
        private int _pq_number ;
        private bool _isAssignment_pq_number = false ;
        private bool _DBNull_pq_number = false;
        
         /// <summary>
        ///参数说明:问卷编号
        /// </summary>
		public int pq_number
		{
			get
			{ 
			   return _pq_number ;
			}
			set
			{
                _pq_number = value;
				_isAssignment_pq_number=true ;
				_DBNull_pq_number=false;
			}		
		}

		public bool DBNull_pq_number
		{
			get
			{ 
                return _DBNull_pq_number;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_number = true;
                    _isAssignment_pq_number=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_number 不允许设置 false,如需取消NULL赋值 您可以赋值pq_number!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_number
		{
			get
			{ 
                return _isAssignment_pq_number;
                }
			set
			{
                _isAssignment_pq_number = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_cancel defaults to false. Only _isAssignment_pq_cancel tells an explicit false from
        /// an untouched field.
        /// </summary>
        private bool _pq_cancel ;
        private bool _isAssignment_pq_cancel = false ;
        private bool _DBNull_pq_cancel = false;
        
         /// <summary>
        ///参数说明:取消
        /// </summary>
		public bool pq_cancel
		{
			get
			{ 
			   return _pq_cancel ;
			}
			set
			{
                _pq_cancel = value;
				_isAssignment_pq_cancel=true ;
				_DBNull_pq_cancel=false;
			}		
		}

		public bool DBNull_pq_cancel
		{
			get
			{ 
                return _DBNull_pq_cancel;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_cancel = true;
                    _isAssignment_pq_cancel=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_cancel 不允许设置 false,如需取消NULL赋值 您可以赋值pq_cancel!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_cancel
		{
			get
			{ 
                return _isAssignment_pq_cancel;
                }
			set
			{
                _isAssignment_pq_cancel = value ;
                }		
		}
		
		
		
        /// <summary>
        /// Assigning a C# null to pq_name counts as a real assignment and clears DBNull_pq_name. A
        /// database null is expressed only through that flag.
        /// </summary>
        private string _pq_name ;
        private bool _isAssignment_pq_name = false ;
        private bool _DBNull_pq_name = false;
        
         /// <summary>
        ///参数说明:问卷名称
        /// </summary>
		public string pq_name
		{
			get
			{ 
			   return _pq_name ;
			}
			set
			{
                _pq_name = value;
				_isAssignment_pq_name=true ;
				_DBNull_pq_name=false;
			}		
		}

		public bool DBNull_pq_name
		{
			get
			{ 
                return _DBNull_pq_name;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_name = true;
                    _isAssignment_pq_name=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_name 不允许设置 false,如需取消NULL赋值 您可以赋值pq_name!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_name
		{
			get
			{ 
                return _isAssignment_pq_name;
                }
			set
			{
                _isAssignment_pq_name = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_description behaves like pq_name. A null marking leaves the last assigned text
        /// readable through the getter.
        /// </summary>
        private string _pq_description ;
        private bool _isAssignment_pq_description = false ;
        private bool _DBNull_pq_description = false;
        
         /// <summary>
        ///参数说明:本问卷仅供内部试用，请勿扩散。
        /// </summary>
		public string pq_description
		{
			get
			{ 
			   return _pq_description ;
			}
			set
			{
                _pq_description = value;
				_isAssignment_pq_description=true ;
				_DBNull_pq_description=false;
			}		
		}

		public bool DBNull_pq_description
		{
			get
			{ 
                return _DBNull_pq_description;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_description = true;
                    _isAssignment_pq_description=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_description 不允许设置 false,如需取消NULL赋值 您可以赋值pq_description!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_description
		{
			get
			{ 
                return _isAssignment_pq_description;
                }
			set
			{
                _isAssignment_pq_description = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_cdate starts at DateTime's default and stays there until assigned. The null flag does
        /// not change the stored date.
        /// </summary>
        private DateTime _pq_cdate ;
        private bool _isAssignment_pq_cdate = false ;
        private bool _DBNull_pq_cdate = false;
        
		public DateTime pq_cdate
		{
			get
			{ 
			   return _pq_cdate ;
			}
			set
			{
                _pq_cdate = value;
				_isAssignment_pq_cdate=true ;
				_DBNull_pq_cdate=false;
			}		
		}

		public bool DBNull_pq_cdate
		{
			get
			{ 
                return _DBNull_pq_cdate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_cdate = true;
                    _isAssignment_pq_cdate=true;
                }
                else
                {
                    throw new Exception("_DBNull_pq_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值pq_cdate!");
                }
			}		
		}
		
		
		public bool IsAssignment_pq_cdate
		{
			get
			{ 
                return _isAssignment_pq_cdate;
                }
			set
			{
                _isAssignment_pq_cdate = value ;
                }		
		}
		
		
		
        /// <summary>
        /// pq_udate is independent of pq_cdate. Setting one does not update or mark the other.
        /// </summary>
        private DateTime _pq_udate ;
        private bool _isAssignment_pq_udate = false ;
        private bool _DBNull_pq_udate = false;
        
		public DateTime pq_udate
		{
			get
			{ 
			   return _pq_udate ;
			}
			set
			{
                _pq_udate = value;
				_isAssignment_pq_udate=true ;
				_DBNull_pq_udate=false;
			}		
		}

		public bool DBNull_pq_udate
		{
			get
			{ 
                return _DBNull_pq_udate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_pq_udate = true;
                    _isAssignment_pq_udate=true;
                }
                else
                {
                    // Passing false throws instead of un-marking the null. Assigning pq_udate is
                    // the way back to a real value.
                    throw new Exception("_DBNull_pq_udate 不允许设置 false,如需取消NULL赋值 您可以赋值pq_udate!");
                }
			}		
		}
		
		
		/// <summary>
		/// Writing true here without a value marks the default DateTime as assigned.
		/// </summary>
		public bool IsAssignment_pq_udate
		{
			get
			{ 
                return _isAssignment_pq_udate;
                }
			set
			{
                _isAssignment_pq_udate = value ;
                }		
		}
		
		
		#endregion Model

	}
}
