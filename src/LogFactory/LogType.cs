namespace MovieMaker.LogFactory
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        Warn,
        Error
    }
}
