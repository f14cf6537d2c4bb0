/*
 * Holds one row of column values for a user record, with three pieces of state per column: the
 * value, a touched flag and a NULL flag. Writing a value sets touched and clears NULL, marking
 * NULL sets touched and keeps the previous value, and the touched flag can be flipped on its own
 * without side effects. Most columns are strings, whose null default is separate from the NULL
 * mark. u_pass and the other text columns are stored exactly as assigned, with no trimming, length
 * check or transformation.
 */
using System;using System.Collections.Generic;using System.Text;using System.Data;namespace EldaTor{    public class SOLLAZO_User_Model    {
        private System.Guid _u_id;
        private bool _isAssignment_u_id;
        private bool _DBNull_u_id;
        public System.Guid u_id
        {
            get { return _u_id; }
            // Writing u_id, even with Guid.Empty, marks the column touched and not NULL.
            set { _u_id = value; _isAssignment_u_id = true; _DBNull_u_id = false; }
        }
        public bool DBNull_u_id
        {
            get { return _DBNull_u_id; }
            set { if (value) { _DBNull_u_id = true; _isAssignment_u_id = true;} else throw new Exception("_DBNull_u_id 不允许设置 false,如需取消NULL赋值 您可以赋值u_id!"); }
        }
        public bool IsAssignment_u_id
        {
            set { _isAssignment_u_id=value; }
            get { return _isAssignment_u_id; }
        }

        private int _u_index;
        private bool _isAssignment_u_index;
        private bool _DBNull_u_index;
        public int u_index
        {
            get { return _u_index; }
            // u_index accepts any int; 0 is both the unset default and a legal value, so the
            // touched flag separates them.
            set { _u_index = value; _isAssignment_u_index = true; _DBNull_u_index = false; }
        }
        public bool DBNull_u_index
        {
            get { return _DBNull_u_index; }
            set { if (value) { _DBNull_u_index = true; _isAssignment_u_index = true;} else throw new Exception("_DBNull_u_index 不允许设置 false,如需取消NULL赋值 您可以赋值u_index!"); }
        }
        public bool IsAssignment_u_index
        {
            set { _isAssignment_u_index=value; }
            get { return _isAssignment_u_index; }
        }

        /// <summary>
        /// Null until u_user is written, and it still returns its last value while DBNull_u_user is
        /// true.
        /// </summary>
        private string _u_user;
        private bool _isAssignment_u_user;
        private bool _DBNull_u_user;
        public string u_user
        {
            get { return _u_user; }
            set { _u_user = value; _isAssignment_u_user = true; _DBNull_u_user = false; }
        }
        public bool DBNull_u_user
        {
            get { return _DBNull_u_user; }
            // Setting false throws; the NULL mark is cleared only by writing u_user, which also
            // keeps the touched flag on.
            set { if (value) { _DBNull_u_user = true; _isAssignment_u_user = true;} else throw new Exception("_DBNull_u_user 不允许设置 false,如需取消NULL赋值 您可以赋值u_user!"); }
        }
        public bool IsAssignment_u_user
        {
            set { _isAssignment_u_user=value; }
            get { return _isAssignment_u_user; }
        }

        private string _u_pass;
        private bool _isAssignment_u_pass;
        private bool _DBNull_u_pass;
        public string u_pass
        {
            get { return _u_pass; }
            // u_pass keeps the string exactly as passed in; this setter does no processing.
            set { _u_pass = value; _isAssignment_u_pass = true; _DBNull_u_pass = false; }
        }
        public bool DBNull_u_pass
        {
            get { return _DBNull_u_pass; }
            set { if (value) { _DBNull_u_pass = true; _isAssignment_u_pass = true;} else throw new Exception("_DBNull_u_pass 不允许设置 false,如需取消NULL赋值 您可以赋值u_pass!"); }
        }
        public bool IsAssignment_u_pass
        {
            set { _isAssignment_u_pass=value; }
            get { return _isAssignment_u_pass; }
        }

        private string _u_name;
        private bool _isAssignment_u_name;
        private bool _DBNull_u_name;
        public string u_name
        {
            get { return _u_name; }
            // Writing null sets touched true and NULL false, so u_name = null and DBNull_u_name =
            // true end in different flag states.
            set { _u_name = value; _isAssignment_u_name = true; _DBNull_u_name = false; }
        }
        public bool DBNull_u_name
        {
            get { return _DBNull_u_name; }
            set { if (value) { _DBNull_u_name = true; _isAssignment_u_name = true;} else throw new Exception("_DBNull_u_name 不允许设置 false,如需取消NULL赋值 您可以赋值u_name!"); }
        }
        public bool IsAssignment_u_name
        {
            set { _isAssignment_u_name=value; }
            get { return _isAssignment_u_name; }
        }

        private string _u_phone;
        private bool _isAssignment_u_phone;
        private bool _DBNull_u_phone;
        public string u_phone
        {
            get { return _u_phone; }
            set { _u_phone = value; _isAssignment_u_phone = true; _DBNull_u_phone = false; }
        }
        public bool DBNull_u_phone
        {
            get { return _DBNull_u_phone; }
            set { if (value) { _DBNull_u_phone = true; _isAssignment_u_phone = true;} else throw new Exception("_DBNull_u_phone 不允许设置 false,如需取消NULL赋值 您可以赋值u_phone!"); }
        }
        public bool IsAssignment_u_phone
        {
            set { _isAssignment_u_phone=value; }
            get { return _isAssignment_u_phone; }
        }

        private string _u_sex;
        private bool _isAssignment_u_sex;
        private bool _DBNull_u_sex;
        public string u_sex
        {
            get { return _u_sex; }
            // u_sex is free text; this setter enforces no list of allowed values.
            set { _u_sex = value; _isAssignment_u_sex = true; _DBNull_u_sex = false; }
        }
        public bool DBNull_u_sex
        {
            get { return _DBNull_u_sex; }
            set { if (value) { _DBNull_u_sex = true; _isAssignment_u_sex = true;} else throw new Exception("_DBNull_u_sex 不允许设置 false,如需取消NULL赋值 您可以赋值u_sex!"); }
        }
        public bool IsAssignment_u_sex
        {
            set { _isAssignment_u_sex=value; }
            get { return _isAssignment_u_sex; }
        }

        private string _u_note;
        private bool _isAssignment_u_note;
        private bool _DBNull_u_note;
        public string u_note
        {
            get { return _u_note; }
            // Empty, null or long values are all stored as given and each counts as an assignment.
            set { _u_note = value; _isAssignment_u_note = true; _DBNull_u_note = false; }
        }
        public bool DBNull_u_note
        {
            get { return _DBNull_u_note; }
            set { if (value) { _DBNull_u_note = true; _isAssignment_u_note = true;} else throw new Exception("_DBNull_u_note 不允许设置 false,如需取消NULL赋值 您可以赋值u_note!"); }
        }
        public bool IsAssignment_u_note
        {
            set { _isAssignment_u_note=value; }
            get { return _isAssignment_u_note; }
        }

        private bool _u_islogin;
        private bool _isAssignment_u_islogin;
        private bool _DBNull_u_islogin;
        public bool u_islogin
        {
            get { return _u_islogin; }
            // An unset u_islogin reads false, the same as a written false; check
            // IsAssignment_u_islogin to tell them apart.
            set { _u_islogin = value; _isAssignment_u_islogin = true; _DBNull_u_islogin = false; }
        }
        public bool DBNull_u_islogin
        {
            get { return _DBNull_u_islogin; }
            set { if (value) { _DBNull_u_islogin = true; _isAssignment_u_islogin = true;} else throw new Exception("_DBNull_u_islogin 不允许设置 false,如需取消NULL赋值 您可以赋值u_islogin!"); }
        }
        public bool IsAssignment_u_islogin
        {
            set { _isAssignment_u_islogin=value; }
            get { return _isAssignment_u_islogin; }
        }

        private System.DateTime _u_cdate;
        private bool _isAssignment_u_cdate;
        private bool _DBNull_u_cdate;
        public System.DateTime u_cdate
        {
            get { return _u_cdate; }
            // u_cdate reads DateTime.MinValue until set, and no check ties it to u_udate.
            set { _u_cdate = value; _isAssignment_u_cdate = true; _DBNull_u_cdate = false; }
        }
        public bool DBNull_u_cdate
        {
            get { return _DBNull_u_cdate; }
            set { if (value) { _DBNull_u_cdate = true; _isAssignment_u_cdate = true;} else throw new Exception("_DBNull_u_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值u_cdate!"); }
        }
        public bool IsAssignment_u_cdate
        {
            set { _isAssignment_u_cdate=value; }
            get { return _isAssignment_u_cdate; }
        }

        private System.DateTime _u_udate;
        private bool _isAssignment_u_udate;
        private bool _DBNull_u_udate;
        public System.DateTime u_udate
        {
            get { return _u_udate; }
            set { _u_udate = value; _isAssignment_u_udate = true; _DBNull_u_udate = false; }
        }
        public bool DBNull_u_udate
        {
            get { return _DBNull_u_udate; }
            // Trace: writing a time to u_udate, then DBNull_u_udate = true, keeps that time in the
            // getter with NULL true; writing u_udate again clears NULL.
            set { if (value) { _DBNull_u_udate = true; _isAssignment_u_udate = true;} else throw new Exception("_DBNull_u_udate 不允许设置 false,如需取消NULL赋值 您可以赋值u_udate!"); }
        }
        public bool IsAssignment_u_udate
        {
            // Setting this to false after a write does not clear u_udate or its NULL flag; only
            // the touched flag changes.
            set { _isAssignment_u_udate=value; }
            get { return _isAssignment_u_udate; }
        }
    }}
