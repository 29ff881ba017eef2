using MovieMaker.Models.DTO.WebMessageService;

namespace MovieMaker.WebMessageService
{

    /// <summary>
    /// 消息服务 
    /// </summary>
    public interface IMessageService
    {
        /// <summary>
        /// 获取消息
        /// </summary>
        WebMessageDto GetMessage();
    }
}
