using System;

namespace MovieMaker.LogFactory.ITF
{
    /// <summary>
    /// 日志, 由调用方提供
    /// </summary>
    public interface ILog
    {
        void Log(LogType type, string message, Exception e);
    }
}
