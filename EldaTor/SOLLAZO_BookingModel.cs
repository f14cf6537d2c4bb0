/*
 * Holds one record of the SOLLAZO_Booking table as seventeen columns. Each column keeps a value
 * field plus two flags: whether the column was assigned and whether it is marked as database NULL.
 * Assigning a value sets the assigned flag and clears the NULL flag, while setting the NULL
 * property to true sets both flags, so the last of the two writes decides the column's state. With
 * the two flags, code that reads the object can tell an unset column from one set to its type's
 * default and from one meant to be NULL. No column depends on another, and every column repeats
 * the same three-member pattern.
 */
using System;
namespace EldaTor
{
	/// <summary>
	/// 表SOLLAZO_Booking 
	/// </summary>
	public class SOLLAZO_Booking_Model
	{
								/// <summary>
								/// Starts as Guid.Empty until assigned, so the value alone cannot
								/// show whether it was ever set; the flag below records that.
								/// </summary>
								private System.Guid _b_id ;
						/// <summary>
						/// False on a new object; only the setters in this column turn it true, and
						/// IsAssignment_b_id can turn it back to false.
						/// </summary>
						private bool _isAssignment_b_id = false;
		public System.Guid b_id
		{
			// Any write counts as an assignment, even of the default value; for example, b_id =
			// Guid.Empty still leaves IsAssignment_b_id true.
			set
			{
				_b_id = value;
				_isAssignment_b_id = true;
				 // Clearing the NULL flag here lets a later value override an earlier DBNull_b_id
				 // = true.
				 _DBNull_b_id = false;
			}
			get{ return _b_id; }
		}
		/// <summary>
		/// Starts false, so a fresh object is neither assigned nor NULL for this column.
		/// </summary>
		private bool _DBNull_b_id;
        public bool DBNull_b_id
		{
			set
			{
				// Only true is accepted, so the NULL mark can be removed only by assigning b_id.
				// Marking NULL leaves the stored _b_id value as it was.
				if (value == true)
				{
					_DBNull_b_id = true;
					_isAssignment_b_id = true;
				}
				else
				{
					 // Passing false always throws, and the message tells the caller to assign
					 // b_id instead.
					 throw new Exception("_DBNull_b_id 不允许设置 false,如需取消NULL赋值 您可以赋值b_id!");
				}
			}
			get{ return _DBNull_b_id; }
		}
        /// <summary>
        /// Unlike the other two setters, this one accepts either value and changes nothing else.
        /// Setting it to false leaves _DBNull_b_id and _b_id unchanged, so DBNull_b_id can still
        /// read true while the column reads as unassigned.
        /// </summary>
        public bool IsAssignment_b_id
		{
			set{ _isAssignment_b_id = value; }
			get{ return _isAssignment_b_id; }
		}
						
