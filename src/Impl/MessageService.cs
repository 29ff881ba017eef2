/*
 * Fetches a message DTO as JSON over HTTP GET from a fixed path under the configured base address.
 * The constructor builds the address once from app config and stores it. GetMessage uses that
 * address on each call and turns any failure into a logged warning and a null result.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using MovieMaker.Common.Utls;
using MovieMaker.Config;
using MovieMaker.Config.Model;
using MovieMaker.LogFactory;
using MovieMaker.LogFactory.ITF;
using MovieMaker.Models.DTO.WebMessageService;
using Newtonsoft.Json;

namespace MovieMaker.WebMessageService.Impl
{
    /// <inheritdoc />
    public class MessageService : IMessageService
    {
        private readonly ILog _logger;
        private readonly string _uri;
        public MessageService(ILog logger)
        {
            _logger = logger;
            var appConfig = CachedConfigContext.Current.Get<AppConfig>();
            if (string.IsNullOrEmpty(appConfig?.BaseUri))
            {
                logger.Log(LogType.Error, "app config base uri is empty", null);
                // Leaves _uri null, so later GetMessage calls fail inside the try and return null.
                return;
            }

            // The base address is first passed through FTPUtl.DesDecrypt. Trailing slashes are
            // trimmed from its path, so a path of /files/ becomes /files/Messages/message.json
            // without a double slash.
            var uriBuilder = new UriBuilder(FTPUtl.DesDecrypt(appConfig.BaseUri));
            uriBuilder.Path = uriBuilder.Path.TrimEnd('/') + "/Messages/message.json";
            _uri = uriBuilder.Uri.ToString();
        }

        /// <summary>
        /// 获取消息
        /// </summary>
        public WebMessageDto GetMessage()
        {
            try
            {
                var hr = WebRequest.CreateHttp(_uri);
                hr.ContinueTimeout = 1000;
                hr.AllowAutoRedirect = false;
                hr.ReadWriteTimeout = 3000;
                hr.Method = "GET";
                hr.Timeout = 3000;
                hr.KeepAlive = false;
                // Error statuses and timeouts surface as exceptions that the catch below handles.
                using (var rs = hr.GetResponse())
                {
                    var rms = rs.GetResponseStream();
                    if (rms == null)
                    {
                        return null;
                    }
                    using (var sr = new StreamReader(rms, Encoding.UTF8))
                    {
                        return JsonConvert.DeserializeObject<WebMessageDto>(sr.ReadToEnd());
                    }
                }

            }
            catch (Exception e)
            {
                _logger.Log(LogType.Warn, $"get message from uri:{_uri} error", e);
                return null;
            }
        }
    }
}
