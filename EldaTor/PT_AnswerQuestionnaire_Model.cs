/*
 * Holds one row of column values for an answered-questionnaire record, with the same three-part
 * state per column: the value, a touched flag and a NULL flag. A value write sets touched and
 * clears NULL, a NULL mark sets touched and keeps the old value, and the touched flag can be set
 * either way on its own. The aq_answerStart and aq_answerEnd members pair capitalised public names
 * with lowercase backing fields but follow the same rules. Nothing here checks relations between
 * columns, such as start against end or correct against error counts.
 */
using System;using System.Collections.Generic;using System.Text;using System.Data;namespace EldaTor{    public class PT_AnswerQuestionnaire_Model    {
        /// <summary>
        /// Guid.Empty until aq_id is written, and returned as it stands even while DBNull_aq_id is
        /// true.
        /// </summary>
        private System.Guid _aq_id;
        private bool _isAssignment_aq_id;
        private bool _DBNull_aq_id;
        public System.Guid aq_id
        {
            get { return _aq_id; }
            // Writing any Guid, Guid.Empty included, counts as an assignment, so an explicit empty
            // id is still reported as touched and not NULL.
            set { _aq_id = value; _isAssignment_aq_id = true; _DBNull_aq_id = false; }
        }
        public bool DBNull_aq_id
        {
            get { return _DBNull_aq_id; }
            // Setting false throws instead of clearing; to undo a NULL mark, write aq_id, whose
            // setter resets the flag.
            set { if (value) { _DBNull_aq_id = true; _isAssignment_aq_id = true;} else throw new Exception("_DBNull_aq_id 不允许设置 false,如需取消NULL赋值 您可以赋值aq_id!"); }
        }
        public bool IsAssignment_aq_id
        {
            // Setting false here makes a written value look untouched to anything that checks the
            // flag, yet the value stays stored and a true DBNull_aq_id stays true.
            set { _isAssignment_aq_id=value; }
            get { return _isAssignment_aq_id; }
        }

        private System.Guid _aq_uid;
        private bool _isAssignment_aq_uid;
        private bool _DBNull_aq_uid;
        public System.Guid aq_uid
        {
            get { return _aq_uid; }
            set { _aq_uid = value; _isAssignment_aq_uid = true; _DBNull_aq_uid = false; }
        }
        public bool DBNull_aq_uid
        {
            get { return _DBNull_aq_uid; }
            set { if (value) { _DBNull_aq_uid = true; _isAssignment_aq_uid = true;} else throw new Exception("_DBNull_aq_uid 不允许设置 false,如需取消NULL赋值 您可以赋值aq_uid!"); }
        }
        public bool IsAssignment_aq_uid
        {
            set { _isAssignment_aq_uid=value; }
            get { return _isAssignment_aq_uid; }
        }

        private System.Guid _aq_pqid;
        private bool _isAssignment_aq_pqid;
        private bool _DBNull_aq_pqid;
        public System.Guid aq_pqid
        {
            get { return _aq_pqid; }
            // Same rules as aq_id; the Guid is stored as given with no lookup or validation.
            set { _aq_pqid = value; _isAssignment_aq_pqid = true; _DBNull_aq_pqid = false; }
        }
        public bool DBNull_aq_pqid
        {
            get { return _DBNull_aq_pqid; }
            set { if (value) { _DBNull_aq_pqid = true; _isAssignment_aq_pqid = true;} else throw new Exception("_DBNull_aq_pqid 不允许设置 false,如需取消NULL赋值 您可以赋值aq_pqid!"); }
        }
        public bool IsAssignment_aq_pqid
        {
            set { _isAssignment_aq_pqid=value; }
            get { return _isAssignment_aq_pqid; }
        }

        private int _aq_index;
        private bool _isAssignment_aq_index;
        private bool _DBNull_aq_index;
        public int aq_index
        {
            get { return _aq_index; }
            // aq_index accepts any int, zero and negatives included; zero is also the unset
            // default, so only IsAssignment_aq_index separates the two.
            set { _aq_index = value; _isAssignment_aq_index = true; _DBNull_aq_index = false; }
        }
        public bool DBNull_aq_index
        {
            get { return _DBNull_aq_index; }
            set { if (value) { _DBNull_aq_index = true; _isAssignment_aq_index = true;} else throw new Exception("_DBNull_aq_index 不允许设置 false,如需取消NULL赋值 您可以赋值aq_index!"); }
        }
        public bool IsAssignment_aq_index
        {
            set { _isAssignment_aq_index=value; }
            get { return _isAssignment_aq_index; }
        }

        private System.DateTime _aq_answerstart;
        private bool _isAssignment_aq_answerstart;
        private bool _DBNull_aq_answerstart;
        public System.DateTime aq_answerStart
        {
            get { return _aq_answerstart; }
            // aq_answerStart is stored with no comparison to aq_answerEnd, so an end earlier than
            // the start is kept as given.
            set { _aq_answerstart = value; _isAssignment_aq_answerstart = true; _DBNull_aq_answerstart = false; }
        }
        public bool DBNull_aq_answerStart
        {
            get { return _DBNull_aq_answerstart; }
            set { if (value) { _DBNull_aq_answerstart = true; _isAssignment_aq_answerstart = true;} else throw new Exception("_DBNull_aq_answerstart 不允许设置 false,如需取消NULL赋值 您可以赋值aq_answerstart!"); }
        }
        public bool IsAssignment_aq_answerStart
        {
            set { _isAssignment_aq_answerstart=value; }
            get { return _isAssignment_aq_answerstart; }
        }

        private System.DateTime _aq_answerend;
        private bool _isAssignment_aq_answerend;
        private bool _DBNull_aq_answerend;
        public System.DateTime aq_answerEnd
        {
            get { return _aq_answerend; }
            // Until written, aq_answerEnd reads DateTime.MinValue; after DBNull_aq_answerEnd =
            // true it still reads the last written time.
            set { _aq_answerend = value; _isAssignment_aq_answerend = true; _DBNull_aq_answerend = false; }
        }
        public bool DBNull_aq_answerEnd
        {
            get { return _DBNull_aq_answerend; }
            set { if (value) { _DBNull_aq_answerend = true; _isAssignment_aq_answerend = true;} else throw new Exception("_DBNull_aq_answerend 不允许设置 false,如需取消NULL赋值 您可以赋值aq_answerend!"); }
        }
        public bool IsAssignment_aq_answerEnd
        {
            set { _isAssignment_aq_answerend=value; }
            get { return _isAssignment_aq_answerend; }
        }

        private int _aq_correct;
        private bool _isAssignment_aq_correct;
        private bool _DBNull_aq_correct;
        public int aq_correct
        {
            get { return _aq_correct; }
            // aq_correct and aq_error are independent ints with no range check; writing 3 and 2
            // stores exactly those, with no total derived.
            set { _aq_correct = value; _isAssignment_aq_correct = true; _DBNull_aq_correct = false; }
        }
        public bool DBNull_aq_correct
        {
            get { return _DBNull_aq_correct; }
            set { if (value) { _DBNull_aq_correct = true; _isAssignment_aq_correct = true;} else throw new Exception("_DBNull_aq_correct 不允许设置 false,如需取消NULL赋值 您可以赋值aq_correct!"); }
        }
        public bool IsAssignment_aq_correct
        {
            set { _isAssignment_aq_correct=value; }
            get { return _isAssignment_aq_correct; }
        }

        private int _aq_error;
        private bool _isAssignment_aq_error;
        private bool _DBNull_aq_error;
        public int aq_error
        {
            get { return _aq_error; }
            set { _aq_error = value; _isAssignment_aq_error = true; _DBNull_aq_error = false; }
        }
        public bool DBNull_aq_error
        {
            get { return _DBNull_aq_error; }
            set { if (value) { _DBNull_aq_error = true; _isAssignment_aq_error = true;} else throw new Exception("_DBNull_aq_error 不允许设置 false,如需取消NULL赋值 您可以赋值aq_error!"); }
        }
        public bool IsAssignment_aq_error
        {
            set { _isAssignment_aq_error=value; }
            get { return _isAssignment_aq_error; }
        }

        private System.DateTime _aq_cdate;
        private bool _isAssignment_aq_cdate;
        private bool _DBNull_aq_cdate;
        public System.DateTime aq_cdate
        {
            get { return _aq_cdate; }
            // Writing aq_cdate sets touched and clears NULL even when the new date equals the old
            // one, since no comparison is made.
            set { _aq_cdate = value; _isAssignment_aq_cdate = true; _DBNull_aq_cdate = false; }
        }
        public bool DBNull_aq_cdate
        {
            get { return _DBNull_aq_cdate; }
            set { if (value) { _DBNull_aq_cdate = true; _isAssignment_aq_cdate = true;} else throw new Exception("_DBNull_aq_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值aq_cdate!"); }
        }
        public bool IsAssignment_aq_cdate
        {
            set { _isAssignment_aq_cdate=value; }
            get { return _isAssignment_aq_cdate; }
        }

        private System.DateTime _aq_udate;
        private bool _isAssignment_aq_udate;
        private bool _DBNull_aq_udate;
        public System.DateTime aq_udate
        {
            get { return _aq_udate; }
            set { _aq_udate = value; _isAssignment_aq_udate = true; _DBNull_aq_udate = false; }
        }
        public bool DBNull_aq_udate
        {
            get { return _DBNull_aq_udate; }
            // Trace: DBNull_aq_udate = true on a fresh instance gives touched true, NULL true,
            // value DateTime.MinValue; a later write to aq_udate turns NULL back to false.
            set { if (value) { _DBNull_aq_udate = true; _isAssignment_aq_udate = true;} else throw new Exception("_DBNull_aq_udate 不允许设置 false,如需取消NULL赋值 您可以赋值aq_udate!"); }
        }
        public bool IsAssignment_aq_udate
        {
            // This setter is the one way to turn the touched flag off once aq_udate or
            // DBNull_aq_udate has turned it on.
            set { _isAssignment_aq_udate=value; }
            get { return _isAssignment_aq_udate; }
        }
    }}
