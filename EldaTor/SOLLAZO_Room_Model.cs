/*
 * Holds one room record of thirteen columns, storing each as a value with an assigned flag and a
 * NULL flag. A value setter stores the value, marks the column assigned and clears NULL. A DBNull_
 * setter takes only true, marking the column assigned and NULL while keeping the stored value;
 * false throws. The IsAssignment_ setters touch only the assigned flag. Columns never affect each
 * other; per column, the latest setter call decides the flags, and getters return the stored value
 * whatever the NULL flag says.
 */
using System;
using EldaTor.Common;

namespace EldaTor
{
    ///<summary>
    ///SOLLAZO_Room_Model:实体类(属性说明自动提取数据库字段的描述信息和信息备注)
    ///</summary>
    public class SOLLAZO_Room_Model
    {
        #region Model
        /// <summary>
        /// Each column below has this trio; the two flags start false, so a new instance has
        /// nothing assigned and nothing NULL.
        /// </summary>
        private Guid _r_id;
        private bool _isAssignment_r_id;
        private bool _DBNull_r_id = false;
        private int _r_index;
        private bool _isAssignment_r_index;
        private bool _DBNull_r_index = false;
        private Guid _r_did;
        private bool _isAssignment_r_did;
        private bool _DBNull_r_did = false;
        private string _r_name;
        private bool _isAssignment_r_name;
        private bool _DBNull_r_name = false;
        private int _r_size;
        private bool _isAssignment_r_size;
        private bool _DBNull_r_size = false;
        private int _r_maxNumber;
        private bool _isAssignment_r_maxNumber;
        private bool _DBNull_r_maxNumber = false;
        private string _r_position;
        private bool _isAssignment_r_position;
        private bool _DBNull_r_position = false;
        private string _r_note;
        private bool _isAssignment_r_note;
        private bool _DBNull_r_note = false;
        private string _r_photo;
        private bool _isAssignment_r_photo;
        private bool _DBNull_r_photo = false;
        /// <summary>
        /// Two bool columns follow; their default false reads the same as an assigned false, so
        /// only the assigned flag separates them.
        /// </summary>
        private bool _r_disable;
        private bool _isAssignment_r_disable;
        private bool _DBNull_r_disable = false;
        private bool _r_bespeak;
        private bool _isAssignment_r_bespeak;
        private bool _DBNull_r_bespeak = false;
        /// <summary>
        /// Time columns hold the DateTime default until a caller assigns them.
        /// </summary>
        private DateTime _r_cdate;
        private bool _isAssignment_r_cdate;
        private bool _DBNull_r_cdate = false;
        private DateTime _r_udate;
        private bool _isAssignment_r_udate;
        private bool _DBNull_r_udate = false;
        /// <summary>
        ///主键
        /// </summary>
        public Guid r_id
        {
            // Trace: r_id = g gives assigned true and NULL false; DBNull_r_id = true then gives
            // NULL true with r_id still returning g; r_id = h clears NULL again.
            set { _r_id = value; _isAssignment_r_id = true; _DBNull_r_id = false; }
            get { return _r_id; }
        }
        public bool DBNull_r_id
        {
            // Only true is accepted; false throws a plain Exception, and clearing NULL means
            // assigning r_id.
            set { if (value) { _DBNull_r_id = true; _isAssignment_r_id = true; } else { throw new Exception("_DBNull_r_id 不允许设置 false,如需取消NULL赋值 您可以赋值r_id!"); } }
            get { return _DBNull_r_id; }
        }
        public bool IsAssignment_r_id
        {
            // Writes only the assigned flag, leaving _r_id and _DBNull_r_id as they are.
            set { _isAssignment_r_id = value; }
            get { return _isAssignment_r_id; }
        }
        /// <summary>
        ///索引
        /// </summary>
        public int r_index
        {
            set { _r_index = value; _isAssignment_r_index = true; _DBNull_r_index = false; }
            get { return _r_index; }
        }
        public bool DBNull_r_index
        {
            set { if (value) { _DBNull_r_index = true; _isAssignment_r_index = true; } else { throw new Exception("_DBNull_r_index 不允许设置 false,如需取消NULL赋值 您可以赋值r_index!"); } }
            get { return _DBNull_r_index; }
        }
        public bool IsAssignment_r_index
        {
            set { _isAssignment_r_index = value; }
            get { return _isAssignment_r_index; }
        }
        /// <summary>
        ///区域ID
        /// </summary>
        public Guid r_did
        {
            // Takes any Guid; nothing here checks it against other records.
            set { _r_did = value; _isAssignment_r_did = true; _DBNull_r_did = false; }
            get { return _r_did; }
        }
        public bool DBNull_r_did
        {
            set { if (value) { _DBNull_r_did = true; _isAssignment_r_did = true; } else { throw new Exception("_DBNull_r_did 不允许设置 false,如需取消NULL赋值 您可以赋值r_did!"); } }
            get { return _DBNull_r_did; }
        }
        public bool IsAssignment_r_did
        {
            set { _isAssignment_r_did = value; }
            get { return _isAssignment_r_did; }
        }
        /// <summary>
        ///会议室名称
        /// </summary>
        public string r_name
        {
            // Assigning a null string counts as assigned and non-NULL; only DBNull_r_name = true
            // sets the NULL flag.
            set { _r_name = value; _isAssignment_r_name = true; _DBNull_r_name = false; }
            get { return _r_name; }
        }
        public bool DBNull_r_name
        {
            set { if (value) { _DBNull_r_name = true; _isAssignment_r_name = true; } else { throw new Exception("_DBNull_r_name 不允许设置 false,如需取消NULL赋值 您可以赋值r_name!"); } }
            get { return _DBNull_r_name; }
        }
        public bool IsAssignment_r_name
        {
            set { _isAssignment_r_name = value; }
            get { return _isAssignment_r_name; }
        }
        /// <summary>
        ///会议室大小
        /// </summary>
        public int r_size
        {
            // Any int is stored, including zero or negative values; there is no range check.
            set { _r_size = value; _isAssignment_r_size = true; _DBNull_r_size = false; }
            get { return _r_size; }
        }
        public bool DBNull_r_size
        {
            set { if (value) { _DBNull_r_size = true; _isAssignment_r_size = true; } else { throw new Exception("_DBNull_r_size 不允许设置 false,如需取消NULL赋值 您可以赋值r_size!"); } }
            get { return _DBNull_r_size; }
        }
        public bool IsAssignment_r_size
        {
            set { _isAssignment_r_size = value; }
            get { return _isAssignment_r_size; }
        }
        /// <summary>
        ///最大会议人数
        /// </summary>
        public int r_maxNumber
        {
            // No check ties this to r_size or to any lower bound; for example -1 is stored as
            // given.
            set { _r_maxNumber = value; _isAssignment_r_maxNumber = true; _DBNull_r_maxNumber = false; }
            get { return _r_maxNumber; }
        }
        public bool DBNull_r_maxNumber
        {
            // The exception text spells the column in lower case, but the flags changed are
            // _DBNull_r_maxNumber and _isAssignment_r_maxNumber.
            set { if (value) { _DBNull_r_maxNumber = true; _isAssignment_r_maxNumber = true; } else { throw new Exception("_DBNull_r_maxnumber 不允许设置 false,如需取消NULL赋值 您可以赋值r_maxnumber!"); } }
            get { return _DBNull_r_maxNumber; }
        }
        public bool IsAssignment_r_maxNumber
        {
            set { _isAssignment_r_maxNumber = value; }
            get { return _isAssignment_r_maxNumber; }
        }
        /// <summary>
        ///会议室位置
        /// </summary>
        public string r_position
        {
            // Takes any string with no format check.
            set { _r_position = value; _isAssignment_r_position = true; _DBNull_r_position = false; }
            get { return _r_position; }
        }
        public bool DBNull_r_position
        {
            set { if (value) { _DBNull_r_position = true; _isAssignment_r_position = true; } else { throw new Exception("_DBNull_r_position 不允许设置 false,如需取消NULL赋值 您可以赋值r_position!"); } }
            get { return _DBNull_r_position; }
        }
        public bool IsAssignment_r_position
        {
            set { _isAssignment_r_position = value; }
            get { return _isAssignment_r_position; }
        }
        /// <summary>
        ///备注
        /// </summary>
        public string r_note
        {
            set { _r_note = value; _isAssignment_r_note = true; _DBNull_r_note = false; }
            get { return _r_note; }
        }
        public bool DBNull_r_note
        {
            set { if (value) { _DBNull_r_note = true; _isAssignment_r_note = true; } else { throw new Exception("_DBNull_r_note 不允许设置 false,如需取消NULL赋值 您可以赋值r_note!"); } }
            get { return _DBNull_r_note; }
        }
        public bool IsAssignment_r_note
        {
            set { _isAssignment_r_note = value; }
            get { return _isAssignment_r_note; }
        }
        /// <summary>
        ///照片
        /// </summary>
        public string r_photo
        {
            // Stores the string as given; nothing here reads or checks what it refers to.
            set { _r_photo = value; _isAssignment_r_photo = true; _DBNull_r_photo = false; }
            get { return _r_photo; }
        }
        public bool DBNull_r_photo
        {
            set { if (value) { _DBNull_r_photo = true; _isAssignment_r_photo = true; } else { throw new Exception("_DBNull_r_photo 不允许设置 false,如需取消NULL赋值 您可以赋值r_photo!"); } }
            get { return _DBNull_r_photo; }
        }
        public bool IsAssignment_r_photo
        {
            set { _isAssignment_r_photo = value; }
            get { return _isAssignment_r_photo; }
        }
        /// <summary>
        ///停用
        /// </summary>
        public bool r_disable
        {
            // Writing false here still marks the column assigned, so false can be sent as a real
            // value, unlike the NULL flag which only DBNull_r_disable = true sets.
            set { _r_disable = value; _isAssignment_r_disable = true; _DBNull_r_disable = false; }
            get { return _r_disable; }
        }
        public bool DBNull_r_disable
        {
            set { if (value) { _DBNull_r_disable = true; _isAssignment_r_disable = true; } else { throw new Exception("_DBNull_r_disable 不允许设置 false,如需取消NULL赋值 您可以赋值r_disable!"); } }
            get { return _DBNull_r_disable; }
        }
        public bool IsAssignment_r_disable
        {
            set { _isAssignment_r_disable = value; }
            get { return _isAssignment_r_disable; }
        }
        /// <summary>
        ///启用预约
        /// </summary>
        public bool r_bespeak
        {
            // Independent of r_disable: setting one never changes the other, so both can be true
            // at once.
            set { _r_bespeak = value; _isAssignment_r_bespeak = true; _DBNull_r_bespeak = false; }
            get { return _r_bespeak; }
        }
        public bool DBNull_r_bespeak
        {
            set { if (value) { _DBNull_r_bespeak = true; _isAssignment_r_bespeak = true; } else { throw new Exception("_DBNull_r_bespeak 不允许设置 false,如需取消NULL赋值 您可以赋值r_bespeak!"); } }
            get { return _DBNull_r_bespeak; }
        }
        public bool IsAssignment_r_bespeak
        {
            set { _isAssignment_r_bespeak = value; }
            get { return _isAssignment_r_bespeak; }
        }
        /// <summary>
        ///创建时间
        /// </summary>
        public DateTime r_cdate
        {
            // Holds only what the caller assigns; the class stamps no time itself.
            set { _r_cdate = value; _isAssignment_r_cdate = true; _DBNull_r_cdate = false; }
            get { return _r_cdate; }
        }
        public bool DBNull_r_cdate
        {
            set { if (value) { _DBNull_r_cdate = true; _isAssignment_r_cdate = true; } else { throw new Exception("_DBNull_r_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值r_cdate!"); } }
            get { return _DBNull_r_cdate; }
        }
        public bool IsAssignment_r_cdate
        {
            set { _isAssignment_r_cdate = value; }
            get { return _isAssignment_r_cdate; }
        }
        /// <summary>
        ///修改时间
        /// </summary>
        public DateTime r_udate
        {
            // Not refreshed when other columns change; it changes only through this setter.
            set { _r_udate = value; _isAssignment_r_udate = true; _DBNull_r_udate = false; }
            get { return _r_udate; }
        }
        public bool DBNull_r_udate
        {
            // False throws; true keeps _r_udate, so the getter still returns the last assigned
            // time.
            set { if (value) { _DBNull_r_udate = true; _isAssignment_r_udate = true; } else { throw new Exception("_DBNull_r_udate 不允许设置 false,如需取消NULL赋值 您可以赋值r_udate!"); } }
            get { return _DBNull_r_udate; }
        }
        public bool IsAssignment_r_udate
        {
            // Clearing this leaves _DBNull_r_udate as it was, so the column can read NULL while
            // not marked assigned.
            set { _isAssignment_r_udate = value; }
            get { return _isAssignment_r_udate; }
        }
        #endregion

    }
}
