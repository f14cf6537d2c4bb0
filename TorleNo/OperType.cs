namespace TorleNo
{
    /// <summary>
    /// 操作符类型
    /// </summary>
    public enum OperType
    {
        /// <summary>
        /// 等于
        /// </summary>
        Equals = 1,

        /// <summary>
        /// 不等于
        /// </summary>
        NotEquals = 2,

        /// <summary>
        /// 包含
        /// </summary>
        Contains = 3,

        /// <summary>
        /// 大于
        /// </summary>
        GreaterThan = 4,

        /// <summary>
        /// 小于
        /// </summary>
        LessThan = 5,

        /// <summary>
        /// 不包含
        /// </summary>
        NotContains = 6,

        /// <summary>
        /// 开始包含（XXX%）
        /// </summary>
        StartContains = 7,

        /// <summary>
        /// 结束包含（%XXX）
        /// </summary>
        EndContains = 8,

        /// <summary>
        /// 开始不包含（NOT XXX%）
        /// </summary>
        NotStartContains = 9,

        /// <summary>
        /// 结束不包含（NOT %XXX）
        /// </summary>
        NotEndContains = 10,

        /// <summary>
        /// 为空
        /// </summary>
        isNull = 11,

        /// <summary>
        /// 不为空
        /// </summary>
        isNotNull = 12,

        /// <summary>
        /// 大于等于
        /// </summary>
        GreaterThanAndEquals = 13,

        /// <summary>
        /// 小于等于
        /// </summary>
        LessThanAndEquals=14
    }
}
