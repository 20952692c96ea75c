using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Platform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// The stand-in platform on a free loopback port, keeping every jsondata it was sent; a queued
    /// reply is answered in place of the stand-in's own.
    /// </summary>
    public class ScriptedPlatform : PlatformServer
    {
        public readonly List<JObject> Requests = new List<JObject>();
        public readonly Queue<string> Replies = new Queue<string>();

        public ScriptedPlatform(string url) : base(url, "line1", "secret", "测试检验站")
        {
        }

        public static string FreeUrl()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        protected override string Answer(Dictionary<string, string> form, byte[] file)
        {
            Requests.Add(JObject.Parse(form["jsondata"]));
            return Replies.Count > 0 ? Replies.Dequeue() : base.Answer(form, file);
        }
    }
}
