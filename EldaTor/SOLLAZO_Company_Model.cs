/*
 * Holds the seven values of one record. Each value sits in a private field beside two flags: one
 * says whether the property has been assigned, the other whether it has been marked null. Writing
 * a value sets the assigned flag and clears the null flag. Setting the null flag to true also sets
 * the assigned flag but leaves the stored value untouched. A caller can thus tell three states
 * apart per property: never touched, given a value, or marked null. Nothing in the class reads the
 * flags; they are only exposed for callers to inspect.
 */
using System;

namespace EldaTor
{
	public  class SOLLAZO_Company_Model
	{
		/// <summary>
		/// Starts as Guid.Empty, so an unassigned id and an assigned Guid.Empty are told apart only
		/// by the assigned flag.
		/// </summary>
		private		Guid		_cy_id; 
		private		bool	_isAssignment_cy_id =false;
		private		bool  _DBNull_cy_id=false; 
		public Guid cy_id
		{
			// Any write, including Guid.Empty, counts as an assignment and cancels an earlier null
			// mark; assigning a value is the only way to clear DBNull_cy_id.
			set
			{
				_cy_id = value;
				_isAssignment_cy_id = true;
				_DBNull_cy_id=false;
			}
			get { return _cy_id; }
		}
		public bool DBNull_cy_id
		{
			// Only true is accepted, which marks the property null and assigned while cy_id keeps
			// returning its old Guid. False throws a plain Exception whose message tells the
			// caller to assign cy_id instead.
			set
			{
				if(value)
				{
					_DBNull_cy_id=true;
					_isAssignment_cy_id = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_id 不允许设置 false,如需取消NULL赋值 您可以赋值cy_id!"); 
				}
			}
			get{return _DBNull_cy_id;}
		}
		public bool IsAssignment_cy_id
		{
			// Writes this flag alone: setting it false after DBNull_cy_id was set reports the
			// property as unassigned while DBNull_cy_id stays true.
			set
			{
				_isAssignment_cy_id = value;
			}
			get{return _isAssignment_cy_id;}
		}
		private		int		_cy_index; 
		private		bool	_isAssignment_cy_index =false;
		private		bool  _DBNull_cy_index=false; 
		public int cy_index
		{
			set
			{
				_cy_index = value;
				_isAssignment_cy_index = true;
				_DBNull_cy_index=false;
			}
			get { return _cy_index; }
		}
		public bool DBNull_cy_index
		{
			set
			{
				if(value)
				{
					_DBNull_cy_index=true;
					_isAssignment_cy_index = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_index 不允许设置 false,如需取消NULL赋值 您可以赋值cy_index!"); 
				}
			}
			get{return _DBNull_cy_index;}
		}
		public bool IsAssignment_cy_index
		{
			set
			{
				_isAssignment_cy_index = value;
			}
			get{return _isAssignment_cy_index;}
		}
		private		String		_cy_name; 
		private		bool	_isAssignment_cy_name =false;
		private		bool  _DBNull_cy_name=false; 
		/// <summary>
		/// Assigning null still counts as a value: cy_name = null gives IsAssignment_cy_name true
		/// and DBNull_cy_name false, a different state from setting DBNull_cy_name.
		/// </summary>
		public string cy_name
		{
			set
			{
				_cy_name = value;
				_isAssignment_cy_name = true;
				_DBNull_cy_name=false;
			}
			get { return _cy_name; }
		}
		public bool DBNull_cy_name
		{
			set
			{
				if(value)
				{
					_DBNull_cy_name=true;
					_isAssignment_cy_name = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_name 不允许设置 false,如需取消NULL赋值 您可以赋值cy_name!"); 
				}
			}
			get{return _DBNull_cy_name;}
		}
		public bool IsAssignment_cy_name
		{
			set
			{
				_isAssignment_cy_name = value;
			}
			get{return _isAssignment_cy_name;}
		}
		private		String		_cy_address; 
		private		bool	_isAssignment_cy_address =false;
		private		bool  _DBNull_cy_address=false; 
		public string cy_address
		{
			set
			{
				_cy_address = value;
				_isAssignment_cy_address = true;
				_DBNull_cy_address=false;
			}
			get { return _cy_address; }
		}
		public bool DBNull_cy_address
		{
			set
			{
				if(value)
				{
					_DBNull_cy_address=true;
					_isAssignment_cy_address = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_address 不允许设置 false,如需取消NULL赋值 您可以赋值cy_address!"); 
				}
			}
			get{return _DBNull_cy_address;}
		}
		public bool IsAssignment_cy_address
		{
			set
			{
				_isAssignment_cy_address = value;
			}
			get{return _isAssignment_cy_address;}
		}
		private		String		_cy_note; 
		private		bool	_isAssignment_cy_note =false;
		private		bool  _DBNull_cy_note=false; 
		public string cy_note
		{
			set
			{
				_cy_note = value;
				_isAssignment_cy_note = true;
				_DBNull_cy_note=false;
			}
			get { return _cy_note; }
		}
		public bool DBNull_cy_note
		{
			set
			{
				if(value)
				{
					_DBNull_cy_note=true;
					_isAssignment_cy_note = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_note 不允许设置 false,如需取消NULL赋值 您可以赋值cy_note!"); 
				}
			}
			get{return _DBNull_cy_note;}
		}
		public bool IsAssignment_cy_note
		{
			set
			{
				_isAssignment_cy_note = value;
			}
			get{return _isAssignment_cy_note;}
		}
		private		DateTime		_cy_cdate; 
		private		bool	_isAssignment_cy_cdate =false;
		private		bool  _DBNull_cy_cdate=false; 
		/// <summary>
		/// An unassigned date holds default(DateTime), which is DateTime.MinValue; test the flags
		/// rather than that value.
		/// </summary>
		public DateTime cy_cdate
		{
			set
			{
				_cy_cdate = value;
				_isAssignment_cy_cdate = true;
				_DBNull_cy_cdate=false;
			}
			get { return _cy_cdate; }
		}
		public bool DBNull_cy_cdate
		{
			set
			{
				if(value)
				{
					_DBNull_cy_cdate=true;
					_isAssignment_cy_cdate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值cy_cdate!"); 
				}
			}
			get{return _DBNull_cy_cdate;}
		}
		public bool IsAssignment_cy_cdate
		{
			set
			{
				_isAssignment_cy_cdate = value;
			}
			get{return _isAssignment_cy_cdate;}
		}
		private		DateTime		_cy_udate; 
		private		bool	_isAssignment_cy_udate =false;
		private		bool  _DBNull_cy_udate=false; 
		public DateTime cy_udate
		{
			set
			{
				_cy_udate = value;
				_isAssignment_cy_udate = true;
				_DBNull_cy_udate=false;
			}
			get { return _cy_udate; }
		}
		public bool DBNull_cy_udate
		{
			set
			{
				if(value)
				{
					_DBNull_cy_udate=true;
					_isAssignment_cy_udate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_cy_udate 不允许设置 false,如需取消NULL赋值 您可以赋值cy_udate!"); 
				}
			}
			get{return _DBNull_cy_udate;}
		}
		public bool IsAssignment_cy_udate
		{
			set
			{
				_isAssignment_cy_udate = value;
			}
			get{return _isAssignment_cy_udate;}
		}
	}
}