		/// <summary>
		/// Defaults to 0, and writing b_index = 0 still marks the column assigned, so a 0 from the
		/// getter does not by itself mean unset.
		/// </summary>
		private int _b_index ;
						private bool _isAssignment_b_index = false;
		public int b_index
		{
			set
			{
				_b_index = value;
				_isAssignment_b_index = true;
				 _DBNull_b_index = false;
			}
			get{ return _b_index; }
		}
		private bool _DBNull_b_index;
        public bool DBNull_b_index
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_index = true;
					_isAssignment_b_index = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_index 不允许设置 false,如需取消NULL赋值 您可以赋值b_index!");
				}
			}
			get{ return _DBNull_b_index; }
		}
        public bool IsAssignment_b_index
		{
			set{ _isAssignment_b_index = value; }
			get{ return _isAssignment_b_index; }
		}
						
		/// <summary>
		/// Follows the same rules as b_id: it starts as Guid.Empty with both flags false.
		/// </summary>
		private System.Guid _b_pid ;
						private bool _isAssignment_b_pid = false;
		public System.Guid b_pid
		{
			set
			{
				_b_pid = value;
				_isAssignment_b_pid = true;
				 _DBNull_b_pid = false;
			}
			get{ return _b_pid; }
		}
		private bool _DBNull_b_pid;
        public bool DBNull_b_pid
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_pid = true;
					_isAssignment_b_pid = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_pid 不允许设置 false,如需取消NULL赋值 您可以赋值b_pid!");
				}
			}
			get{ return _DBNull_b_pid; }
		}
        public bool IsAssignment_b_pid
		{
			set{ _isAssignment_b_pid = value; }
			get{ return _isAssignment_b_pid; }
		}
						
		/// <summary>
		/// Stored as given; nothing here checks it against b_pid or b_eid.
		/// </summary>
		private System.Guid _b_uid ;
						private bool _isAssignment_b_uid = false;
		public System.Guid b_uid
		{
			set
			{
				_b_uid = value;
				_isAssignment_b_uid = true;
				 _DBNull_b_uid = false;
			}
			get{ return _b_uid; }
		}
		private bool _DBNull_b_uid;
        public bool DBNull_b_uid
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_uid = true;
					_isAssignment_b_uid = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_uid 不允许设置 false,如需取消NULL赋值 您可以赋值b_uid!");
				}
			}
			get{ return _DBNull_b_uid; }
		}
        public bool IsAssignment_b_uid
		{
			set{ _isAssignment_b_uid = value; }
			get{ return _isAssignment_b_uid; }
		}
						
		private System.Guid _b_eid ;
						private bool _isAssignment_b_eid = false;
		public System.Guid b_eid
		{
			set
			{
				_b_eid = value;
				_isAssignment_b_eid = true;
				 _DBNull_b_eid = false;
			}
			get{ return _b_eid; }
		}
		private bool _DBNull_b_eid;
        public bool DBNull_b_eid
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_eid = true;
					_isAssignment_b_eid = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_eid 不允许设置 false,如需取消NULL赋值 您可以赋值b_eid!");
				}
			}
			get{ return _DBNull_b_eid; }
		}
        public bool IsAssignment_b_eid
		{
			set{ _isAssignment_b_eid = value; }
			get{ return _isAssignment_b_eid; }
		}
						
		/// <summary>
		/// Starts null, and in a string column the stored value itself can be null.
		/// </summary>
		private string _b_note ;
						private bool _isAssignment_b_note = false;
		public string b_note
		{
			set
			{
				// Assigning null here records an assignment with _DBNull_b_note false. That is a
				// different state from DBNull_b_note = true, even though the getter returns null
				// in both cases.
				_b_note = value;
				_isAssignment_b_note = true;
				 _DBNull_b_note = false;
			}
			get{ return _b_note; }
		}
		private bool _DBNull_b_note;
        public bool DBNull_b_note
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_note = true;
					_isAssignment_b_note = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_note 不允许设置 false,如需取消NULL赋值 您可以赋值b_note!");
				}
			}
			get{ return _DBNull_b_note; }
		}
        public bool IsAssignment_b_note
		{
			set{ _isAssignment_b_note = value; }
			get{ return _isAssignment_b_note; }
		}
						
		/// <summary>
		/// An int column that follows the same rules as b_index; any int is stored without a range
		/// check.
		/// </summary>
		private int _b_stype ;
						private bool _isAssignment_b_stype = false;
		public int b_stype
		{
			set
			{
				_b_stype = value;
				_isAssignment_b_stype = true;
				 _DBNull_b_stype = false;
			}
			get{ return _b_stype; }
		}
		private bool _DBNull_b_stype;
        public bool DBNull_b_stype
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_stype = true;
					_isAssignment_b_stype = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_stype 不允许设置 false,如需取消NULL赋值 您可以赋值b_stype!");
				}
			}
			get{ return _DBNull_b_stype; }
		}
        public bool IsAssignment_b_stype
		{
			set{ _isAssignment_b_stype = value; }
			get{ return _isAssignment_b_stype; }
		}
						
		/// <summary>
		/// Starts as DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _b_start ;
						private bool _isAssignment_b_start = false;
		public DateTime b_start
		{
			set
			{
				_b_start = value;
				_isAssignment_b_start = true;
				 _DBNull_b_start = false;
			}
			get{ return _b_start; }
		}
		private bool _DBNull_b_start;
        public bool DBNull_b_start
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_start = true;
					_isAssignment_b_start = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_start 不允许设置 false,如需取消NULL赋值 您可以赋值b_start!");
				}
			}
			get{ return _DBNull_b_start; }
		}
        public bool IsAssignment_b_start
		{
			set{ _isAssignment_b_start = value; }
			get{ return _isAssignment_b_start; }
		}
						
		/// <summary>
		/// Nothing here compares b_end with b_start, so either can be set alone, in any order or
		/// with any values.
		/// </summary>
		private DateTime _b_end ;
						private bool _isAssignment_b_end = false;
		public DateTime b_end
		{
			set
			{
				_b_end = value;
				_isAssignment_b_end = true;
				 _DBNull_b_end = false;
			}
			get{ return _b_end; }
		}
		private bool _DBNull_b_end;
        public bool DBNull_b_end
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_end = true;
					_isAssignment_b_end = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_end 不允许设置 false,如需取消NULL赋值 您可以赋值b_end!");
				}
			}
			get{ return _DBNull_b_end; }
		}
        public bool IsAssignment_b_end
		{
			set{ _isAssignment_b_end = value; }
			get{ return _isAssignment_b_end; }
		}
						
		/// <summary>
		/// Stores any int without a range check; an unset column and an assigned 0 read the same
		/// from the getter.
		/// </summary>
		private int _b_btime ;
						private bool _isAssignment_b_btime = false;
		public int b_btime
		{
			set
			{
				_b_btime = value;
				_isAssignment_b_btime = true;
				 _DBNull_b_btime = false;
			}
			get{ return _b_btime; }
		}
		private bool _DBNull_b_btime;
        public bool DBNull_b_btime
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_btime = true;
					_isAssignment_b_btime = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_btime 不允许设置 false,如需取消NULL赋值 您可以赋值b_btime!");
				}
			}
			get{ return _DBNull_b_btime; }
		}
        public bool IsAssignment_b_btime
		{
			set{ _isAssignment_b_btime = value; }
			get{ return _isAssignment_b_btime; }
		}
						
		/// <summary>
		/// The decimal starts at 0m, and assigning 0m still marks the column assigned.
		/// </summary>
		private decimal _b_fee ;
						private bool _isAssignment_b_fee = false;
		public decimal b_fee
		{
			set
			{
				_b_fee = value;
				_isAssignment_b_fee = true;
				 _DBNull_b_fee = false;
			}
			get{ return _b_fee; }
		}
		private bool _DBNull_b_fee;
        public bool DBNull_b_fee
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_fee = true;
					_isAssignment_b_fee = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_fee 不允许设置 false,如需取消NULL赋值 您可以赋值b_fee!");
				}
			}
			get{ return _DBNull_b_fee; }
		}
        public bool IsAssignment_b_fee
		{
			set{ _isAssignment_b_fee = value; }
			get{ return _isAssignment_b_fee; }
		}
						
		/// <summary>
		/// The private fields here use the lowercase _b_tverify, while the public members and the
		/// assigned flag use b_tVerify; search for both spellings when changing this column.
		/// </summary>
		private int _b_tverify ;
						private bool _isAssignment_b_tVerify = false;
		public int b_tVerify
		{
			set
			{
				_b_tverify = value;
				_isAssignment_b_tVerify = true;
				 _DBNull_b_tverify = false;
			}
			get{ return _b_tverify; }
		}
		private bool _DBNull_b_tverify;
        public bool DBNull_b_tVerify
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_tverify = true;
					_isAssignment_b_tVerify = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_tverify 不允许设置 false,如需取消NULL赋值 您可以赋值b_tverify!");
				}
			}
			get{ return _DBNull_b_tverify; }
		}
        public bool IsAssignment_b_tVerify
		{
			set{ _isAssignment_b_tVerify = value; }
			get{ return _isAssignment_b_tVerify; }
		}
						
		/// <summary>
		/// As with b_note, an assigned null and a NULL mark are distinct states that both return
		/// null from the getter.
		/// </summary>
		private string _b_tverifynote ;
						private bool _isAssignment_b_tVerifyNote = false;
		public string b_tVerifyNote
		{
			set
			{
				_b_tverifynote = value;
				_isAssignment_b_tVerifyNote = true;
				 _DBNull_b_tverifynote = false;
			}
			get{ return _b_tverifynote; }
		}
		private bool _DBNull_b_tverifynote;
        public bool DBNull_b_tVerifyNote
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_tverifynote = true;
					_isAssignment_b_tVerifyNote = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_tverifynote 不允许设置 false,如需取消NULL赋值 您可以赋值b_tverifynote!");
				}
			}
			get{ return _DBNull_b_tverifynote; }
		}
        public bool IsAssignment_b_tVerifyNote
		{
			set{ _isAssignment_b_tVerifyNote = value; }
			get{ return _isAssignment_b_tVerifyNote; }
		}
						
		/// <summary>
		/// Uses the same naming split as b_tVerify: the private fields are lowercase _b_mverify,
		/// while the public members use b_mVerify.
		/// </summary>
		private int _b_mverify ;
						private bool _isAssignment_b_mVerify = false;
		public int b_mVerify
		{
			set
			{
				_b_mverify = value;
				_isAssignment_b_mVerify = true;
				 _DBNull_b_mverify = false;
			}
			get{ return _b_mverify; }
		}
		private bool _DBNull_b_mverify;
        public bool DBNull_b_mVerify
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_mverify = true;
					_isAssignment_b_mVerify = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_mverify 不允许设置 false,如需取消NULL赋值 您可以赋值b_mverify!");
				}
			}
			get{ return _DBNull_b_mverify; }
		}
        public bool IsAssignment_b_mVerify
		{
			set{ _isAssignment_b_mVerify = value; }
			get{ return _isAssignment_b_mVerify; }
		}
						
		/// <summary>
		/// A string column with the same null rules as b_tVerifyNote.
		/// </summary>
		private string _b_mverifynote ;
						private bool _isAssignment_b_mVerifyNote = false;
		public string b_mVerifyNote
		{
			set
			{
				_b_mverifynote = value;
				_isAssignment_b_mVerifyNote = true;
				 _DBNull_b_mverifynote = false;
			}
			get{ return _b_mverifynote; }
		}
		private bool _DBNull_b_mverifynote;
        public bool DBNull_b_mVerifyNote
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_mverifynote = true;
					_isAssignment_b_mVerifyNote = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_mverifynote 不允许设置 false,如需取消NULL赋值 您可以赋值b_mverifynote!");
				}
			}
			get{ return _DBNull_b_mverifynote; }
		}
        public bool IsAssignment_b_mVerifyNote
		{
			set{ _isAssignment_b_mVerifyNote = value; }
			get{ return _isAssignment_b_mVerifyNote; }
		}
						
		/// <summary>
		/// Starts as DateTime.MinValue, and nothing in this class fills it in automatically.
		/// </summary>
		private DateTime _b_cdate ;
						private bool _isAssignment_b_cdate = false;
		public DateTime b_cdate
		{
			set
			{
				_b_cdate = value;
				_isAssignment_b_cdate = true;
				 _DBNull_b_cdate = false;
			}
			get{ return _b_cdate; }
		}
		private bool _DBNull_b_cdate;
        public bool DBNull_b_cdate
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_cdate = true;
					_isAssignment_b_cdate = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值b_cdate!");
				}
			}
			get{ return _DBNull_b_cdate; }
		}
        public bool IsAssignment_b_cdate
		{
			set{ _isAssignment_b_cdate = value; }
			get{ return _isAssignment_b_cdate; }
		}
						
		/// <summary>
		/// Like b_cdate, it is set only by the caller; no setter updates it when another column
		/// changes.
		/// </summary>
		private DateTime _b_udate ;
						private bool _isAssignment_b_udate = false;
		public DateTime b_udate
		{
			set
			{
				_b_udate = value;
				_isAssignment_b_udate = true;
				 _DBNull_b_udate = false;
			}
			get{ return _b_udate; }
		}
		private bool _DBNull_b_udate;
        public bool DBNull_b_udate
		{
			set
			{
				if (value == true)
				{
					_DBNull_b_udate = true;
					_isAssignment_b_udate = true;
				}
				else
				{
					 throw new Exception("_DBNull_b_udate 不允许设置 false,如需取消NULL赋值 您可以赋值b_udate!");
				}
			}
			get{ return _DBNull_b_udate; }
		}
        /// <summary>
        /// Resetting this to false hides the column as unassigned but keeps both the stored value
        /// and the NULL flag.
        /// </summary>
        public bool IsAssignment_b_udate
		{
			set{ _isAssignment_b_udate = value; }
			get{ return _isAssignment_b_udate; }
		}
						   
	}
}
