/*
 * Holds one repeat-rule row with the same three fields per column: a value, an assigned flag and a
 * null flag. Value setters store the value, mark the column assigned and clear its null flag.
 * DBNull setters accept only true and throw on false. IsAssignment setters change the assigned
 * flag alone. mr_rpt carries the repeat kind and mr_params a string, and the class neither
 * interprets nor validates either one.
 */
namespace EldaTor
{
    /// <summary>
    /// 会议周期性表
    /// </summary>
    public class SOLLAZO_MeetingRepeat_Model
    {
        #region Model
        /// <summary>
        /// Row key. It reads as the Guid default until assigned, and it keeps its value when only
        /// the null flag is set.
        /// </summary>
        private System.Guid _mr_id;
        private bool _isAssignment_mr_id = false;
        private bool _DBNull_mr_id = false;
        private int _mr_index;
        private bool _isAssignment_mr_index = false;
        private bool _DBNull_mr_index = false;
        /// <summary>
        /// Repeat kind. The summary on mr_rpt lists 0 to 3, but the field accepts any int.
        /// </summary>
        private int _mr_rpt;
        private bool _isAssignment_mr_rpt = false;
        private bool _DBNull_mr_rpt = false;
        /// <summary>
        /// Parameter text, stored verbatim. Whatever format it has is decided by the code that
        /// reads it, not here.
        /// </summary>
        private string _mr_params;
        private bool _isAssignment_mr_params = false;
        private bool _DBNull_mr_params = false;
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
            set { _mr_id = value; _isAssignment_mr_id=true;_DBNull_mr_id = false; }
            get { return _mr_id; }
        }
        /// <summary>
        /// DBNull_mr_id 行Id
        /// </summary>
        public bool DBNull_mr_id
        {
            get { return _DBNull_mr_id; }
            set { if (value) { _DBNull_mr_id = true; _isAssignment_mr_id=true; } else { throw new System.Exception("_DBNull_mr_id 不允许设置 false,如需取消NULL赋值 您可以赋值mr_id!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_id 行Id
        /// </summary>
        public bool IsAssignment_mr_id
        {
            get { return _isAssignment_mr_id; }
            set { _isAssignment_mr_id=value; }
        }
        /// <summary>
        /// 排序索引
        /// </summary>
        public int mr_index
        {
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
        /// 周期性【0周、1日、2月、3年】
        /// </summary>
        public int mr_rpt
        {
            // There is no range check: mr_rpt = 7 is stored and marks the column assigned just as
            // mr_rpt = 1 does.
            set { _mr_rpt = value; _isAssignment_mr_rpt=true;_DBNull_mr_rpt = false; }
            get { return _mr_rpt; }
        }
        /// <summary>
        /// DBNull_mr_rpt 周期性【0周、1日、2月、3年】
        /// </summary>
        public bool DBNull_mr_rpt
        {
            get { return _DBNull_mr_rpt; }
            // Because only true is accepted, a null mark can be lifted only by assigning mr_rpt,
            // which clears the flag. Passing false throws System.Exception.
            set { if (value) { _DBNull_mr_rpt = true; _isAssignment_mr_rpt=true; } else { throw new System.Exception("_DBNull_mr_rpt 不允许设置 false,如需取消NULL赋值 您可以赋值mr_rpt!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_rpt 周期性【0周、1日、2月、3年】
        /// </summary>
        public bool IsAssignment_mr_rpt
        {
            get { return _isAssignment_mr_rpt; }
            // Clearing this flag does not clear _DBNull_mr_rpt, so the column can read as null yet
            // unassigned.
            set { _isAssignment_mr_rpt=value; }
        }
        /// <summary>
        /// 参数
        /// </summary>
        public string mr_params
        {
            // A null reference passed here counts as an assigned, non-null column. Only
            // DBNull_mr_params = true records null.
            set { _mr_params = value; _isAssignment_mr_params=true;_DBNull_mr_params = false; }
            get { return _mr_params; }
        }
        /// <summary>
        /// DBNull_mr_params 参数
        /// </summary>
        public bool DBNull_mr_params
        {
            get { return _DBNull_mr_params; }
            set { if (value) { _DBNull_mr_params = true; _isAssignment_mr_params=true; } else { throw new System.Exception("_DBNull_mr_params 不允许设置 false,如需取消NULL赋值 您可以赋值mr_params!"); } }
        }
        /// <summary>
        /// IsAssignment_mr_params 参数
        /// </summary>
        public bool IsAssignment_mr_params
        {
            get { return _isAssignment_mr_params; }
            set { _isAssignment_mr_params=value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime mr_cdate
        {
            // Dates are never stamped automatically; the caller must assign mr_cdate and mr_udate
            // itself.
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
            // Marking the update date null keeps _mr_udate, so mr_udate still returns the last
            // value assigned, or the DateTime default if none was.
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
