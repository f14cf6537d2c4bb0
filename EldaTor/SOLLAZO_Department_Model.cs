/*
 * Holds one record of eight typed values (Guid, int, string, DateTime), each paired with two
 * flags: an assignment flag that turns true once the value or its null flag is set, and a null
 * flag that marks the value as null without touching the stored field. Value setters set the
 * assignment flag and clear the null flag. Null-flag setters accept only true and also set the
 * assignment flag. Assignment flags can be set either way, so a caller can reset them. All flags
 * are private fields of a [Serializable] type, so field-based serialization carries them along
 * with the values.
 */
using System;
namespace EldaTor
{
	[Serializable]
	public class SOLLAZO_Department_Model
	{
		public SOLLAZO_Department_Model()
		{}

		/// <summary>
		/// Every column uses three fields: the stored value, whether it has been set since
		/// construction or since a caller last cleared the flag, and whether it is to be read as
		/// null. A new instance has Guid.Empty, 0, null or DateTime.MinValue in each value and
		/// false in every flag.
		/// </summary>
		private Guid _d_id;
		private bool _isAssignment_d_id;
		private bool _DBNull_d_id;
		private Guid _d_parent;
		private bool _isAssignment_d_parent;
		private bool _DBNull_d_parent;
		private int _d_index;
		private bool _isAssignment_d_index;
		private bool _DBNull_d_index;
		private string _d_name;
		private bool _isAssignment_d_name;
		private bool _DBNull_d_name;
		private string _d_initials;
		private bool _isAssignment_d_initials;
		private bool _DBNull_d_initials;
		private string _d_note;
		private bool _isAssignment_d_note;
		private bool _DBNull_d_note;
		private DateTime _d_cdate;
		private bool _isAssignment_d_cdate;
		private bool _DBNull_d_cdate;
		private DateTime _d_udate;
		private bool _isAssignment_d_udate;
		private bool _DBNull_d_udate;

		public Guid d_id
		{
			// Any assignment, even of the current value, marks the column assigned and cancels an
			// earlier DBNull_d_id = true; this is the only way the null flag goes back to false.
			set
			{
				this._d_id = value;
				_isAssignment_d_id=true;
				this._DBNull_d_id = false;
			}
			get{return this._d_id;}
		}
		
		/// <summary>
		/// Setting true marks the column null and assigned but leaves _d_id as it was, so d_id
		/// still returns the old value; check this flag before using d_id.
		/// </summary>
		public bool DBNull_d_id
		{
			set
			{
				if(value)
				{
					this._DBNull_d_id=true;
					_isAssignment_d_id=true;
				}
				else
				{
					// False is always refused with a plain System.Exception, even when the flag is
					// already false; the message points the caller to assigning d_id instead.
					throw new Exception("_DBNull_d_id 不允许设置 false,如需取消NULL赋值 您可以赋值d_id!");
				}
			}
			get{return this._DBNull_d_id;}
		}

		/// <summary>
		/// Unlike the other two members, this flag takes either value; setting it false leaves
		/// _DBNull_d_id unchanged, so a column can read as unassigned and null at once.
		/// </summary>
		public bool IsAssignment_d_id
		{
			set{this._isAssignment_d_id = value;}
			get{return this._isAssignment_d_id;}
		}
		
		public Guid d_parent
		{
			set
			{
				this._d_parent = value;
				_isAssignment_d_parent=true;
				this._DBNull_d_parent = false;
			}
			get{return this._d_parent;}
		}
		
		public bool DBNull_d_parent
		{
			set
			{
				if(value)
				{
					this._DBNull_d_parent=true;
					_isAssignment_d_parent=true;
				}
				else
				{
					throw new Exception("_DBNull_d_parent 不允许设置 false,如需取消NULL赋值 您可以赋值d_parent!");
				}
			}
			get{return this._DBNull_d_parent;}
		}

		public bool IsAssignment_d_parent
		{
			set{this._isAssignment_d_parent = value;}
			get{return this._isAssignment_d_parent;}
		}
		
		public int d_index
		{
			set
			{
				this._d_index = value;
				_isAssignment_d_index=true;
				this._DBNull_d_index = false;
			}
			get{return this._d_index;}
		}
		
