/*
 * Holds one row of column values for a chosen-answer record, keeping three pieces of state per
 * column: the value, a flag saying the caller touched the column, and a flag marking it as
 * database NULL. Writing a value turns the touched flag on and the NULL flag off, while turning
 * the NULL flag on also marks the column touched but keeps the stored value. The touched flag has
 * its own setter, so it can be reset without losing the value or the NULL mark. Instances share no
 * state and need no call order.
 */
using System;using System.Collections.Generic;using System.Text;using System.Data;namespace EldaTor{    public class PT_AnswerChoiceQuestion_Model    {
        private System.Guid _acq_id;
        private bool _isAssignment_acq_id;
        /// <summary>
        /// True only after DBNull_acq_id is set to true, and false again after any later write to
        /// acq_id.
        /// </summary>
        private bool _DBNull_acq_id;
        public System.Guid acq_id
        {
            get { return _acq_id; }
            // Example: a fresh instance reads Guid.Empty with both flags false; after acq_id is
            // given a Guid, IsAssignment_acq_id is true and DBNull_acq_id is false.
            set { _acq_id = value; _isAssignment_acq_id = true; _DBNull_acq_id = false; }
        }
        public bool DBNull_acq_id
        {
            get { return _DBNull_acq_id; }
            // Only true is accepted and false throws, so a NULL mark is dropped by writing a real
            // value through acq_id, whose setter clears it.
            set { if (value) { _DBNull_acq_id = true; _isAssignment_acq_id = true;} else throw new Exception("_DBNull_acq_id 不允许设置 false,如需取消NULL赋值 您可以赋值acq_id!"); }
        }
        public bool IsAssignment_acq_id
        {
            // Sets the touched flag directly without changing the value or the NULL flag, so
            // clearing it after DBNull_acq_id = true leaves DBNull_acq_id still true.
            set { _isAssignment_acq_id=value; }
            get { return _isAssignment_acq_id; }
        }

        private int _acq_index;
        private bool _isAssignment_acq_index;
        private bool _DBNull_acq_index;
        public int acq_index
        {
            get { return _acq_index; }
            // Trace: acq_index = 5 gives 5, touched, not NULL; DBNull_acq_index = true then leaves
            // the getter at 5 but NULL true; acq_index = 7 clears NULL again.
            set { _acq_index = value; _isAssignment_acq_index = true; _DBNull_acq_index = false; }
        }
        public bool DBNull_acq_index
        {
            get { return _DBNull_acq_index; }
            set { if (value) { _DBNull_acq_index = true; _isAssignment_acq_index = true;} else throw new Exception("_DBNull_acq_index 不允许设置 false,如需取消NULL赋值 您可以赋值acq_index!"); }
        }
        public bool IsAssignment_acq_index
        {
            set { _isAssignment_acq_index=value; }
            get { return _isAssignment_acq_index; }
        }

        private System.Guid _acq_aqid;
        private bool _isAssignment_acq_aqid;
        private bool _DBNull_acq_aqid;
        public System.Guid acq_aqid
        {
            get { return _acq_aqid; }
            set { _acq_aqid = value; _isAssignment_acq_aqid = true; _DBNull_acq_aqid = false; }
        }
        public bool DBNull_acq_aqid
        {
            get { return _DBNull_acq_aqid; }
            set { if (value) { _DBNull_acq_aqid = true; _isAssignment_acq_aqid = true;} else throw new Exception("_DBNull_acq_aqid 不允许设置 false,如需取消NULL赋值 您可以赋值acq_aqid!"); }
        }
        public bool IsAssignment_acq_aqid
        {
            set { _isAssignment_acq_aqid=value; }
            get { return _isAssignment_acq_aqid; }
        }

        private bool _acq_correct;
        private bool _isAssignment_acq_correct;
        private bool _DBNull_acq_correct;
        public bool acq_correct
        {
            get { return _acq_correct; }
            // An untouched bool reads false, so IsAssignment_acq_correct is what tells a
            // deliberate false from a column never set.
            set { _acq_correct = value; _isAssignment_acq_correct = true; _DBNull_acq_correct = false; }
        }
        public bool DBNull_acq_correct
        {
            get { return _DBNull_acq_correct; }
            set { if (value) { _DBNull_acq_correct = true; _isAssignment_acq_correct = true;} else throw new Exception("_DBNull_acq_correct 不允许设置 false,如需取消NULL赋值 您可以赋值acq_correct!"); }
        }
        public bool IsAssignment_acq_correct
        {
            set { _isAssignment_acq_correct=value; }
            get { return _isAssignment_acq_correct; }
        }

        private System.Guid _acq_cqoid;
        private bool _isAssignment_acq_cqoid;
        private bool _DBNull_acq_cqoid;
        public System.Guid acq_cqoid
        {
            get { return _acq_cqoid; }
            set { _acq_cqoid = value; _isAssignment_acq_cqoid = true; _DBNull_acq_cqoid = false; }
        }
        public bool DBNull_acq_cqoid
        {
            get { return _DBNull_acq_cqoid; }
            set { if (value) { _DBNull_acq_cqoid = true; _isAssignment_acq_cqoid = true;} else throw new Exception("_DBNull_acq_cqoid 不允许设置 false,如需取消NULL赋值 您可以赋值acq_cqoid!"); }
        }
        public bool IsAssignment_acq_cqoid
        {
            set { _isAssignment_acq_cqoid=value; }
            get { return _isAssignment_acq_cqoid; }
        }

        private System.DateTime _acq_cdate;
        private bool _isAssignment_acq_cdate;
        private bool _DBNull_acq_cdate;
        public System.DateTime acq_cdate
        {
            get { return _acq_cdate; }
            // An unset DateTime reads DateTime.MinValue; check IsAssignment_acq_cdate or
            // DBNull_acq_cdate rather than the value to know whether a date was supplied.
            set { _acq_cdate = value; _isAssignment_acq_cdate = true; _DBNull_acq_cdate = false; }
        }
        public bool DBNull_acq_cdate
        {
            get { return _DBNull_acq_cdate; }
            set { if (value) { _DBNull_acq_cdate = true; _isAssignment_acq_cdate = true;} else throw new Exception("_DBNull_acq_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值acq_cdate!"); }
        }
        public bool IsAssignment_acq_cdate
        {
            set { _isAssignment_acq_cdate=value; }
            get { return _isAssignment_acq_cdate; }
        }

        private System.DateTime _acq_udate;
        private bool _isAssignment_acq_udate;
        private bool _DBNull_acq_udate;
        public System.DateTime acq_udate
        {
            get { return _acq_udate; }
            set { _acq_udate = value; _isAssignment_acq_udate = true; _DBNull_acq_udate = false; }
        }
        public bool DBNull_acq_udate
        {
            get { return _DBNull_acq_udate; }
            set { if (value) { _DBNull_acq_udate = true; _isAssignment_acq_udate = true;} else throw new Exception("_DBNull_acq_udate 不允许设置 false,如需取消NULL赋值 您可以赋值acq_udate!"); }
        }
        public bool IsAssignment_acq_udate
        {
            // Passing true here marks the column touched while leaving acq_udate at whatever it
            // holds, DateTime.MinValue if it was never written.
            set { _isAssignment_acq_udate=value; }
            get { return _isAssignment_acq_udate; }
        }
    }}
