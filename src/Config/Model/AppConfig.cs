namespace MovieMaker.Config.Model
{
    /// <summary>
    /// 应用配置, 读自 Config/AppConfig.json
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 加密的网站地址
        /// </summary>
        public string BaseUri { get; set; }
    }
}