		public bool DBNull_d_index
		{
			set
			{
				if(value)
				{
					this._DBNull_d_index=true;
					_isAssignment_d_index=true;
				}
				else
				{
					throw new Exception("_DBNull_d_index 不允许设置 false,如需取消NULL赋值 您可以赋值d_index!");
				}
			}
			get{return this._DBNull_d_index;}
		}

		public bool IsAssignment_d_index
		{
			set{this._isAssignment_d_index = value;}
			get{return this._isAssignment_d_index;}
		}
		
		public string d_name
		{
			set
			{
				// Assigning a null string still clears the null flag and marks the column
				// assigned, so d_name = null and DBNull_d_name = true are two different states.
				this._d_name = value;
				_isAssignment_d_name=true;
				this._DBNull_d_name = false;
			}
			get{return this._d_name;}
		}
		
		public bool DBNull_d_name
		{
			set
			{
				if(value)
				{
					this._DBNull_d_name=true;
					_isAssignment_d_name=true;
				}
				else
				{
					throw new Exception("_DBNull_d_name 不允许设置 false,如需取消NULL赋值 您可以赋值d_name!");
				}
			}
			get{return this._DBNull_d_name;}
		}

		public bool IsAssignment_d_name
		{
			set{this._isAssignment_d_name = value;}
			get{return this._isAssignment_d_name;}
		}
		
		public string d_initials
		{
			set
			{
				this._d_initials = value;
				_isAssignment_d_initials=true;
				this._DBNull_d_initials = false;
			}
			get{return this._d_initials;}
		}
		
		public bool DBNull_d_initials
		{
			set
			{
				if(value)
				{
					this._DBNull_d_initials=true;
					_isAssignment_d_initials=true;
				}
				else
				{
					throw new Exception("_DBNull_d_initials 不允许设置 false,如需取消NULL赋值 您可以赋值d_initials!");
				}
			}
			get{return this._DBNull_d_initials;}
		}

		public bool IsAssignment_d_initials
		{
			set{this._isAssignment_d_initials = value;}
			get{return this._isAssignment_d_initials;}
		}
		
		public string d_note
		{
			set
			{
				this._d_note = value;
				_isAssignment_d_note=true;
				this._DBNull_d_note = false;
			}
			get{return this._d_note;}
		}
		
		public bool DBNull_d_note
		{
			set
			{
				if(value)
				{
					this._DBNull_d_note=true;
					_isAssignment_d_note=true;
				}
				else
				{
					throw new Exception("_DBNull_d_note 不允许设置 false,如需取消NULL赋值 您可以赋值d_note!");
				}
			}
			get{return this._DBNull_d_note;}
		}

		public bool IsAssignment_d_note
		{
			set{this._isAssignment_d_note = value;}
			get{return this._isAssignment_d_note;}
		}
		
		public DateTime d_cdate
		{
			set
			{
				// Without any assignment the getter returns DateTime.MinValue; nothing here fills
				// in the current time.
				this._d_cdate = value;
				_isAssignment_d_cdate=true;
				this._DBNull_d_cdate = false;
			}
			get{return this._d_cdate;}
		}
		
		public bool DBNull_d_cdate
		{
			set
			{
				if(value)
				{
					this._DBNull_d_cdate=true;
					_isAssignment_d_cdate=true;
				}
				else
				{
					throw new Exception("_DBNull_d_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值d_cdate!");
				}
			}
			get{return this._DBNull_d_cdate;}
		}

		public bool IsAssignment_d_cdate
		{
			set{this._isAssignment_d_cdate = value;}
			get{return this._isAssignment_d_cdate;}
		}
		
		public DateTime d_udate
		{
			set
			{
				this._d_udate = value;
				_isAssignment_d_udate=true;
				this._DBNull_d_udate = false;
			}
			get{return this._d_udate;}
		}
		
		public bool DBNull_d_udate
		{
			set
			{
				if(value)
				{
					this._DBNull_d_udate=true;
					_isAssignment_d_udate=true;
				}
				else
				{
					throw new Exception("_DBNull_d_udate 不允许设置 false,如需取消NULL赋值 您可以赋值d_udate!");
				}
			}
			get{return this._DBNull_d_udate;}
		}

		public bool IsAssignment_d_udate
		{
			set{this._isAssignment_d_udate = value;}
			get{return this._isAssignment_d_udate;}
		}
		
	}
}
