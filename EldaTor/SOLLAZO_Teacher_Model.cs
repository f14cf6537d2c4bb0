/*
 * Holds a record with a Guid key, an int, six strings, a bool and two DateTime values, each with
 * an assigned flag and a null flag kept in private fields. Writing a value sets its assigned flag
 * and clears its null flag. Setting the null flag to true marks the field assigned but keeps the
 * last stored value. Setting the null flag to false throws. The IsAssignment flags can also be set
 * directly, including back to false, which changes neither the value nor the null flag.
 */
using System;

namespace EldaTor
{
    ///<summary>
    /// SOLLAZO_Teacher_Model
	///</summary>
	public class SOLLAZO_Teacher_Model
	{
        /// <summary>
        /// Backing value for t_id. It keeps the type's default until written, and its getter
        /// ignores the null flag.
        /// </summary>
        private Guid _t_id;
        public Guid t_id
        {
            set
            {
            this._t_id = value;
            _isAssignment_t_id = true;
            this._DBNull_t_id = false;
             }
            get{return _t_id;}
        }

        /// <summary>
        /// Cleared only through its public setter. The value setter and the DBNull setter both set
        /// it to true.
        /// </summary>
        private bool _isAssignment_t_id;
		public  bool IsAssignment_t_id
		{
			get { return _isAssignment_t_id; }
			set { _isAssignment_t_id = value; }
		}


        private bool _DBNull_t_id;
        public bool DBNull_t_id
        {
            set
            {
                // Example: DBNull_t_id = true on a new instance makes both flags true while t_id
                // still returns the type's default.
                if (value)
                {
                    this._DBNull_t_id = true;
                    _isAssignment_t_id = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_id 不允许设置 false,如需取消NULL赋值 您可以赋值t_id!");
                }
            }
            get { return _DBNull_t_id; }
        }

        /// <summary>
        /// t_index reads 0 when never set, so IsAssignment_t_index is the only way to tell an unset
        /// index from a written 0.
        /// </summary>
        private int _t_index;
        public int t_index
        {
            set
            {
            this._t_index = value;
            _isAssignment_t_index = true;
            this._DBNull_t_index = false;
             }
            get{return _t_index;}
        }

        private bool _isAssignment_t_index;
		public  bool IsAssignment_t_index
		{
			get { return _isAssignment_t_index; }
			set { _isAssignment_t_index = value; }
		}


