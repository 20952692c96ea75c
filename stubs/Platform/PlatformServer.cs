// Stand-in for the supervision platform, an outside server that can't be had here. It answers the
// multipart/form-data POSTs of MiraVio.GarriVia2018 (jkuser, jkpasswd, jsondata and, for W52, a
// file part) on one loopback url, queries and writes alike, with {"code","message","body"}
// computed from what it was sent before. Everything is kept in memory until it stops.
// Start: mono stubs/Platform/bin/Debug/net48/Platform.exe [url] [jkuser] [jkpasswd] [station name]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platform
{
    public class PlatformServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string jkUser;
        private readonly string jkPwd;
        private readonly string stationName;
        /// <summary>
        /// inspseq -> jkid -> the body last sent under that id; "W01" holds the vehicle record.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, JArray>> inspections = new Dictionary<string, Dictionary<string, JArray>>();
        private readonly Dictionary<string, byte[]> videos = new Dictionary<string, byte[]>();
        /// <summary>
        /// inspstationcode -> WZ60 daily check records.
        /// </summary>
        private readonly Dictionary<string, List<JToken>> selfChecks = new Dictionary<string, List<JToken>>();

        public PlatformServer(string url, string jkUser, string jkPwd, string stationName)
        {
            listener.Prefixes.Add(url);
            this.jkUser = jkUser;
            this.jkPwd = jkPwd;
            this.stationName = stationName;
        }

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            PlatformServer server = new PlatformServer(url, args.Length > 1 ? args[1] : "jkuser",
                args.Length > 2 ? args[2] : "jkpasswd", args.Length > 3 ? args[3] : "检验站");
            server.Start();
            Console.WriteLine("Platform stand-in listening on " + url);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string reply;
                try
                {
                    byte[] file;
                    Dictionary<string, string> form = ReadForm(context.Request, out file);
                    reply = Answer(form, file);
                }
                catch (Exception ex)
                {
                    reply = Reply("0", "请求格式错误：" + ex.Message, null);
                }
                byte[] data = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Splits a multipart/form-data body into its text fields and the file part, if any.
        /// </summary>
        private static Dictionary<string, string> ReadForm(HttpListenerRequest request, out byte[] file)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            file = null;
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            // Latin-1 maps each byte to one char, so the parts are cut as text and turned back
            // into the same bytes.
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string boundary = "--" + Regex.Match(request.ContentType, "boundary=(.+)").Groups[1].Value;
            foreach (string part in latin1.GetString(body.ToArray()).Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                if (headerEnd < 0)
                    continue;
                string headers = part.Substring(0, headerEnd);
                // Each part ends with the CRLF that comes before the next boundary.
                byte[] content = latin1.GetBytes(part.Substring(headerEnd + 4, part.Length - headerEnd - 6));
                if (Regex.IsMatch(headers, "; filename=\""))
                    file = content;
                else
                    form[Regex.Match(headers, "; name=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(content);
            }
            return form;
        }

        protected virtual string Answer(Dictionary<string, string> form, byte[] file)
        {
            string user, pwd;
            form.TryGetValue("jkuser", out user);
            form.TryGetValue("jkpasswd", out pwd);
            if (user != jkUser || pwd != jkPwd)
                return Reply("0", "jkuser或jkpasswd错误", null);

            JObject request = JObject.Parse(form["jsondata"]);
            string jkid = (string)request["jkid"];
            JArray body = (JArray)request["body"];
            JObject record = body.Count > 0 ? (JObject)body[0] : new JObject();
            string inspseq = (string)record["inspseq"] ?? "";
            switch (jkid)
            {
                case "R10":
                    return Reply("1", "获取成功", new JObject { { "hbservertime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } });
                case "W01":
                    inspections[inspseq] = new Dictionary<string, JArray> { { jkid, body } };
                    return Reply("1", "上传成功", null);
                case "R11":
                case "R12":
                    JObject vehicle = inspections.Values.Select(i => (JObject)i["W01"][0]).FirstOrDefault(v =>
                        (string)v["plateno"] == (string)record["plateno"] && (string)v["plateclass"] == (string)record["plateclass"]
                        && (string)v["vin"] == (string)record["vin"]);
                    if (vehicle == null)
                        return Reply("0", "无此车辆信息", null);
                    if (jkid == "R11")
                        return Reply("1", "获取成功", vehicle);
                    DateTime validDate;
                    bool expired = DateTime.TryParse((string)vehicle["inspvaliddate"], out validDate) && validDate < DateTime.Today;
                    return Reply("1", "获取成功", new JObject { { "warningcode", expired ? "1" : "0" }, { "message", expired ? "检验有效期已过" : "无预警" } });
                case "WZ60":
                    foreach (JToken check in body)
                    {
                        string station = (string)check["inspstationcode"] ?? "";
                        if (!selfChecks.ContainsKey(station))
                            selfChecks[station] = new List<JToken>();
                        selfChecks[station].Add(check);
                    }
                    return Reply("1", "上传成功", null);
            }

            // Every other id is about one inspection registered by W01 and not dropped by W09.
            Dictionary<string, JArray> inspection;
            if (!inspections.TryGetValue(inspseq, out inspection))
                return Reply("0", "无此检验信息", null);
            JToken result = inspection.ContainsKey("WZ30") ? inspection["WZ30"][0] : null;
            switch (jkid)
            {
                case "R21":
                    return Reply("1", "获取成功", new JObject { { "testmethod", inspection["W01"][0]["testmethod"] }, { "inspstationname", stationName } });
                case "R22":
                    return Reply("1", "获取成功", new JObject { { "uploadsignal", videos.ContainsKey(inspseq) ? "0" : "1" } });
                case "R23":
                    if (!inspection.ContainsKey("W21"))
                        return Reply("0", "无OBD检验记录", null);
                    JToken obd = inspection["W21"][0];
                    // obdcomm1/obdcomm2: -1 means the communication failed, 0 or more that it succeeded.
                    bool communicated = new[] { "obdcomm1", "obdcomm2" }.Any(k => { int n; return int.TryParse((string)obd[k], out n) && n >= 0; });
                    return Reply("1", "获取成功", new JObject { { "obdcommresult", communicated ? "1" : "0" },
                        { "obdcomm1", obd["obdcomm1"] }, { "obdcomm2", obd["obdcomm2"] }, { "message", "OBD通讯情况：" + obd["obdcomm"] } });
                case "R31":
                    if (result == null)
                        return Reply("0", "无综合判定结果", null);
                    return Reply("1", "获取成功", new JObject { { "testno", (string)result["inspstationcode"] + inspseq } });
                case "R32":
                    if (result == null)
                        return Reply("0", "无综合判定结果", null);
                    JObject reasons = new JObject();
                    foreach (string key in new[] { "eiresult", "obdresult", "testresult", "evapresult", "result" })
                        reasons[key] = result[key];
                    return Reply("1", "获取成功", reasons);
                case "W09":
                    inspections.Remove(inspseq);
                    videos.Remove(inspseq);
                    return Reply("1", "退办成功", null);
                case "W52":
                    if (file == null || file.Length.ToString() != (string)record["filesize"])
                        return Reply("0", "视频文件大小与filesize不符", null);
                    videos[inspseq] = file;
                    inspection[jkid] = body;
                    return Reply("1", "上传成功", null);
                case "W11":
                case "W21":
                case "W31":
                case "W32":
                case "W33":
                case "WZ34":
                case "WZ36":
                case "WZ37":
                case "WZ30":
                case "WZ51":
                    inspection[jkid] = body;
                    return Reply("1", "上传成功", null);
            }
            return Reply("0", "未知接口：" + jkid, null);
        }

        protected static string Reply(string code, string message, JObject record)
        {
            JObject reply = new JObject { { "code", code }, { "message", message } };
            if (record != null)
                reply["body"] = new JArray(record);
            return reply.ToString(Formatting.None);
        }
    }
}
