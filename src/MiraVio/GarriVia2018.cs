/*
 * Wraps a remote inspection platform's HTTP interface. Each public method fills one or more
 * Hashtables with request fields and hands them to PostMsg with an interface id. The reply is then
 * read through AnalysisJsonStrQuery for lookups or AnalysisJsonStrWrite for uploads. PostMsg sends
 * every call as a multipart form carrying the stored jkUser and jkPwd, the serialized request and,
 * when asked, a file, and it returns the raw response text or "Send_Error". Lookups go to
 * query_url and uploads to write_url, both fixed at construction along with the station code. A
 * call succeeds only when the reply parses and its code is "1"; otherwise the methods return false
 * or null, catch their exceptions and describe the outcome in an out string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

namespace MiraVio
{
    /// <summary>
    /// Instances keep only the five strings set by the constructor. Each call builds and sends its
    /// own request, so calls on one instance do not depend on one another's order.
    /// </summary>
    public class GarriVia2018
    {
        /// <summary>
        /// Endpoint for the R-prefixed lookups and for ApplyDropTest's W09 request. It is passed
        /// straight to WebRequest.Create in PostMsg.
        /// </summary>
        private string query_url = "";
        /// <summary>
        /// Endpoint for every upload method with a W or WZ interface id, including both posts made
        /// by UploadTestProcessData.
        /// </summary>
        private string write_url = "";
        /// <summary>
        /// Sent as the jkuser form field, which opens every request body that PostMsg builds.
        /// </summary>
        private string jkUser = "";
        /// <summary>
        /// Sent as the jkpasswd form field, right after jkuser. PostMsg does not include it in the
        /// text it passes to saveSocketLogInf.
        /// </summary>
        private string jkPwd = "";
        /// <summary>
        /// Sent as inspstationcode by the methods that build their request from loose parameters.
        /// The model-based uploads (UploadWaitCarInfo, UploadOutlookCheckResult, UploadOBDResult,
        /// UploadZhpdResult) take the code from the model instead.
        /// </summary>
        private string stationID = "";

        /// <summary>
        /// Stores the values as given, with no checks; note the parameter order is user, password,
        /// query URL, write URL, station. An empty or malformed URL only shows up when PostMsg
        /// calls WebRequest.Create. That call throws inside PostMsg's try, so the caller receives
        /// "Send_Error".
        /// </summary>
        public GarriVia2018(string jk_user, string jk_pwd, string query_url, string write_url, string station_id)
        {
            this.query_url = query_url;
            this.write_url = write_url;
            this.jkUser = jk_user;
            this.jkPwd = jk_pwd;
            this.stationID = station_id;
        }

        /// <summary>
        /// Queries the platform clock with interface R10, sending only the station code. It returns
        /// true only when the reply code is "1" and the first body entry holds an hbservertime that
        /// DateTime.TryParse accepts. The texts in receiveMsg are appended to one another, so on
        /// success the message is the parse notice followed directly by the time notice.
        /// </summary>
        public bool getSystemTime(out DateTime SysTime, out string receiveMsg)
        {
            receiveMsg = "";
            // SysTime keeps this fixed date on every path that never reaches TryParse. Once
            // TryParse runs and fails, it resets SysTime to DateTime.MinValue, so callers must
            // rely on the return value, not the date.
            SysTime = DateTime.Parse("1111-11-11");
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // An empty video name and path tell PostMsg to send no file part; every lookup
                // calls it this way.
                string receive = PostMsg(query_url, "R10", l_hm, "", "");
                // The raw reply, including "Send_Error" when the post failed, is passed to
                // saveSocketLogInf before it is parsed.
                ini.INIIO.saveSocketLogInf("[接收]:\r\n" + receive);
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                // True here only means the reply was a JSON object with code and message. l_ht may
                // still be null or empty, and indexing l_ht[0] then throws into the catch below,
                // which reports only the exception text.
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    receiveMsg = "获取平台时间返回信息解析完成";
                    if (code == "1")
                    {
                        string time = "";
                        // Both the key and a non-null value are required. A missing or null
                        // hbservertime falls to the else branch and the method returns false.
                        if (l_ht[0].Contains("hbservertime") && l_ht[0]["hbservertime"] != null)
                        {
                            time = l_ht[0]["hbservertime"].ToString();
                            if (DateTime.TryParse(time, out SysTime))
                            {
                                receiveMsg += "格式化平台返回时间成功，当前时间：" + time;
                                return true;
                            }
                            else
                                receiveMsg += "格式化平台返回时间失败，当前时间：" + time;
                        }
                        else
                            receiveMsg += "解析平台返回时间失败，当前时间节点为空";
                    }
                    else
                        receiveMsg += "平台返回消息解析完成，但返回了失败信息：\r\n" + msg;
                }
                else
                {
                    // AnalysisJsonStrQuery clears msg before it fails, so this text ends with an
                    // empty message. The raw reply is only in the text passed to saveSocketLogInf
                    // above.
                    receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                }
            }
            catch (Exception ex)
            {
                // This replaces any text gathered so far rather than appending to it.
                receiveMsg = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Looks up vehicle data with interface R11 by plate number, plate class and VIN, returning
        /// the first body entry keyed by the platform's field names. hpzl is sent unchanged here,
        /// while most other lookups cut it at the first underscore. Every failure path returns
        /// null, so a null result must be read together with receiveMsg.
        /// </summary>
        public Hashtable getCarInfo(string hphm, string hpzl, string vin, out string receiveMsg)
        {
            receiveMsg = "";
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // Unlike getSystemTime, this reply is not passed to saveSocketLogInf; only
                // PostMsg's send record covers the call.
                string receive = PostMsg(query_url, "R11", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    receiveMsg = "获取机动车基本信息解析完成";
                    if (code == "1")
                    {
                        // The platform message is appended after a comma, so the success text is
                        // the parse notice, a comma, then whatever message the platform returned.
                        receiveMsg += "," + msg;
                        // If the body parsed to null or to an empty list, this index throws and
                        // the catch returns null with the exception text.
                        return l_ht[0];
                    }
                    else
                    {
                        receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return null;
                    }
                }
                else
                {
                    receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                    return null;
                }
            }
            catch (Exception ex)
            {
                receiveMsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Asks the platform for warning information (interface R12) for one vehicle and inspection
        /// type. It returns true only when the first body entry carries both warningcode and
        /// message, and then overwrites receiveMsg with the code and text. A reply without those
        /// keys, a platform error and a transport failure all return false, so receiveMsg is what
        /// tells them apart.
        /// </summary>
        public bool getYjInfo(string hphm, string hpzl, string vin, string jclb, out string receiveMsg)
        {
            receiveMsg = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("plateno", hphm);
                // Keeps the part before the first underscore, so "02_abc" goes out as "02"; a
                // value without an underscore is sent whole. A null hpzl throws here and lands in
                // the catch.
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                // Split on a string with no underscore returns the whole string, so jclb needs no
                // Contains check. A null jclb throws into the catch.
                ht.Add("insptype", jclb.Split('_')[0]);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(query_url, "R12", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    receiveMsg = "获取预警信息解析完成";
                    if (code == "1")
                    {
                        string yjxx = "";
                        string yjdm = "";

                        if (l_ht[0].Contains("warningcode") && l_ht[0].Contains("message"))
                        {
                            // ToString on a null value stored under either key throws, and the
                            // catch turns that into false with the exception text.
                            yjdm = l_ht[0]["warningcode"].ToString();
                            yjxx = l_ht[0]["message"].ToString();
                            receiveMsg = "预警代码：" + yjdm + "(预警提示信息：" + yjxx + ")";
                            return true;
                        }
                        else
                        {
                            receiveMsg = "解析返回信息完成，返回信息中无预警相关信息";
                            return false;
                        }
                    }
                    else
                    {
                        receiveMsg += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return false;
                    }
                }
                else
                {
                    // The raw reply is embedded, so a "Send_Error" transport failure is visible to
                    // the caller.
                    receiveMsg = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                receiveMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Fetches the report number (testno) for one inspection serial number through interface
        /// R31. bgdbh is filled only when the value exists and is not empty. Any other outcome
        /// leaves bgdbh as "" and explains why in error_info.
        /// </summary>
        public bool getBGDBH(string jylsh, string hphm, string hpzl, string vin, out string bgdbh, out string error_info)
        {
            bgdbh = "";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(query_url, "R31", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                    {
                        // Contains guards the key but not a null value. A null testno makes
                        // ToString throw, and the catch reports it as a lookup error.
                        if (l_ht[0].Contains("testno") && l_ht[0]["testno"].ToString() != "")
                        {
                            bgdbh = l_ht[0]["testno"].ToString();
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，到未查到报告单编号，返回的信息：" + msg;
                            return false;
                        }
                    }
                    else
                    {
                        // error_info is still empty here, so appending gives the same text as
                        // assigning.
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "获取报告单编号出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The cancellation request is posted to the query URL, not the write URL. A platform
        /// rejection returns false with the platform's message in error_info.
        /// </summary>
        public bool ApplyDropTest(string jylsh, string hphm, string hpzl, string vin, string czy, string shy, string sqr, string reason, out string error_info)
        {
            // Sends the station code, the vehicle identity and the four people-and-reason fields
            // exactly as passed. Nothing here checks them for empty values.
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                ht.Add("operator", czy);	//操作员
                ht.Add("checker", shy);	//审核员
                ht.Add("applicant", sqr);	//申请人
                ht.Add("reason", reason);	//退办原因
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // Sent with interface W09. The reply's body is parsed along with code and message,
                // but it is not used.
                string receive = PostMsg(query_url, "W09", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        error_info = msg;
                        return false;
                    }
                }
                else
                {
                    // The raw reply is included so a transport failure shows up as "Send_Error" in
                    // the message.
                    error_info = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "申请退办出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the test method for one inspection through interface R21. On success jcff holds
        /// testmethod, and error_info is reused to return the station name from inspstationname.
        /// Callers must therefore not treat a non-empty error_info as a failure on this path.
        /// </summary>
        public bool getJCFF(string jylsh, string hphm, string hpzl, string vin, out string jcff, out string error_info)
        {
            jcff = "";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(query_url, "R21", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                    {
                        if (l_ht[0].Contains("testmethod") && l_ht[0]["testmethod"].ToString() != "")
                        {
                            jcff = l_ht[0]["testmethod"].ToString();
                            // jcff is already set when this line runs. If inspstationname is
                            // absent, its value is null, ToString throws, and the method returns
                            // false with jcff still filled.
                            error_info = l_ht[0]["inspstationname"].ToString();
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，检测方法为空，返回的信息：" + msg;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "检测方法查询出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Asks whether video must be uploaded for an inspection (interface R22); the return value
        /// says whether the question was answered. When it is true, need_upload comes from
        /// uploadsignal, and only "1" means yes. So "0", or any other non-empty value, returns true
        /// with need_upload false.
        /// </summary>
        public bool IsNeedUploadVideo(string jylsh, string hphm, string hpzl, string vin, out bool need_upload, out string error_info)
        {
            need_upload = false;
            error_info = "";
            // Declared outside the try so that the catch can append the raw reply to its message.
            string receive = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                receive = PostMsg(query_url, "R22", l_hm, "", "");
                ini.INIIO.saveSocketLogInf("[接收]:\r\n" + receive);
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                    {
                        if (l_ht[0].Contains("uploadsignal") && l_ht[0]["uploadsignal"].ToString() != "")
                        {
                            if (l_ht[0]["uploadsignal"].ToString() == "1")
                                need_upload = true;
                            return true;
                        }
                        else
                        {
                            // Here and in the next branch, error_info is the bare platform message
                            // with no prefix, unlike the other lookups.
                            error_info = msg;
                            return false;
                        }
                    }
                    else
                    {
                        error_info = msg;
                        return false;
                    }
                }
                else
                {
                    // error_info is the raw reply text, for example "Send_Error" after a transport
                    // failure.
                    error_info = receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "视频上传需求确认查询出错：" + ex.Message+"\r\n"+receive;
                return false;
            }
        }

        /// <summary>
        /// Returns the first body entry of the R32 reply as the failure reasons, keyed as the
        /// platform sends them. This lookup checks l_ht for null or empty before indexing. An empty
        /// body therefore yields false with an explanatory message instead of an exception.
        /// </summary>
        public bool getFailedReason(string jylsh, string hphm, string hpzl, string vin, out Hashtable reasons, out string error_info)
        {
            reasons = null;
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(query_url, "R32", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                    {
                        if (l_ht != null && l_ht.Count > 0)
                        {
                            // The Hashtable is handed to the caller as deserialized, with nothing
                            // filtered or renamed.
                            reasons = l_ht[0];
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，审核不通过信息为空，返回的信息：" + msg;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "审核不通过信息查询出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Queries OBD communication records for an inspection through interface R23.
        /// have_successful_log is true only when obdcommresult is "1". On any answered query,
        /// error_info carries a summary of obdcomm1, obdcomm2 and message.
        /// </summary>
        public bool getObdTx(string jylsh, string hphm, string hpzl, string vin, out bool have_successful_log, out string error_info)
        {
            have_successful_log = false;
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspstationcode", stationID);
                ht.Add("inspseq", jylsh);
                ht.Add("plateno", hphm);
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
                ht.Add("vin", vin);
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(query_url, "R23", l_hm, "", "");
                string code = "";
                string msg = "";
                List<Hashtable> l_ht = null;
                if (AnalysisJsonStrQuery(receive, out code, out msg, out l_ht))
                {
                    if (code == "1")
                    {
                        if (l_ht[0].Contains("obdcommresult") && l_ht[0]["obdcommresult"].ToString() != "")
                        {
                            if (l_ht[0]["obdcommresult"].ToString() == "1")
                                have_successful_log = true;
                            // A missing key shows as empty text. For example, obdcomm1 "5" with no
                            // obdcomm2 gives "本车记录:5|同型号车记录:|说明:" followed by the message.
                            error_info = "本车记录:" + (l_ht[0].Contains("obdcomm1") ? l_ht[0]["obdcomm1"].ToString() : "")
                                + "|同型号车记录:" + (l_ht[0].Contains("obdcomm2") ? l_ht[0]["obdcomm2"].ToString() : "")
                                + "|说明:" + (l_ht[0].Contains("message") ? l_ht[0]["message"].ToString() : "");
                            return true;
                        }
                        else
                        {
                            error_info = "解析返回信息完成，查询OBD通讯情况信息为空，返回的信息：" + msg;
                            return false;
                        }
                    }
                    else
                    {
                        error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
                        return false;
                    }
                }
                else
                {
                    error_info = "解析平台返回消息失败，原始返回信息" + receive;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "OBD通讯情况查询出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Registers a vehicle by sending every WaitCarInfo field under the platform's key names to
        /// interface W01 on write_url. code is "0" if an exception occurs before parsing, "" if the
        /// reply cannot be parsed, and otherwise the platform's own code. error_info carries the
        /// platform message, so a rejection returns false with that message as sent.
        /// </summary>
        public bool UploadWaitCarInfo(WaitCarInfo model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                // Hashtable.Add throws on a repeated key, so each key here must stay unique. Null
                // values are accepted and Json.NET writes them as JSON null by default.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);	//检验流水号
                ht.Add("gaxh", model.gaxh);	//国安型号
                ht.Add("plateno", model.plateno);	//号牌号码
                ht.Add("plateclass", model.plateclass);	//号牌种类
                ht.Add("vin", model.vin);	//车架号
                ht.Add("gavtype", model.gavtype);	//国家型号
                ht.Add("model", model.model);	//车辆型号(中文)
                ht.Add("fueltype", model.fueltype);	//车辆燃料种类
                ht.Add("gausec", model.gausec);	//国家安全技术代码
                ht.Add("curdistrict", model.curdistrict);	//初登归属地代码
                ht.Add("firstregdate", model.firstregdate);	//初次登记日期
                ht.Add("exfactorydate", model.exfactorydate);	//出厂日期
                ht.Add("brand", model.brand);	//品牌
                ht.Add("saletype", model.saletype);	//销售类型
                ht.Add("manufcountry", model.manufcountry);	//生产国别
                ht.Add("manufname", model.manufname);	//生产企业名称
                ht.Add("engineno", model.engineno);	//发动机号
                ht.Add("enginemodel", model.enginemodel);	//发动机型号
                ht.Add("displacement", model.displacement);	//发动机排量
                ht.Add("ratedpower", model.ratedpower);	//额定功率
                ht.Add("grossweight", model.grossweight);	//总质量
                ht.Add("curbweight", model.curbweight);	//整备质量
                ht.Add("passcap", model.passcap);	//载客人数
                ht.Add("insplastdate", model.insplastdate);	//上次检验日期
                ht.Add("inspvaliddate", model.inspvaliddate);	//检验有效日期
                ht.Add("scraplimitdate", model.scraplimitdate);	//强制报废日期
                ht.Add("gastatus", model.gastatus);	//车辆核发标签状态
                ht.Add("tyresize", model.tyresize);	//轮胎规格
                ht.Add("epstandards", model.epstandards);	//排放执行标准
                ht.Add("ownername", model.ownername);	//所有人
                ht.Add("inspstationcode", model.inspstationcode);	//检测机构代码
                ht.Add("insplinecode", model.insplinecode);	//检验线代码
                ht.Add("insptype", model.insptype);	//检验类别
                ht.Add("testmethod", model.testmethod);	//检测方法
                ht.Add("initial", model.initial);	//初始化标志:1是 0否
                ht.Add("insptimes", model.insptimes);	//检验次数
                ht.Add("items", model.items);	//检验项目
                ht.Add("regusername", model.regusername);	//登录人姓名
                ht.Add("reguserid", model.reguserid);	//登录人证件号码
                ht.Add("regtime", model.regtime);	//登录时间
                ht.Add("regtimehb", model.regtimehb);	//报告单时间
                ht.Add("providername", model.providername);	//车辆信息提供单位名称
                ht.Add("providercontact", model.providercontact);	//联系方式
                ht.Add("providerid", model.providerid);	//单位代码
                ht.Add("maintain", model.maintain);	//是否维修之后复检  true(是)|false(否)
                ht.Add("reserve", model.reserve);	//是否预约  true(是)|false(否)
                ht.Add("reservetime", model.reservetime);	//预约时间  yyyyMMdd串
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(write_url, "W01", l_hm, "", "");
                // AnalysisJsonStrWrite writes code and error_info directly through these out
                // parameters. That is why the rejection branch below adds no text of its own.
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // The parser has already reset code to "", so the caller sees an empty code
                    // together with this message.
                    error_info = "上传登陆车辆信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传登陆车辆信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends the visual inspection record to interface W11, copying each field of the
        /// OutlookCheckResult model. code and error_info follow the same rule as UploadWaitCarInfo.
        /// A parsed reply gives the platform's code and message, an unparsable reply gives "" and a
        /// fixed text, and an exception while building the table gives "0" and the exception text.
        /// </summary>
        public bool UploadOutlookCheckResult(OutlookCheckResult model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                // Some key names (plateno, ratedpower, obdmil1 and others) also appear in other
                // uploads. Each call builds its own Hashtable, so uniqueness only matters within
                // this list.
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);	//检验流水号
                ht.Add("inspstationcode", model.inspstationcode);	//检测机构代码
                ht.Add("insplinecode", model.insplinecode);	//检测线代码
                ht.Add("insptimes", model.insptimes);	//检验次数
                ht.Add("inspvehicletype", model.inspvehicletype);	//检验监测类别
                ht.Add("inspector", model.inspector);	//检测员
                ht.Add("inspectorid", model.inspectorid);	//检测员证件号
                ht.Add("result", model.result);	//综合判定结果
                ht.Add("description", model.description);	//综合判定描述
                ht.Add("plateno", model.plateno);	//号牌号码
                ht.Add("plateclass", model.plateclass);	//号牌种类
                ht.Add("platecolor", model.platecolor);	//号牌颜色
                ht.Add("vin", model.vin);	//车辆识别代码
                ht.Add("gavtype", model.gavtype);	//国标车型
                ht.Add("fueltype", model.fueltype);	//车辆燃料种类
                ht.Add("regtime", model.regtime);	//登录时间
                ht.Add("inspectstime", model.inspectstime);	//检测开始时间
                ht.Add("inspectstimehb", model.inspectstimehb);	//报告开始时间
                ht.Add("inspectetime", model.inspectetime);	//检测结束时间
                ht.Add("inspectetimehb", model.inspectetimehb);	//报告结束时间
                ht.Add("travelmiles", model.travelmiles);	//行驶里程
                ht.Add("obdmil1", model.obdmil1);	//故障指示灯默认开启次数
                ht.Add("obdmil2", model.obdmil2);	//同型号车辆故障指示灯默认开启次数
                ht.Add("obdcomm", model.obdcomm);	//OBD通信情况
                ht.Add("gearboxtype", model.gearboxtype);	//变速器类型	
                ht.Add("airsuction", model.airsuction);	//进气方式
                ht.Add("drivemode", model.drivemode);	//驱动方式
                ht.Add("clindyernum", model.clindyernum);	//汽缸数
                ht.Add("fuelway", model.fuelway);	//燃料供给方式
                ht.Add("pipenum", model.pipenum);	//排气管数
                ht.Add("platenounique", model.platenounique);	//号牌唯一	符合|不符合
                ht.Add("vinunique", model.vinunique);	//VIN唯一		符合|不符合|未见VIN码标识
                ht.Add("enginenounique", model.enginenounique);	//机物码唯一	符合|不符合|未见机物码标识
                ht.Add("gavtypeunique", model.gavtypeunique);	//国标车型唯一	符合|不符合
                ht.Add("isobd", model.isobd);	//是否为OBD车辆
                ht.Add("watertemperature", model.watertemperature);	//水温正常	正常|异常
                ht.Add("mechcondition", model.mechcondition);	//机械状况	正常|异常
                ht.Add("ecdevice", model.ecdevice);	//EC装置	正常|异常
                ht.Add("blacksmoke", model.blacksmoke);	//黑烟	正常|异常
                ht.Add("dashindicator", model.dashindicator);	//仪表指示灯	正常|异常
                ht.Add("mechfailure", model.mechfailure);	//机械故障	正常|异常
                ht.Add("airleak", model.airleak);	//漏气	正常|异常
                ht.Add("liquidleak", model.liquidleak);	//漏液	正常|异常
                ht.Add("tirepressure", model.tirepressure);	//胎压	正常|异常
                ht.Add("tireclean", model.tireclean);	//轮胎清洁	正常|异常
                ht.Add("turnoffac", model.turnoffac);	//关闭空调	关闭|异常
                ht.Add("turnoffesp", model.turnoffesp);	//关闭ESP开关	关闭|异常
                ht.Add("oilquality", model.oilquality);	//机油质量	符合|不符合|未检查
                ht.Add("vmaslugdown", model.vmaslugdown);	//双怠速转鼓防滑	未检查|完成
                ht.Add("hev", model.hev);	//HEV	正常|异常
                ht.Add("onlyfuelmode", model.onlyfuelmode);	//纯油箱模式	正常|异常
                ht.Add("emotor", model.emotor);	//电机	正常|异常
                ht.Add("esdevice", model.esdevice);	//ES装置	正常|异常
                ht.Add("bcapacity", model.bcapacity);	//电池容量	正常|异常
                ht.Add("emotorpower", model.emotorpower);	//电机功率	正常|异常
                ht.Add("bvoltage", model.bvoltage);	//电池电压	正常|异常
                ht.Add("twc", model.twc);	//TWC有无
                ht.Add("twcmodel", model.twcmodel);	//TWC型号
                ht.Add("evapdevice", model.evapdevice);	//EVAP装置	正常|异常
                ht.Add("crankcasevent", model.crankcasevent);	//曲轴箱强制通风	正常|异常
                ht.Add("canister", model.canister);	//活性炭罐	正常|异常
                ht.Add("evapsystem", model.evapsystem);	//燃料蒸发排放控制系统	正常|异常
                ht.Add("fuelcap", model.fuelcap);	//燃油加油口盖	正常|异常
                ht.Add("ratedpower", model.ratedpower);	//额定功率
                ht.Add("ratedspeed", model.ratedspeed);	//额定转速
                ht.Add("dpf", model.dpf);	//有无颗粒捕集器	有|无
                ht.Add("dpfmodel", model.dpfmodel);	//颗粒捕集器型号
                ht.Add("scr", model.scr);	//有无选择性催化还原装置	有|无
                ht.Add("scrmodel", model.scrmodel);	//选择性催化还原装置型号
                ht.Add("doc", model.doc);	//有无柴油氧化催化器	有|无
                ht.Add("docmodel", model.docmodel);	//柴油氧化催化器型号
                ht.Add("poc", model.poc);	//有无清污器	有|无
                ht.Add("pocmodel", model.pocmodel);	//清污器型号
                ht.Add("ecpump", model.ecpump);	//有无电子控制高压油泵	有|无
                ht.Add("veidno", model.veidno);	//颗粒捕集器VEID号
                ht.Add("veidpublish", model.veidpublish);	//颗粒捕集器VEID公示情况	符合|不符合
                ht.Add("veiddevicereview", model.veiddevicereview);	//颗粒捕集器VEID对比情况	符合|不符合
                ht.Add("emission", model.emission);	//排放状况	正常|异常|未检查
                ht.Add("ecu", model.ecu);	//ECU	正常|异常|未检查
                ht.Add("iupr", model.iupr);	//IUPR异常	正常|异常|未检查
                ht.Add("egr", model.egr);	//EGR装置		正常|未检查
                ht.Add("supercharger", model.supercharger);	//增压装置
                ht.Add("muffler", model.muffler);	//消音装置
                ht.Add("gearnum", model.gearnum);	//挡位
                ht.Add("oxygensensor", model.oxygensensor);	//氧传感器	完成|未检查
                ht.Add("crancasedevice", model.crancasedevice);	//有无曲轴箱强制通风装置	有|无
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // Sent as a one-record list to write_url; the reply body is not read.
                string receive = PostMsg(write_url, "W11", l_hm, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传登陆车辆信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传登陆车辆信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends the OBD inspection outcome from an OBD_Result model to interface W21, using the
        /// same code and error_info rule as the other model uploads. Values such as obdcomm1,
        /// obdcomm2 and the CALID/CVN codes are forwarded unchanged; no range or format noted
        /// beside them is checked here.
        /// </summary>
        public bool UploadOBDResult(OBD_Result model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);	//检验流水号
                ht.Add("inspstationcode", model.inspstationcode);	//检测机构代码
                ht.Add("insplinecode", model.insplinecode);	//检测线代码
                ht.Add("plateno", model.plateno);	//号牌号码
                ht.Add("plateclass", model.plateclass);	//号牌种类
                ht.Add("vin", model.vin);	//车辆识别代码(车架号)
                ht.Add("inspvehicletype", model.inspvehicletype);	//检验监测类别
                ht.Add("regtime", model.regtime);	//登录时间
                ht.Add("insptimes", model.insptimes);	//检验次数
                ht.Add("travelmiles", model.travelmiles);	//总行驶里程(公里)*
                ht.Add("inspectstime", model.inspectstime);	//检测开始时间
                ht.Add("inspectstimehb", model.inspectstimehb);	//报告开始时间
                ht.Add("inspectetime", model.inspectetime);	//检测结束时间
                ht.Add("inspectetimehb", model.inspectetimehb);	//报告结束时间
                ht.Add("obdinspector", model.obdinspector);	//检测员
                ht.Add("obdinspectorid", model.obdinspectorid);	//检测员证件号
                ht.Add("obdscantool", model.obdscantool);	//OBD扫描工具编号
                ht.Add("scantoolmanuf", model.scantoolmanuf);	//OBD扫描工具生产厂商名称
                ht.Add("approvaldate", model.approvaldate);	//OBD扫描工具型号取得OBD工具备案证明日期*
                ht.Add("obdmil1", model.obdmil1);	//故障指示灯默认开启次数
                ht.Add("obdmil2", model.obdmil2);	//同型号车辆故障指示灯默认开启次数
                ht.Add("isobd", model.isobd);	//车辆是否有车载OBD系统	是|否
                ht.Add("obdtype", model.obdtype);	//未检查原因	无OBD系统|有诊断接口无诊断通信
                ht.Add("obdposition", model.obdposition);	//OBD诊断口位置信息	正常|异常
                ht.Add("obdcomm", model.obdcomm);	//车辆与OBD系统通信情况	正常|异常|未检查
                ht.Add("commfailtimes", model.commfailtimes);	//OBD车辆检测未通信次数
                ht.Add("obdcomm1", model.obdcomm1);	//OBD车辆检测与本车辆历史通信完全失败情况	-1表示通信失败，>=0通信成功
                ht.Add("obdcomm2", model.obdcomm2);	//OBD车辆检测与其他车辆历史通信完全失败情况	-1表示通信失败，>=0通信成功
                ht.Add("commfailreason", model.commfailreason);	//未检查
                ht.Add("mistatus", model.mistatus);	//MI灯状态	未生成|已生成|永久
                ht.Add("nocompletenum", model.nocompletenum);	//OBD监测不完整项目	符合|OBD监测不完整项目的数量。
                ht.Add("nocompleteitem", model.nocompleteitem);	//未执行OBD监测项目	监测不完整项目的集合
                ht.Add("mitravelmiles", model.mitravelmiles);	//监测不完整项目的初始行驶里程*
                ht.Add("troublecode", model.troublecode);	//是否有故障代码存储	是|否
                ht.Add("ecucalid", model.ecucalid);	//ECU的CALID	由大写字母或数字构成
                ht.Add("ecucvn", model.ecucvn);	//ECU的CVN	由大写字母或数字构成
                ht.Add("atcucalid", model.atcucalid);	//AT的CALID	由大写字母或数字构成
                ht.Add("atcucvn", model.atcucvn);	//AT的CVN	由大写字母或数字构成
                ht.Add("ocucalid", model.ocucalid);	//其它的CALID	由大写字母或数字构成
                ht.Add("ocucvn", model.ocucvn);	//其它的CVN	由大写字母或数字构成
                ht.Add("result", model.result);	//OBD检测判定结果	正常|异常|未进行检测
                ht.Add("description", model.description);	//结果描述
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // Each call uploads exactly one OBD record.
                string receive = PostMsg(write_url, "W21", l_hm, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传OBD结果数据时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传OBD结果数据出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends a finished emission test result that the caller supplies as a ready-made
        /// Hashtable. jcff is upper-cased and picks the interface: VMAS to W31, SDS to W32, JZJS to
        /// W33, ZYJS to WZ34. An unrecognized method returns false before anything is sent, with
        /// code left at "0".
        /// </summary>
        public bool UploadTestResult(string jcff, Hashtable ht_result, out string code, out string error_info)
        {
            code = "0";
            error_info = "";
            // Holds the label used in error texts. It is set in every switch branch before the
            // post, so the catch can name the kind of data.
            string proc_info = "";

            try
            {
                string url_seg = "";
                // The comparison ignores case, so "vmas" and "Vmas" both match. A null jcff throws
                // on ToUpper, and the catch reports it with an empty label.
                switch (jcff.ToUpper())
                {
                    case "VMAS":
                        url_seg = "W31";
                        proc_info = "Vmas结果数据";
                        break;
                    case "SDS":
                        url_seg = "W32";
                        proc_info = "Sds结果数据";
                        break;
                    case "JZJS":
                        url_seg = "W33";
                        proc_info = "Jzjs结果数据";
                        break;
                    case "ZYJS":
                        url_seg = "WZ34";
                        proc_info = "Zyjs结果数据";
                        break;
                    default:
                        proc_info = "未知检测结果数据上传";
                        error_info = "待上传检测结果(" + jcff + ")数据不属于上传项目";
                        return false;
                }

                List<Hashtable> l_hm = new List<Hashtable>();
                // ht_result goes out as it is. Its keys must already match the chosen interface,
                // because this method adds nothing to it.
                l_hm.Add(ht_result);

                string receive = PostMsg(write_url, url_seg, l_hm, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传" + proc_info + "时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传" + proc_info + "出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Turns the per-row process table of one test into two parallel record lists, emission
        /// stage rows and OBD rows. It first posts the emission list under WZ36, then posts the OBD
        /// list under WZ37 only if that first reply has code "1"; both go to write_url. Which rows
        /// are kept, how serialno and opcode are set, and what totalnum holds all depend on jcff.
        /// Rows are read by column name, so a missing column throws and ends the call in the catch.
        /// ed_data is sent as ratedpower for JZJS, as ratedspeed for ZYJS, and is not used
        /// otherwise.
        /// </summary>
        public bool UploadTestProcessData(string jylsh, string lineid, string clhp, string hpzl, string vin, string jylb, DateTime dlsj
            , string jccs, string xslc, string jcms, string ed_data, string jcff, DataTable dt_process, out string code, out string error_info)
        {
            code = "0";
            error_info = "";
            // This is a progress trail: each step appends a phrase, so the catch message shows how
            // far the two-step send got.
            string info = "过程数据发送开始，";

            try
            {
                string url_seg = "";

                List<Hashtable> l_ht_stage = new List<Hashtable>();
                List<Hashtable> l_ht_stage_obd = new List<Hashtable>();

                // Both values are cut at the first underscore once, before the loops, so every
                // record built below shares the trimmed values; "02_x" becomes "02".
                hpzl = hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl;
                jylb = jylb.Split('_')[0];

                switch (jcff.ToUpper())
                {
                    case "VMAS":
                        url_seg = "WZ36";
                        // One counter numbers the kept rows for both the emission record and the
                        // OBD record, so the pair built from the same row always shares a
                        // serialno.
                        int vmas_serial = 1;//采样时序,排放数据从0开始，OBD数据从1开始
                        for (int i = 0; i < dt_process.Rows.Count; i++)
                        {
                            DataRow row = dt_process.Rows[i];
                            // Only rows whose 时序类别 is "3" are sent. Every other row is skipped and
                            // does not advance vmas_serial.
                            if (row["时序类别"].ToString() != "3")//怠速，空载自怠，多工况，luguan
                                continue;
                            Hashtable ht_vms_pz = new Hashtable();
                            Hashtable ht_vms_obd = new Hashtable();

                            ht_vms_pz.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_vms_pz.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码编号
                            ht_vms_pz.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌号码种类
                            ht_vms_pz.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_vms_pz.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_vms_pz.Add("testmode", 1);//对应于T_JY_RUN_VMAS，D_TEST_MODE检测模式
                            ht_vms_pz.Add("totalnum", 195);// 对应于T_JY_RUN_VMAS，D_TOTAL_NUM总数RUN_VMAS_VID。需要知道数据总数，约定总是195，怠速，空载自怠，多工况，luguan
                            ht_vms_pz.Add("serialno", vmas_serial);//对应于T_JY_RUN_VMAS，D_SERIAL_NO序列号RUN_VMAS_VID，排放数据从0开始，OBD数据从1开始
                            // opno and opcode come from fixed serial ranges, not from the row.
                            // Serials 1–11 give opno 1 and opcode 1, and 12–15 give 2 and 2.
                            // Serials 26–28 give opno 5 with opcode 4, and anything above 188
                            // gives 25 and 15. Several opno values share one opcode, so the two
                            // fields are not interchangeable.
                            if (vmas_serial <= 11)
                            {
                                ht_vms_pz.Add("opno", 1);//对应于T_JY_RUN_VMAS，D_OPERATE_NO操作NORUN_VMAS_VID
                                ht_vms_pz.Add("opcode", 1);//对应于T_JY_RUN_VMAS，D_OPERATE_CODE操作代码
                            }
                            else if (vmas_serial <= 15) { ht_vms_pz.Add("opno", 2); ht_vms_pz.Add("opcode", 2); }//双怠速
                            else if (vmas_serial <= 23) { ht_vms_pz.Add("opno", 3); ht_vms_pz.Add("opcode", 3); }
                            else if (vmas_serial <= 25) { ht_vms_pz.Add("opno", 4); ht_vms_pz.Add("opcode", 4); }
                            else if (vmas_serial <= 28) { ht_vms_pz.Add("opno", 5); ht_vms_pz.Add("opcode", 4); }//怠速
                            else if (vmas_serial <= 49) { ht_vms_pz.Add("opno", 6); ht_vms_pz.Add("opcode", 5); }
                            else if (vmas_serial <= 54) { ht_vms_pz.Add("opno", 7); ht_vms_pz.Add("opcode", 6); }
                            else if (vmas_serial <= 56) { ht_vms_pz.Add("opno", 8); ht_vms_pz.Add("opcode", 6); }
                            else if (vmas_serial <= 61) { ht_vms_pz.Add("opno", 9); ht_vms_pz.Add("opcode", 6); }
                            else if (vmas_serial <= 85) { ht_vms_pz.Add("opno", 10); ht_vms_pz.Add("opcode", 7); }
                            else if (vmas_serial <= 93) { ht_vms_pz.Add("opno", 11); ht_vms_pz.Add("opcode", 8); }
                            else if (vmas_serial <= 96) { ht_vms_pz.Add("opno", 12); ht_vms_pz.Add("opcode", 8); }
                            else if (vmas_serial <= 117) { ht_vms_pz.Add("opno", 13); ht_vms_pz.Add("opcode", 9); }
                            else if (vmas_serial <= 122) { ht_vms_pz.Add("opno", 14); ht_vms_pz.Add("opcode", 10); }
                            else if (vmas_serial <= 124) { ht_vms_pz.Add("opno", 15); ht_vms_pz.Add("opcode", 10); }
                            else if (vmas_serial <= 133) { ht_vms_pz.Add("opno", 16); ht_vms_pz.Add("opcode", 10); }
                            else if (vmas_serial <= 135) { ht_vms_pz.Add("opno", 17); ht_vms_pz.Add("opcode", 10); }
                            else if (vmas_serial <= 143) { ht_vms_pz.Add("opno", 18); ht_vms_pz.Add("opcode", 10); }
                            else if (vmas_serial <= 155) { ht_vms_pz.Add("opno", 19); ht_vms_pz.Add("opcode", 11); }
                            else if (vmas_serial <= 163) { ht_vms_pz.Add("opno", 20); ht_vms_pz.Add("opcode", 12); }
                            else if (vmas_serial <= 176) { ht_vms_pz.Add("opno", 21); ht_vms_pz.Add("opcode", 13); }
                            else if (vmas_serial <= 178) { ht_vms_pz.Add("opno", 22); ht_vms_pz.Add("opcode", 14); }
                            else if (vmas_serial <= 185) { ht_vms_pz.Add("opno", 23); ht_vms_pz.Add("opcode", 14); }
                            else if (vmas_serial <= 188) { ht_vms_pz.Add("opno", 24); ht_vms_pz.Add("opcode", 14); }
                            else { ht_vms_pz.Add("opno", 25); ht_vms_pz.Add("opcode", 15); }

                            // 全程时序 must parse as a date/time. A bad value throws and aborts the
                            // whole upload; since all rows are built before the first post,
                            // nothing has been sent at that point.
                            ht_vms_pz.Add("optime", DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht_vms_pz.Add("vehiclespeed", row["实时车速"].ToString());//km/h
                            ht_vms_pz.Add("standardspeed", row["标准时速"].ToString());//km/h
                            ht_vms_pz.Add("enginespeed", row["发动机转速"].ToString());//rpm
                            ht_vms_pz.Add("drivemiles", row["行驶里程"].ToString());//m
                            ht_vms_pz.Add("volco", row["CO实时值"].ToString());//ppmCO实时值
                            ht_vms_pz.Add("volhc", row["HC实时值"].ToString());//ppmHC实时值
                            ht_vms_pz.Add("volnox", row["NO实时值"].ToString());//ppmNO实时值
                            ht_vms_pz.Add("volco2", row["CO2实时值"].ToString());//%CO2实时值
                            ht_vms_pz.Add("volo2raw", row["分析仪O2实时值"].ToString());//%分析仪的氧气实时浓度
                            ht_vms_pz.Add("volo2dil", row["流量计O2实时值"].ToString());//%稀释流量计的氧气实时浓度
                            ht_vms_pz.Add("volo2amb", row["环境O2浓度"].ToString());//%环境氧气浓度
                            ht_vms_pz.Add("flowactual", row["实际体积流量"].ToString());//实际状态下主稀释流量
                            ht_vms_pz.Add("flowexhaust", row["尾气实际排放流量"].ToString());//实际状态下尾气实际排放流量
                            ht_vms_pz.Add("flowstd", row["标准体积流量"].ToString());//标准状态下主稀释流量
                            ht_vms_pz.Add("temperature", row["环境温度"].ToString());//温度 ℃
                            ht_vms_pz.Add("humidity", row["相对湿度"].ToString());//湿度r.h.%
                            ht_vms_pz.Add("pressure", row["大气压力"].ToString());//大气压力
                            ht_vms_pz.Add("flowmetert", row["流量计温度"].ToString());//℃流量计温度
                            ht_vms_pz.Add("flowmeterp", row["流量计压力"].ToString());//KP流量计压力
                            ht_vms_pz.Add("dynpa", row["加载功率"].ToString());//KW底盘测功机加载功率
                            ht_vms_pz.Add("dynplhp", row["寄生功率"].ToString());//KW底盘测功机滚筒寄生功率
                            ht_vms_pz.Add("dynihp", row["指示功率"].ToString());//KW底盘测功机输出指示功率
                            ht_vms_pz.Add("dynn", row["扭矩"].ToString());//N底盘测功机输出扭矩
                            ht_vms_pz.Add("dcf", row["稀释修正系数"].ToString());//DCF稀释修正系数
                            ht_vms_pz.Add("kh", row["湿度修正系数"].ToString());//湿度修正系数
                            ht_vms_pz.Add("dr", row["稀释比"].ToString());//稀释比
                            ht_vms_pz.Add("massco", row["CO排放质量"].ToString());//g(mg)CO排放质量
                            ht_vms_pz.Add("massco2", row["CO2排放质量"].ToString());//gCO2排放质量
                            ht_vms_pz.Add("masshc", row["HC排放质量"].ToString());//g(mg)HC排放质量
                            ht_vms_pz.Add("massnox", row["NO排放质量"].ToString());//g(mg)NO排放质量
                            ht_vms_pz.Add("lambda", row["lambda"].ToString());//过量空气系数
                            ht_vms_pz.Add("oiltemperature", row["油温"].ToString());//℃油温
                            l_ht_stage.Add(ht_vms_pz);

                            ht_vms_obd.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_vms_obd.Add("inspstationcode", stationID);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_CODE检测机构代码
                            ht_vms_obd.Add("insplinecode", lineid);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_LINE_CODE检测线代码
                            ht_vms_obd.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码
                            ht_vms_obd.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌种类
                            ht_vms_obd.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_vms_obd.Add("inspvehicletype", jylb);//对应于T_JY_RUN_EI_OBD_RESULT，D_VERIFY_VEHICLE_TYPE检验监测类型
                            ht_vms_obd.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//对应于T_JY_RUN，D_TIME登录时间格式为yyyy-MM-dd HH:mm:ss
                            ht_vms_obd.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_vms_obd.Add("travelmiles", xslc);//对应于T_JY_RUN，D_TRAVEL_MILES行驶总里程
                            ht_vms_obd.Add("totalnum", 195);//code值，参照OBD接口30
                            ht_vms_obd.Add("serialno", vmas_serial);// code值，参照OBD接口30
                            // The OBD record reuses the optime string already formatted for the
                            // emission record, so both carry the identical timestamp.
                            ht_vms_obd.Add("optime", ht_vms_pz["optime"].ToString());//OBD数据时间，需要OBD转为排放数据的格式
                            ht_vms_obd.Add("speed", row["obdspeed"].ToString());//车速km/h
                            ht_vms_obd.Add("enginespeed", row["obdrotatespeed"].ToString());//发动机转速rpm
                            ht_vms_obd.Add("airinput", row["obdjql"].ToString());//进气量kg/h
                            ht_vms_obd.Add("throttleopen", row["obdjqmjdkd"].ToString());//节气门绝对位置开度%
                            ht_vms_obd.Add("calcloading", row["obdjsfhz"].ToString());//计算负荷%
                            ht_vms_obd.Add("fossignal", row["obdqycgqxh"].ToString());//前氧传感器信号V
                            ht_vms_obd.Add("lambda", row["obdlambda"].ToString());//空燃当量比
                            ht_vms_obd.Add("intakepressure", row["obdjqyl"].ToString());//进气压力KPa
                            l_ht_stage_obd.Add(ht_vms_obd);

                            // Incremented only for kept rows. For rows of 时序类别 3, 1, 3, the two
                            // kept rows get serialno 1 and 2.
                            vmas_serial++;
                        }
                        break;
                    case "SDS":
                        url_seg = "WZ36";
                        // SDS keeps every row, and totalnum is fixed at 120 whatever the row
                        // count.
                        for (int i = 0; i < dt_process.Rows.Count; i++)
                        {
                            DataRow row = dt_process.Rows[i];
                            Hashtable ht_sds_pz = new Hashtable();
                            Hashtable ht_sds_obd = new Hashtable();

                            ht_sds_pz.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_sds_pz.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码编号
                            ht_sds_pz.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌号码种类
                            ht_sds_pz.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_sds_pz.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_sds_pz.Add("testmode", 1);//对应于T_JY_RUN_VMAS，D_TEST_MODE检测模式
                            ht_sds_pz.Add("totalnum", 120);// 对应于T_JY_RUN_VMAS，D_TOTAL_NUM总数RUN_VMAS_VID
                            // serialno and opcode are copied as text from the 采样时序 and 时序类别
                            // columns. VMAS and JZJS instead send serialno as a number, so the
                            // JSON shows "5" here but 5 there.
                            ht_sds_pz.Add("serialno", row["采样时序"].ToString());//对应于T_JY_RUN_VMAS，D_SERIAL_NO序列号RUN_VMAS_VID，排放数据从0开始，OBD数据从1开始
                            ht_sds_pz.Add("opcode", row["时序类别"].ToString());//对应于T_JY_RUN_VMAS，D_OPERATE_CODE操作代码
                            ht_sds_pz.Add("optime", DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht_sds_pz.Add("enginespeed", row["转速"].ToString());//rpm
                            ht_sds_pz.Add("volco", row["CO"].ToString());//%CO
                            ht_sds_pz.Add("volhc", row["HC"].ToString());//PPMHC
                            ht_sds_pz.Add("volco2", row["CO2"].ToString());//%CO2
                            ht_sds_pz.Add("volo2", row["O2"].ToString());//%O2
                            ht_sds_pz.Add("temperature", row["环境温度"].ToString());//℃温度
                            ht_sds_pz.Add("humidity", row["相对湿度"].ToString());//%相对湿度
                            ht_sds_pz.Add("pressure", row["大气压力"].ToString());//KPa大气压力
                            ht_sds_pz.Add("lambda", row["过量空气系数"].ToString());//过量空气系数
                            ht_sds_pz.Add("oiltemperature", row["油温"].ToString());//oiltemperature油温
                            l_ht_stage.Add(ht_sds_pz);

                            ht_sds_obd.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_sds_obd.Add("inspstationcode", stationID);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_CODE检测机构代码
                            ht_sds_obd.Add("insplinecode", lineid);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_LINE_CODE检测线代码
                            ht_sds_obd.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码
                            ht_sds_obd.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌种类
                            ht_sds_obd.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_sds_obd.Add("inspvehicletype", jylb);//对应于T_JY_RUN_EI_OBD_RESULT，D_VERIFY_VEHICLE_TYPE检验监测类型
                            ht_sds_obd.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//对应于T_JY_RUN，D_TIME登录时间格式为yyyy-MM-dd HH:mm:ss
                            ht_sds_obd.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_sds_obd.Add("travelmiles", xslc);//对应于T_JY_RUN，D_TRAVEL_MILES行驶总里程
                            ht_sds_obd.Add("totalnum", 120);//code值，参照OBD接口30
                            ht_sds_obd.Add("serialno", row["采样时序"].ToString());// code值，参照OBD接口30
                            ht_sds_obd.Add("optime", ht_sds_pz["optime"].ToString());//OBD数据时间，需要OBD转为排放数据的格式
                            ht_sds_obd.Add("speed", row["obdspeed"].ToString());//车速km/h
                            ht_sds_obd.Add("enginespeed", row["obdrotatespeed"].ToString());//发动机转速rpm
                            ht_sds_obd.Add("airinput", row["obdjql"].ToString());//进气量kg/h
                            ht_sds_obd.Add("throttleopen", row["obdjqmjdkd"].ToString());//节气门绝对位置开度%
                            ht_sds_obd.Add("calcloading", row["obdjsfhz"].ToString());//计算负荷%
                            ht_sds_obd.Add("fossignal", row["obdqycgqxh"].ToString());//前氧传感器信号V
                            ht_sds_obd.Add("lambda", row["obdlambda"].ToString());//空燃当量比
                            ht_sds_obd.Add("intakepressure", row["obdjqyl"].ToString());//进气压力KPa
                            l_ht_stage_obd.Add(ht_sds_obd);
                        }
                        break;
                    case "JZJS":
                        url_seg = "WZ36";
                        int jzjs_serial = 1;
                        for (int i = 0; i < dt_process.Rows.Count; i++)
                        {
                            // Both tables are created before the skip test; a skipped row simply
                            // drops them.
                            Hashtable ht_stage = new Hashtable();
                            Hashtable ht_stage_obd = new Hashtable();
                            DataRow row = dt_process.Rows[i];

                            // 时序类别 is translated to opcode as 1→0, 2→1, 4→2, 7→3, 8→4 and 9→5. Any
                            // other value, including "3", skips the row without using up a serial
                            // number. opcode is therefore the first key added, because the skip is
                            // decided here.
                            if (row["时序类别"].ToString() == "1")//进入工况
                                ht_stage.Add("opcode", 0);
                            else if (row["时序类别"].ToString() == "2")//退出工况
                                ht_stage.Add("opcode", 1);
                            else if (row["时序类别"].ToString() == "4")//最后怠速
                                ht_stage.Add("opcode", 2);
                            else if (row["时序类别"].ToString() == "7")//环境监测
                                ht_stage.Add("opcode", 3);
                            else if (row["时序类别"].ToString() == "8")//自由加速开始
                                ht_stage.Add("opcode", 4);
                            else if(row["时序类别"].ToString() == "9")//光吸收系数K、不透光度读取1s
                                ht_stage.Add("opcode", 5);
                            else//排除全程怠速数据
                                continue;

                            ht_stage.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_stage.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码编号
                            ht_stage.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌号码种类
                            ht_stage.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_stage.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_stage.Add("testmode", 1);//对应于T_JY_RUN_VMAS，D_TEST_MODE检测模式
                            // jzjs_serial numbers the kept rows from 1, and the emission record
                            // and OBD record of the same row share it.
                            ht_stage.Add("serialno", jzjs_serial);//1  接口定义，排放接口及OBD接口
                            ht_stage.Add("optime", DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht_stage.Add("vehiclespeed", row["车速"].ToString());
                            ht_stage.Add("enginespeed", row["转速"].ToString());
                            ht_stage.Add("ratedpower", ed_data);//*	额定功率
                            ht_stage.Add("sfk", row["光吸收系数K"].ToString());//光吸收系数K
                            ht_stage.Add("sfn", row["不透光度"].ToString());//不透光度
                            ht_stage.Add("nox", row["NOx"].ToString());//1/m
                            ht_stage.Add("co2", row["CO2"].ToString());//%
                            ht_stage.Add("temperature", row["环境温度"].ToString());//温度 ℃
                            ht_stage.Add("humidity", row["相对湿度"].ToString());//湿度r.h.%
                            ht_stage.Add("pressure", row["大气压力"].ToString());//大气压力
                            // dynpa here and actualhp below are both read from the 功率 column, so
                            // the two fields always carry the same value.
                            ht_stage.Add("dynpa", row["功率"].ToString());//*	加载功率
                            ht_stage.Add("dynplhp", row["寄生功率"].ToString());//*	寄生功率
                            ht_stage.Add("dynihp", row["指示功率"].ToString());
                            ht_stage.Add("dynn", row["扭力"].ToString());//*	扭力
                            ht_stage.Add("actualhp", row["功率"].ToString());//*	实时功率
                            // The pcf field is filled from the DCF column.
                            ht_stage.Add("pcf", row["DCF"].ToString());//*	功率修正系数
                            ht_stage.Add("oiltemperature", row["油温"].ToString());//油温
                            l_ht_stage.Add(ht_stage);

                            ht_stage_obd.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_stage_obd.Add("inspstationcode", stationID);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_CODE检测机构代码
                            ht_stage_obd.Add("insplinecode", lineid);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_LINE_CODE检测线代码
                            ht_stage_obd.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码
                            ht_stage_obd.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌种类
                            ht_stage_obd.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_stage_obd.Add("inspvehicletype", jylb);//对应于T_JY_RUN_EI_OBD_RESULT，D_VERIFY_VEHICLE_TYPE检验监测类型
                            ht_stage_obd.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//对应于T_JY_RUN，D_TIME登录时间格式为yyyy-MM-dd HH:mm:ss
                            ht_stage_obd.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_stage_obd.Add("travelmiles", xslc);//对应于T_JY_RUN，D_TRAVEL_MILES行驶总里程
                            // The record has no totalnum yet; the loop after the rows are read
                            // adds it.
                            ht_stage_obd.Add("serialno", jzjs_serial);// code值，参照OBD接口30
                            ht_stage_obd.Add("optime", ht_stage["optime"].ToString());//OBD数据时间，需要OBD转为排放数据的格式
                            ht_stage_obd.Add("speed", row["obdspeed"].ToString());//车速km/h
                            ht_stage_obd.Add("enginespeed", row["obdrotatespeed"].ToString());//发动机转速rpm
                            ht_stage_obd.Add("airinput", row["obdjql"].ToString());//进气量kg/h
                            // The diesel OBD record has a different field set from the VMAS/SDS
                            // one (accelerator, boost, urea, exhaust temperature and others). Each
                            // method therefore needs its own OBD column names in dt_process.
                            ht_stage_obd.Add("gaspedalopen", row["obdymkd"].ToString());//油门开度%
                            ht_stage_obd.Add("outputpower", row["obdpower"].ToString());//输出功率kw
                            ht_stage_obd.Add("boostpressure", row["obdzyyl"].ToString());//增压压力KPa
                            ht_stage_obd.Add("oilconsumption", row["obdhyl"].ToString());//耗油量L/h
                            ht_stage_obd.Add("nox", row["obdnond"].ToString());//NOX浓度PPm
                            ht_stage_obd.Add("ureainject", row["obdnspsl"].ToString());//尿素喷射量
                            ht_stage_obd.Add("exhausttemp", row["obdwd"].ToString());//排气温度℃
                            ht_stage_obd.Add("pfdp", row["obdklbjqyc"].ToString());//颗粒捕集器压差Kpa
                            ht_stage_obd.Add("egropen", row["obdEGRkd"].ToString());//EGR开度％
                            ht_stage_obd.Add("fipressure", row["obdrypsyl"].ToString());//燃油喷射压力Mp
                            l_ht_stage_obd.Add(ht_stage_obd);

                            jzjs_serial++;
                        }
                        // totalnum is filled in after the loop because the kept count is only
                        // known then: the count of kept rows, so with 3 kept rows every entry gets 3.
                        for (int i = 0; i < l_ht_stage_obd.Count; i++)
                        {
                            l_ht_stage_obd[i]["totalnum"] = l_ht_stage_obd.Count;
                            l_ht_stage[i]["totalnum"] = l_ht_stage_obd.Count;
                        }
                        break;
                    case "ZYJS":
                        // ZYJS keeps every row, and totalnum is the full row count of dt_process,
                        // so with 40 rows every record gets 40. serialno and opcode come straight
                        // from the row as text.
                        url_seg = "WZ36";
                        for (int i = 0; i < dt_process.Rows.Count; i++)                      
                        {
                            Hashtable ht_stage = new Hashtable();
                            Hashtable ht_stage_obd = new Hashtable();
                            DataRow row = dt_process.Rows[i];

                            ht_stage.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_stage.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码编号
                            ht_stage.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌号码种类
                            ht_stage.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_stage.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_stage.Add("testmode", 1);//对应于T_JY_RUN_VMAS，D_TEST_MODE检测模式
                            ht_stage.Add("totalnum", dt_process.Rows.Count);//对应于T_JY_RUN_VMAS，D_TOTAL_NUM总数RUN_VMAS_VID
                            ht_stage.Add("serialno", row["采样时序"].ToString());//1  接口定义，排放接口及OBD接口
                            ht_stage.Add("opcode", row["时序类别"].ToString());
                            ht_stage.Add("optime", DateTime.Parse(row["全程时序"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
                            ht_stage.Add("enginespeed", row["发动机转速"].ToString());
                            // ed_data is sent as the rated speed here, whereas JZJS sends it as
                            // rated power.
                            ht_stage.Add("ratedspeed", ed_data);//额定转速
                            ht_stage.Add("sfk", row["烟度值读数"].ToString());//光吸收系数K
                            ht_stage.Add("sfn", row["SFN"].ToString());//不透光度
                            ht_stage.Add("temperature", row["环境温度"].ToString());//温度 ℃
                            ht_stage.Add("humidity", row["相对湿度"].ToString());//湿度r.h.%
                            ht_stage.Add("pressure", row["大气压力"].ToString());//大气压力
                            ht_stage.Add("oiltemperature", row["油温"].ToString());//油温
                            l_ht_stage.Add(ht_stage);

                            ht_stage_obd.Add("inspseq", jylsh);//对应于T_JY_RUN，D_INSPSEQ检验流水号
                            ht_stage_obd.Add("inspstationcode", stationID);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_CODE检测机构代码
                            ht_stage_obd.Add("insplinecode", lineid);//对应于T_JY_RUN_EI_OBD_RESULT，D_INSPSTATION_LINE_CODE检测线代码
                            ht_stage_obd.Add("plateno", clhp);//对应于T_VEHICLE，D_NUMBER号牌号码
                            ht_stage_obd.Add("plateclass", hpzl);//对应于T_VEHICLE，D_NUMBER_TYPE号牌种类
                            ht_stage_obd.Add("vin", vin);//对应于T_VEHICLE，D_VIN车辆识别代码
                            ht_stage_obd.Add("inspvehicletype", jylb);//对应于T_JY_RUN_EI_OBD_RESULT，D_VERIFY_VEHICLE_TYPE检验监测类型
                            ht_stage_obd.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//对应于T_JY_RUN，D_TIME登录时间格式为yyyy-MM-dd HH:mm:ss
                            ht_stage_obd.Add("insptimes", jccs);//对应于T_JY_RUN，D_VERIFY_TIME检验次数
                            ht_stage_obd.Add("travelmiles", xslc);//对应于T_JY_RUN，D_TRAVEL_MILES行驶总里程
                            ht_stage_obd.Add("totalnum", dt_process.Rows.Count);//code值，参照OBD接口30
                            ht_stage_obd.Add("serialno", row["采样时序"].ToString());// code值，参照OBD接口30
                            ht_stage_obd.Add("optime", ht_stage["optime"].ToString());//OBD数据时间，需要OBD转为排放数据的格式
                            ht_stage_obd.Add("speed", row["obdspeed"].ToString());//车速km/h
                            ht_stage_obd.Add("enginespeed", row["obdrotatespeed"].ToString());//发动机转速rpm
                            ht_stage_obd.Add("airinput", row["obdjql"].ToString());//进气量kg/h
                            ht_stage_obd.Add("gaspedalopen", row["obdymkd"].ToString());//油门开度%
                            ht_stage_obd.Add("outputpower", row["obdpower"].ToString());//输出功率kw
                            ht_stage_obd.Add("boostpressure", row["obdzyyl"].ToString());//增压压力KPa
                            ht_stage_obd.Add("oilconsumption", row["obdhyl"].ToString());//耗油量L/h
                            ht_stage_obd.Add("nox", row["obdnond"].ToString());//NOX浓度PPm
                            ht_stage_obd.Add("ureainject", row["obdnspsl"].ToString());//尿素喷射量
                            ht_stage_obd.Add("exhausttemp", row["obdwd"].ToString());//排气温度℃
                            ht_stage_obd.Add("pfdp", row["obdklbjqyc"].ToString());//颗粒捕集器压差Kpa
                            ht_stage_obd.Add("egropen", row["obdEGRkd"].ToString());//EGR开度％
                            ht_stage_obd.Add("fipressure", row["obdrypsyl"].ToString());//燃油喷射压力Mp
                            l_ht_stage_obd.Add(ht_stage_obd);
                        }
                        break;
                    default:
                        info = "未知检测过程数据上传";
                        error_info = "待上传检测过程(" + jcff + ")数据不属于上传项目";
                        // An unrecognized method returns before either post, with code still "0".
                        return false;
                }

                string receive;

                // The emission list goes first. If the loop kept no rows, for example VMAS with no
                // 时序类别 "3", an empty list is still posted.
                receive = PostMsg(write_url, url_seg, l_ht_stage, "", "");
                info += "排放过程数据已发送，";
                // On a parsed reply, error_info now holds the platform message, and the branches
                // below prefix it with the method name.
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    info += "排放过程数据解析完成，";
                    if (code == "1")
                    {
                        info += "排放过程数据发送成功、准备发送OBD过程数据，";
                        // The OBD process rows are posted with their own "WZ37" interface id to the
                        // same write URL.
                        receive = PostMsg(write_url, "WZ37", l_ht_stage_obd, "", "");
                        info += "OBD过程数据已发送，";
                        // code and error_info are overwritten by this second reply. After a
                        // failure here, the caller sees the OBD step's code, not the emission
                        // step's.
                        if (AnalysisJsonStrWrite(receive, out code, out error_info))
                        {
                            info += "OBD过程数据解析完成";
                            if (code == "1")
                                return true;
                            else
                            {
                                error_info = "上传" + jcff + " OBD过程数据失败：" + error_info;
                                return false;
                            }
                        }
                        else
                        {
                            info += "OBD过程数据解析失败";
                            error_info = "上传" + jcff + " OBD过程数据时，解析平台返回消息失败";
                            return false;
                        }
                    }
                    else
                    {
                        // When the emission step is rejected, the OBD list is never sent.
                        info += "排放过程数据发送失败";
                        error_info = "上传" + jcff + "排放过程数据失败：" + error_info;
                        return false;
                    }
                }
                else
                {
                    info += "排放过程数据解析失败";
                    error_info = "上传" + jcff + "排放过程数据时，解析平台返回消息失败：" + error_info;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is followed by the progress trail, so a failure after the
                // first post reads "…\r\n当前已执行过程：过程数据发送开始，排放过程数据已发送，…".
                error_info = "上传" + jcff + "排放过程数据及OBD过程数据过程出错：" + ex.Message + "\r\n当前已执行过程：" + info;
                return false;
            }
        }

        /// <summary>
        /// Sends the combined verdict record from a ZHPDResult model to interface WZ30. code and
        /// error_info follow the same rule as the other model uploads: platform values on a parsed
        /// reply, "" and a fixed text when the reply cannot be parsed, "0" and the exception text
        /// otherwise.
        /// </summary>
        public bool UploadZhpdResult(ZHPDResult model, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", model.inspseq);	//流水号
                ht.Add("inspstationcode", model.inspstationcode);	//检测机构代码
                ht.Add("insplinecode1", model.insplinecode1);	//进站OBD/GB检测线代码
                ht.Add("insplinecode2", model.insplinecode2);	//汽油车加载减速工况检测线代码
                ht.Add("insplinecode3", model.insplinecode3);	//柴油车自由加速检测线代码
                ht.Add("plateno", model.plateno);	//号牌号码
                ht.Add("plateclass", model.plateclass);	//号牌种类
                ht.Add("vin", model.vin);	//VIN
                ht.Add("inspvehicletype", model.inspvehicletype);	//检验监测类别
                ht.Add("insptimes", model.insptimes);	//检验次数
                ht.Add("travelmiles", model.travelmiles);	//总行驶里程(公里)
                ht.Add("regtime", model.regtime);	//登陆时间(")
                ht.Add("insptype", model.insptype);	//年检类别
                ht.Add("regusername", model.regusername);	//登录人姓名
                ht.Add("reguserid", model.reguserid);	//登录人证件号
                ht.Add("items", model.items);	//实际检查项目
                ht.Add("testmode", model.testmode);	//检查方式
                ht.Add("inspector", model.inspector);	//检测人员(排放检测工况法)
                ht.Add("inspectorid", model.inspectorid);	//检测员证件号
                ht.Add("obdinspector", model.obdinspector);	//检测员(OBD车载诊断系统检测)
                ht.Add("obdinspectorid", model.obdinspectorid);	//检测员证件号
                ht.Add("drivername", model.drivername);	//司机证件处理
                ht.Add("driverid", model.driverid);	//司机证件号
                ht.Add("operatorname", model.operatorname);	//主操
                ht.Add("operatorid", model.operatorid);	//主操证件号
                ht.Add("asistorname", model.asistorname);	//副操
                ht.Add("asistorid", model.asistorid);	//操作员证件号
                ht.Add("inspstime", model.inspstime);	//检测开始时间
                ht.Add("inspetime", model.inspetime);	//检验截止时间
                ht.Add("eiresult", model.eiresult);	//排放检测结果
                ht.Add("obdresult", model.obdresult);	//OBD检查结果
                ht.Add("testresult", model.testresult);	//检验结果
                ht.Add("changemethod", model.changemethod);	//替代方法
                ht.Add("changer", model.changer);	//替代人
                ht.Add("changerid", model.changerid);	//替代人证件号
                ht.Add("changedesc", model.changedesc);	//替代说明
                ht.Add("evapresult", model.evapresult);	//排放控制装置检查结果
                ht.Add("result", model.result);	//综合研判
                ht.Add("signator", model.signator);	//签字人
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(write_url, "WZ30", l_hm, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传综合判定结果信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传综合判定结果信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Uploads one inspection photo to WZ51 as fields of the JSON request, not as a file part.
        /// zp goes into photofile exactly as passed, filesize is sent empty, and the suffix is
        /// always jpg. The file name is the photo code followed by the serial number, so zp_code
        /// "P1" and jylsh "123" give "P1123".
        /// </summary>
        public bool UploadPhoto(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, DateTime dlsj
            , string jccs, DateTime pzsj, string zp_code, string zp, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", jylsh);	//检验流水号
                ht.Add("inspstationcode", stationID);	//检测机构代码
                ht.Add("insplinecode", jcxdh);	//检测线代码
                ht.Add("plateno", hphm);	//号牌号码
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);	//号牌种类
                ht.Add("vin", vin);	//VIN
                // jylb is sent as given; unlike hpzl, it is not cut at an underscore here.
                ht.Add("inspvehicletype", jylb);	//v检验监测类别
                ht.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//登陆时间
                ht.Add("insptimes", jccs);	//检验次数	
                ht.Add("filename", zp_code + jylsh);	//文件名									
                ht.Add("filesuffix", "jpg");	//文件格式后缀
                ht.Add("createtime", pzsj.ToString("yyyy-MM-dd HH:mm:ss"));	//创建时间
                ht.Add("filesize", "");	//图片大小
                ht.Add("filecode", zp_code);	//照片标识码
                ht.Add("photofile", zp);	//照片信息
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                string receive = PostMsg(write_url, "WZ51", l_hm, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传检验照片信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传检验照片信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Uploads one inspection video to W52. Unlike UploadPhoto, the video bytes travel as a
        /// multipart file part that PostMsg reads from vedio_path under the name vedio_name. The
        /// suffix is always mp4, and filesize is the file's byte length at the moment of the call.
        /// </summary>
        public bool UploadVedio(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, DateTime dlsj
            , string jccs, DateTime lxsj, string lx_code, string vedio_name, string vedio_path, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("inspseq", jylsh);	//检验流水号
                ht.Add("inspstationcode", stationID);	//检测机构代码
                ht.Add("insplinecode", jcxdh);	//检测线代码
                ht.Add("plateno", hphm);	//号牌号码
                ht.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);	//号牌种类
                ht.Add("vin", vin);	//VIN
                ht.Add("inspvehicletype", jylb);	//v检验监测类别
                ht.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));//登陆时间
                ht.Add("insptimes", jccs);	//检验次数	
                ht.Add("filename", lx_code + jylsh);	//文件名	
                ht.Add("filesuffix", "mp4");	//文件格式后缀
                ht.Add("createtime", lxsj.ToString("yyyy-MM-dd HH:mm:ss"));	//创建时间
                // getFileSize runs before anything is sent. A missing file throws here, and the
                // catch reports it without a request having been made.
                ht.Add("filesize",getFileSize(vedio_path));	//视频大小
                ht.Add("filecode", lx_code);	//视频标识码
                List<Hashtable> l_hm = new List<Hashtable>();
                l_hm.Add(ht);

                // PostMsg attaches the file only when both the name and the path are non-empty; if
                // either is empty, the JSON is sent without the video.
                string receive = PostMsg(write_url, "W52", l_hm, vedio_name, vedio_path);
                // As in getSystemTime, the raw reply is passed to saveSocketLogInf before it is
                // parsed.
                ini.INIIO.saveSocketLogInf("[接收]:\r\n" + receive);
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    error_info = "上传检验视频信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传检验视频信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends one device self-check record to WZ60 as a one-element list, without exposing the
        /// platform code. On a parsed rejection, error_info is the platform message. On an
        /// unparsable reply, it is the fixed prefix followed by the empty message the parser left.
        /// </summary>
        public bool UploadSelfCheckData(Hashtable ht_selfcheck, out string error_info)
        {
            error_info = "";

            try
            {
                List<Hashtable> l_ht = new List<Hashtable>();
                l_ht.Add(ht_selfcheck);

                string receive = PostMsg(write_url, "WZ60", l_ht, "", "");
                string code = "";
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "返回消息解析失败：" + error_info;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传设备日常检查信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends several self-check records in one WZ60 request and exposes the platform code. The
        /// list goes straight into the request body, so all records share one reply and one success
        /// flag.
        /// </summary>
        public bool UploadSelfCheckData(List<Hashtable> l_ht_selfcheck, out string code, out string error_info)
        {
            code = "0";
            error_info = "";

            try
            {
                string receive = PostMsg(write_url, "WZ60", l_ht_selfcheck, "", "");
                if (AnalysisJsonStrWrite(receive, out code, out error_info))
                {
                    if (code == "1")
                        return true;
                    else
                        return false;
                }
                else
                {
                    error_info = "上传设备日常检查信息时，解析平台返回消息失败";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error_info = "上传设备日常检查信息出错：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds a multipart/form-data request in memory, posts it to urlStr, and returns the
        /// response body decoded as UTF-8. Parts go in a fixed order: jkuser, jkpasswd, jsondata
        /// (the serialized SendMsgModel with jkid, requestTime and the body list), then an optional
        /// file part. Any exception, from a bad URL, the 20-second timeout, an HTTP error status or
        /// an unreadable file, becomes the text "Send_Error", which the parsers reject as non-JSON.
        /// </summary>
        public string PostMsg(string urlStr, string jkid, List<Hashtable> body, string vedio_name, string vedio_path)
        {
            try
            {
                // 时间戳
                string strBoundary = "----" + DateTime.Now.Ticks.ToString("x");
                // 需要附加的内容
                byte[] itemBoundaryBytes = System.Text.Encoding.ASCII.GetBytes("--" + strBoundary + "\r\n");
                // The boundary is "----" plus the current tick count in hex; for example, ticks
                // 255 give "----ff". Each delimiter line adds two more dashes ("------ff"), and
                // the closing line also ends with "--".
                byte[] endBoundaryBytes = System.Text.Encoding.ASCII.GetBytes("--" + strBoundary + "--\r\n");

                // 需要提交的数据
                System.IO.MemoryStream postStream = new System.IO.MemoryStream();

                // 初始化http对象
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlStr);
                // 初始化Post请求
                request.Method = "POST";
                // 设置协议头
                request.Timeout = 20000;//20秒
                // The boundary in this header must match the one used in the parts below, which is
                // why it is built once and reused.
                request.ContentType = "multipart/form-data; boundary=" + strBoundary;

                // 账号
                string strPostData = "--" + strBoundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                // Each text part is a delimiter line, a Content-Disposition header naming the
                // field, a blank line, the UTF-8 value and a CRLF.
                string postContent = string.Format(strPostData, "jkuser", jkUser);
                byte[] postData = Encoding.UTF8.GetBytes(postContent);
                postStream.Write(postData, 0, postData.Length);

                // 密码
                postContent = string.Format(strPostData, "jkpasswd", jkPwd);
                postData = Encoding.UTF8.GetBytes(postContent);
                postStream.Write(postData, 0, postData.Length);

                SendMsgModel model = new SendMsgModel();
                model.jkid = jkid;
                // The time is taken at send time; for example, 14:05:09 ends the string in 140509.
                model.requestTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                model.body.AddRange(body);

                // The JSON is indented, so the jsondata part spans many lines. The same text goes
                // to saveSocketLogInf on the next line.
                string bodyStr = JsonConvert.SerializeObject(model, Newtonsoft.Json.Formatting.Indented);
                // The text passed here has the URL, interface id, JSON and file name/path, but not
                // jkPwd.
                ini.INIIO.saveSocketLogInf("[发送]:\r\nurlStr:" + urlStr + "\r\njkid:" + jkid + "\r\nbody:" + bodyStr + "\r\nvedio_name:" + vedio_name + "\r\nvedio_path:" + vedio_path);
                postContent = string.Format(strPostData, "jsondata", bodyStr);
                postData = Encoding.UTF8.GetBytes(postContent);
                postStream.Write(postData, 0, postData.Length);

                // 文件头
                if (vedio_name != "" && vedio_path != "")
                {
                    // The file header declares application/octet-stream whatever the file is.
                    // filename is vedio_name, while the bytes come from vedio_path.
                    string strPostData2 = "--" + strBoundary + "\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                    postContent = string.Format(strPostData2, "file", vedio_name);
                    postData = Encoding.UTF8.GetBytes(postContent);
                    postStream.Write(postData, 0, postData.Length);

                    // 文件内容
                    int fileBytesCount;
                    // The whole file is read into one buffer sized to its length, so the full
                    // video is held in memory, first here and then again in postStream.
                    FileStream fileStream = new FileStream(vedio_path, FileMode.Open, FileAccess.Read);
                    byte[] fileBytes = new byte[fileStream.Length];
                    // Loops until Read returns 0. With a buffer the size of the file, the first
                    // read normally takes everything.
                    while ((fileBytesCount = fileStream.Read(fileBytes, 0, fileBytes.Length)) != 0)
                    {
                        postStream.Write(fileBytes, 0, fileBytesCount);
                    }
                    fileStream.Close();
                    // A CRLF ends the file data before the closing delimiter.
                    byte[] flowEndBytes = Encoding.ASCII.GetBytes("\r\n");
                    postStream.Write(flowEndBytes, 0, flowEndBytes.Length);
                }

                // 写入尾部的时间戳
                postStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                // ContentLength must be set before GetRequestStream is called; it is the exact
                // size of the buffered body.
                request.ContentLength = postStream.Length;
                // Rewinds the memory stream so that the Read below copies the body from the start
                // into sendData.
                postStream.Position = 0;
                byte[] sendData = new byte[postStream.Length];
                postStream.Read(sendData, 0, sendData.Length);
                postStream.Close();

                // 输入流提交请求
                Stream stream = request.GetRequestStream();
                stream.Write(sendData, 0, sendData.Length);
                stream.Close();

                string text = "";
                // GetResponse throws WebException for error status codes. That ends in the catch
                // and returns "Send_Error" rather than the server's error text.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                    {
                        // ReadToEnd collects the whole reply, which the callers then hand to one
                        // of the JSON parsers.
                        text = sr.ReadToEnd();
                    }
                    response.Close();
                }

                request.Abort();

                return text;
            }
            catch (System.Exception ex)
            {
                ini.INIIO.saveSocketLogInf("[Post发生异常]：\r\n" + ex.Message);
                // Callers treat this like any non-JSON reply, because their parser returns false
                // for it.
                return "Send_Error";
            }
        }

        /// <summary>
        /// Parses a lookup reply and returns true when the text is a JSON object with code and
        /// message, both read as text (1 becomes "1"). It returns false for "Send_Error", plain
        /// text, a JSON array, or a missing code or message, with msg left empty. body is parsed
        /// separately and does not affect the return value: ht_list is the list of objects, or null
        /// if body is absent or will not convert.
        /// </summary>
        public bool AnalysisJsonStrQuery(string jsonStr, out string code, out string msg, out List<Hashtable> ht_list)
        {
            code = "";
            msg = "";
            // ht_list starts as an empty list, but the body step below can replace it with null.
            // Callers need both checks before indexing.
            ht_list = new List<Hashtable>();

            try
            {
                JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                code = jo["code"].ToString();
                msg = jo["message"].ToString();
                try//txwg的bodys中内容太复杂，先不处理了，业务上无需返回
                {
                    // body's JSON text is turned back into a list of Hashtables, and each object
                    // becomes one table keyed by field name.
                    ht_list = jo["body"]==null?null: JsonConvert.DeserializeObject<List<Hashtable>>(jo["body"].ToString());
                }
                catch
                {
                    ht_list = null;
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Makes the same envelope check as AnalysisJsonStrQuery without reading body. Upload
        /// methods pass their own code and error_info here, so on a parsed reply those out values
        /// become the platform's code and message.
        /// </summary>
        public bool AnalysisJsonStrWrite(string jsonStr, out string code, out string msg)
        {
            code = "";
            msg = "";

            try
            {
                JObject jo = (JObject)JsonConvert.DeserializeObject(jsonStr);
                code = jo["code"].ToString();
                msg = jo["message"].ToString();
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Returns the file length in bytes as decimal text; for example, a 1,048,576-byte file
        /// gives "1048576". A missing file throws FileNotFoundException, which the caller's catch
        /// handles.
        /// </summary>
        private string getFileSize(string path)
        {
            FileInfo fi = new FileInfo(path);
            return fi.Length.ToString();
        }

    }
}
