/*
 * Holds one row of column values for a choice-question option, keeping a value, a touched flag and
 * a NULL flag per column. Value writes set touched and clear NULL; a NULL mark sets touched,
 * leaves the value in place, and cannot be undone by assigning false. The touched flag has a free
 * setter of its own. paqo_option is the only reference-typed column here, which makes a null
 * string and a NULL mark two separate states.
 */
using System;using System.Collections.Generic;using System.Text;using System.Data;namespace EldaTor{    public class PT_ChoiceQuestionOption_Model    {
        /// <summary>
        /// Backing id; reads Guid.Empty until paqo_id is written.
        /// </summary>
        private System.Guid _paqo_id;
        private bool _isAssignment_paqo_id;
        private bool _DBNull_paqo_id;
        public System.Guid paqo_id
        {
            get { return _paqo_id; }
            set { _paqo_id = value; _isAssignment_paqo_id = true; _DBNull_paqo_id = false; }
        }
        public bool DBNull_paqo_id
        {
            get { return _DBNull_paqo_id; }
            // Accepts only true; false throws, and a later paqo_id write is what clears the NULL
            // mark.
            set { if (value) { _DBNull_paqo_id = true; _isAssignment_paqo_id = true;} else throw new Exception("_DBNull_paqo_id 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_id!"); }
        }
        public bool IsAssignment_paqo_id
        {
            set { _isAssignment_paqo_id=value; }
            get { return _isAssignment_paqo_id; }
        }

        private System.Guid _paqo_cqid;
        private bool _isAssignment_paqo_cqid;
        private bool _DBNull_paqo_cqid;
        public System.Guid paqo_cqid
        {
            get { return _paqo_cqid; }
            // paqo_cqid is stored as given; this model does not look up or validate the Guid it
            // holds.
            set { _paqo_cqid = value; _isAssignment_paqo_cqid = true; _DBNull_paqo_cqid = false; }
        }
        public bool DBNull_paqo_cqid
        {
            get { return _DBNull_paqo_cqid; }
            set { if (value) { _DBNull_paqo_cqid = true; _isAssignment_paqo_cqid = true;} else throw new Exception("_DBNull_paqo_cqid 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_cqid!"); }
        }
        public bool IsAssignment_paqo_cqid
        {
            set { _isAssignment_paqo_cqid=value; }
            get { return _isAssignment_paqo_cqid; }
        }

        /// <summary>
        /// Starts as null; a null read can mean never written or written as null, and the touched
        /// flag tells which.
        /// </summary>
        private string _paqo_option;
        private bool _isAssignment_paqo_option;
        private bool _DBNull_paqo_option;
        public string paqo_option
        {
            get { return _paqo_option; }
            // Assigning null through paqo_option still sets touched true and NULL false, so a null
            // string here is not the same state as a NULL mark.
            set { _paqo_option = value; _isAssignment_paqo_option = true; _DBNull_paqo_option = false; }
        }
        public bool DBNull_paqo_option
        {
            get { return _DBNull_paqo_option; }
            set { if (value) { _DBNull_paqo_option = true; _isAssignment_paqo_option = true;} else throw new Exception("_DBNull_paqo_option 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_option!"); }
        }
        public bool IsAssignment_paqo_option
        {
            set { _isAssignment_paqo_option=value; }
            get { return _isAssignment_paqo_option; }
        }

        private bool _paqo_answer;
        private bool _isAssignment_paqo_answer;
        private bool _DBNull_paqo_answer;
        public bool paqo_answer
        {
            get { return _paqo_answer; }
            // An unset paqo_answer reads false, so IsAssignment_paqo_answer is needed to tell a
            // written false apart.
            set { _paqo_answer = value; _isAssignment_paqo_answer = true; _DBNull_paqo_answer = false; }
        }
        public bool DBNull_paqo_answer
        {
            get { return _DBNull_paqo_answer; }
            set { if (value) { _DBNull_paqo_answer = true; _isAssignment_paqo_answer = true;} else throw new Exception("_DBNull_paqo_answer 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_answer!"); }
        }
        public bool IsAssignment_paqo_answer
        {
            set { _isAssignment_paqo_answer=value; }
            get { return _isAssignment_paqo_answer; }
        }

        private int _paqo_index;
        private bool _isAssignment_paqo_index;
        private bool _DBNull_paqo_index;
        public int paqo_index
        {
            get { return _paqo_index; }
            // paqo_index and paqo_sort are separate ints with no check tying them together;
            // writing 2 and 5 keeps exactly 2 and 5.
            set { _paqo_index = value; _isAssignment_paqo_index = true; _DBNull_paqo_index = false; }
        }
        public bool DBNull_paqo_index
        {
            get { return _DBNull_paqo_index; }
            set { if (value) { _DBNull_paqo_index = true; _isAssignment_paqo_index = true;} else throw new Exception("_DBNull_paqo_index 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_index!"); }
        }
        public bool IsAssignment_paqo_index
        {
            set { _isAssignment_paqo_index=value; }
            get { return _isAssignment_paqo_index; }
        }

        private int _paqo_sort;
        private bool _isAssignment_paqo_sort;
        private bool _DBNull_paqo_sort;
        public int paqo_sort
        {
            get { return _paqo_sort; }
            set { _paqo_sort = value; _isAssignment_paqo_sort = true; _DBNull_paqo_sort = false; }
        }
        public bool DBNull_paqo_sort
        {
            get { return _DBNull_paqo_sort; }
            // Trace: paqo_sort = 4 then DBNull_paqo_sort = true leaves the getter at 4 with NULL
            // true; setting DBNull_paqo_sort = false then throws and changes nothing.
            set { if (value) { _DBNull_paqo_sort = true; _isAssignment_paqo_sort = true;} else throw new Exception("_DBNull_paqo_sort 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_sort!"); }
        }
        public bool IsAssignment_paqo_sort
        {
            set { _isAssignment_paqo_sort=value; }
            get { return _isAssignment_paqo_sort; }
        }

        private System.DateTime _paqo_cdate;
        private bool _isAssignment_paqo_cdate;
        private bool _DBNull_paqo_cdate;
        public System.DateTime paqo_cdate
        {
            get { return _paqo_cdate; }
            // Dates are kept exactly as written; DateTime.MinValue is both the unset default and a
            // value that can be written explicitly.
            set { _paqo_cdate = value; _isAssignment_paqo_cdate = true; _DBNull_paqo_cdate = false; }
        }
        public bool DBNull_paqo_cdate
        {
            get { return _DBNull_paqo_cdate; }
            set { if (value) { _DBNull_paqo_cdate = true; _isAssignment_paqo_cdate = true;} else throw new Exception("_DBNull_paqo_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_cdate!"); }
        }
        public bool IsAssignment_paqo_cdate
        {
            set { _isAssignment_paqo_cdate=value; }
            get { return _isAssignment_paqo_cdate; }
        }

        private System.DateTime _paqo_udate;
        private bool _isAssignment_paqo_udate;
        private bool _DBNull_paqo_udate;
        public System.DateTime paqo_udate
        {
            get { return _paqo_udate; }
            set { _paqo_udate = value; _isAssignment_paqo_udate = true; _DBNull_paqo_udate = false; }
        }
        public bool DBNull_paqo_udate
        {
            get { return _DBNull_paqo_udate; }
            set { if (value) { _DBNull_paqo_udate = true; _isAssignment_paqo_udate = true;} else throw new Exception("_DBNull_paqo_udate 不允许设置 false,如需取消NULL赋值 您可以赋值paqo_udate!"); }
        }
        public bool IsAssignment_paqo_udate
        {
            // Writes the touched flag only; a false here does not reset paqo_udate or
            // DBNull_paqo_udate.
            set { _isAssignment_paqo_udate=value; }
            get { return _isAssignment_paqo_udate; }
        }
    }}
