/*
 * Holds one meeting record as a set of column values, pairing each column with two flags: whether
 * a value has been assigned and whether the column should hold a database NULL. Every value setter
 * stores the value, marks the column assigned and clears the NULL flag. Every DBNull_ setter
 * accepts only true; it then marks the column assigned and NULL and leaves the stored value as it
 * was. Every IsAssignment_ setter changes only the assigned flag, so for any column the last
 * setter used decides what its flags say.
 */
using System;
using EldaTor.Common;

namespace EldaTor
{
    /// <summary>
    ///SOLLAZO_Meeting_Model:实体类(属性说明自动提取数据库字段的描述信息和信息备注)
    /// </summary>
    public class SOLLAZO_Meeting_Model
    {
        #region Model
        /// <summary>
        /// Each column uses three fields: the stored value, an assigned flag and a NULL flag; all
        /// twelve columns below repeat this pattern.
        /// </summary>
        private Guid _m_id;
        /// <summary>
        /// Starts false by default, so a new instance reports no column as assigned until a setter
        /// runs.
        /// </summary>
        private bool _isAssignment_m_id;
        /// <summary>
        /// Starts false, so a fresh column is neither assigned nor NULL and its value is the type
        /// default.
        /// </summary>
        private bool _DBNull_m_id = false;
        private int _m_index;
        private bool _isAssignment_m_index;
        private bool _DBNull_m_index = false;
        private string _m_meetingname;
        private bool _isAssignment_m_meetingname;
        private bool _DBNull_m_meetingname = false;
        private string _m_initials;
        private bool _isAssignment_m_initials;
        private bool _DBNull_m_initials = false;
        private Guid _m_rid;
        private bool _isAssignment_m_rid;
        private bool _DBNull_m_rid = false;
        private Guid _m_buid;
        private bool _isAssignment_m_buid;
        private bool _DBNull_m_buid = false;
        private DateTime _m_startdate;
        private bool _isAssignment_m_startdate;
        private bool _DBNull_m_startdate = false;
        private DateTime _m_enddate;
        private bool _isAssignment_m_enddate;
        private bool _DBNull_m_enddate = false;
        private string _m_note;
        private bool _isAssignment_m_note;
        private bool _DBNull_m_note = false;
        private DateTime _m_cdate;
        private bool _isAssignment_m_cdate;
        private bool _DBNull_m_cdate = false;
        private DateTime _m_udate;
        private bool _isAssignment_m_udate;
        private bool _DBNull_m_udate = false;
        private Guid _m_mrid;
        private bool _isAssignment_m_mrid;
        private bool _DBNull_m_mrid = false;
        /// <summary>
        ///会议ID
        /// </summary>
        public Guid m_id
        {
            // Order of effects for a value write: store, mark assigned, clear NULL. For example,
            // m_id = g on a fresh object leaves IsAssignment_m_id true and DBNull_m_id false.
            set { _m_id = value; _isAssignment_m_id = true; _DBNull_m_id = false; }
            // Returns the stored value even while DBNull_m_id is true, so a reader must check that
            // flag to tell a NULL column from a real value.
            get { return _m_id; }
        }
        public bool DBNull_m_id
        {
            // Only true is accepted: it sets the NULL flag and the assigned flag but keeps _m_id,
            // so a later read of m_id still returns the old Guid. Passing false throws a plain
            // Exception; the way to clear NULL is to assign m_id.
            set { if (value) { _DBNull_m_id = true; _isAssignment_m_id = true; } else { throw new Exception("_DBNull_m_id 不允许设置 false,如需取消NULL赋值 您可以赋值m_id!"); } }
            get { return _DBNull_m_id; }
        }
        public bool IsAssignment_m_id
        {
            // Writes only the assigned flag; clearing it leaves the NULL flag and the value
            // untouched, so DBNull_m_id can still read true afterwards.
            set { _isAssignment_m_id = value; }
            get { return _isAssignment_m_id; }
        }
        /// <summary>
        ///会议编号
        /// </summary>
        public int m_index
        {
            // Worked trace: m_index = 5 gives assigned true and NULL false; then DBNull_m_index =
            // true gives assigned true and NULL true, while m_index still returns 5.
            set { _m_index = value; _isAssignment_m_index = true; _DBNull_m_index = false; }
            get { return _m_index; }
        }
        public bool DBNull_m_index
        {
            set { if (value) { _DBNull_m_index = true; _isAssignment_m_index = true; } else { throw new Exception("_DBNull_m_index 不允许设置 false,如需取消NULL赋值 您可以赋值m_index!"); } }
            get { return _DBNull_m_index; }
        }
        public bool IsAssignment_m_index
        {
            set { _isAssignment_m_index = value; }
            get { return _isAssignment_m_index; }
        }
        /// <summary>
        ///会议标题
        /// </summary>
        public string m_MeetingName
        {
            // Assigning a null string here still clears the NULL flag and marks the column
            // assigned; only DBNull_m_MeetingName = true sets the NULL flag.
            set { _m_meetingname = value; _isAssignment_m_meetingname = true; _DBNull_m_meetingname = false; }
            get { return _m_meetingname; }
        }
        public bool DBNull_m_MeetingName
        {
            // The public names use mixed case (m_MeetingName) while the backing fields are lower
            // case (_m_meetingname); both refer to the same column.
            set { if (value) { _DBNull_m_meetingname = true; _isAssignment_m_meetingname = true; } else { throw new Exception("_DBNull_m_meetingname 不允许设置 false,如需取消NULL赋值 您可以赋值m_meetingname!"); } }
            get { return _DBNull_m_meetingname; }
        }
        public bool IsAssignment_m_MeetingName
        {
            set { _isAssignment_m_meetingname = value; }
            get { return _isAssignment_m_meetingname; }
        }
        /// <summary>
        ///开会人姓名
        /// </summary>
        public string m_initials
        {
            // Takes any string, including empty or null, with no length or content check.
            set { _m_initials = value; _isAssignment_m_initials = true; _DBNull_m_initials = false; }
            get { return _m_initials; }
        }
        public bool DBNull_m_initials
        {
            set { if (value) { _DBNull_m_initials = true; _isAssignment_m_initials = true; } else { throw new Exception("_DBNull_m_initials 不允许设置 false,如需取消NULL赋值 您可以赋值m_initials!"); } }
            get { return _DBNull_m_initials; }
        }
        public bool IsAssignment_m_initials
        {
            set { _isAssignment_m_initials = value; }
            get { return _isAssignment_m_initials; }
        }
        /// <summary>
        ///会议室ID
        /// </summary>
        public Guid m_rid
        {
            // Takes any Guid, including the type default, with no check; the assigned flag is what
            // shows whether it was set.
            set { _m_rid = value; _isAssignment_m_rid = true; _DBNull_m_rid = false; }
            get { return _m_rid; }
        }
        public bool DBNull_m_rid
        {
            set { if (value) { _DBNull_m_rid = true; _isAssignment_m_rid = true; } else { throw new Exception("_DBNull_m_rid 不允许设置 false,如需取消NULL赋值 您可以赋值m_rid!"); } }
            get { return _DBNull_m_rid; }
        }
        public bool IsAssignment_m_rid
        {
            set { _isAssignment_m_rid = value; }
            get { return _isAssignment_m_rid; }
        }
        /// <summary>
        ///客户ID
        /// </summary>
        public Guid m_buid
        {
            set { _m_buid = value; _isAssignment_m_buid = true; _DBNull_m_buid = false; }
            get { return _m_buid; }
        }
        public bool DBNull_m_buid
        {
            set { if (value) { _DBNull_m_buid = true; _isAssignment_m_buid = true; } else { throw new Exception("_DBNull_m_buid 不允许设置 false,如需取消NULL赋值 您可以赋值m_buid!"); } }
            get { return _DBNull_m_buid; }
        }
        public bool IsAssignment_m_buid
        {
            set { _isAssignment_m_buid = value; }
            get { return _isAssignment_m_buid; }
        }
        /// <summary>
        ///会议室预约开始时间
        /// </summary>
        public DateTime m_startDate
        {
            // Until assigned, the value is the DateTime default; the setter takes any DateTime
            // without adjusting its kind or time zone.
            set { _m_startdate = value; _isAssignment_m_startdate = true; _DBNull_m_startdate = false; }
            get { return _m_startdate; }
        }
        public bool DBNull_m_startDate
        {
            set { if (value) { _DBNull_m_startdate = true; _isAssignment_m_startdate = true; } else { throw new Exception("_DBNull_m_startdate 不允许设置 false,如需取消NULL赋值 您可以赋值m_startdate!"); } }
            get { return _DBNull_m_startdate; }
        }
        public bool IsAssignment_m_startDate
        {
            set { _isAssignment_m_startdate = value; }
            get { return _isAssignment_m_startdate; }
        }
        /// <summary>
        ///会议室预约结束时间
        /// </summary>
        public DateTime m_endDate
        {
            // Nothing in this class compares m_endDate with m_startDate, so an end earlier than
            // the start is stored as given.
            set { _m_enddate = value; _isAssignment_m_enddate = true; _DBNull_m_enddate = false; }
            get { return _m_enddate; }
        }
        public bool DBNull_m_endDate
        {
            set { if (value) { _DBNull_m_enddate = true; _isAssignment_m_enddate = true; } else { throw new Exception("_DBNull_m_enddate 不允许设置 false,如需取消NULL赋值 您可以赋值m_enddate!"); } }
            get { return _DBNull_m_enddate; }
        }
        public bool IsAssignment_m_endDate
        {
            set { _isAssignment_m_enddate = value; }
            get { return _isAssignment_m_enddate; }
        }
        /// <summary>
        ///会议备注
        /// </summary>
        public string m_note
        {
            set { _m_note = value; _isAssignment_m_note = true; _DBNull_m_note = false; }
            get { return _m_note; }
        }
        public bool DBNull_m_note
        {
            set { if (value) { _DBNull_m_note = true; _isAssignment_m_note = true; } else { throw new Exception("_DBNull_m_note 不允许设置 false,如需取消NULL赋值 您可以赋值m_note!"); } }
            get { return _DBNull_m_note; }
        }
        public bool IsAssignment_m_note
        {
            set { _isAssignment_m_note = value; }
            get { return _isAssignment_m_note; }
        }
        /// <summary>
        ///创建时间
        /// </summary>
        public DateTime m_cdate
        {
            // The class never stamps this time itself; it holds whatever the caller assigns.
            set { _m_cdate = value; _isAssignment_m_cdate = true; _DBNull_m_cdate = false; }
            get { return _m_cdate; }
        }
        public bool DBNull_m_cdate
        {
            set { if (value) { _DBNull_m_cdate = true; _isAssignment_m_cdate = true; } else { throw new Exception("_DBNull_m_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值m_cdate!"); } }
            get { return _DBNull_m_cdate; }
        }
        public bool IsAssignment_m_cdate
        {
            set { _isAssignment_m_cdate = value; }
            get { return _isAssignment_m_cdate; }
        }
        /// <summary>
        ///修改时间
        /// </summary>
        public DateTime m_udate
        {
            // Like m_cdate, this changes only through this setter and is not updated when other
            // columns change.
            set { _m_udate = value; _isAssignment_m_udate = true; _DBNull_m_udate = false; }
            get { return _m_udate; }
        }
        public bool DBNull_m_udate
        {
            set { if (value) { _DBNull_m_udate = true; _isAssignment_m_udate = true; } else { throw new Exception("_DBNull_m_udate 不允许设置 false,如需取消NULL赋值 您可以赋值m_udate!"); } }
            get { return _DBNull_m_udate; }
        }
        public bool IsAssignment_m_udate
        {
            set { _isAssignment_m_udate = value; }
            get { return _isAssignment_m_udate; }
        }
        /// <summary>
        ///会议室维护员ID
        /// </summary>
        public Guid m_mrid
        {
            // Same value pattern as the other Guid columns: store, mark assigned, clear NULL.
            set { _m_mrid = value; _isAssignment_m_mrid = true; _DBNull_m_mrid = false; }
            get { return _m_mrid; }
        }
        public bool DBNull_m_mrid
        {
            // As with the other columns, false throws and true keeps the stored _m_mrid value.
            set { if (value) { _DBNull_m_mrid = true; _isAssignment_m_mrid = true; } else { throw new Exception("_DBNull_m_mrid 不允许设置 false,如需取消NULL赋值 您可以赋值m_mrid!"); } }
            get { return _DBNull_m_mrid; }
        }
        public bool IsAssignment_m_mrid
        {
            // Setting this false marks the column as not assigned without resetting _m_mrid or
            // _DBNull_m_mrid.
            set { _isAssignment_m_mrid = value; }
            get { return _isAssignment_m_mrid; }
        }
        #endregion

    }
}
