/*
 * Holds one record of the QB_QuestionClassify table as six columns. Each column keeps a value
 * field, an assigned flag and a NULL flag. Writing a value marks the column assigned and clears
 * its NULL flag, while setting the NULL property to true marks it both assigned and NULL. The NULL
 * flag cannot be set back to false, so the only way to undo a NULL mark is to assign a value.
 * Reading code can use the flags to distinguish unset, default-valued and NULL columns.
 */
using System;
namespace Q_Model
{
	/// <summary>
	/// 表QB_QuestionClassify 
	/// </summary>
	public class QB_QuestionClassify_Model
	{
								/// <summary>
								/// Starts as Guid.Empty with both flags false.
								/// </summary>
								private System.Guid _qc_id ;
						private bool _isAssignment_qc_id = false;
		public System.Guid qc_id
		{
			set
			{
				_qc_id = value;
				_isAssignment_qc_id = true;
				 _DBNull_qc_id = false;
			}
			get{ return _qc_id; }
		}
		private bool _DBNull_qc_id;
        public bool DBNull_qc_id
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_id = true;
					_isAssignment_qc_id = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_id 不允许设置 false,如需取消NULL赋值 您可以赋值qc_id!");
				}
			}
			// Reads true only after DBNull_qc_id = true and before any later write to qc_id.
			get{ return _DBNull_qc_id; }
		}
        public bool IsAssignment_qc_id
		{
			set{ _isAssignment_qc_id = value; }
			get{ return _isAssignment_qc_id; }
		}
						
		/// <summary>
		/// Starts null; assigning null marks the column assigned but not NULL, which differs from
		/// DBNull_qc_name = true.
		/// </summary>
		private string _qc_name ;
						private bool _isAssignment_qc_name = false;
		public string qc_name
		{
			set
			{
				_qc_name = value;
				_isAssignment_qc_name = true;
				 _DBNull_qc_name = false;
			}
			get{ return _qc_name; }
		}
		private bool _DBNull_qc_name;
        public bool DBNull_qc_name
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_name = true;
					_isAssignment_qc_name = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_name 不允许设置 false,如需取消NULL赋值 您可以赋值qc_name!");
				}
			}
			get{ return _DBNull_qc_name; }
		}
        public bool IsAssignment_qc_name
		{
			set{ _isAssignment_qc_name = value; }
			get{ return _isAssignment_qc_name; }
		}
						
		/// <summary>
		/// Defaults to 0, and writing 0 still marks it assigned.
		/// </summary>
		private int _qc_index ;
						private bool _isAssignment_qc_index = false;
		public int qc_index
		{
			set
			{
				_qc_index = value;
				_isAssignment_qc_index = true;
				 _DBNull_qc_index = false;
			}
			get{ return _qc_index; }
		}
		private bool _DBNull_qc_index;
        public bool DBNull_qc_index
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_index = true;
					_isAssignment_qc_index = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_index 不允许设置 false,如需取消NULL赋值 您可以赋值qc_index!");
				}
			}
			get{ return _DBNull_qc_index; }
		}
        public bool IsAssignment_qc_index
		{
			set{ _isAssignment_qc_index = value; }
			get{ return _isAssignment_qc_index; }
		}
						
		/// <summary>
		/// Stored independently of qc_index; nothing here keeps either value unique or ordered.
		/// </summary>
		private int _qc_sort ;
						private bool _isAssignment_qc_sort = false;
		public int qc_sort
		{
			set
			{
				_qc_sort = value;
				_isAssignment_qc_sort = true;
				 _DBNull_qc_sort = false;
			}
			get{ return _qc_sort; }
		}
		private bool _DBNull_qc_sort;
        public bool DBNull_qc_sort
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_sort = true;
					_isAssignment_qc_sort = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_sort 不允许设置 false,如需取消NULL赋值 您可以赋值qc_sort!");
				}
			}
			get{ return _DBNull_qc_sort; }
		}
        public bool IsAssignment_qc_sort
		{
			set{ _isAssignment_qc_sort = value; }
			get{ return _isAssignment_qc_sort; }
		}
						
		/// <summary>
		/// Starts as DateTime.MinValue; nothing in this class sets it automatically.
		/// </summary>
		private DateTime _qc_cdate ;
						private bool _isAssignment_qc_cdate = false;
		public DateTime qc_cdate
		{
			set
			{
				_qc_cdate = value;
				_isAssignment_qc_cdate = true;
				 _DBNull_qc_cdate = false;
			}
			get{ return _qc_cdate; }
		}
		private bool _DBNull_qc_cdate;
        public bool DBNull_qc_cdate
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_cdate = true;
					_isAssignment_qc_cdate = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值qc_cdate!");
				}
			}
			get{ return _DBNull_qc_cdate; }
		}
        public bool IsAssignment_qc_cdate
		{
			set{ _isAssignment_qc_cdate = value; }
			get{ return _isAssignment_qc_cdate; }
		}
						
		/// <summary>
		/// Set only by the caller; changing another column does not touch it.
		/// </summary>
		private DateTime _qc_udate ;
						private bool _isAssignment_qc_udate = false;
		public DateTime qc_udate
		{
			set
			{
				_qc_udate = value;
				_isAssignment_qc_udate = true;
				 _DBNull_qc_udate = false;
			}
			get{ return _qc_udate; }
		}
		private bool _DBNull_qc_udate;
        public bool DBNull_qc_udate
		{
			set
			{
				if (value == true)
				{
					_DBNull_qc_udate = true;
					_isAssignment_qc_udate = true;
				}
				else
				{
					 throw new Exception("_DBNull_qc_udate 不允许设置 false,如需取消NULL赋值 您可以赋值qc_udate!");
				}
			}
			get{ return _DBNull_qc_udate; }
		}
        /// <summary>
        /// The only flag setter that accepts false. Resetting it to false keeps _qc_udate and
        /// _DBNull_qc_udate as they are.
        /// </summary>
        public bool IsAssignment_qc_udate
		{
			set{ _isAssignment_qc_udate = value; }
			get{ return _isAssignment_qc_udate; }
		}
						   
	}
}
