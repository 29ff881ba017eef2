/*
 * Holds one site message's title and content, as deserialized from JSON.
 */
namespace MovieMaker.Models.DTO.WebMessageService
{
    /// <summary>
    /// 网站消息
    /// </summary>
    public class WebMessageDto
    {
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
