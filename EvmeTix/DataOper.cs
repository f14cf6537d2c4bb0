namespace EvmeTix
{
    /// <summary>
    /// 数据显示设置
    /// </summary>
    public static class DataOper
    {
        /// <summary>
        /// 默认每页记录数
        /// </summary>
        private const int PageSize = 20;

        /// <summary>
        /// 列表默认每页记录数
        /// </summary>
        public static int GetPageSize()
        {
            return PageSize;
        }
    }
}
