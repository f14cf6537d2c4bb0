/*
 * Holds one record of eleven typed values (Guid, int, string, DateTime), each tracked by a stored
 * value, an assignment flag and a null flag. Assigning a value marks the column assigned and not
 * null; setting its null flag to true marks it null and assigned without changing the stored
 * value; setting a null flag to false throws. Assignment flags can be set either way, so a caller
 * can clear them while null flags stay as they are. Contact columns such as phone and email are
 * plain strings stored without any format check.
 */
using System;
namespace EldaTor
{
	[Serializable]
	public class SOLLAZO_ExternalPerson_Model
	{
		public SOLLAZO_ExternalPerson_Model()
		{}
		#region Model
		/// <summary>
		/// Three fields per column: value, assignment flag, null flag. A new instance has
		/// Guid.Empty, 0, null or DateTime.MinValue in each value and false in every flag, so no
		/// column counts as assigned until a setter runs.
		/// </summary>
		private Guid _dep_id;
		private bool _isAssignment_dep_id;
		private bool _DBNull_dep_id;
		private int _dep_index;
		private bool _isAssignment_dep_index;
		private bool _DBNull_dep_index;
		private Guid _dep_did;
		private bool _isAssignment_dep_did;
		private bool _DBNull_dep_did;
		private string _dep_name;
		private bool _isAssignment_dep_name;
		private bool _DBNull_dep_name;
		private string _dep_initials;
		private bool _isAssignment_dep_initials;
		private bool _DBNull_dep_initials;
		private string _dep_phone;
		private bool _isAssignment_dep_phone;
		private bool _DBNull_dep_phone;
		private string _dep_email;
		private bool _isAssignment_dep_email;
		private bool _DBNull_dep_email;
		private string _dep_company;
		private bool _isAssignment_dep_company;
		private bool _DBNull_dep_company;
		private string _dep_job;
		private bool _isAssignment_dep_job;
		private bool _DBNull_dep_job;
		private DateTime _dep_cdate;
		private bool _isAssignment_dep_cdate;
		private bool _DBNull_dep_cdate;
		private DateTime _dep_udate;
		private bool _isAssignment_dep_udate;
		private bool _DBNull_dep_udate;

		public Guid dep_id
		{
			set
			{
				// Marks dep_id assigned and cancels an earlier DBNull_dep_id = true; assigning the
				// value is the only way the null flag returns to false.
				this._dep_id = value;
				_isAssignment_dep_id=true;
				this._DBNull_dep_id = false;
			}
			get{return this._dep_id;}
		}
		
