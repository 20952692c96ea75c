/*
 * Runs GarriVia2018 against a local scripted platform that is started fresh for each test, and
 * checks both the requests the client posts and how it reads the replies. Register posts the W01
 * vehicle record that later queries and uploads depend on. Table builds process tables in which
 * every cell is "1" apart from the category and time columns. Whenever Register runs, the
 * registration is the first entry in platform.Requests. Tests that expect a rejection or an
 * incomplete answer queue a reply in platform.Replies first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MiraVio;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    public class PlatformTests : IDisposable
    {
        private const string Seq = "20261214001";
        private const string Plate = "粤A12345";
        private const string Vin = "LSVAU2180N2000001";
        /// <summary>
        /// Only the data columns of a JZJS process table; Table appends the category and time
        /// columns itself.
        /// </summary>
        private const string JzjsColumns = "车速 转速 光吸收系数K 不透光度 NOx CO2 环境温度 相对湿度 大气压力 功率 寄生功率 指示功率 扭力 DCF 油温 "
            + "obdspeed obdrotatespeed obdjql obdymkd obdpower obdzyyl obdhyl obdnond obdnspsl obdwd obdklbjqyc obdEGRkd obdrypsyl";
        private const string VmasColumns = "实时车速 标准时速 发动机转速 行驶里程 CO实时值 HC实时值 NO实时值 CO2实时值 分析仪O2实时值 流量计O2实时值 "
            + "环境O2浓度 实际体积流量 尾气实际排放流量 标准体积流量 环境温度 相对湿度 大气压力 流量计温度 流量计压力 加载功率 寄生功率 指示功率 扭矩 "
            + "稀释修正系数 湿度修正系数 稀释比 CO排放质量 CO2排放质量 HC排放质量 NO排放质量 lambda 油温 "
            + "obdspeed obdrotatespeed obdjql obdjqmjdkd obdjsfhz obdqycgqxh obdlambda obdjqyl";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own free url, platform
        /// and client, and Dispose stops that platform.
        /// </summary>
        private readonly string url = ScriptedPlatform.FreeUrl();
        private readonly ScriptedPlatform platform;
        private readonly GarriVia2018 client;
        /// <summary>
        /// Shared out targets for the client calls. The asserts pass error or msg as their message,
        /// so a failed call shows the client's own text.
        /// </summary>
        private string code, error, msg;

        public PlatformTests()
        {
            platform = new ScriptedPlatform(url);
            platform.Start();
            // "secret" has to match what the platform accepts; the wrong-password case in the
            // first test depends on that.
            client = new GarriVia2018("line1", "secret", url, url, "4401001");
        }

        public void Dispose()
        {
            platform.Stop();
        }

        private void Register(string testmethod)
        {
            // inspvaliddate lies in the past, and that is what makes the warning query in the
            // first test report an expired inspection.
            Assert.True(client.UploadWaitCarInfo(new WaitCarInfo { inspseq = Seq, plateno = Plate, plateclass = "02", vin = Vin,
                testmethod = testmethod, inspvaliddate = "2020-01-01" }, out code, out error), error);
            Assert.Equal("1", code);
        }

        /// <summary>
        /// Each category argument gives one row, in order. For example, ("1","0") gives two rows
        /// whose 时序类别 are 1 then 0, and both rows carry the same slash-separated 全程时序.
        /// </summary>
        private static DataTable Table(string columns, params string[] categories)
        {
            DataTable table = new DataTable();
            foreach (string column in (columns + " 时序类别 全程时序").Split(' '))
                table.Columns.Add(column);
            foreach (string category in categories)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                    row[column] = "1";
                row["时序类别"] = category;
                row["全程时序"] = "2026/12/14 10:00:00";
                table.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void QueriesAnswerForARegisteredVehicleOnly()
        {
            Register("JZJS");
            string jcff;

            // The record comes back as a lookup by field name; null means the vehicle was not
            // found.
            Assert.Equal("JZJS", client.getCarInfo(Plate, "02", Vin, out msg)["testmethod"]);
            // The plate class and category are cut at '_' before they are sent.
            Assert.True(client.getYjInfo(Plate, "02_小型汽车", Vin, "01_定期检验", out msg), msg);
            // The client is expected to combine the warning code 1 and the expired text into one
            // message.
            Assert.Equal("预警代码：1(预警提示信息：检验有效期已过)", msg);
            // On success getJCFF puts the test method in jcff and the station name in its error
            // out parameter.
            Assert.True(client.getJCFF(Seq, Plate, "02", Vin, out jcff, out error), error);
            Assert.Equal(new[] { "JZJS", "测试检验站" }, new[] { jcff, error });

            // An unknown plate, an unregistered sequence number and a wrong password each fail,
            // and the client's text ends with the platform's message.
            Assert.Null(client.getCarInfo("粤B00000", "02", Vin, out msg));
            Assert.EndsWith("无此车辆信息", msg);
            Assert.False(client.getJCFF("20261214999", Plate, "02", Vin, out jcff, out error));
            Assert.EndsWith("无此检验信息", error);
            Assert.Null(new GarriVia2018("line1", "wrong", url, url, "4401001").getCarInfo(Plate, "02", Vin, out msg));
            Assert.EndsWith("jkuser或jkpasswd错误", msg);
        }

        [Fact]
        public void UploadsAreAnsweredByTheLaterQueries()
        {
            Register("VMAS");
            bool communicated;
            string bgdbh;
            Hashtable reasons;

            Assert.True(client.UploadOutlookCheckResult(new OutlookCheckResult { inspseq = Seq, result = "1" }, out code, out error), error);
            // obdcomm1 is -1 and obdcomm2 is 3, so one side communicating is expected to make
            // communicated true. The client joins both values and the message into error.
            Assert.True(client.UploadOBDResult(new OBD_Result { inspseq = Seq, obdcomm = "正常", obdcomm1 = "-1", obdcomm2 = "3" }, out code, out error), error);
            Assert.True(client.getObdTx(Seq, Plate, "02", Vin, out communicated, out error), error);
            Assert.True(communicated);
            Assert.Equal("本车记录:-1|同型号车记录:3|说明:OBD通讯情况：正常", error);
            // Lower-case "vmas" is accepted and is expected to post W31.
            Assert.True(client.UploadTestResult("vmas", new Hashtable { { "inspseq", Seq } }, out code, out error), error);
            Assert.Equal("W31", (string)platform.Requests.Last()["jkid"]);
            // No combined result is stored yet, so the report number query is expected to fail
            // until UploadZhpdResult runs. After that, the number is the station code followed by
            // Seq.
            Assert.False(client.getBGDBH(Seq, Plate, "02", Vin, out bgdbh, out error));
            Assert.True(client.UploadZhpdResult(new ZHPDResult { inspseq = Seq, inspstationcode = "4401001", eiresult = "1", result = "0" }, out code, out error), error);
            Assert.True(client.getBGDBH(Seq, Plate, "02", Vin, out bgdbh, out error), error);
            Assert.Equal("4401001" + Seq, bgdbh);
            Assert.True(client.getFailedReason(Seq, Plate, "02", Vin, out reasons, out error), error);
            Assert.Equal(new[] { "1", "0" }, new[] { reasons["eiresult"], reasons["result"] });
            // The filename sent is expected to be the photo code followed by Seq, here "0111" +
            // Seq.
            Assert.True(client.UploadPhoto(Seq, "1", Plate, "02", Vin, "01", DateTime.Now, "1", DateTime.Now, "0111", "/9j/4AAQ", out code, out error), error);
            Assert.Equal("0111" + Seq, (string)platform.Requests.Last()["body"][0]["filename"]);
            // Both overloads post self-check data, and the list of two is expected to arrive as a
            // body of two records.
            Assert.True(client.UploadSelfCheckData(new Hashtable { { "inspstationcode", "4401001" } }, out error), error);
            Assert.True(client.UploadSelfCheckData(new List<Hashtable> { new Hashtable(), new Hashtable() }, out code, out error), error);
            Assert.Equal(2, platform.Requests.Last()["body"].Count());
        }

        [Fact]
        public void DroppedInspectionIsNoLongerKnown()
        {
            Register("SDS");
            string jcff;

            // After the drop, the sequence is unknown to queries and uploads, and a second drop
            // fails too.
            Assert.True(client.ApplyDropTest(Seq, Plate, "02", Vin, "操作员", "审核员", "申请人", "重复登记", out error), error);
            Assert.False(client.getJCFF(Seq, Plate, "02", Vin, out jcff, out error));
            Assert.EndsWith("无此检验信息", error);
            Assert.False(client.UploadOBDResult(new OBD_Result { inspseq = Seq }, out code, out error));
            // Code "0" comes from the platform's reply, so the request was sent and refused there.
            Assert.Equal("0", code);
            Assert.False(client.ApplyDropTest(Seq, Plate, "02", Vin, "操作员", "审核员", "申请人", "重复登记", out error));
        }

        [Fact]
        public void JzjsProcessKeepsPhaseRowsNumberedThenSendsObdRows()
        {
            Register("JZJS");

            // Category 0 (idle all through) is left out.
            Assert.True(client.UploadTestProcessData(Seq, "1", Plate, "02_小型汽车", Vin, "01_定期检验", DateTime.Now, "1", "1000", "1", "80", "jzjs",
                Table(JzjsColumns, "1", "0", "2", "9"), out code, out error), error);

            // Requests[0] is the W01 from Register, so the emission and OBD posts are the next
            // two. Once category 0 is left out, three of the four rows remain, numbered 1 to 3
            // with totalnum 3 in both posts.
            JObject emission = platform.Requests[1], obd = platform.Requests[2];
            Assert.Equal(new[] { "WZ36", "WZ37" }, new[] { (string)emission["jkid"], (string)obd["jkid"] });
            Assert.Equal(new[] { 0, 1, 5 }, emission["body"].Select(r => (int)r["opcode"]));
            Assert.Equal(new[] { 1, 2, 3 }, emission["body"].Select(r => (int)r["serialno"]));
            Assert.Equal(new[] { 1, 2, 3 }, obd["body"].Select(r => (int)r["serialno"]));
            Assert.All(emission["body"].Concat(obd["body"]), r => Assert.Equal(3, (int)r["totalnum"]));
            // "02_小型汽车" is expected to be cut to "02", and the slash-separated time is expected
            // back as optime in dash-separated form. "01_定期检验" likewise becomes inspvehicletype
            // "01".
            Assert.Equal(new[] { "02", "2026-12-14 10:00:00" }, new[] { (string)emission["body"][0]["plateclass"], (string)emission["body"][0]["optime"] });
            Assert.Equal("01", (string)obd["body"][0]["inspvehicletype"]);
        }

        [Fact]
        public void VmasProcessSendsCategoryThreeRowsAndNoObdRowsWhenRejected()
        {
            // No Register runs here, so the queued rejection answers the first post, the emission
            // data. Requests.Single then shows that no OBD post follows it.
            platform.Replies.Enqueue("{\"code\":\"0\",\"message\":\"数据不全\"}");
            // One category-1 row and then twelve category-3 rows; only the twelve are expected in
            // the body, numbered 1 to 12.
            string[] categories = new[] { "1" }.Concat(Enumerable.Repeat("3", 12)).ToArray();

            Assert.False(client.UploadTestProcessData(Seq, "1", Plate, "02", Vin, "01", DateTime.Now, "1", "1000", "1", "80", "VMAS",
                Table(VmasColumns, categories), out code, out error));

            // The error is expected to be the client's VMAS prefix followed by the platform's
            // message.
            Assert.Equal("上传VMAS排放过程数据失败：数据不全", error);
            JObject emission = platform.Requests.Single();
            Assert.Equal(Enumerable.Range(1, 12), emission["body"].Select(r => (int)r["serialno"]));
            Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { emission["body"][10]["opno"], emission["body"][10]["opcode"], emission["body"][11]["opno"], emission["body"][11]["opcode"] }.Select(v => (int)v));
            Assert.All(emission["body"], r => Assert.Equal(195, (int)r["totalnum"]));
        }

        [Fact]
        public void VideoGoesAsFilePartWithItsSize()
        {
            Register("VMAS");
            string path = Path.GetTempFileName();
            // Every byte value, so CR, LF and '-' stand inside the file part too.
            File.WriteAllBytes(path, Enumerable.Range(0, 1024).Select(i => (byte)i).ToArray());
            // The 1024 bytes hold each value four times, and filesize is expected as "1024".
            bool needUpload;

            // Before the upload, the platform is expected to ask for the video; after it, not.
            Assert.True(client.IsNeedUploadVideo(Seq, Plate, "02", Vin, out needUpload, out error), error);
            Assert.True(needUpload);
            Assert.True(client.UploadVedio(Seq, "1", Plate, "02", Vin, "01", DateTime.Now, "1", DateTime.Now, "0322", "video.mp4", path, out code, out error), error);
            Assert.Equal("1024", (string)platform.Requests.Last()["body"][0]["filesize"]);
            Assert.True(client.IsNeedUploadVideo(Seq, Plate, "02", Vin, out needUpload, out error), error);
            Assert.False(needUpload);

            // With the file deleted, the client is expected to fail while reading it and before
            // posting, so the request count stays the same.
            int sent = platform.Requests.Count;
            File.Delete(path);
            Assert.False(client.UploadVedio(Seq, "1", Plate, "02", Vin, "01", DateTime.Now, "1", DateTime.Now, "0322", "video.mp4", path, out code, out error));
            Assert.StartsWith("上传检验视频信息出错：", error);
            Assert.Equal(sent, platform.Requests.Count);
        }

        [Fact]
        public void UnreadableRepliesFailTheCallAndAreLogged()
        {
            // A free url on which nothing is started, so every send to it fails.
            string offlineUrl = ScriptedPlatform.FreeUrl();
            GarriVia2018 offline = new GarriVia2018("line1", "secret", offlineUrl, offlineUrl, "4401001");
            DateTime time;

            // Nothing listens there: the send fails and the reply is "Send_Error", which is no JSON.
            Assert.False(offline.UploadWaitCarInfo(new WaitCarInfo(), out code, out error));
            Assert.Equal(new[] { "", "上传登陆车辆信息时，解析平台返回消息失败" }, new[] { code, error });
            // This is the same file that INIIO.saveSocketLogInf appends to. It is expected to hold
            // the send block with url and jkid, and the exception marker.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SocketLog.txt"));
            Assert.Contains("[发送]:\r\nurlStr:" + offlineUrl + "\r\njkid:W01", log);
            Assert.Contains("[Post发生异常]", log);

            // Code "1" with no body.
            platform.Replies.Enqueue("{\"code\":\"1\",\"message\":\"成功\"}");
            // A reply with code "1" but no body is still expected to fail, and the message must
            // not claim the time was parsed.
            Assert.False(client.getSystemTime(out time, out msg));
            Assert.DoesNotContain("格式化平台返回时间成功", msg);
        }

        [Fact]
        public void UnknownTestMethodSendsNothing()
        {
            // "ASM" is neither a known result method nor a known process method, so both calls
            // fail before sending anything.
            Assert.False(client.UploadTestResult("ASM", new Hashtable(), out code, out error));
            Assert.Equal("待上传检测结果(ASM)数据不属于上传项目", error);
            Assert.False(client.UploadTestProcessData(Seq, "1", Plate, "02", Vin, "01", DateTime.Now, "1", "1000", "1", "80", "ASM",
                new DataTable(), out code, out error));
            Assert.Equal("待上传检测过程(ASM)数据不属于上传项目", error);
            Assert.Empty(platform.Requests);
        }
    }
}
