/*
 * Holds one choice-option row as eight typed values, each with an assigned flag and a
 * database-null flag. Assigning a value marks it assigned and clears its null flag. Setting the
 * null flag to true marks it assigned and keeps the stored value; setting it to false throws. The
 * IsAssignment flag can be written directly without touching the others. No member reads another
 * field, so options can be built field by field in any order.
 */
using System;

namespace EldaTor
{
    /// <summary>
    ///QE_ChoiceQuestionOption_Model:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
	public class QE_ChoiceQuestionOption_Model
    {

        #region Model

        /// <summary>
        /// Backing store for eaqo_id. It holds the default of its type until assigned and keeps its
        /// value when DBNull_eaqo_id is set.
        /// </summary>
        private Guid _eaqo_id ;
        private bool _isAssignment_eaqo_id = false ;
        private bool _DBNull_eaqo_id = false;
        
		public Guid eaqo_id
		{
			get
			{ 
			   return _eaqo_id ;
			}
			set
			{
                _eaqo_id = value;
				_isAssignment_eaqo_id=true ;
				_DBNull_eaqo_id=false;
			}		
		}

		public bool DBNull_eaqo_id
		{
			get
			{ 
                return _DBNull_eaqo_id;
            }
			set
			{
                // Only true is accepted. For example, eaqo_id = g then DBNull_eaqo_id = true keeps
                // g readable, with both flags true until eaqo_id is assigned again.
                if (value == true)
                {
                    _DBNull_eaqo_id = true;
                    _isAssignment_eaqo_id=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_id 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_id!");
                }
			}		
		}
		
		
		/// <summary>
		/// Clearing this leaves the stored id and the null flag unchanged, so DBNull_eaqo_id can
		/// read true while this reads false.
		/// </summary>
		public bool IsAssignment_eaqo_id
		{
			get
			{ 
                return _isAssignment_eaqo_id;
                }
			set
			{
                _isAssignment_eaqo_id = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_cqid is a Guid with its own flags. Nothing here checks it against any question
        /// record.
        /// </summary>
        private Guid _eaqo_cqid ;
        private bool _isAssignment_eaqo_cqid = false ;
        private bool _DBNull_eaqo_cqid = false;
        
         /// <summary>
        ///参数说明:问卷问题ID
        /// </summary>
		public Guid eaqo_cqid
		{
			get
			{ 
			   return _eaqo_cqid ;
			}
			set
			{
                _eaqo_cqid = value;
				_isAssignment_eaqo_cqid=true ;
				_DBNull_eaqo_cqid=false;
			}		
		}

		public bool DBNull_eaqo_cqid
		{
			get
			{ 
                return _DBNull_eaqo_cqid;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_cqid = true;
                    _isAssignment_eaqo_cqid=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_cqid 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_cqid!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_cqid
		{
			get
			{ 
                return _isAssignment_eaqo_cqid;
                }
			set
			{
                _isAssignment_eaqo_cqid = value ;
                }		
		}
		
		
		
        /// <summary>
        /// Assigning a C# null to eaqo_option counts as an assigned value and clears
        /// DBNull_eaqo_option. Only that flag marks a database null.
        /// </summary>
        private string _eaqo_option ;
        private bool _isAssignment_eaqo_option = false ;
        private bool _DBNull_eaqo_option = false;
        
         /// <summary>
        ///参数说明:选项
        /// </summary>
		public string eaqo_option
		{
			get
			{ 
			   return _eaqo_option ;
			}
			set
			{
                _eaqo_option = value;
				_isAssignment_eaqo_option=true ;
				_DBNull_eaqo_option=false;
			}		
		}

		public bool DBNull_eaqo_option
		{
			get
			{ 
                return _DBNull_eaqo_option;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_option = true;
                    _isAssignment_eaqo_option=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_option 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_option!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_option
		{
			get
			{ 
                return _isAssignment_eaqo_option;
                }
			set
			{
                _isAssignment_eaqo_option = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_answer defaults to false. Only _isAssignment_eaqo_answer tells an option explicitly
        /// marked false from one never set.
        /// </summary>
        private bool _eaqo_answer ;
        private bool _isAssignment_eaqo_answer = false ;
        private bool _DBNull_eaqo_answer = false;
        
         /// <summary>
        ///参数说明:是否答案
        /// </summary>
		public bool eaqo_answer
		{
			get
			{ 
			   return _eaqo_answer ;
			}
			set
			{
                _eaqo_answer = value;
				_isAssignment_eaqo_answer=true ;
				_DBNull_eaqo_answer=false;
			}		
		}

		public bool DBNull_eaqo_answer
		{
			get
			{ 
                return _DBNull_eaqo_answer;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_answer = true;
                    _isAssignment_eaqo_answer=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_answer 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_answer!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_answer
		{
			get
			{ 
                return _isAssignment_eaqo_answer;
                }
			set
			{
                _isAssignment_eaqo_answer = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_index takes any int without a range check, and each assignment marks it assigned.
        /// </summary>
        private int _eaqo_index ;
        private bool _isAssignment_eaqo_index = false ;
        private bool _DBNull_eaqo_index = false;
        
         /// <summary>
        ///参数说明:项顺序
        /// </summary>
		public int eaqo_index
		{
			get
			{ 
			   return _eaqo_index ;
			}
			set
			{
                _eaqo_index = value;
				_isAssignment_eaqo_index=true ;
				_DBNull_eaqo_index=false;
			}		
		}

		public bool DBNull_eaqo_index
		{
			get
			{ 
                return _DBNull_eaqo_index;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_index = true;
                    _isAssignment_eaqo_index=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_index 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_index!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_index
		{
			get
			{ 
                return _isAssignment_eaqo_index;
                }
			set
			{
                _isAssignment_eaqo_index = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_sort is separate from eaqo_index. Setting one does not change the other or its
        /// flags.
        /// </summary>
        private int _eaqo_sort ;
        private bool _isAssignment_eaqo_sort = false ;
        private bool _DBNull_eaqo_sort = false;
        
         /// <summary>
        ///参数说明:排序
        /// </summary>
		public int eaqo_sort
		{
			get
			{ 
			   return _eaqo_sort ;
			}
			set
			{
                _eaqo_sort = value;
				_isAssignment_eaqo_sort=true ;
				_DBNull_eaqo_sort=false;
			}		
		}

		public bool DBNull_eaqo_sort
		{
			get
			{ 
                return _DBNull_eaqo_sort;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_sort = true;
                    _isAssignment_eaqo_sort=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_sort 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_sort!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_sort
		{
			get
			{ 
                return _isAssignment_eaqo_sort;
                }
			set
			{
                _isAssignment_eaqo_sort = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_cdate keeps DateTime's default until assigned. A null marking does not reset the
        /// stored date.
        /// </summary>
        private DateTime _eaqo_cdate ;
        private bool _isAssignment_eaqo_cdate = false ;
        private bool _DBNull_eaqo_cdate = false;
        
         /// <summary>
        ///参数说明:创建时间
        /// </summary>
		public DateTime eaqo_cdate
		{
			get
			{ 
			   return _eaqo_cdate ;
			}
			set
			{
                _eaqo_cdate = value;
				_isAssignment_eaqo_cdate=true ;
				_DBNull_eaqo_cdate=false;
			}		
		}

		public bool DBNull_eaqo_cdate
		{
			get
			{ 
                return _DBNull_eaqo_cdate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_cdate = true;
                    _isAssignment_eaqo_cdate=true;
                }
                else
                {
                    throw new Exception("_DBNull_eaqo_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_cdate!");
                }
			}		
		}
		
		
		public bool IsAssignment_eaqo_cdate
		{
			get
			{ 
                return _isAssignment_eaqo_cdate;
                }
			set
			{
                _isAssignment_eaqo_cdate = value ;
                }		
		}
		
		
		
        /// <summary>
        /// eaqo_udate follows the same rules as eaqo_cdate and is never set by this class itself.
        /// </summary>
        private DateTime _eaqo_udate ;
        private bool _isAssignment_eaqo_udate = false ;
        private bool _DBNull_eaqo_udate = false;
        
		public DateTime eaqo_udate
		{
			get
			{ 
			   return _eaqo_udate ;
			}
			set
			{
                _eaqo_udate = value;
				_isAssignment_eaqo_udate=true ;
				_DBNull_eaqo_udate=false;
			}		
		}

		public bool DBNull_eaqo_udate
		{
			get
			{ 
                return _DBNull_eaqo_udate;
            }
			set
			{
                if (value == true)
                {
                    _DBNull_eaqo_udate = true;
                    _isAssignment_eaqo_udate=true;
                }
                else
                {
                    // Passing false throws rather than clearing the flag. Assigning eaqo_udate is
                    // the way back to a value.
                    throw new Exception("_DBNull_eaqo_udate 不允许设置 false,如需取消NULL赋值 您可以赋值eaqo_udate!");
                }
			}		
		}
		
		
		/// <summary>
		/// Writing true without assigning eaqo_udate marks DateTime's default as an assigned value.
		/// </summary>
		public bool IsAssignment_eaqo_udate
		{
			get
			{ 
                return _isAssignment_eaqo_udate;
                }
			set
			{
                _isAssignment_eaqo_udate = value ;
                }		
		}
		
		
		#endregion Model

	}
}