		/// <summary>
		/// Setting true marks the column null and assigned but leaves _dep_id untouched, so dep_id
		/// still returns its last value; check this flag before reading it.
		/// </summary>
		public bool DBNull_dep_id
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_id=true;
					_isAssignment_dep_id=true;
				}
				else
				{
					// False always throws a plain System.Exception, even when the flag is already
					// false; the message directs the caller to assign dep_id instead.
					throw new Exception("_DBNull_dep_id 不允许设置 false,如需取消NULL赋值 您可以赋值dep_id!");
				}
			}
			get{return this._DBNull_dep_id;}
		}

		/// <summary>
		/// Settable both ways; setting it false does not clear _DBNull_dep_id, so a column can read
		/// as unassigned and null together.
		/// </summary>
		public bool IsAssignment_dep_id
		{
			set{this._isAssignment_dep_id = value;}
			get{return this._isAssignment_dep_id;}
		}
		
		public int dep_index
		{
			set
			{
				this._dep_index = value;
				_isAssignment_dep_index=true;
				this._DBNull_dep_index = false;
			}
			get{return this._dep_index;}
		}
		
		public bool DBNull_dep_index
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_index=true;
					_isAssignment_dep_index=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_index 不允许设置 false,如需取消NULL赋值 您可以赋值dep_index!");
				}
			}
			get{return this._DBNull_dep_index;}
		}

		public bool IsAssignment_dep_index
		{
			set{this._isAssignment_dep_index = value;}
			get{return this._isAssignment_dep_index;}
		}
		
		public Guid dep_did
		{
			set
			{
				// Same Guid type and tracking as dep_id; it reads as Guid.Empty until assigned,
				// and no setter checks that it matches any other record.
				this._dep_did = value;
				_isAssignment_dep_did=true;
				this._DBNull_dep_did = false;
			}
			get{return this._dep_did;}
		}
		
		public bool DBNull_dep_did
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_did=true;
					_isAssignment_dep_did=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_did 不允许设置 false,如需取消NULL赋值 您可以赋值dep_did!");
				}
			}
			get{return this._DBNull_dep_did;}
		}

		public bool IsAssignment_dep_did
		{
			set{this._isAssignment_dep_did = value;}
			get{return this._isAssignment_dep_did;}
		}
		
		public string dep_name
		{
			set
			{
				// Assigning a null string still marks dep_name assigned and not null, so a null
				// name and DBNull_dep_name = true are distinct states.
				this._dep_name = value;
				_isAssignment_dep_name=true;
				this._DBNull_dep_name = false;
			}
			get{return this._dep_name;}
		}
		
		public bool DBNull_dep_name
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_name=true;
					_isAssignment_dep_name=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_name 不允许设置 false,如需取消NULL赋值 您可以赋值dep_name!");
				}
			}
			get{return this._DBNull_dep_name;}
		}

		public bool IsAssignment_dep_name
		{
			set{this._isAssignment_dep_name = value;}
			get{return this._isAssignment_dep_name;}
		}
		
		public string dep_initials
		{
			set
			{
				this._dep_initials = value;
				_isAssignment_dep_initials=true;
				this._DBNull_dep_initials = false;
			}
			get{return this._dep_initials;}
		}
		
		public bool DBNull_dep_initials
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_initials=true;
					_isAssignment_dep_initials=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_initials 不允许设置 false,如需取消NULL赋值 您可以赋值dep_initials!");
				}
			}
			get{return this._DBNull_dep_initials;}
		}

		public bool IsAssignment_dep_initials
		{
			set{this._isAssignment_dep_initials = value;}
			get{return this._isAssignment_dep_initials;}
		}
		
		public string dep_phone
		{
			set
			{
				// Any string is stored as given, empty or null included; nothing checks digits or
				// length.
				this._dep_phone = value;
				_isAssignment_dep_phone=true;
				this._DBNull_dep_phone = false;
			}
			get{return this._dep_phone;}
		}
		
		public bool DBNull_dep_phone
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_phone=true;
					_isAssignment_dep_phone=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_phone 不允许设置 false,如需取消NULL赋值 您可以赋值dep_phone!");
				}
			}
			get{return this._DBNull_dep_phone;}
		}

		public bool IsAssignment_dep_phone
		{
			set{this._isAssignment_dep_phone = value;}
			get{return this._isAssignment_dep_phone;}
		}
		
		public string dep_email
		{
			set
			{
				// No address check is made; an empty string is an assigned, non-null value, unlike
				// DBNull_dep_email = true.
				this._dep_email = value;
				_isAssignment_dep_email=true;
				this._DBNull_dep_email = false;
			}
			get{return this._dep_email;}
		}
		
		public bool DBNull_dep_email
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_email=true;
					_isAssignment_dep_email=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_email 不允许设置 false,如需取消NULL赋值 您可以赋值dep_email!");
				}
			}
			get{return this._DBNull_dep_email;}
		}

		public bool IsAssignment_dep_email
		{
			set{this._isAssignment_dep_email = value;}
			get{return this._isAssignment_dep_email;}
		}
		
		public string dep_company
		{
			set
			{
				this._dep_company = value;
				_isAssignment_dep_company=true;
				this._DBNull_dep_company = false;
			}
			get{return this._dep_company;}
		}
		
		public bool DBNull_dep_company
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_company=true;
					_isAssignment_dep_company=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_company 不允许设置 false,如需取消NULL赋值 您可以赋值dep_company!");
				}
			}
			get{return this._DBNull_dep_company;}
		}

		public bool IsAssignment_dep_company
		{
			set{this._isAssignment_dep_company = value;}
			get{return this._isAssignment_dep_company;}
		}
		
		public string dep_job
		{
			set
			{
				this._dep_job = value;
				_isAssignment_dep_job=true;
				this._DBNull_dep_job = false;
			}
			get{return this._dep_job;}
		}
		
		public bool DBNull_dep_job
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_job=true;
					_isAssignment_dep_job=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_job 不允许设置 false,如需取消NULL赋值 您可以赋值dep_job!");
				}
			}
			get{return this._DBNull_dep_job;}
		}

		public bool IsAssignment_dep_job
		{
			set{this._isAssignment_dep_job = value;}
			get{return this._isAssignment_dep_job;}
		}
		
		public DateTime dep_cdate
		{
			set
			{
				// Reads as DateTime.MinValue until assigned; IsAssignment_dep_cdate tells an unset
				// date from a real one.
				this._dep_cdate = value;
				_isAssignment_dep_cdate=true;
				this._DBNull_dep_cdate = false;
			}
			get{return this._dep_cdate;}
		}
		
		public bool DBNull_dep_cdate
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_cdate=true;
					_isAssignment_dep_cdate=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值dep_cdate!");
				}
			}
			get{return this._DBNull_dep_cdate;}
		}

		public bool IsAssignment_dep_cdate
		{
			set{this._isAssignment_dep_cdate = value;}
			get{return this._isAssignment_dep_cdate;}
		}
		
		public DateTime dep_udate
		{
			set
			{
				// Set independently of dep_cdate; assigning one timestamp leaves the other and its
				// flags unchanged.
				this._dep_udate = value;
				_isAssignment_dep_udate=true;
				this._DBNull_dep_udate = false;
			}
			get{return this._dep_udate;}
		}
		
		public bool DBNull_dep_udate
		{
			set
			{
				if(value)
				{
					this._DBNull_dep_udate=true;
					_isAssignment_dep_udate=true;
				}
				else
				{
					throw new Exception("_DBNull_dep_udate 不允许设置 false,如需取消NULL赋值 您可以赋值dep_udate!");
				}
			}
			get{return this._DBNull_dep_udate;}
		}

		public bool IsAssignment_dep_udate
		{
			set{this._isAssignment_dep_udate = value;}
			get{return this._isAssignment_dep_udate;}
		}
		
		#endregion Model
	}
}
