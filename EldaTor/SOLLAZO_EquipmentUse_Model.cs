/*
 * Holds one record's Guid keys, an int and four DateTime values, and tracks for each field whether
 * it has been given a value and whether it has been marked as null. Every field uses the same
 * three members, which share private backing state: the value property, an IsAssignment flag and a
 * DBNull flag. Writing a value sets the assigned flag and clears the null flag. Marking null sets
 * both flags but leaves the stored value as it was. Setting the null flag back to false throws, so
 * the only way to unmark null is to write a value.
 */
using System;

namespace EldaTor
{
    ///<summary>
    /// SOLLAZO_EquipmentUse_Model
	///</summary>
	public class SOLLAZO_EquipmentUse_Model
	{
        /// <summary>
        /// Backing value for eu_id. It keeps the type's default until the setter runs, and the
        /// getter returns it even while DBNull_eu_id is true.
        /// </summary>
        private Guid _eu_id;
        public Guid eu_id
        {
            set
            {
            // All three writes belong together. The assigned flag records that eu_id was written,
            // and clearing the null flag here is the only way to undo an earlier DBNull_eu_id =
            // true.
            this._eu_id = value;
            _isAssignment_eu_id = true;
            this._DBNull_eu_id = false;
             }
            get{return _eu_id;}
        }

        /// <summary>
        /// Set to true by both the value setter and the DBNull setter. Its public setter also lets
        /// callers clear it, which leaves the stored value and the null flag unchanged.
        /// </summary>
        private bool _isAssignment_eu_id;
		public  bool IsAssignment_eu_id
		{
			get { return _isAssignment_eu_id; }
			set { _isAssignment_eu_id = value; }
		}


        private bool _DBNull_eu_id;
        public bool DBNull_eu_id
        {
            set
            {
                // Only true is accepted, and it marks the field null while also counting it as
                // assigned. The backing value is not reset, so eu_id still returns whatever was
                // last written.
                if (value)
                {
                    this._DBNull_eu_id = true;
                    _isAssignment_eu_id = true;
                }
                else
                {
                    // Writing false throws. The message tells the caller to assign eu_id instead,
                    // because the value setter is what clears the null mark.
                    throw new Exception("_DBNull_eu_id 不允许设置 false,如需取消NULL赋值 您可以赋值eu_id!");
                }
            }
            get { return _DBNull_eu_id; }
        }

        /// <summary>
        /// An int backing field reads 0 until set, so a value of 0 cannot tell an unset field from
        /// a written zero; IsAssignment_eu_index is what separates the two.
        /// </summary>
        private int _eu_index;
        public int eu_index
        {
            set
            {
            this._eu_index = value;
            _isAssignment_eu_index = true;
            // Example: eu_index = 5 gives assigned true and null false; DBNull_eu_index = true
            // then makes null true while eu_index still reads 5; a later eu_index = 7 sets null
            // back to false.
            this._DBNull_eu_index = false;
             }
            get{return _eu_index;}
        }

        private bool _isAssignment_eu_index;
		public  bool IsAssignment_eu_index
		{
			get { return _isAssignment_eu_index; }
			set { _isAssignment_eu_index = value; }
		}


        private bool _DBNull_eu_index;
        public bool DBNull_eu_index
        {
            set
            {
                // Setting true when the flag is already true just repeats the same two writes, so
                // marking null twice has no further effect.
                if (value)
                {
                    this._DBNull_eu_index = true;
                    _isAssignment_eu_index = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_index 不允许设置 false,如需取消NULL赋值 您可以赋值eu_index!");
                }
            }
            get { return _DBNull_eu_index; }
        }

        /// <summary>
        /// eu_uid follows the same pattern as eu_id: writing it marks the field assigned and not
        /// null.
        /// </summary>
        private Guid _eu_uid;
        public Guid eu_uid
        {
            set
            {
            this._eu_uid = value;
            _isAssignment_eu_uid = true;
            this._DBNull_eu_uid = false;
             }
            get{return _eu_uid;}
        }

