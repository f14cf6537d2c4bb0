/*
 * Holds one external attendee of a meeting: keys for the row, the meeting and a department,
 * contact strings and two dates. Each column has a value field, an assigned flag and a null flag.
 * A value setter stores the value, marks the column assigned and clears the null flag. A DBNull
 * setter accepts only true, marks the column null and assigned, keeps the old value, and throws
 * System.Exception on false. An IsAssignment setter writes its flag alone. No setter derives one
 * column from another, so contact fields and mep_initials are set independently by the caller.
 */
using System;
namespace EldaTor
{
    /// <summary>
    /// 会议外部参会人行
    /// </summary>
    public class SOLLAZO_Meeting_ExternalPerson_Model
    {
        #region Model
        /// <summary>
        /// Row key. It reads as the Guid default until assigned, and it keeps its value when marked
        /// null.
        /// </summary>
        private System.Guid _mep_id;
        private bool _isAssignment_mep_id = false;
        private bool _DBNull_mep_id = false;
        private int _mep_index;
        private bool _isAssignment_mep_index = false;
        private bool _DBNull_mep_index = false;
        /// <summary>
        /// Meeting key, independent of the department key below; neither is checked against other
        /// data.
        /// </summary>
        private System.Guid _mep_mid;
        private bool _isAssignment_mep_mid = false;
        private bool _DBNull_mep_mid = false;
        /// <summary>
        /// Department key. It has its own flags, so a row may carry a meeting key with no
        /// department assigned.
        /// </summary>
        private System.Guid _mep_depid;
        private bool _isAssignment_mep_depid = false;
        private bool _DBNull_mep_depid = false;
        /// <summary>
        /// Company text, stored verbatim like the other string columns.
        /// </summary>
        private string _mep_company;
        private bool _isAssignment_mep_company = false;
        private bool _DBNull_mep_company = false;
        private string _mep_name;
        private bool _isAssignment_mep_name = false;
        private bool _DBNull_mep_name = false;
        private string _mep_job;
        private bool _isAssignment_mep_job = false;
        private bool _DBNull_mep_job = false;
        /// <summary>
        /// Email and phone strings are stored as given; this class checks no format.
        /// </summary>
        private string _mep_email;
        private bool _isAssignment_mep_email = false;
        private bool _DBNull_mep_email = false;
        private string _mep_phone;
        private bool _isAssignment_mep_phone = false;
        private bool _DBNull_mep_phone = false;
        /// <summary>
        /// Initials are not computed from _mep_name; they change only when mep_initials is
        /// assigned.
        /// </summary>
        private string _mep_initials;
        private bool _isAssignment_mep_initials = false;
        private bool _DBNull_mep_initials = false;
        /// <summary>
        /// Both dates stay at the DateTime default until assigned; nothing stamps them.
        /// </summary>
        private System.DateTime _mep_cdate;
        private bool _isAssignment_mep_cdate = false;
        private bool _DBNull_mep_cdate = false;
        private System.DateTime _mep_udate;
        private bool _isAssignment_mep_udate = false;
        private bool _DBNull_mep_udate = false;
        /// <summary>
        /// 行Id
        /// </summary>
        public System.Guid mep_id
        {
            // Assigning the key is the only way to clear a prior null mark on mep_id.
            set { _mep_id = value; _isAssignment_mep_id=true;_DBNull_mep_id = false; }
            get { return _mep_id; }
        }
        /// <summary>
        /// DBNull_mep_id 行Id
        /// </summary>
        public bool DBNull_mep_id
        {
            get { return _DBNull_mep_id; }
            // true sets the null and assigned flags and keeps _mep_id, so mep_id still returns the
            // last value. false throws System.Exception, whose message points the caller to
            // assigning mep_id.
            set { if (value) { _DBNull_mep_id = true; _isAssignment_mep_id=true; } else { throw new System.Exception("_DBNull_mep_id 不允许设置 false,如需取消NULL赋值 您可以赋值mep_id!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_id 行Id
        /// </summary>
        public bool IsAssignment_mep_id
        {
            get { return _isAssignment_mep_id; }
            // Setting false leaves _DBNull_mep_id unchanged, so the column can read as null yet
            // unassigned.
            set { _isAssignment_mep_id=value; }
        }
        /// <summary>
        /// 排序索引
        /// </summary>
        public int mep_index
        {
            set { _mep_index = value; _isAssignment_mep_index=true;_DBNull_mep_index = false; }
            get { return _mep_index; }
        }
        /// <summary>
        /// DBNull_mep_index 排序索引
        /// </summary>
        public bool DBNull_mep_index
        {
            get { return _DBNull_mep_index; }
            set { if (value) { _DBNull_mep_index = true; _isAssignment_mep_index=true; } else { throw new System.Exception("_DBNull_mep_index 不允许设置 false,如需取消NULL赋值 您可以赋值mep_index!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_index 排序索引
        /// </summary>
        public bool IsAssignment_mep_index
        {
            get { return _isAssignment_mep_index; }
            set { _isAssignment_mep_index=value; }
        }
        /// <summary>
        /// 会议Id
        /// </summary>
        public System.Guid mep_mid
        {
            // Storing the meeting key does not touch mep_depid or mep_id.
            set { _mep_mid = value; _isAssignment_mep_mid=true;_DBNull_mep_mid = false; }
            get { return _mep_mid; }
        }
        /// <summary>
        /// DBNull_mep_mid 会议Id
        /// </summary>
        public bool DBNull_mep_mid
        {
            get { return _DBNull_mep_mid; }
            set { if (value) { _DBNull_mep_mid = true; _isAssignment_mep_mid=true; } else { throw new System.Exception("_DBNull_mep_mid 不允许设置 false,如需取消NULL赋值 您可以赋值mep_mid!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_mid 会议Id
        /// </summary>
        public bool IsAssignment_mep_mid
        {
            get { return _isAssignment_mep_mid; }
            set { _isAssignment_mep_mid=value; }
        }
        /// <summary>
        /// 部门ID
        /// </summary>
        public System.Guid mep_depid
        {
            // Same pattern: store, mark assigned, clear null. Each key column has its own flags,
            // so one key can be assigned while another stays untouched.
            set { _mep_depid = value; _isAssignment_mep_depid=true;_DBNull_mep_depid = false; }
            get { return _mep_depid; }
        }
        /// <summary>
        /// DBNull_mep_depid 部门ID
        /// </summary>
        public bool DBNull_mep_depid
        {
            get { return _DBNull_mep_depid; }
            // After DBNull_mep_depid = true, the mep_depid getter still returns the last assigned
            // key, so the flag must be checked before the value is used.
            set { if (value) { _DBNull_mep_depid = true; _isAssignment_mep_depid=true; } else { throw new System.Exception("_DBNull_mep_depid 不允许设置 false,如需取消NULL赋值 您可以赋值mep_depid!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_depid 部门ID
        /// </summary>
        public bool IsAssignment_mep_depid
        {
            get { return _isAssignment_mep_depid; }
            set { _isAssignment_mep_depid=value; }
        }
        /// <summary>
        /// 公司
        /// </summary>
        public string mep_company
        {
            // A null reference passed here counts as assigned and non-null. Only
            // DBNull_mep_company = true records null.
            set { _mep_company = value; _isAssignment_mep_company=true;_DBNull_mep_company = false; }
            get { return _mep_company; }
        }
        /// <summary>
        /// DBNull_mep_company 公司
        /// </summary>
        public bool DBNull_mep_company
        {
            get { return _DBNull_mep_company; }
            set { if (value) { _DBNull_mep_company = true; _isAssignment_mep_company=true; } else { throw new System.Exception("_DBNull_mep_company 不允许设置 false,如需取消NULL赋值 您可以赋值mep_company!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_company 公司
        /// </summary>
        public bool IsAssignment_mep_company
        {
            get { return _isAssignment_mep_company; }
            set { _isAssignment_mep_company=value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string mep_name
        {
            // Changing the name leaves mep_initials as it was. Example: mep_name = "X" after
            // mep_initials = "Y" keeps mep_initials at "Y".
            set { _mep_name = value; _isAssignment_mep_name=true;_DBNull_mep_name = false; }
            get { return _mep_name; }
        }
        /// <summary>
        /// DBNull_mep_name 姓名
        /// </summary>
        public bool DBNull_mep_name
        {
            get { return _DBNull_mep_name; }
            set { if (value) { _DBNull_mep_name = true; _isAssignment_mep_name=true; } else { throw new System.Exception("_DBNull_mep_name 不允许设置 false,如需取消NULL赋值 您可以赋值mep_name!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_name 姓名
        /// </summary>
        public bool IsAssignment_mep_name
        {
            get { return _isAssignment_mep_name; }
            set { _isAssignment_mep_name=value; }
        }
        /// <summary>
        /// 职务
        /// </summary>
        public string mep_job
        {
            // Stores the job text and marks it assigned; the flags of other columns are untouched.
            set { _mep_job = value; _isAssignment_mep_job=true;_DBNull_mep_job = false; }
            get { return _mep_job; }
        }
        /// <summary>
        /// DBNull_mep_job 职务
        /// </summary>
        public bool DBNull_mep_job
        {
            get { return _DBNull_mep_job; }
            set { if (value) { _DBNull_mep_job = true; _isAssignment_mep_job=true; } else { throw new System.Exception("_DBNull_mep_job 不允许设置 false,如需取消NULL赋值 您可以赋值mep_job!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_job 职务
        /// </summary>
        public bool IsAssignment_mep_job
        {
            get { return _isAssignment_mep_job; }
            set { _isAssignment_mep_job=value; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string mep_email
        {
            // No validation happens: any string, including null, is stored and marked assigned.
            set { _mep_email = value; _isAssignment_mep_email=true;_DBNull_mep_email = false; }
            get { return _mep_email; }
        }
        /// <summary>
        /// DBNull_mep_email 邮箱
        /// </summary>
        public bool DBNull_mep_email
        {
            get { return _DBNull_mep_email; }
            set { if (value) { _DBNull_mep_email = true; _isAssignment_mep_email=true; } else { throw new System.Exception("_DBNull_mep_email 不允许设置 false,如需取消NULL赋值 您可以赋值mep_email!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_email 邮箱
        /// </summary>
        public bool IsAssignment_mep_email
        {
            get { return _isAssignment_mep_email; }
            set { _isAssignment_mep_email=value; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string mep_phone
        {
            // Same as email: stored verbatim, marked assigned, null flag cleared.
            set { _mep_phone = value; _isAssignment_mep_phone=true;_DBNull_mep_phone = false; }
            get { return _mep_phone; }
        }
        /// <summary>
        /// DBNull_mep_phone 手机
        /// </summary>
        public bool DBNull_mep_phone
        {
            get { return _DBNull_mep_phone; }
            // Throws on false, like every DBNull setter here, so a null phone is lifted only by
            // assigning mep_phone.
            set { if (value) { _DBNull_mep_phone = true; _isAssignment_mep_phone=true; } else { throw new System.Exception("_DBNull_mep_phone 不允许设置 false,如需取消NULL赋值 您可以赋值mep_phone!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_phone 手机
        /// </summary>
        public bool IsAssignment_mep_phone
        {
            get { return _isAssignment_mep_phone; }
            set { _isAssignment_mep_phone=value; }
        }
        /// <summary>
        /// 首字母
        /// </summary>
        public string mep_initials
        {
            // Stores the initials exactly as given. Their length and case are not checked here.
            set { _mep_initials = value; _isAssignment_mep_initials=true;_DBNull_mep_initials = false; }
            get { return _mep_initials; }
        }
        /// <summary>
        /// DBNull_mep_initials 首字母
        /// </summary>
        public bool DBNull_mep_initials
        {
            get { return _DBNull_mep_initials; }
            // Marking initials null keeps _mep_initials, so mep_initials still returns the last
            // assigned string.
            set { if (value) { _DBNull_mep_initials = true; _isAssignment_mep_initials=true; } else { throw new System.Exception("_DBNull_mep_initials 不允许设置 false,如需取消NULL赋值 您可以赋值mep_initials!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_initials 首字母
        /// </summary>
        public bool IsAssignment_mep_initials
        {
            get { return _isAssignment_mep_initials; }
            // Setting true without assigning mep_initials marks the current value as assigned,
            // even a null reference.
            set { _isAssignment_mep_initials=value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime mep_cdate
        {
            // Assigning the creation date leaves mep_udate and its flags unchanged.
            set { _mep_cdate = value; _isAssignment_mep_cdate=true;_DBNull_mep_cdate = false; }
            get { return _mep_cdate; }
        }
        /// <summary>
        /// DBNull_mep_cdate 创建时间
        /// </summary>
        public bool DBNull_mep_cdate
        {
            get { return _DBNull_mep_cdate; }
            set { if (value) { _DBNull_mep_cdate = true; _isAssignment_mep_cdate=true; } else { throw new System.Exception("_DBNull_mep_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值mep_cdate!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_cdate 创建时间
        /// </summary>
        public bool IsAssignment_mep_cdate
        {
            get { return _isAssignment_mep_cdate; }
            set { _isAssignment_mep_cdate=value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public System.DateTime mep_udate
        {
            // Each assignment of mep_udate overwrites the previous date and clears any null mark
            // on it.
            set { _mep_udate = value; _isAssignment_mep_udate=true;_DBNull_mep_udate = false; }
            get { return _mep_udate; }
        }
        /// <summary>
        /// DBNull_mep_udate 更新时间
        /// </summary>
        public bool DBNull_mep_udate
        {
            get { return _DBNull_mep_udate; }
            // true keeps _mep_udate and raises both flags; false throws System.Exception.
            set { if (value) { _DBNull_mep_udate = true; _isAssignment_mep_udate=true; } else { throw new System.Exception("_DBNull_mep_udate 不允许设置 false,如需取消NULL赋值 您可以赋值mep_udate!"); } }
        }
        /// <summary>
        /// IsAssignment_mep_udate 更新时间
        /// </summary>
        public bool IsAssignment_mep_udate
        {
            get { return _isAssignment_mep_udate; }
            // Writes only the assigned flag. The date value and _DBNull_mep_udate stay as they
            // are.
            set { _isAssignment_mep_udate=value; }
        }
        #endregion
    }
}
