/*
 * Tests MessageService against a local HttpListener and an altered AppConfig, with the test class
 * acting as the ILog so logged types are recorded in order. The first test serves one JSON reply,
 * then calls again after the listener is disposed, expecting null and one warning. The second
 * blanks BaseUri on the shared cached config and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using MovieMaker.Config;
using MovieMaker.Config.Model;
using MovieMaker.LogFactory;
using MovieMaker.LogFactory.ITF;
using MovieMaker.WebMessageService.Impl;
using Xunit;

namespace MovieMaker.WebMessageService.Tests
{
    public class MessageServiceTests : ILog
    {
        private readonly List<LogType> _logs = new List<LogType>();
        void ILog.Log(LogType type, string message, Exception e) => _logs.Add(type);

        [Fact]
        public void GetsMessageThenWarnsWhenServerIsDown()
        {
            IMessageService service = new MessageService(this);
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://localhost:8765/");
                listener.Start();
                // Only the first request is answered, and the path it used is read after
                // GetMessage returns.
                var path = listener.GetContextAsync().ContinueWith(t =>
                {
                    t.Result.Response.Close(Encoding.UTF8.GetBytes("{\"Title\":\"T\",\"Content\":\"C\"}"), false);
                    return t.Result.Request.Url.AbsolutePath;
                });
                var message = service.GetMessage();
                Assert.Equal(("T", "C"), (message.Title, message.Content));
                Assert.Equal("/Messages/message.json", path.Result);
            }
            Assert.Empty(_logs);
            Assert.Null(service.GetMessage());
            Assert.Equal(new[] { LogType.Warn }, _logs);
        }

        [Fact]
        public void LogsErrorWhenBaseUriIsEmpty()
        {
            var config = CachedConfigContext.Current.Get<AppConfig>();
            var uri = config.BaseUri;
            config.BaseUri = "";
            try
            {
                Assert.Null(new MessageService(this).GetMessage());
            }
            finally
            {
                config.BaseUri = uri;
            }
            // A blank BaseUri is expected to log an Error, then a Warn, before null is returned.
            Assert.Equal(new[] { LogType.Error, LogType.Warn }, _logs);
        }
    }
}
