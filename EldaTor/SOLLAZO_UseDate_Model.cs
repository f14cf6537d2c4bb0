/*
 * Holds a record with a Guid key, a date, a second Guid and an int, each paired with an assigned
 * flag and a null flag stored in private fields. Writing a value sets the assigned flag and clears
 * the null flag. Setting the null flag to true marks the field assigned but keeps the stored
 * value. Setting the null flag to false throws.
 */
using System;

namespace EldaTor
{
    ///<summary>
    /// SOLLAZO_UseDate_Model
	///</summary>
	public class SOLLAZO_UseDate_Model
	{
        /// <summary>
        /// Backing value for ud_id. It keeps the type's default until written, and is still
        /// returned while it is marked null.
        /// </summary>
        private Guid _ud_id;
        public Guid ud_id
        {
            set
            {
            this._ud_id = value;
            _isAssignment_ud_id = true;
            this._DBNull_ud_id = false;
             }
            get{return _ud_id;}
        }

        private bool _isAssignment_ud_id;
		public  bool IsAssignment_ud_id
		{
			get { return _isAssignment_ud_id; }
			set { _isAssignment_ud_id = value; }
		}


        private bool _DBNull_ud_id;
        public bool DBNull_ud_id
        {
            set
            {
                if (value)
                {
                    this._DBNull_ud_id = true;
                    _isAssignment_ud_id = true;
                }
                else
                {
                    throw new Exception("_DBNull_ud_id 不允许设置 false,如需取消NULL赋值 您可以赋值ud_id!");
                }
            }
            get { return _DBNull_ud_id; }
        }

        /// <summary>
        /// ud_date reads DateTime.MinValue until set, and the setter keeps the full DateTime,
        /// including any time part.
        /// </summary>
        private DateTime _ud_date;
        public DateTime ud_date
        {
            set
            {
            this._ud_date = value;
            _isAssignment_ud_date = true;
            this._DBNull_ud_date = false;
             }
            get{return _ud_date;}
        }

        private bool _isAssignment_ud_date;
		public  bool IsAssignment_ud_date
		{
			get { return _isAssignment_ud_date; }
			set { _isAssignment_ud_date = value; }
		}


        private bool _DBNull_ud_date;
        public bool DBNull_ud_date
        {
            set
            {
                if (value)
                {
                    this._DBNull_ud_date = true;
                    _isAssignment_ud_date = true;
                }
                else
                {
                    throw new Exception("_DBNull_ud_date 不允许设置 false,如需取消NULL赋值 您可以赋值ud_date!");
                }
            }
            get { return _DBNull_ud_date; }
        }

        /// <summary>
        /// ud_eid has no link to any other object here and is just a stored Guid with its two
        /// flags.
        /// </summary>
        private Guid _ud_eid;
        public Guid ud_eid
        {
            set
            {
            this._ud_eid = value;
            _isAssignment_ud_eid = true;
            this._DBNull_ud_eid = false;
             }
            get{return _ud_eid;}
        }

        private bool _isAssignment_ud_eid;
		public  bool IsAssignment_ud_eid
		{
			get { return _isAssignment_ud_eid; }
			set { _isAssignment_ud_eid = value; }
		}


        private bool _DBNull_ud_eid;
        public bool DBNull_ud_eid
        {
            set
            {
                if (value)
                {
                    this._DBNull_ud_eid = true;
                    _isAssignment_ud_eid = true;
                }
                else
                {
                    throw new Exception("_DBNull_ud_eid 不允许设置 false,如需取消NULL赋值 您可以赋值ud_eid!");
                }
            }
            get { return _DBNull_ud_eid; }
        }

        /// <summary>
        /// ud_index reads 0 when unset, so check IsAssignment_ud_index to tell that apart from a
        /// written 0.
        /// </summary>
        private int _ud_index;
        public int ud_index
        {
            set
            {
            this._ud_index = value;
            _isAssignment_ud_index = true;
            this._DBNull_ud_index = false;
             }
            get{return _ud_index;}
        }

        private bool _isAssignment_ud_index;
		public  bool IsAssignment_ud_index
		{
			get { return _isAssignment_ud_index; }
			set { _isAssignment_ud_index = value; }
		}


        private bool _DBNull_ud_index;
        public bool DBNull_ud_index
        {
            set
            {
                if (value)
                {
                    this._DBNull_ud_index = true;
                    _isAssignment_ud_index = true;
                }
                else
                {
                    // Writing false throws; assigning ud_index is the only way to clear the null
                    // mark.
                    throw new Exception("_DBNull_ud_index 不允许设置 false,如需取消NULL赋值 您可以赋值ud_index!");
                }
            }
            get { return _DBNull_ud_index; }
        }
	}
}