        private bool _isAssignment_eu_uid;
		public  bool IsAssignment_eu_uid
		{
			get { return _isAssignment_eu_uid; }
			set { _isAssignment_eu_uid = value; }
		}


        private bool _DBNull_eu_uid;
        public bool DBNull_eu_uid
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_uid = true;
                    _isAssignment_eu_uid = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_uid 不允许设置 false,如需取消NULL赋值 您可以赋值eu_uid!");
                }
            }
            get { return _DBNull_eu_uid; }
        }

        /// <summary>
        /// eu_pid is another Guid field with the same value, assigned and null members.
        /// </summary>
        private Guid _eu_pid;
        public Guid eu_pid
        {
            set
            {
            this._eu_pid = value;
            _isAssignment_eu_pid = true;
            this._DBNull_eu_pid = false;
             }
            get{return _eu_pid;}
        }

        private bool _isAssignment_eu_pid;
		public  bool IsAssignment_eu_pid
		{
			get { return _isAssignment_eu_pid; }
			set { _isAssignment_eu_pid = value; }
		}


        private bool _DBNull_eu_pid;
        public bool DBNull_eu_pid
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_pid = true;
                    _isAssignment_eu_pid = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_pid 不允许设置 false,如需取消NULL赋值 您可以赋值eu_pid!");
                }
            }
            get { return _DBNull_eu_pid; }
        }

        /// <summary>
        /// For eu_eid, the assigned flag stays true once set, unless a caller clears it through
        /// IsAssignment_eu_eid.
        /// </summary>
        private Guid _eu_eid;
        public Guid eu_eid
        {
            set
            {
            this._eu_eid = value;
            _isAssignment_eu_eid = true;
            this._DBNull_eu_eid = false;
             }
            get{return _eu_eid;}
        }

        private bool _isAssignment_eu_eid;
		public  bool IsAssignment_eu_eid
		{
			get { return _isAssignment_eu_eid; }
			set { _isAssignment_eu_eid = value; }
		}


        private bool _DBNull_eu_eid;
        public bool DBNull_eu_eid
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_eid = true;
                    _isAssignment_eu_eid = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_eid 不允许设置 false,如需取消NULL赋值 您可以赋值eu_eid!");
                }
            }
            get { return _DBNull_eu_eid; }
        }

        /// <summary>
        /// eu_udid has no checks in its setter, so any Guid is stored as given.
        /// </summary>
        private Guid _eu_udid;
        public Guid eu_udid
        {
            set
            {
            this._eu_udid = value;
            _isAssignment_eu_udid = true;
            this._DBNull_eu_udid = false;
             }
            get{return _eu_udid;}
        }

        private bool _isAssignment_eu_udid;
		public  bool IsAssignment_eu_udid
		{
			get { return _isAssignment_eu_udid; }
			set { _isAssignment_eu_udid = value; }
		}


        private bool _DBNull_eu_udid;
        public bool DBNull_eu_udid
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_udid = true;
                    _isAssignment_eu_udid = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_udid 不允许设置 false,如需取消NULL赋值 您可以赋值eu_udid!");
                }
            }
            get { return _DBNull_eu_udid; }
        }

        /// <summary>
        /// eu_bid follows the same pattern; the null mark and the stored Guid are independent until
        /// the value setter runs again.
        /// </summary>
        private Guid _eu_bid;
        public Guid eu_bid
        {
            set
            {
            this._eu_bid = value;
            _isAssignment_eu_bid = true;
            this._DBNull_eu_bid = false;
             }
            get{return _eu_bid;}
        }

        private bool _isAssignment_eu_bid;
		public  bool IsAssignment_eu_bid
		{
			get { return _isAssignment_eu_bid; }
			set { _isAssignment_eu_bid = value; }
		}


        private bool _DBNull_eu_bid;
        public bool DBNull_eu_bid
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_bid = true;
                    _isAssignment_eu_bid = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_bid 不允许设置 false,如需取消NULL赋值 您可以赋值eu_bid!");
                }
            }
            get { return _DBNull_eu_bid; }
        }

        /// <summary>
        /// The DateTime fields read DateTime.MinValue until set. The setter does no range or order
        /// check, so eu_start may be later than eu_end.
        /// </summary>
        private DateTime _eu_start;
        public DateTime eu_start
        {
            set
            {
            this._eu_start = value;
            _isAssignment_eu_start = true;
            this._DBNull_eu_start = false;
             }
            get{return _eu_start;}
        }

        private bool _isAssignment_eu_start;
		public  bool IsAssignment_eu_start
		{
			get { return _isAssignment_eu_start; }
			set { _isAssignment_eu_start = value; }
		}


        private bool _DBNull_eu_start;
        public bool DBNull_eu_start
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_start = true;
                    _isAssignment_eu_start = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_start 不允许设置 false,如需取消NULL赋值 您可以赋值eu_start!");
                }
            }
            get { return _DBNull_eu_start; }
        }

        /// <summary>
        /// eu_end is stored as given; nothing here compares it with eu_start.
        /// </summary>
        private DateTime _eu_end;
        public DateTime eu_end
        {
            set
            {
            this._eu_end = value;
            _isAssignment_eu_end = true;
            this._DBNull_eu_end = false;
             }
            get{return _eu_end;}
        }

        private bool _isAssignment_eu_end;
		public  bool IsAssignment_eu_end
		{
			get { return _isAssignment_eu_end; }
			set { _isAssignment_eu_end = value; }
		}


        private bool _DBNull_eu_end;
        public bool DBNull_eu_end
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_end = true;
                    _isAssignment_eu_end = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_end 不允许设置 false,如需取消NULL赋值 您可以赋值eu_end!");
                }
            }
            get { return _DBNull_eu_end; }
        }

        /// <summary>
        /// eu_cdate is only written by its setter and is never filled in automatically by this
        /// class.
        /// </summary>
        private DateTime _eu_cdate;
        public DateTime eu_cdate
        {
            set
            {
            this._eu_cdate = value;
            _isAssignment_eu_cdate = true;
            this._DBNull_eu_cdate = false;
             }
            get{return _eu_cdate;}
        }

        private bool _isAssignment_eu_cdate;
		public  bool IsAssignment_eu_cdate
		{
			get { return _isAssignment_eu_cdate; }
			set { _isAssignment_eu_cdate = value; }
		}


        private bool _DBNull_eu_cdate;
        public bool DBNull_eu_cdate
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_cdate = true;
                    _isAssignment_eu_cdate = true;
                }
                else
                {
                    throw new Exception("_DBNull_eu_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值eu_cdate!");
                }
            }
            get { return _DBNull_eu_cdate; }
        }

        /// <summary>
        /// eu_edate is, like the other date fields, left at its default until assigned.
        /// </summary>
        private DateTime _eu_edate;
        public DateTime eu_edate
        {
            set
            {
            this._eu_edate = value;
            _isAssignment_eu_edate = true;
            this._DBNull_eu_edate = false;
             }
            get{return _eu_edate;}
        }

        private bool _isAssignment_eu_edate;
		public  bool IsAssignment_eu_edate
		{
			get { return _isAssignment_eu_edate; }
			set { _isAssignment_eu_edate = value; }
		}


        private bool _DBNull_eu_edate;
        public bool DBNull_eu_edate
        {
            set
            {
                if (value)
                {
                    this._DBNull_eu_edate = true;
                    _isAssignment_eu_edate = true;
                }
                else
                {
                    // This throw is the same as the one for every other field: the null mark can
                    // only be cleared by writing eu_edate.
                    throw new Exception("_DBNull_eu_edate 不允许设置 false,如需取消NULL赋值 您可以赋值eu_edate!");
                }
            }
            get { return _DBNull_eu_edate; }
        }
	}
}
