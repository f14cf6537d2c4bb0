/*
 * Holds six values of one record: its own Guid id, an index, two further Guid values ed_eid and
 * ed_did, and two dates. Each property keeps a value field, an assigned flag and a null flag. A
 * write sets the first flag and clears the second, and setting the null flag to true turns both
 * flags on without touching the value. The null flag can only be cleared by assigning the value
 * again.
 */
using System;

namespace EldaTor
{
	public  class SOLLAZO_Employee_Department_Model
	{
		/// <summary>
		/// Defaults to Guid.Empty; the flags, not the value, show whether it was ever set.
		/// </summary>
		private		Guid		_ed_id; 
		private		bool	_isAssignment_ed_id =false;
		private		bool  _DBNull_ed_id=false; 
		public Guid ed_id
		{
			set
			{
				_ed_id = value;
				_isAssignment_ed_id = true;
				_DBNull_ed_id=false;
			}
			get { return _ed_id; }
		}
		public bool DBNull_ed_id
		{
			set
			{
				// With value true both flags go on and the setter returns; any other input reaches
				// the throw, so this setter can never turn the null mark off.
				if(value)
				{
					_DBNull_ed_id=true;
					_isAssignment_ed_id = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_id 不允许设置 false,如需取消NULL赋值 您可以赋值ed_id!"); 
				}
			}
			get{return _DBNull_ed_id;}
		}
		public bool IsAssignment_ed_id
		{
			// Writing false here makes the property look unassigned even if it holds a value or is
			// marked null, since neither of those fields is reset.
			set
			{
				_isAssignment_ed_id = value;
			}
			get{return _isAssignment_ed_id;}
		}
		private		int		_ed_index; 
		private		bool	_isAssignment_ed_index =false;
		private		bool  _DBNull_ed_index=false; 
		public int ed_index
		{
			set
			{
				_ed_index = value;
				_isAssignment_ed_index = true;
				_DBNull_ed_index=false;
			}
			get { return _ed_index; }
		}
		public bool DBNull_ed_index
		{
			set
			{
				if(value)
				{
					_DBNull_ed_index=true;
					_isAssignment_ed_index = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_index 不允许设置 false,如需取消NULL赋值 您可以赋值ed_index!"); 
				}
			}
			get{return _DBNull_ed_index;}
		}
		public bool IsAssignment_ed_index
		{
			set
			{
				_isAssignment_ed_index = value;
			}
			get{return _isAssignment_ed_index;}
		}
		private		Guid		_ed_eid; 
		private		bool	_isAssignment_ed_eid =false;
		private		bool  _DBNull_ed_eid=false; 
		/// <summary>
		/// Same pattern as ed_id: assigning any Guid, even Guid.Empty, marks ed_eid assigned and
		/// not null.
		/// </summary>
		public Guid ed_eid
		{
			set
			{
				_ed_eid = value;
				_isAssignment_ed_eid = true;
				_DBNull_ed_eid=false;
			}
			get { return _ed_eid; }
		}
		public bool DBNull_ed_eid
		{
			set
			{
				if(value)
				{
					_DBNull_ed_eid=true;
					_isAssignment_ed_eid = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_eid 不允许设置 false,如需取消NULL赋值 您可以赋值ed_eid!"); 
				}
			}
			get{return _DBNull_ed_eid;}
		}
		public bool IsAssignment_ed_eid
		{
			set
			{
				_isAssignment_ed_eid = value;
			}
			get{return _isAssignment_ed_eid;}
		}
		private		Guid		_ed_did; 
		private		bool	_isAssignment_ed_did =false;
		private		bool  _DBNull_ed_did=false; 
		public Guid ed_did
		{
			set
			{
				_ed_did = value;
				_isAssignment_ed_did = true;
				_DBNull_ed_did=false;
			}
			get { return _ed_did; }
		}
		public bool DBNull_ed_did
		{
			// Marking ed_did null leaves _ed_did unchanged, so its getter still returns the
			// earlier Guid; read DBNull_ed_did first.
			set
			{
				if(value)
				{
					_DBNull_ed_did=true;
					_isAssignment_ed_did = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_did 不允许设置 false,如需取消NULL赋值 您可以赋值ed_did!"); 
				}
			}
			get{return _DBNull_ed_did;}
		}
		public bool IsAssignment_ed_did
		{
			set
			{
				_isAssignment_ed_did = value;
			}
			get{return _isAssignment_ed_did;}
		}
		private		DateTime		_ed_cdate; 
		private		bool	_isAssignment_ed_cdate =false;
		private		bool  _DBNull_ed_cdate=false; 
		/// <summary>
		/// An unassigned date reads as default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public DateTime ed_cdate
		{
			set
			{
				_ed_cdate = value;
				_isAssignment_ed_cdate = true;
				_DBNull_ed_cdate=false;
			}
			get { return _ed_cdate; }
		}
		public bool DBNull_ed_cdate
		{
			set
			{
				if(value)
				{
					_DBNull_ed_cdate=true;
					_isAssignment_ed_cdate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值ed_cdate!"); 
				}
			}
			get{return _DBNull_ed_cdate;}
		}
		public bool IsAssignment_ed_cdate
		{
			set
			{
				_isAssignment_ed_cdate = value;
			}
			get{return _isAssignment_ed_cdate;}
		}
		private		DateTime		_ed_udate; 
		private		bool	_isAssignment_ed_udate =false;
		private		bool  _DBNull_ed_udate=false; 
		public DateTime ed_udate
		{
			set
			{
				_ed_udate = value;
				_isAssignment_ed_udate = true;
				_DBNull_ed_udate=false;
			}
			get { return _ed_udate; }
		}
		public bool DBNull_ed_udate
		{
			set
			{
				if(value)
				{
					_DBNull_ed_udate=true;
					_isAssignment_ed_udate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ed_udate 不允许设置 false,如需取消NULL赋值 您可以赋值ed_udate!"); 
				}
			}
			get{return _DBNull_ed_udate;}
		}
		public bool IsAssignment_ed_udate
		{
			set
			{
				_isAssignment_ed_udate = value;
			}
			get{return _isAssignment_ed_udate;}
		}
	}
}
