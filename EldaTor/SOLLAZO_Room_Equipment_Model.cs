/*
 * Holds one room-equipment link record: nine columns, each kept as a value plus an assigned flag
 * and a NULL flag. Writing a value marks the column assigned and clears NULL; writing true to a
 * DBNull_ property marks it assigned and NULL without changing the stored value, and writing false
 * there throws. The IsAssignment_ properties read or overwrite just the assigned flag. Each
 * column's flags depend only on which of its own setters ran last.
 */
using System;
using EldaTor.Common;

namespace EldaTor
{
    ///<summary>
    ///SOLLAZO_Room_Equipment_Model:实体类(属性说明自动提取数据库字段的描述信息和信息备注)
    ///</summary>
    public class SOLLAZO_Room_Equipment_Model
    {
        #region Model
        /// <summary>
        /// Every column below uses this trio of value, assigned flag and NULL flag.
        /// </summary>
        private Guid _rr_id;
        /// <summary>
        /// Default false: a new instance has no column marked assigned.
        /// </summary>
        private bool _isAssignment_rr_id;
        /// <summary>
        /// Explicit false matches the default; NULL is set only through the DBNull_ property.
        /// </summary>
        private bool _DBNull_rr_id = false;
        private int _rr_index;
        private bool _isAssignment_rr_index;
        private bool _DBNull_rr_index = false;
        private string _rr_name;
        private bool _isAssignment_rr_name;
        private bool _DBNull_rr_name = false;
        private Guid _rr_rid;
        private bool _isAssignment_rr_rid;
        private bool _DBNull_rr_rid = false;
        private Guid _rr_eid;
        private bool _isAssignment_rr_eid;
        private bool _DBNull_rr_eid = false;
        private string _rr_photo;
        private bool _isAssignment_rr_photo;
        private bool _DBNull_rr_photo = false;
        private string _rr_note;
        private bool _isAssignment_rr_note;
        private bool _DBNull_rr_note = false;
        private DateTime _rr_cdate;
        private bool _isAssignment_rr_cdate;
        private bool _DBNull_rr_cdate = false;
        private DateTime _rr_udate;
        private bool _isAssignment_rr_udate;
        private bool _DBNull_rr_udate = false;
        /// <summary>
        ///主键
        /// </summary>
        public Guid rr_id
        {
            // Trace: rr_id = g sets assigned true and NULL false; a later DBNull_rr_id = true
            // flips NULL to true but rr_id still returns g.
            set { _rr_id = value; _isAssignment_rr_id = true; _DBNull_rr_id = false; }
            get { return _rr_id; }
        }
        public bool DBNull_rr_id
        {
            // Accepts only true; false throws a plain Exception, and the NULL flag is cleared by
            // assigning rr_id instead.
            set { if (value) { _DBNull_rr_id = true; _isAssignment_rr_id = true; } else { throw new Exception("_DBNull_rr_id 不允许设置 false,如需取消NULL赋值 您可以赋值rr_id!"); } }
            get { return _DBNull_rr_id; }
        }
        public bool IsAssignment_rr_id
        {
            // Overwrites just the assigned flag; the value and NULL flag stay as they were.
            set { _isAssignment_rr_id = value; }
            get { return _isAssignment_rr_id; }
        }
        /// <summary>
        ///索引
        /// </summary>
        public int rr_index
        {
            // Until assigned this returns 0, the int default, which cannot be told apart from a
            // stored 0 without IsAssignment_rr_index.
            set { _rr_index = value; _isAssignment_rr_index = true; _DBNull_rr_index = false; }
            get { return _rr_index; }
        }
        public bool DBNull_rr_index
        {
            set { if (value) { _DBNull_rr_index = true; _isAssignment_rr_index = true; } else { throw new Exception("_DBNull_rr_index 不允许设置 false,如需取消NULL赋值 您可以赋值rr_index!"); } }
            get { return _DBNull_rr_index; }
        }
        public bool IsAssignment_rr_index
        {
            set { _isAssignment_rr_index = value; }
            get { return _isAssignment_rr_index; }
        }
        /// <summary>
        ///名称
        /// </summary>
        public string rr_name
        {
            // A null string assigned here counts as an assigned, non-NULL value; the NULL flag
            // needs DBNull_rr_name = true.
            set { _rr_name = value; _isAssignment_rr_name = true; _DBNull_rr_name = false; }
            get { return _rr_name; }
        }
        public bool DBNull_rr_name
        {
            set { if (value) { _DBNull_rr_name = true; _isAssignment_rr_name = true; } else { throw new Exception("_DBNull_rr_name 不允许设置 false,如需取消NULL赋值 您可以赋值rr_name!"); } }
            get { return _DBNull_rr_name; }
        }
        public bool IsAssignment_rr_name
        {
            set { _isAssignment_rr_name = value; }
            get { return _isAssignment_rr_name; }
        }
        /// <summary>
        ///会议室ID
        /// </summary>
        public Guid rr_rid
        {
            // Takes any Guid with no check against other records.
            set { _rr_rid = value; _isAssignment_rr_rid = true; _DBNull_rr_rid = false; }
            get { return _rr_rid; }
        }
        public bool DBNull_rr_rid
        {
            set { if (value) { _DBNull_rr_rid = true; _isAssignment_rr_rid = true; } else { throw new Exception("_DBNull_rr_rid 不允许设置 false,如需取消NULL赋值 您可以赋值rr_rid!"); } }
            get { return _DBNull_rr_rid; }
        }
        public bool IsAssignment_rr_rid
        {
            set { _isAssignment_rr_rid = value; }
            get { return _isAssignment_rr_rid; }
        }
        /// <summary>
        ///设备ID
        /// </summary>
        public Guid rr_eid
        {
            // Same store, mark assigned, clear NULL sequence as rr_rid.
            set { _rr_eid = value; _isAssignment_rr_eid = true; _DBNull_rr_eid = false; }
            get { return _rr_eid; }
        }
        public bool DBNull_rr_eid
        {
            set { if (value) { _DBNull_rr_eid = true; _isAssignment_rr_eid = true; } else { throw new Exception("_DBNull_rr_eid 不允许设置 false,如需取消NULL赋值 您可以赋值rr_eid!"); } }
            get { return _DBNull_rr_eid; }
        }
        public bool IsAssignment_rr_eid
        {
            set { _isAssignment_rr_eid = value; }
            get { return _isAssignment_rr_eid; }
        }
        /// <summary>
        ///照片
        /// </summary>
        public string rr_photo
        {
            // Stores the string as given; nothing here reads, checks or loads what it refers to.
            set { _rr_photo = value; _isAssignment_rr_photo = true; _DBNull_rr_photo = false; }
            get { return _rr_photo; }
        }
        public bool DBNull_rr_photo
        {
            set { if (value) { _DBNull_rr_photo = true; _isAssignment_rr_photo = true; } else { throw new Exception("_DBNull_rr_photo 不允许设置 false,如需取消NULL赋值 您可以赋值rr_photo!"); } }
            get { return _DBNull_rr_photo; }
        }
        public bool IsAssignment_rr_photo
        {
            set { _isAssignment_rr_photo = value; }
            get { return _isAssignment_rr_photo; }
        }
        /// <summary>
        ///备注
        /// </summary>
        public string rr_note
        {
            set { _rr_note = value; _isAssignment_rr_note = true; _DBNull_rr_note = false; }
            get { return _rr_note; }
        }
        public bool DBNull_rr_note
        {
            // Setting true marks the note NULL and assigned while _rr_note keeps any earlier text.
            set { if (value) { _DBNull_rr_note = true; _isAssignment_rr_note = true; } else { throw new Exception("_DBNull_rr_note 不允许设置 false,如需取消NULL赋值 您可以赋值rr_note!"); } }
            get { return _DBNull_rr_note; }
        }
        public bool IsAssignment_rr_note
        {
            set { _isAssignment_rr_note = value; }
            get { return _isAssignment_rr_note; }
        }
        /// <summary>
        ///创建时间
        /// </summary>
        public DateTime rr_cdate
        {
            // Holds only what the caller assigns; the class sets no time itself.
            set { _rr_cdate = value; _isAssignment_rr_cdate = true; _DBNull_rr_cdate = false; }
            get { return _rr_cdate; }
        }
        public bool DBNull_rr_cdate
        {
            set { if (value) { _DBNull_rr_cdate = true; _isAssignment_rr_cdate = true; } else { throw new Exception("_DBNull_rr_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值rr_cdate!"); } }
            get { return _DBNull_rr_cdate; }
        }
        public bool IsAssignment_rr_cdate
        {
            set { _isAssignment_rr_cdate = value; }
            get { return _isAssignment_rr_cdate; }
        }
        /// <summary>
        ///修改时间
        /// </summary>
        public DateTime rr_udate
        {
            // Takes any DateTime and is not refreshed when other columns change.
            set { _rr_udate = value; _isAssignment_rr_udate = true; _DBNull_rr_udate = false; }
            get { return _rr_udate; }
        }
        public bool DBNull_rr_udate
        {
            // False throws; true keeps _rr_udate, so the getter still returns the last assigned
            // time.
            set { if (value) { _DBNull_rr_udate = true; _isAssignment_rr_udate = true; } else { throw new Exception("_DBNull_rr_udate 不允许设置 false,如需取消NULL赋值 您可以赋值rr_udate!"); } }
            get { return _DBNull_rr_udate; }
        }
        public bool IsAssignment_rr_udate
        {
            // Clearing this does not reset _DBNull_rr_udate, so a column can read as NULL yet not
            // assigned.
            set { _isAssignment_rr_udate = value; }
            get { return _isAssignment_rr_udate; }
        }
        #endregion
    }
}
