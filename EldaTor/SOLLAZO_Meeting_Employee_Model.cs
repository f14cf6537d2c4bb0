/*
 * Holds one link between a meeting and an internal attendee, stored as columns that each have a
 * value, an assigned flag and a null flag. me_mid and me_eid carry the two Guid keys, and me_id is
 * the row's own key. Value setters store the value, mark the column assigned and clear the null
 * flag; DBNull setters accept only true and throw otherwise; IsAssignment setters touch only their
 * own flag. Nothing ties the two keys together, so setting one never affects the other.
 */
using System;
namespace EldaTor
{
    /// <summary>
    /// 会议与参会人的对应关系
    /// </summary>
    public class SOLLAZO_Meeting_Employee_Model
    {
        #region Model
        /// <summary>
        /// Row key, kept separate from the meeting and attendee keys it links.
        /// </summary>
        private System.Guid _me_id;
        private bool _isAssignment_me_id = false;
        private bool _DBNull_me_id = false;
        private int _me_index;
        private bool _isAssignment_me_index = false;
        private bool _DBNull_me_index = false;
        /// <summary>
        /// Meeting key. It is not checked against any meeting, and it is independent of _me_eid.
        /// </summary>
        private System.Guid _me_mid;
        private bool _isAssignment_me_mid = false;
        private bool _DBNull_me_mid = false;
        /// <summary>
        /// Attendee key. In a fresh instance both keys sit at the Guid default with their assigned
        /// flags false, and the flags are what show they were never set.
        /// </summary>
        private System.Guid _me_eid;
        private bool _isAssignment_me_eid = false;
        private bool _DBNull_me_eid = false;
        private System.DateTime _me_cdate;
        private bool _isAssignment_me_cdate = false;
        private bool _DBNull_me_cdate = false;
        private System.DateTime _me_udate;
        private bool _isAssignment_me_udate = false;
        private bool _DBNull_me_udate = false;
        /// <summary>
        /// 行Id
        /// </summary>
        public System.Guid me_id
        {
            // Stores the key, marks it assigned and clears any earlier null mark in one step.
            set { _me_id = value; _isAssignment_me_id=true;_DBNull_me_id = false; }
            get { return _me_id; }
        }
        /// <summary>
        /// DBNull_me_id 行Id
        /// </summary>
        public bool DBNull_me_id
        {
            get { return _DBNull_me_id; }
            // true marks me_id null and assigned but leaves _me_id as it was; false throws
            // System.Exception, whose message says to assign me_id instead.
            set { if (value) { _DBNull_me_id = true; _isAssignment_me_id=true; } else { throw new System.Exception("_DBNull_me_id 不允许设置 false,如需取消NULL赋值 您可以赋值me_id!"); } }
        }
        /// <summary>
        /// IsAssignment_me_id 行Id
        /// </summary>
        public bool IsAssignment_me_id
        {
            get { return _isAssignment_me_id; }
            // Writes only the assigned flag. Setting it false does not clear _DBNull_me_id or
            // _me_id.
            set { _isAssignment_me_id=value; }
        }
        /// <summary>
        /// 排序索引
        /// </summary>
        public int me_index
        {
            set { _me_index = value; _isAssignment_me_index=true;_DBNull_me_index = false; }
            get { return _me_index; }
        }
        /// <summary>
        /// DBNull_me_index 排序索引
        /// </summary>
        public bool DBNull_me_index
        {
            get { return _DBNull_me_index; }
            set { if (value) { _DBNull_me_index = true; _isAssignment_me_index=true; } else { throw new System.Exception("_DBNull_me_index 不允许设置 false,如需取消NULL赋值 您可以赋值me_index!"); } }
        }
        /// <summary>
        /// IsAssignment_me_index 排序索引
        /// </summary>
        public bool IsAssignment_me_index
        {
            get { return _isAssignment_me_index; }
            set { _isAssignment_me_index=value; }
        }
        /// <summary>
        /// 会议Id
        /// </summary>
        public System.Guid me_mid
        {
            // Changing the meeting key leaves me_eid and its flags untouched, so a link can be
            // re-pointed one side at a time.
            set { _me_mid = value; _isAssignment_me_mid=true;_DBNull_me_mid = false; }
            get { return _me_mid; }
        }
        /// <summary>
        /// DBNull_me_mid 会议Id
        /// </summary>
        public bool DBNull_me_mid
        {
            get { return _DBNull_me_mid; }
            // After DBNull_me_mid = true, the me_mid getter still returns whatever was last
            // assigned, so check this flag before using the key.
            set { if (value) { _DBNull_me_mid = true; _isAssignment_me_mid=true; } else { throw new System.Exception("_DBNull_me_mid 不允许设置 false,如需取消NULL赋值 您可以赋值me_mid!"); } }
        }
        /// <summary>
        /// IsAssignment_me_mid 会议Id
        /// </summary>
        public bool IsAssignment_me_mid
        {
            get { return _isAssignment_me_mid; }
            set { _isAssignment_me_mid=value; }
        }
        /// <summary>
        /// 内部参会人Id
        /// </summary>
        public System.Guid me_eid
        {
            // Same pattern as me_mid: store, mark assigned, clear null.
            set { _me_eid = value; _isAssignment_me_eid=true;_DBNull_me_eid = false; }
            get { return _me_eid; }
        }
        /// <summary>
        /// DBNull_me_eid 内部参会人Id
        /// </summary>
        public bool DBNull_me_eid
        {
            get { return _DBNull_me_eid; }
            set { if (value) { _DBNull_me_eid = true; _isAssignment_me_eid=true; } else { throw new System.Exception("_DBNull_me_eid 不允许设置 false,如需取消NULL赋值 您可以赋值me_eid!"); } }
        }
        /// <summary>
        /// IsAssignment_me_eid 内部参会人Id
        /// </summary>
        public bool IsAssignment_me_eid
        {
            get { return _isAssignment_me_eid; }
            // Setting true without assigning me_eid marks the current value, even the default, as
            // assigned.
            set { _isAssignment_me_eid=value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime me_cdate
        {
            set { _me_cdate = value; _isAssignment_me_cdate=true;_DBNull_me_cdate = false; }
            get { return _me_cdate; }
        }
        /// <summary>
        /// DBNull_me_cdate 创建时间
        /// </summary>
        public bool DBNull_me_cdate
        {
            get { return _DBNull_me_cdate; }
            set { if (value) { _DBNull_me_cdate = true; _isAssignment_me_cdate=true; } else { throw new System.Exception("_DBNull_me_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值me_cdate!"); } }
        }
        /// <summary>
        /// IsAssignment_me_cdate 创建时间
        /// </summary>
        public bool IsAssignment_me_cdate
        {
            get { return _isAssignment_me_cdate; }
            set { _isAssignment_me_cdate=value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public System.DateTime me_udate
        {
            // Assigning the update date does not change me_cdate; each date has its own flags.
            set { _me_udate = value; _isAssignment_me_udate=true;_DBNull_me_udate = false; }
            get { return _me_udate; }
        }
        /// <summary>
        /// DBNull_me_udate 更新时间
        /// </summary>
        public bool DBNull_me_udate
        {
            get { return _DBNull_me_udate; }
            // Like every DBNull setter here, it throws on false, so the only way back from null is
            // to assign me_udate.
            set { if (value) { _DBNull_me_udate = true; _isAssignment_me_udate=true; } else { throw new System.Exception("_DBNull_me_udate 不允许设置 false,如需取消NULL赋值 您可以赋值me_udate!"); } }
        }
        /// <summary>
        /// IsAssignment_me_udate 更新时间
        /// </summary>
        public bool IsAssignment_me_udate
        {
            get { return _isAssignment_me_udate; }
            set { _isAssignment_me_udate=value; }
        }
        #endregion
    }
}
