/*
 * Holds one administrator record as a set of columns, each backed by three fields: the value, a
 * flag saying the column has been given something, and a flag saying it has been set to null. Each
 * value setter stores the value, raises the assigned flag and clears the null flag. Each DBNull
 * setter accepts only true and raises both flags. Each IsAssignment setter writes its assigned
 * flag alone. A caller can thus tell an untouched column from one given a value and from one set
 * to null, and since no member touches more than one column, columns may be set in any order.
 */
namespace EldaTor
{
    /// <summary>
    /// 会议管理员
    /// </summary>
    public class SOLLAZO_Manager_Model
    {
        #region Model
        /// <summary>
        /// Value for mr_id. Until assigned it holds the type's default, and it keeps its last value
        /// even after the column is marked null.
        /// </summary>
        private System.Guid _mr_id;
        /// <summary>
        /// True once mr_id or DBNull_mr_id has been set. It starts false, so a fresh instance
        /// reports no column as assigned.
        /// </summary>
        private bool _isAssignment_mr_id = false;
        /// <summary>
        /// True only while mr_id is marked null; the next assignment of mr_id clears it.
        /// </summary>
        private bool _DBNull_mr_id = false;
        private int _mr_index;
        private bool _isAssignment_mr_index = false;
        private bool _DBNull_mr_index = false;
        private string _mr_name;
        private bool _isAssignment_mr_name = false;
        private bool _DBNull_mr_name = false;
        private string _mr_user;
        private bool _isAssignment_mr_user = false;
        private bool _DBNull_mr_user = false;
        private string _mr_pass;
        private bool _isAssignment_mr_pass = false;
        private bool _DBNull_mr_pass = false;
        private string _mr_note;
        private bool _isAssignment_mr_note = false;
        private bool _DBNull_mr_note = false;
		/// <summary>
		/// Backs mr_notAllowLogin. Its default false looks the same as an explicit false; only
		/// _isAssignment_mr_notallowlogin tells them apart.
		/// </summary>
		private bool _mr_notallowlogin;
        private bool _isAssignment_mr_notallowlogin = false;
        private bool _DBNull_mr_notallowlogin = false;
        /// <summary>
        /// Neither date field is filled automatically; both stay at the DateTime default until a
        /// caller assigns them.
        /// </summary>
        private System.DateTime _mr_cdate;
        private bool _isAssignment_mr_cdate = false;
        private bool _DBNull_mr_cdate = false;
        private System.DateTime _mr_udate;
        private bool _isAssignment_mr_udate = false;
        private bool _DBNull_mr_udate = false;
        /// <summary>
        /// 行Id
        /// </summary>
        public System.Guid mr_id
        {
            // Assigning a value is the only way to undo a null mark, because it clears
            // _DBNull_mr_id and marks the column assigned in the same step.
            set { _mr_id = value; _isAssignment_mr_id=true;_DBNull_mr_id = false; }
            get { return _mr_id; }
        }
        /// <summary>
        /// DBNull_mr_id 管理员ID
        /// </summary>
        public bool DBNull_mr_id
        {
            get { return _DBNull_mr_id; }
            // Accepts only true: it raises the null flag and the assigned flag but leaves _mr_id
            // untouched, so mr_id still returns the old value. Passing false throws
            // System.Exception, and the message tells the caller to assign mr_id instead. Example:
            // mr_id = g, then DBNull_mr_id = true, gives mr_id == g, DBNull_mr_id true and
            // IsAssignment_mr_id true.
            set { if (value) { _DBNull_mr_id = true; _isAssignment_mr_id=true; } else { throw new System.Exception("_DBNull_mr_id 不允许设置 false,如需取消NULL赋值 您可以赋值mr_id!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_id 管理员ID
        /// </summary>
        public bool IsAssignment_mr_id
        {
            get { return _isAssignment_mr_id; }
            // Writes only the assigned flag. Setting it false leaves the value and the null flag
            // as they are, so DBNull_mr_id can read true while IsAssignment_mr_id reads false.
            // Setting it true marks the current value, even the type default, as assigned.
            set { _isAssignment_mr_id=value; }
        }
        /// <summary>
        /// 排序索引
        /// </summary>
        public int mr_index
        {
            // Any int is stored; nothing here checks the index for order or uniqueness.
            set { _mr_index = value; _isAssignment_mr_index=true;_DBNull_mr_index = false; }
            get { return _mr_index; }
        }
        /// <summary>
        /// DBNull_mr_index 排序索引
        /// </summary>
        public bool DBNull_mr_index
        {
            get { return _DBNull_mr_index; }
            set { if (value) { _DBNull_mr_index = true; _isAssignment_mr_index=true; } else { throw new System.Exception("_DBNull_mr_index 不允许设置 false,如需取消NULL赋值 您可以赋值mr_index!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_index 排序索引
        /// </summary>
        public bool IsAssignment_mr_index
        {
            get { return _isAssignment_mr_index; }
            set { _isAssignment_mr_index=value; }
        }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string mr_name
        {
            // A null reference passed here is stored as given and counts as an assignment with the
            // null flag cleared. Only DBNull_mr_name = true sets the null flag.
            set { _mr_name = value; _isAssignment_mr_name=true;_DBNull_mr_name = false; }
            get { return _mr_name; }
        }
        /// <summary>
        /// DBNull_mr_name 用户姓名
        /// </summary>
        public bool DBNull_mr_name
        {
            get { return _DBNull_mr_name; }
            // Same rule as the other DBNull setters: true marks the column null and assigned while
            // keeping _mr_name, and false throws.
            set { if (value) { _DBNull_mr_name = true; _isAssignment_mr_name=true; } else { throw new System.Exception("_DBNull_mr_name 不允许设置 false,如需取消NULL赋值 您可以赋值mr_name!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_name 用户姓名
        /// </summary>
        public bool IsAssignment_mr_name
        {
            get { return _isAssignment_mr_name; }
            set { _isAssignment_mr_name=value; }
        }
        /// <summary>
        /// 用户账号（考试账号）
        /// </summary>
        public string mr_user
        {
            set { _mr_user = value; _isAssignment_mr_user=true;_DBNull_mr_user = false; }
            get { return _mr_user; }
        }
        /// <summary>
        /// DBNull_mr_user 用户账号（考试账号）
        /// </summary>
        public bool DBNull_mr_user
        {
            get { return _DBNull_mr_user; }
            set { if (value) { _DBNull_mr_user = true; _isAssignment_mr_user=true; } else { throw new System.Exception("_DBNull_mr_user 不允许设置 false,如需取消NULL赋值 您可以赋值mr_user!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_user 用户账号（考试账号）
        /// </summary>
        public bool IsAssignment_mr_user
        {
            get { return _isAssignment_mr_user; }
            set { _isAssignment_mr_user=value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string mr_pass
        {
            // The string is stored and returned exactly as given; this class does not transform
            // it.
            set { _mr_pass = value; _isAssignment_mr_pass=true;_DBNull_mr_pass = false; }
            get { return _mr_pass; }
        }
        /// <summary>
        /// DBNull_mr_pass 密码
        /// </summary>
        public bool DBNull_mr_pass
        {
            get { return _DBNull_mr_pass; }
            set { if (value) { _DBNull_mr_pass = true; _isAssignment_mr_pass=true; } else { throw new System.Exception("_DBNull_mr_pass 不允许设置 false,如需取消NULL赋值 您可以赋值mr_pass!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_pass 密码
        /// </summary>
        public bool IsAssignment_mr_pass
        {
            get { return _isAssignment_mr_pass; }
            set { _isAssignment_mr_pass=value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string mr_note
        {
            set { _mr_note = value; _isAssignment_mr_note=true;_DBNull_mr_note = false; }
            get { return _mr_note; }
        }
        /// <summary>
        /// DBNull_mr_note 备注
        /// </summary>
        public bool DBNull_mr_note
        {
            get { return _DBNull_mr_note; }
            set { if (value) { _DBNull_mr_note = true; _isAssignment_mr_note=true; } else { throw new System.Exception("_DBNull_mr_note 不允许设置 false,如需取消NULL赋值 您可以赋值mr_note!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_note 备注
        /// </summary>
        public bool IsAssignment_mr_note
        {
            get { return _isAssignment_mr_note; }
            set { _isAssignment_mr_note=value; }
        }
        /// <summary>
        /// 是否禁止登录
        /// </summary>
        public bool mr_notAllowLogin
        {
            // The public name mr_notAllowLogin and the backing fields spelled with
            // _mr_notallowlogin refer to the same column.
            set { _mr_notallowlogin = value; _isAssignment_mr_notallowlogin=true;_DBNull_mr_notallowlogin = false; }
            get { return _mr_notallowlogin; }
        }
        /// <summary>
        /// DBNull_mr_notAllowLogin 是否禁止登录
        /// </summary>
        public bool DBNull_mr_notAllowLogin
        {
            get { return _DBNull_mr_notallowlogin; }
            set { if (value) { _DBNull_mr_notallowlogin = true; _isAssignment_mr_notallowlogin=true; } else { throw new System.Exception("_DBNull_mr_notallowlogin 不允许设置 false,如需取消NULL赋值 您可以赋值mr_notallowlogin!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_notAllowLogin 是否禁止登录
        /// </summary>
        public bool IsAssignment_mr_notAllowLogin
        {
            get { return _isAssignment_mr_notallowlogin; }
            set { _isAssignment_mr_notallowlogin=value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime mr_cdate
        {
            // Assigning mr_cdate does not touch mr_udate or the flags of any other column.
            set { _mr_cdate = value; _isAssignment_mr_cdate=true;_DBNull_mr_cdate = false; }
            get { return _mr_cdate; }
        }
        /// <summary>
        /// DBNull_mr_cdate 创建时间
        /// </summary>
        public bool DBNull_mr_cdate
        {
            get { return _DBNull_mr_cdate; }
            set { if (value) { _DBNull_mr_cdate = true; _isAssignment_mr_cdate=true; } else { throw new System.Exception("_DBNull_mr_cdate 不允许设置 false,如需取消NULL赋值 您可以赋值mr_cdate!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_cdate 创建时间
        /// </summary>
        public bool IsAssignment_mr_cdate
        {
            get { return _isAssignment_mr_cdate; }
            set { _isAssignment_mr_cdate=value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public System.DateTime mr_udate
        {
            set { _mr_udate = value; _isAssignment_mr_udate=true;_DBNull_mr_udate = false; }
            get { return _mr_udate; }
        }
        /// <summary>
        /// DBNull_mr_udate 更新时间
        /// </summary>
        public bool DBNull_mr_udate
        {
            get { return _DBNull_mr_udate; }
            // Like the other DBNull setters, it never resets the value. A date marked null still
            // reads as its last assigned value, or as the DateTime default if it was never
            // assigned.
            set { if (value) { _DBNull_mr_udate = true; _isAssignment_mr_udate=true; } else { throw new System.Exception("_DBNull_mr_udate 不允许设置 false,如需取消NULL赋值 您可以赋值mr_udate!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_udate 更新时间
        /// </summary>
        public bool IsAssignment_mr_udate
        {
            get { return _isAssignment_mr_udate; }
            set { _isAssignment_mr_udate=value; }
        }
        #endregion
    }
}