        private bool _DBNull_t_index;
        public bool DBNull_t_index
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_index = true;
                    _isAssignment_t_index = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_index 不允许设置 false,如需取消NULL赋值 您可以赋值t_index!");
                }
            }
            get { return _DBNull_t_index; }
        }

		/// <summary>
		/// 教师
		///</summary>
        private string _t_user;
        /// <summary>
        /// t_user = null is stored as a null string with DBNull_t_user false. That state is not the
        /// same as setting DBNull_t_user = true.
        /// </summary>
        public string t_user
        {
            set
            {
            this._t_user = value;
            _isAssignment_t_user = true;
            this._DBNull_t_user = false;
             }
            get{return _t_user;}
        }

        private bool _isAssignment_t_user;
		public  bool IsAssignment_t_user
		{
			get { return _isAssignment_t_user; }
			set { _isAssignment_t_user = value; }
		}


        private bool _DBNull_t_user;
        public bool DBNull_t_user
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_user = true;
                    _isAssignment_t_user = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_user 不允许设置 false,如需取消NULL赋值 您可以赋值t_user!");
                }
            }
            get { return _DBNull_t_user; }
        }

        /// <summary>
        /// The setter stores the string exactly as passed, with no checks or changes, and the
        /// getter returns it unchanged.
        /// </summary>
        private string _t_pass;
        public string t_pass
        {
            set
            {
            this._t_pass = value;
            _isAssignment_t_pass = true;
            this._DBNull_t_pass = false;
             }
            get{return _t_pass;}
        }

        private bool _isAssignment_t_pass;
		public  bool IsAssignment_t_pass
		{
			get { return _isAssignment_t_pass; }
			set { _isAssignment_t_pass = value; }
		}


        private bool _DBNull_t_pass;
        public bool DBNull_t_pass
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_pass = true;
                    _isAssignment_t_pass = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_pass 不允许设置 false,如需取消NULL赋值 您可以赋值t_pass!");
                }
            }
            get { return _DBNull_t_pass; }
        }

        /// <summary>
        /// t_name follows the same pattern, and an empty string counts as an assignment like any
        /// other value.
        /// </summary>
        private string _t_name;
        public string t_name
        {
            set
            {
            this._t_name = value;
            _isAssignment_t_name = true;
            this._DBNull_t_name = false;
             }
            get{return _t_name;}
        }

        private bool _isAssignment_t_name;
		public  bool IsAssignment_t_name
		{
			get { return _isAssignment_t_name; }
			set { _isAssignment_t_name = value; }
		}


        private bool _DBNull_t_name;
        public bool DBNull_t_name
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_name = true;
                    _isAssignment_t_name = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_name 不允许设置 false,如需取消NULL赋值 您可以赋值t_name!");
                }
            }
            get { return _DBNull_t_name; }
        }

        /// <summary>
        /// t_phone is stored as a plain string, and the setter checks neither its format nor its
        /// length.
        /// </summary>
        private string _t_phone;
        public string t_phone
        {
            set
            {
            this._t_phone = value;
            _isAssignment_t_phone = true;
            this._DBNull_t_phone = false;
             }
            get{return _t_phone;}
        }

        private bool _isAssignment_t_phone;
		public  bool IsAssignment_t_phone
		{
			get { return _isAssignment_t_phone; }
			set { _isAssignment_t_phone = value; }
		}


        private bool _DBNull_t_phone;
        public bool DBNull_t_phone
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_phone = true;
                    _isAssignment_t_phone = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_phone 不允许设置 false,如需取消NULL赋值 您可以赋值t_phone!");
                }
            }
            get { return _DBNull_t_phone; }
        }

        /// <summary>
        /// t_sex is a free-form string. Nothing here limits it to a fixed set of values.
        /// </summary>
        private string _t_sex;
        public string t_sex
        {
            set
            {
            this._t_sex = value;
            _isAssignment_t_sex = true;
            this._DBNull_t_sex = false;
             }
            get{return _t_sex;}
        }

        private bool _isAssignment_t_sex;
		public  bool IsAssignment_t_sex
		{
			get { return _isAssignment_t_sex; }
			set { _isAssignment_t_sex = value; }
		}


        private bool _DBNull_t_sex;
        public bool DBNull_t_sex
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_sex = true;
                    _isAssignment_t_sex = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_sex 不允许设置 false,如需取消NULL赋值 您可以赋值t_sex!");
                }
            }
            get { return _DBNull_t_sex; }
        }

        /// <summary>
        /// t_note, like the other strings, starts as null with both flags false.
        /// </summary>
        private string _t_note;
        public string t_note
        {
            set
            {
            this._t_note = value;
            _isAssignment_t_note = true;
            this._DBNull_t_note = false;
             }
            get{return _t_note;}
        }

        private bool _isAssignment_t_note;
		public  bool IsAssignment_t_note
		{
			get { return _isAssignment_t_note; }
			set { _isAssignment_t_note = value; }
		}


        private bool _DBNull_t_note;
        public bool DBNull_t_note
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_note = true;
                    _isAssignment_t_note = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_note 不允许设置 false,如需取消NULL赋值 您可以赋值t_note!");
                }
            }
            get { return _DBNull_t_note; }
        }

		/// <summary>
		/// 是否已登录
		///</summary>
        private bool _t_islogin;
        /// <summary>
        /// A bool field reads false when unset, so false alone cannot tell "never written" from
        /// "written false"; IsAssignment_t_islogin separates the two.
        /// </summary>
        public bool t_islogin
        {
            set
            {
            this._t_islogin = value;
            _isAssignment_t_islogin = true;
            // Writing either true or false clears the null mark, so t_islogin = false is how
            // DBNull_t_islogin goes back to false.
            this._DBNull_t_islogin = false;
             }
            get{return _t_islogin;}
        }

        private bool _isAssignment_t_islogin;
		public  bool IsAssignment_t_islogin
		{
			get { return _isAssignment_t_islogin; }
			set { _isAssignment_t_islogin = value; }
		}


        private bool _DBNull_t_islogin;
        public bool DBNull_t_islogin
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_islogin = true;
                    _isAssignment_t_islogin = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_islogin 不允许设置 false,如需取消NULL赋值 您可以赋值t_islogin!");
                }
            }
            get { return _DBNull_t_islogin; }
        }

        /// <summary>
        /// t_cdate reads DateTime.MinValue until set, and the setter does not fill in a current
        /// time.
        /// </summary>
        private DateTime _t_cdate;
        public DateTime t_cdate
        {
            set
            {
            this._t_cdate = value;
            _isAssignment_t_cdate = true;
            this._DBNull_t_cdate = false;
             }
            get{return _t_cdate;}
        }

        private bool _isAssignment_t_cdate;
		public  bool IsAssignment_t_cdate
		{
			get { return _isAssignment_t_cdate; }
			set { _isAssignment_t_cdate = value; }
		}


        private bool _DBNull_t_cdate;
        public bool DBNull_t_cdate
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_cdate = true;
                    _isAssignment_t_cdate = true;
                }
                else
                {
                    throw new Exception("_DBNull_t_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值t_cdate!");
                }
            }
            get { return _DBNull_t_cdate; }
        }

        /// <summary>
        /// t_udate is not updated when other fields change. It only changes when it is assigned
        /// directly.
        /// </summary>
        private DateTime _t_udate;
        public DateTime t_udate
        {
            set
            {
            this._t_udate = value;
            _isAssignment_t_udate = true;
            this._DBNull_t_udate = false;
             }
            get{return _t_udate;}
        }

        private bool _isAssignment_t_udate;
		public  bool IsAssignment_t_udate
		{
			get { return _isAssignment_t_udate; }
			set { _isAssignment_t_udate = value; }
		}


        private bool _DBNull_t_udate;
        public bool DBNull_t_udate
        {
            set
            {
                if (value)
                {
                    this._DBNull_t_udate = true;
                    _isAssignment_t_udate = true;
                }
                else
                {
                    // Writing false throws, and the message tells the caller to assign t_udate
                    // instead.
                    throw new Exception("_DBNull_t_udate 不允许设置 false,如需取消NULL赋值 您可以赋值t_udate!");
                }
            }
            get { return _DBNull_t_udate; }
        }
	}
}
