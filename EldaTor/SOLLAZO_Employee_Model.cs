/*
 * Holds sixteen values of one record: two Guids, two ints, eight strings, two bools and two dates.
 * Each value is kept in a private field beside an assigned flag and a null flag. Writing a value
 * sets the assigned flag and clears the null flag. Setting the null flag to true also sets the
 * assigned flag and leaves the stored value as it was, while false is rejected with an exception.
 * The three states per property are never touched, given a value, and marked null, and only the
 * flags tell them apart. Nothing in the class reads its own flags.
 */
using System;

namespace EldaTor
{
	public  class SOLLAZO_Employee_Model
	{
		/// <summary>
		/// Defaults to Guid.Empty until written.
		/// </summary>
		private		Guid		_ee_id; 
		private		bool	_isAssignment_ee_id =false;
		private		bool  _DBNull_ee_id=false; 
		public Guid ee_id
		{
			// Every value setter in this class follows this order: store the value, set the
			// assigned flag, then clear the null flag, so a later write supersedes an earlier null
			// mark.
			set
			{
				_ee_id = value;
				_isAssignment_ee_id = true;
				_DBNull_ee_id=false;
			}
			get { return _ee_id; }
		}
		public bool DBNull_ee_id
		{
			// Only true is accepted; the stored Guid is kept, so ee_id still returns its last
			// value while DBNull_ee_id is true. False throws a plain Exception whose message says
			// to assign ee_id to cancel the null mark.
			set
			{
				if(value)
				{
					_DBNull_ee_id=true;
					_isAssignment_ee_id = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_id 不允许设置 false,如需取消NULL赋值 您可以赋值ee_id!"); 
				}
			}
			get{return _DBNull_ee_id;}
		}
		public bool IsAssignment_ee_id
		{
			// Writes only this flag: setting it false does not clear _ee_id or _DBNull_ee_id, so a
			// caller can end up with a null mark on a property reported as unassigned.
			set
			{
				_isAssignment_ee_id = value;
			}
			get{return _isAssignment_ee_id;}
		}
		private		int		_ee_index; 
		private		bool	_isAssignment_ee_index =false;
		private		bool  _DBNull_ee_index=false; 
		/// <summary>
		/// Defaults to 0; an assigned 0 and an untouched index differ only in
		/// IsAssignment_ee_index.
		/// </summary>
		public int ee_index
		{
			set
			{
				_ee_index = value;
				_isAssignment_ee_index = true;
				_DBNull_ee_index=false;
			}
			get { return _ee_index; }
		}
		public bool DBNull_ee_index
		{
			set
			{
				if(value)
				{
					_DBNull_ee_index=true;
					_isAssignment_ee_index = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_index 不允许设置 false,如需取消NULL赋值 您可以赋值ee_index!"); 
				}
			}
			get{return _DBNull_ee_index;}
		}
		public bool IsAssignment_ee_index
		{
			set
			{
				_isAssignment_ee_index = value;
			}
			get{return _isAssignment_ee_index;}
		}
		private		String		_ee_name; 
		private		bool	_isAssignment_ee_name =false;
		private		bool  _DBNull_ee_name=false; 
		/// <summary>
		/// Assigning null here counts as a value, not as a null mark: IsAssignment_ee_name becomes
		/// true and DBNull_ee_name false.
		/// </summary>
		public string ee_name
		{
			set
			{
				_ee_name = value;
				_isAssignment_ee_name = true;
				_DBNull_ee_name=false;
			}
			get { return _ee_name; }
		}
		public bool DBNull_ee_name
		{
			set
			{
				if(value)
				{
					_DBNull_ee_name=true;
					_isAssignment_ee_name = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_name 不允许设置 false,如需取消NULL赋值 您可以赋值ee_name!"); 
				}
			}
			get{return _DBNull_ee_name;}
		}
		public bool IsAssignment_ee_name
		{
			set
			{
				_isAssignment_ee_name = value;
			}
			get{return _isAssignment_ee_name;}
		}
		private		String		_ee_job; 
		private		bool	_isAssignment_ee_job =false;
		private		bool  _DBNull_ee_job=false; 
		public string ee_job
		{
			set
			{
				_ee_job = value;
				_isAssignment_ee_job = true;
				_DBNull_ee_job=false;
			}
			get { return _ee_job; }
		}
		public bool DBNull_ee_job
		{
			set
			{
				if(value)
				{
					_DBNull_ee_job=true;
					_isAssignment_ee_job = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_job 不允许设置 false,如需取消NULL赋值 您可以赋值ee_job!"); 
				}
			}
			get{return _DBNull_ee_job;}
		}
		public bool IsAssignment_ee_job
		{
			set
			{
				_isAssignment_ee_job = value;
			}
			get{return _isAssignment_ee_job;}
		}
		/// <summary>
		/// Phone, email and user are stored as plain strings with no format check in their setters;
		/// empty strings count as assigned values.
		/// </summary>
		private		String		_ee_phone; 
		private		bool	_isAssignment_ee_phone =false;
		private		bool  _DBNull_ee_phone=false; 
		public string ee_phone
		{
			set
			{
				_ee_phone = value;
				_isAssignment_ee_phone = true;
				_DBNull_ee_phone=false;
			}
			get { return _ee_phone; }
		}
		public bool DBNull_ee_phone
		{
			set
			{
				if(value)
				{
					_DBNull_ee_phone=true;
					_isAssignment_ee_phone = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_phone 不允许设置 false,如需取消NULL赋值 您可以赋值ee_phone!"); 
				}
			}
			get{return _DBNull_ee_phone;}
		}
		public bool IsAssignment_ee_phone
		{
			set
			{
				_isAssignment_ee_phone = value;
			}
			get{return _isAssignment_ee_phone;}
		}
		private		String		_ee_email; 
		private		bool	_isAssignment_ee_email =false;
		private		bool  _DBNull_ee_email=false; 
		public string ee_email
		{
			set
			{
				_ee_email = value;
				_isAssignment_ee_email = true;
				_DBNull_ee_email=false;
			}
			get { return _ee_email; }
		}
		public bool DBNull_ee_email
		{
			set
			{
				if(value)
				{
					_DBNull_ee_email=true;
					_isAssignment_ee_email = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_email 不允许设置 false,如需取消NULL赋值 您可以赋值ee_email!"); 
				}
			}
			get{return _DBNull_ee_email;}
		}
		public bool IsAssignment_ee_email
		{
			set
			{
				_isAssignment_ee_email = value;
			}
			get{return _isAssignment_ee_email;}
		}
		private		String		_ee_user; 
		private		bool	_isAssignment_ee_user =false;
		private		bool  _DBNull_ee_user=false; 
		public string ee_user
		{
			set
			{
				_ee_user = value;
				_isAssignment_ee_user = true;
				_DBNull_ee_user=false;
			}
			get { return _ee_user; }
		}
		public bool DBNull_ee_user
		{
			set
			{
				if(value)
				{
					_DBNull_ee_user=true;
					_isAssignment_ee_user = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_user 不允许设置 false,如需取消NULL赋值 您可以赋值ee_user!"); 
				}
			}
			get{return _DBNull_ee_user;}
		}
		public bool IsAssignment_ee_user
		{
			set
			{
				_isAssignment_ee_user = value;
			}
			get{return _isAssignment_ee_user;}
		}
		private		String		_ee_pass; 
		private		bool	_isAssignment_ee_pass =false;
		private		bool  _DBNull_ee_pass=false; 
		/// <summary>
		/// The string is stored and returned exactly as given, with no change in either accessor.
		/// </summary>
		public string ee_pass
		{
			set
			{
				_ee_pass = value;
				_isAssignment_ee_pass = true;
				_DBNull_ee_pass=false;
			}
			get { return _ee_pass; }
		}
		public bool DBNull_ee_pass
		{
			set
			{
				if(value)
				{
					_DBNull_ee_pass=true;
					_isAssignment_ee_pass = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_pass 不允许设置 false,如需取消NULL赋值 您可以赋值ee_pass!"); 
				}
			}
			get{return _DBNull_ee_pass;}
		}
		public bool IsAssignment_ee_pass
		{
			set
			{
				_isAssignment_ee_pass = value;
			}
			get{return _isAssignment_ee_pass;}
		}
		private		String		_ee_note; 
		private		bool	_isAssignment_ee_note =false;
		private		bool  _DBNull_ee_note=false; 
		public string ee_note
		{
			set
			{
				_ee_note = value;
				_isAssignment_ee_note = true;
				_DBNull_ee_note=false;
			}
			get { return _ee_note; }
		}
		public bool DBNull_ee_note
		{
			set
			{
				// The return after the two flag assignments keeps control from reaching the throw;
				// every null-flag setter in the class has this shape.
				if(value)
				{
					_DBNull_ee_note=true;
					_isAssignment_ee_note = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_note 不允许设置 false,如需取消NULL赋值 您可以赋值ee_note!"); 
				}
			}
			get{return _DBNull_ee_note;}
		}
		public bool IsAssignment_ee_note
		{
			set
			{
				_isAssignment_ee_note = value;
			}
			get{return _isAssignment_ee_note;}
		}
		private		String		_ee_initials; 
		private		bool	_isAssignment_ee_initials =false;
		private		bool  _DBNull_ee_initials=false; 
		/// <summary>
		/// No length or format check is made on the initials; any string, including null, is stored
		/// and marked assigned.
		/// </summary>
		public string ee_initials
		{
			set
			{
				_ee_initials = value;
				_isAssignment_ee_initials = true;
				_DBNull_ee_initials=false;
			}
			get { return _ee_initials; }
		}
		public bool DBNull_ee_initials
		{
			set
			{
				if(value)
				{
					_DBNull_ee_initials=true;
					_isAssignment_ee_initials = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_initials 不允许设置 false,如需取消NULL赋值 您可以赋值ee_initials!"); 
				}
			}
			get{return _DBNull_ee_initials;}
		}
		public bool IsAssignment_ee_initials
		{
			set
			{
				_isAssignment_ee_initials = value;
			}
			get{return _isAssignment_ee_initials;}
		}
		/// <summary>
		/// The bool defaults to false, so a false from ee_notAllowLogin means either assigned false
		/// or never assigned; IsAssignment_ee_notAllowLogin tells which.
		/// </summary>
		private		bool		_ee_notAllowLogin; 
		private		bool	_isAssignment_ee_notAllowLogin =false;
		private		bool  _DBNull_ee_notAllowLogin=false; 
		public bool ee_notAllowLogin
		{
			set
			{
				_ee_notAllowLogin = value;
				_isAssignment_ee_notAllowLogin = true;
				_DBNull_ee_notAllowLogin=false;
			}
			get { return _ee_notAllowLogin; }
		}
		public bool DBNull_ee_notAllowLogin
		{
			set
			{
				if(value)
				{
					_DBNull_ee_notAllowLogin=true;
					_isAssignment_ee_notAllowLogin = true;
					return;
				}
				else
				{
					// The message text spells the property name in lower case.
					throw new Exception("_DBNull_ee_notallowlogin 不允许设置 false,如需取消NULL赋值 您可以赋值ee_notallowlogin!"); 
				}
			}
			get{return _DBNull_ee_notAllowLogin;}
		}
		public bool IsAssignment_ee_notAllowLogin
		{
			set
			{
				_isAssignment_ee_notAllowLogin = value;
			}
			get{return _isAssignment_ee_notAllowLogin;}
		}
		/// <summary>
		/// As with ee_notAllowLogin, false is also the default, so read IsAssignment_ee_bespeak
		/// before relying on the value.
		/// </summary>
		private		bool		_ee_bespeak; 
		private		bool	_isAssignment_ee_bespeak =false;
		private		bool  _DBNull_ee_bespeak=false; 
		public bool ee_bespeak
		{
			set
			{
				_ee_bespeak = value;
				_isAssignment_ee_bespeak = true;
				_DBNull_ee_bespeak=false;
			}
			get { return _ee_bespeak; }
		}
		public bool DBNull_ee_bespeak
		{
			// Setting this true leaves _ee_bespeak at its old value, which is false if it was
			// never written.
			set
			{
				if(value)
				{
					_DBNull_ee_bespeak=true;
					_isAssignment_ee_bespeak = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_bespeak 不允许设置 false,如需取消NULL赋值 您可以赋值ee_bespeak!"); 
				}
			}
			get{return _DBNull_ee_bespeak;}
		}
		public bool IsAssignment_ee_bespeak
		{
			set
			{
				_isAssignment_ee_bespeak = value;
			}
			get{return _isAssignment_ee_bespeak;}
		}
		/// <summary>
		/// Defaults to 0 like ee_index; the setter accepts any int without a range check.
		/// </summary>
		private		int		_ee_role; 
		private		bool	_isAssignment_ee_role =false;
		private		bool  _DBNull_ee_role=false; 
		public int ee_role
		{
			set
			{
				_ee_role = value;
				_isAssignment_ee_role = true;
				_DBNull_ee_role=false;
			}
			get { return _ee_role; }
		}
		public bool DBNull_ee_role
		{
			// Marking the role null keeps the previous int, so ee_role may still return a nonzero
			// number while DBNull_ee_role is true.
			set
			{
				if(value)
				{
					_DBNull_ee_role=true;
					_isAssignment_ee_role = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_role 不允许设置 false,如需取消NULL赋值 您可以赋值ee_role!"); 
				}
			}
			get{return _DBNull_ee_role;}
		}
		public bool IsAssignment_ee_role
		{
			set
			{
				_isAssignment_ee_role = value;
			}
			get{return _isAssignment_ee_role;}
		}
		/// <summary>
		/// Unassigned dates read as default(DateTime), which is DateTime.MinValue, and a null mark
		/// leaves the previous date in place.
		/// </summary>
		private		DateTime		_ee_cdate; 
		private		bool	_isAssignment_ee_cdate =false;
		private		bool  _DBNull_ee_cdate=false; 
		public DateTime ee_cdate
		{
			set
			{
				_ee_cdate = value;
				_isAssignment_ee_cdate = true;
				_DBNull_ee_cdate=false;
			}
			get { return _ee_cdate; }
		}
		public bool DBNull_ee_cdate
		{
			set
			{
				if(value)
				{
					_DBNull_ee_cdate=true;
					_isAssignment_ee_cdate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值ee_cdate!"); 
				}
			}
			get{return _DBNull_ee_cdate;}
		}
		public bool IsAssignment_ee_cdate
		{
			set
			{
				// Clearing the assigned flag alone leaves DBNull_ee_cdate and the stored date as
				// they were.
				_isAssignment_ee_cdate = value;
			}
			get{return _isAssignment_ee_cdate;}
		}
		private		DateTime		_ee_udate; 
		private		bool	_isAssignment_ee_udate =false;
		private		bool  _DBNull_ee_udate=false; 
		public DateTime ee_udate
		{
			set
			{
				_ee_udate = value;
				_isAssignment_ee_udate = true;
				_DBNull_ee_udate=false;
			}
			get { return _ee_udate; }
		}
		public bool DBNull_ee_udate
		{
			// Setting true here after ee_udate was written keeps that date stored; assigning
			// ee_udate again is the only way to clear the mark.
			set
			{
				if(value)
				{
					_DBNull_ee_udate=true;
					_isAssignment_ee_udate = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_udate 不允许设置 false,如需取消NULL赋值 您可以赋值ee_udate!"); 
				}
			}
			get{return _DBNull_ee_udate;}
		}
		public bool IsAssignment_ee_udate
		{
			set
			{
				_isAssignment_ee_udate = value;
			}
			get{return _isAssignment_ee_udate;}
		}
		private		Guid		_ee_mrid; 
		private		bool	_isAssignment_ee_mrid =false;
		private		bool  _DBNull_ee_mrid=false; 
		/// <summary>
		/// Repeats the same rules with a Guid that defaults to Guid.Empty; assigning Guid.Empty
		/// still counts as an assignment.
		/// </summary>
		public Guid ee_mrid
		{
			set
			{
				_ee_mrid = value;
				_isAssignment_ee_mrid = true;
				_DBNull_ee_mrid=false;
			}
			get { return _ee_mrid; }
		}
		public bool DBNull_ee_mrid
		{
			set
			{
				if(value)
				{
					_DBNull_ee_mrid=true;
					_isAssignment_ee_mrid = true;
					return;
				}
				else
				{
					throw new Exception("_DBNull_ee_mrid 不允许设置 false,如需取消NULL赋值 您可以赋值ee_mrid!"); 
				}
			}
			get{return _DBNull_ee_mrid;}
		}
		public bool IsAssignment_ee_mrid
		{
			// Setting true without any write marks ee_mrid assigned while it still holds
			// Guid.Empty.
			set
			{
				_isAssignment_ee_mrid = value;
			}
			get{return _isAssignment_ee_mrid;}
		}
	}
}
