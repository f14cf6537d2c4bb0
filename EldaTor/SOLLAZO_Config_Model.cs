/*
 * Holds five values of one record, with the same per-property triple as the other models here: a
 * private value field, an assigned flag set by any write, and a null flag that can only be
 * switched on. Assigning a value clears the null flag, and marking null sets the assigned flag
 * without changing the value.
 */
using System;

namespace EldaTor
{
	public  class SOLLAZO_Config_Model
	{
		/// <summary>
		/// Defaults to 0, so IsAssignment_c_id is the only way to tell an unset id from one
		/// assigned 0.
		/// </summary>
		private		int		_c_id; 
		private		bool	_isAssignment_c_id =false;
		private		bool  _DBNull_c_id=false; 
		public int c_id
		{
			set
			{
				_c_id = value;
				_isAssignment_c_id = true;
				_DBNull_c_id=false;
			}
			get { return _c_id; }
		}
		public bool DBNull_c_id
		{
			// Passing false throws a plain Exception rather than clearing the mark; to undo a null
			// mark, assign c_id, whose setter resets _DBNull_c_id.
			set
			{
				if(value)
				{
					_DBNull_c_id=true;
					_isAssignment_c_id = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_c_id 不允许设置 false,如需取消NULL赋值 您可以赋值c_id!"); 
				}
			}
			get{return _DBNull_c_id;}
		}
		public bool IsAssignment_c_id
		{
			set
			{
				_isAssignment_c_id = value;
			}
			get{return _isAssignment_c_id;}
		}
		private		String		_c_value; 
		private		bool	_isAssignment_c_value =false;
		private		bool  _DBNull_c_value=false; 
		/// <summary>
		/// Stores the string as given, so an empty or null string is recorded as an assignment, not
		/// as a null mark.
		/// </summary>
		public string c_value
		{
			set
			{
				_c_value = value;
				_isAssignment_c_value = true;
				_DBNull_c_value=false;
			}
			get { return _c_value; }
		}
		public bool DBNull_c_value
		{
			set
			{
				if(value)
				{
					_DBNull_c_value=true;
					_isAssignment_c_value = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_c_value 不允许设置 false,如需取消NULL赋值 您可以赋值c_value!"); 
				}
			}
			get{return _DBNull_c_value;}
		}
		public bool IsAssignment_c_value
		{
			// Overwrites only the assigned flag; clearing it does not reset the value or the null
			// flag.
			set
			{
				_isAssignment_c_value = value;
			}
			get{return _isAssignment_c_value;}
		}
		private		String		_c_note; 
		private		bool	_isAssignment_c_note =false;
		private		bool  _DBNull_c_note=false; 
		public string c_note
		{
			set
			{
				_c_note = value;
				_isAssignment_c_note = true;
				_DBNull_c_note=false;
			}
			get { return _c_note; }
		}
		public bool DBNull_c_note
		{
			set
			{
				if(value)
				{
					_DBNull_c_note=true;
					_isAssignment_c_note = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_c_note 不允许设置 false,如需取消NULL赋值 您可以赋值c_note!"); 
				}
			}
			get{return _DBNull_c_note;}
		}
		public bool IsAssignment_c_note
		{
			set
			{
				_isAssignment_c_note = value;
			}
			get{return _isAssignment_c_note;}
		}
		private		DateTime		_c_cdate; 
		private		bool	_isAssignment_c_cdate =false;
		private		bool  _DBNull_c_cdate=false; 
		public DateTime c_cdate
		{
			set
			{
				_c_cdate = value;
				_isAssignment_c_cdate = true;
				_DBNull_c_cdate=false;
			}
			get { return _c_cdate; }
		}
		public bool DBNull_c_cdate
		{
			set
			{
				if(value)
				{
					_DBNull_c_cdate=true;
					_isAssignment_c_cdate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_c_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值c_cdate!"); 
				}
			}
			get{return _DBNull_c_cdate;}
		}
		public bool IsAssignment_c_cdate
		{
			set
			{
				_isAssignment_c_cdate = value;
			}
			get{return _isAssignment_c_cdate;}
		}
		private		DateTime		_c_udate; 
		private		bool	_isAssignment_c_udate =false;
		private		bool  _DBNull_c_udate=false; 
		/// <summary>
		/// As with c_cdate, an unset value reads as DateTime.MinValue, and a null-marked one reads
		/// as whatever date was held before the mark.
		/// </summary>
		public DateTime c_udate
		{
			set
			{
				_c_udate = value;
				_isAssignment_c_udate = true;
				_DBNull_c_udate=false;
			}
			get { return _c_udate; }
		}
		public bool DBNull_c_udate
		{
			set
			{
				if(value)
				{
					_DBNull_c_udate=true;
					_isAssignment_c_udate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_c_udate 不允许设置 false,如需取消NULL赋值 您可以赋值c_udate!"); 
				}
			}
			get{return _DBNull_c_udate;}
		}
		public bool IsAssignment_c_udate
		{
			set
			{
				_isAssignment_c_udate = value;
			}
			get{return _isAssignment_c_udate;}
		}
	}
}
