using System.Windows.Forms;
using MiraVio;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Data.Odbc;

namespace MiraVio
{
    /// <summary>
    /// Envelope for a message to the supervision platform: an interface id, a request time and a
    /// list of records. Its members are public fields rather than properties. Newtonsoft.Json
    /// serializes public fields by default, so the field names themselves become the JSON keys.
    /// </summary>
    public class SendMsgModel
    {
        /// <summary>
        /// Renaming this field changes the JSON key the platform receives, because no JsonProperty
        /// attribute maps it to another name.
        /// </summary>
        public string jkid;
        public string requestTime;
        /// <summary>
        /// Each Hashtable in body is one record. A Hashtable does not keep insertion order, so the
        /// JSON key order within a record is not predictable. Its keys and values are untyped, so a
        /// wrongly spelled key or a non-string value goes through without any compile-time check.
        /// </summary>
        public List<Hashtable> body;

        /// <summary>
        /// This is the only model here with a constructor that sets defaults. The other classes
        /// below have no constructor, so any property not set or not present in incoming JSON stays
        /// null.
        /// </summary>
        public SendMsgModel(){
            // jkid starts as an empty string rather than null. A message built without setting it
            // therefore serializes the key as "" instead of null, and code reading it can compare
            // it without a null check.
            jkid = "";
            // requestTime is a plain string with no format check. Whatever text the caller assigns
            // is sent as-is, so any timestamp formatting must happen before assignment.
            requestTime = "";
            // body starts as an empty list, so an envelope with no records serializes as [] rather
            // than null. Callers can also Add without first creating the list.
            body = new List<Hashtable>();
        }
    }

    /// <summary>
    /// A vehicle waiting for inspection. Every member is a string, dates, weights, counts and codes
    /// included, so values pass through unparsed and unvalidated. A missing or malformed value
    /// stays a string or null and never raises an error here. The property names carry no JSON
    /// attributes and serve directly as wire keys. Renaming one, even to fix case, breaks the match
    /// with the platform's field.
    /// </summary>
    public class WaitCarInfo
    {
        /// <summary>
        /// 检验次数
        /// </summary>
        public string inspseq { get; set; }
        /// <summary>
        /// 机动车识别代码 
        /// </summary>
        public string gaxh { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string plateno { get; set; }
        /// <summary>
        /// 号牌种类
        /// </summary>
        public string plateclass { get; set; }
        /// <summary>
        /// 底盘号(车辆识别代码)
        /// </summary>
        public string vin { get; set; }
        /// <summary>
        /// 国标车辆类型
        /// </summary>
        public string gavtype { get; set; }
        /// <summary>
        /// 公告车辆类型 
        /// </summary>
        public string model { get; set; }
        /// <summary>
        /// 燃油种类
        /// </summary>
        public string fueltype { get; set; }
        /// <summary>
        /// 机动车序号
        /// </summary>
        public string gausec { get; set; }
        /// <summary>
        /// 注册区划
        /// </summary>
        public string curdistrict { get; set; }
        /// <summary>
        /// 初次登记日期
        /// </summary>
        public string firstregdate { get; set; }
        /// <summary>
        /// 出厂日期
        /// </summary>
        public string exfactorydate { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brand { get; set; }
        /// <summary>
        /// 销售型号
        /// </summary>
        public string saletype { get; set; }
        /// <summary>
        /// 生产国
        /// </summary>
        public string manufcountry { get; set; }
        /// <summary>
        /// 生产企业
        /// </summary>
        public string manufname { get; set; }
        /// <summary>
        /// 发动机号
        /// </summary>
        public string engineno { get; set; }
        /// <summary>
        /// 排量*功率
        /// </summary>
        public string enginemodel { get; set; }
        /// <summary>
        /// 发动机排量
        /// </summary>
        public string displacement { get; set; }
        /// <summary>
        /// 额定功率
        /// </summary>
        public string ratedpower { get; set; }
        /// <summary>
        /// 总质量
        /// </summary>
        public string grossweight { get; set; }
        /// <summary>
        /// 整车整备质量
        /// </summary>
        public string curbweight { get; set; }
        /// <summary>
        /// 核定载客
        /// </summary>
        public string passcap { get; set; }
        /// <summary>
        /// 最近检验日期
        /// </summary>
        public string insplastdate { get; set; }
        /// <summary>
        /// 检验有效期止
        /// </summary>
        public string inspvaliddate { get; set; }
        /// <summary>
        /// 强制报废期
        /// </summary>
        public string scraplimitdate { get; set; }
        /// <summary>
        /// 电动车备案号(环保电子信息卡编号)
        /// </summary>
        public string gastatus { get; set; }
        /// <summary>
        /// 轮胎
        /// </summary>
        public string tyresize { get; set; }
        /// <summary>
        /// 环标准级 
        /// </summary>
        public string epstandards { get; set; }
        /// <summary>
        /// 送检人 
        /// </summary>
        public string ownername { get; set; }
        /// <summary>
        /// 检验站编码
        /// </summary>
        public string inspstationcode { get; set; }
        /// <summary>
        /// 流水线号
        /// </summary>
        public string insplinecode { get; set; }
        /// <summary>
        /// 检验类型代码
        /// </summary>
        public string insptype { get; set; }
        /// <summary>
        /// 检验方法
        /// </summary>
        public string testmethod { get; set; }
        /// <summary>
        /// 初检复检
        /// </summary>
        public string initial { get; set; }
        /// <summary>
        /// 进场次数
        /// </summary>
        public string insptimes { get; set; }
        /// <summary>
        /// 项目代码
        /// </summary>
        public string items { get; set; }
        /// <summary>
        /// 登记人名称
        /// </summary>
        public string regusername { get; set; }
        /// <summary>
        /// 登记人代码
        /// </summary>
        public string reguserid { get; set; }
        /// <summary>
        /// 登记时间
        /// </summary>
        public string regtime { get; set; }
        /// <summary>
        /// 录入时间
        /// </summary>
        public string regtimehb { get; set; }
        /// <summary>
        /// 送检单位名称
        /// </summary>
        public string providername { get; set; }
        /// <summary>
        /// 送检单位联系方式 
        /// </summary>
        public string providercontact { get; set; }
        /// <summary>
        /// 送检单位代码
        /// </summary>
        public string providerid { get; set; }
        /// <summary>
        /// 待维修
        /// </summary>
        public string maintain { get; set; }
        /// <summary>
        /// 预约
        /// </summary>
        public string reserve { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public string reservetime { get; set; }
    }

    /// <summary>
    /// Visual check result for one vehicle. Fields such as inspseq, inspstationcode, insplinecode,
    /// plateno, plateclass and vin repeat those in WaitCarInfo. They are separate copies with
    /// nothing here keeping them in sync, so each must be filled from the same source record. Flags
    /// such as isobd, twc and dpf are strings too, and this class constrains neither their allowed
    /// values nor their combinations.
    /// </summary>
    public class OutlookCheckResult
    {
        /// <summary>
        /// //检验次数
        /// </summary>
        public string inspseq { get; set; }
        /// <summary>
        /// 检验站编码
        /// </summary>
        public string inspstationcode { get; set; }
        /// <summary>
        /// 流水线号
        /// </summary>
        public string insplinecode { get; set; }
        /// <summary>
        /// 检验类型代码
        /// </summary>
        public string insptimes { get; set; }
        /// <summary>
        /// 检验车辆类型
        /// </summary>
        public string inspvehicletype { get; set; }
        /// <summary>
        /// 检验员名称
        /// </summary>                 
        public string inspector { get; set; }
        /// <summary>
        /// 检验员代码
        /// </summary>
        public string inspectorid { get; set; }
        /// <summary>
        /// 结论
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// 不合格项目
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string plateno { get; set; }
        /// <summary>
        /// 号牌种类
        /// </summary>
        public string plateclass { get; set; }
        /// <summary>
        /// 号牌颜色
        /// </summary>
        public string platecolor { get; set; }
        /// <summary>
        /// 车辆识别代码
        /// </summary>
        public string vin { get; set; }
        /// <summary>
        /// 国标车辆类型
        /// </summary>
        public string gavtype { get; set; }
        /// <summary>
        /// 燃料种类
        /// </summary>
        public string fueltype { get; set; }
        /// <summary>
        /// 车辆初次登记日期
        /// </summary>
        public string regtime { get; set; }
        /// <summary>
        /// 检验开始时间
        /// </summary>
        public string inspectstime { get; set; }
        /// <summary>
        /// 检验开始时间-黄标
        /// </summary>
        public string inspectstimehb { get; set; }
        /// <summary>
        /// 检验结束时间
        /// </summary>
        public string inspectetime { get; set; }
        /// <summary>
        /// 检验结束时间-黄标
        /// </summary>
        public string inspectetimehb { get; set; }
        /// <summary>
        /// 车辆实际行驶里程
        /// </summary>
        public string travelmiles { get; set; }
        /// <summary>
        /// OBD初始里程
        /// </summary>                 
        public string obdmil1 { get; set; }
        /// <summary>
        /// OBD检验里程
        /// </summary>
        public string obdmil2 { get; set; }
        /// <summary>
        /// OBD通讯协议
        /// </summary>
        public string obdcomm { get; set; }
        /// <summary>
        /// 变速器类型 
        /// </summary>
        public string gearboxtype { get; set; }
        /// <summary>
        /// 进气方式
        /// </summary>
        public string airsuction { get; set; }
        /// <summary>
        /// 驱动方式
        /// </summary>
        public string drivemode { get; set; }
        /// <summary>
        /// 气缸数
        /// </summary>
        public string clindyernum { get; set; }
        /// <summary>
        /// 供油方式 
        /// </summary>
        public string fuelway { get; set; }
        /// <summary>
        /// 排气管数 
        /// </summary>
        public string pipenum { get; set; }
        /// <summary>
        /// 号牌重复项
        /// </summary>
        public string platenounique { get; set; }
        /// <summary>
        /// 底盘号重复项
        /// </summary>
        public string vinunique { get; set; }
        /// <summary>
        /// 发动机型号重复项
        /// </summary>
        public string enginenounique { get; set; }
        /// <summary>
        /// 车辆类型重复项
        /// </summary>
        public string gavtypeunique { get; set; }
        /// <summary>
        /// 是否装OBD系统
        /// </summary>
        public string isobd { get; set; }
        /// <summary>
        /// 水温状态 
        /// </summary>
        public string watertemperature { get; set; }
        /// <summary>
        /// 发动机机械状况 
        /// </summary>
        public string mechcondition { get; set; }
        /// <summary>
        /// 电控系统总线及相关装置 
        /// </summary>
        public string ecdevice { get; set; }
        /// <summary>
        /// 黑烟排放 
        /// </summary>
        public string blacksmoke { get; set; }
        /// <summary>
        /// 仪表工作指示灯 
        /// </summary>
        public string dashindicator { get; set; }
        /// <summary>
        /// 车辆故障指示灯 
        /// </summary>
        public string mechfailure { get; set; }
        /// <summary>
        /// 真空度 
        /// </summary>
        public string airleak { get; set; }
        /// <summary>
        /// 漏油 
        /// </summary>
        public string liquidleak { get; set; }
        /// <summary>
        /// 胎压 
        /// </summary>
        public string tirepressure { get; set; }
        /// <summary>
        /// 胎綾花纹状况
        /// </summary>
        public string tireclean { get; set; }
        /// <summary>
        /// 熄火后行驶 
        /// </summary>
        public string turnoffac { get; set; }
        /// <summary>
        /// 是否有车身稳定控制功能 
        /// </summary>
        public string turnoffesp { get; set; }
        /// <summary>
        /// 发动机机油品质
        /// </summary>
        public string oilquality { get; set; }
        /// <summary>
        /// 车辆是否匹配VMAS电力测功系统测试 
        /// </summary>
        public string vmaslugdown { get; set; }
        /// <summary>
        /// 是否混合动力汽车
        /// </summary>
        public string hev { get; set; }
        /// <summary>
        /// 是否只使用燃油模式行驶
        /// </summary>
        public string onlyfuelmode { get; set; }
        /// <summary>
        /// 是否有电机/发电机
        /// </summary>
        public string emotor { get; set; }
        /// <summary>
        /// 电控系统总线及相关装置
        /// </summary>
        public string esdevice { get; set; }
        /// <summary>
        /// 电池额定容量
        /// </summary>
        public string bcapacity { get; set; }
        /// <summary>
        /// 电机/发电机额定功率
        /// </summary>
        public string emotorpower { get; set; }
        /// <summary>
        /// 电池额定电压 
        /// </summary>
        public string bvoltage { get; set; }
        /// <summary>
        /// 三元催化转换器
        /// </summary>
        public string twc { get; set; }
        /// <summary>
        /// 三元催化转换器型号
        /// </summary>
        public string twcmodel { get; set; }
        /// <summary>
        /// 燃油蒸发控制装置
        /// </summary>
        public string evapdevice { get; set; }
        /// <summary>
        /// 曲轴箱通风装置
        /// </summary>
        public string crankcasevent { get; set; }
        /// <summary>
        /// 活性炭罐
        /// </summary>
        public string canister { get; set; }
        /// <summary>
        /// 密封系统
        /// </summary>
        public string evapsystem { get; set; }
        /// <summary>
        /// 油箱加注口
        /// </summary>
        public string fuelcap { get; set; }
        /// <summary>
        /// 额定功率
        /// </summary>
        public string ratedpower { get; set; }
        /// <summary>
        /// 额定转速
        /// </summary>
        public string ratedspeed { get; set; }
        /// <summary>
        /// 颗粒物捕集器
        /// </summary>
        public string dpf { get; set; }
        /// <summary>
        /// 颗粒物捕集器型号
        /// </summary>
        public string dpfmodel { get; set; }
        /// <summary>
        /// 应用选择性催化还原技术
        /// </summary>
        public string scr { get; set; }
        /// <summary>
        /// 应用选择性催化还原技术(型号)
        /// </summary>
        public string scrmodel { get; set; }
        /// <summary>
        /// 氧化催化转换器
        /// </summary>
        public string doc { get; set; }
        /// <summary>
        /// 氧化催化转换器型号
        /// </summary>
        public string docmodel { get; set; }
        /// <summary>
        /// 经过尿素喷射控制
        /// </summary>
        public string poc { get; set; }
        /// <summary>
        /// 经过尿素喷射控制(型号)
        /// </summary>
        public string pocmodel { get; set; }
        /// <summary>
        /// 电动燃料泵
        /// </summary>
        public string ecpump { get; set; }
        /// <summary>
        /// 型式核准证书编号
        /// </summary>
        public string veidno { get; set; }
        /// <summary>
        /// 车辆公告批次
        /// </summary>
        public string veidpublish { get; set; }
        /// <summary>
        /// 电控系统核查
        /// </summary>
        public string veiddevicereview { get; set; }
        /// <summary>
        /// 排放核查
        /// </summary>
        public string emission { get; set; }
        /// <summary>
        /// 发动机电控单元
        /// </summary>
        public string ecu { get; set; }
        /// <summary>
        /// iupr is serialized under its own name like every other property. Nothing in this class
        /// limits what text it may carry.
        /// </summary>
        public string iupr { get; set; }
        /// <summary>
        /// 存在废气再循环装置(EGR)
        /// </summary>
        public string egr { get; set; }
        /// <summary>
        /// 存在增压器
        /// </summary>
        public string supercharger { get; set; }
        /// <summary>
        /// 消声器
        /// </summary>
        public string muffler { get; set; }
        /// <summary>
        /// 档位数
        /// </summary>
        public string gearnum { get; set; }
        /// <summary>
        /// 氧化传感器
        /// </summary>
        public string oxygensensor { get; set; }
        /// <summary>
        /// 曲轴箱排放控制装置
        /// </summary>
        public string crancasedevice { get; set; }
    }

    /// <summary>
    /// On-board diagnostics result for one vehicle. commfailtimes, obdcomm1, obdcomm2 and
    /// commfailreason are independent strings. A failure count does not force the matching reason
    /// fields to be filled, nor the reverse, so a consumer reading one should not assume the others
    /// agree. obdmil1 and obdmil2 are text as well, so any mileage comparison needs parsing first.
    /// </summary>
    public class OBD_Result
    {

        /// <summary>
        /// 检验次数
        /// </summary>
        public string inspseq { get; set; }
        /// <summary>
        /// 检验站编码
        /// </summary>
        public string inspstationcode { get; set; }
        /// <summary>
        /// 流水线号
        /// </summary>
        public string insplinecode { get; set; }
        /// <summary>
        /// 号牌号码
        /// </summary>
        public string plateno { get; set; }
        /// <summary>
        /// 号牌种类
        /// </summary>
        public string plateclass { get; set; }
        /// <summary>
        /// 车辆识别代码
        /// </summary>
        public string vin { get; set; }
        /// <summary>
        /// 检验车辆类型
        /// </summary>
        public string inspvehicletype { get; set; }
        /// <summary>
        /// 车辆初次登记日期
        /// </summary>
        public string regtime { get; set; }
        /// <summary>
        /// 检验类型
        /// </summary>
        public string insptimes { get; set; }
        /// <summary>
        /// 车辆实际行驶里程
        /// </summary>
        public string travelmiles { get; set; }
        /// <summary>
        /// 检验开始时间
        /// </summary>
        public string inspectstime { get; set; }
        /// <summary>
        /// 检验开始时间
        /// </summary>
        public string inspectstimehb { get; set; }
        /// <summary>
        /// 检验结束时间
        /// </summary>
        public string inspectetime { get; set; }
        /// <summary>
        /// 检验结束时间
        /// </summary>
        public string inspectetimehb { get; set; }
        /// <summary>
        /// OBD检验员名称
        /// </summary>
        public string obdinspector { get; set; }
        /// <summary>
        /// OBD检验员代码
        /// </summary>
        public string obdinspectorid { get; set; }
        /// <summary>
        /// OBD检验设备型号
        /// </summary>
        public string obdscantool { get; set; }
        /// <summary>
        /// 检验设备生产企业
        /// </summary>
        public string scantoolmanuf { get; set; }
        /// <summary>
        /// 检验设备型式核准证书号
        /// </summary>
        public string approvaldate { get; set; }
        /// <summary>
        /// 车辆初始里程
        /// </summary>
        public string obdmil1 { get; set; }
        /// <summary>
        /// 车辆检验里程
        /// </summary>
        public string obdmil2 { get; set; }
        /// <summary>
        /// 判定类别
        /// </summary>
        public string isobd { get; set; }
        /// <summary>
        /// OBD系统类型
        /// </summary>
        public string obdtype { get; set; }
        /// <summary>
        /// OBD-II连接器安装位置
        /// </summary>
        public string obdposition { get; set; }
        /// <summary>
        /// 是否可以通讯
        /// </summary>
        public string obdcomm { get; set; }
        /// <summary>
        /// 通讯失败次数
        /// </summary>
        public string commfailtimes { get; set; }
        /// <summary>
        /// 第一次通讯异常原因
        /// </summary>
        public string obdcomm1 { get; set; }
        /// <summary>
        /// 第二次通讯异常原因
        /// </summary>
        public string obdcomm2 { get; set; }
        /// <summary>
        /// 最后通讯异常原因
        /// </summary>
        public string commfailreason { get; set; }
        /// <summary>
        /// MIL/SVS指示灯状况
        /// </summary>
        public string mistatus { get; set; }
        /// <summary>
        /// 监控类型未完成车辆数
        /// </summary>
        public string nocompletenum { get; set; }
        /// <summary>
        /// 监控类型未完成车辆项目
        /// </summary>
        public string nocompleteitem { get; set; }
        /// <summary>
        /// 监控类型未完成车辆行驶里程
        /// </summary>
        public string mitravelmiles { get; set; }
        /// <summary>
        /// 故障码
        /// </summary>
        public string troublecode { get; set; }
        /// <summary>
        /// ECUCALID
        /// </summary>
        public string ecucalid { get; set; }
        /// <summary>
        /// ECUCVN
        /// </summary>
        public string ecucvn { get; set; }
        /// <summary>
        /// ATCUCALID
        /// </summary>
        public string atcucalid { get; set; }
        /// <summary>
        /// ATCUCVN
        /// </summary>
        public string atcucvn { get; set; }
        /// <summary>
        /// OCUCALID
        /// </summary>
        public string ocucalid { get; set; }
        /// <summary>
        /// OCUCVN
        /// </summary>
        public string ocucvn { get; set; }
        /// <summary>
        /// OBD测试结论
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// //不合格项目
        /// </summary>
        public string description { get; set; }
    }

    /// <summary>
    /// Overall verdict for an inspection. It carries the part results in eiresult, obdresult,
    /// testresult and evapresult next to the final result. Nothing here derives result from those
    /// parts, so whoever fills the object sets each one independently. It holds three line codes,
    /// insplinecode1 to insplinecode3, where the other models have a single insplinecode. items
    /// carries one of the numeric codes listed on that property as a string, and this class does
    /// not reject codes outside that list. The change fields, changemethod, changer, changerid and
    /// changedesc, are optional and have no defaults, so they serialize as null when unset.
    /// </summary>
    public class ZHPDResult
    {

        /// <summary>
        /// 检验次数
        /// </summary>
        public string inspseq { get; set; }
        /// <summary>
        /// 检验站编码
        /// </summary>
        public string inspstationcode { get; set; }
        /// <summary>
        /// 流水线号1
        /// </summary>
        public string insplinecode1 { get; set; }
        /// <summary>
        /// 流水线号2
        /// </summary>
        public string insplinecode2 { get; set; }
        /// <summary>
        /// 流水线号3
        /// </summary>
        public string insplinecode3 { get; set; }
        /// <summary>
        /// 号牌号码
        /// </summary>
        public string plateno { get; set; }
        /// <summary>
        /// 号牌种类
        /// </summary>
        public string plateclass { get; set; }
        /// <summary>
        /// 车辆识别代码
        /// </summary>
        public string vin { get; set; }
        /// <summary>
        /// 检验车辆类型
        /// </summary>
        public string inspvehicletype { get; set; }
        /// <summary>
        /// 检验次数
        /// </summary>
        public string insptimes { get; set; }
        /// <summary>
        /// 车辆实际行驶里程
        /// </summary>
        public string travelmiles { get; set; }
        /// <summary>
        /// 车辆初次登记日期
        /// </summary>
        public string regtime { get; set; }
        /// <summary>
        /// 检验类型
        /// </summary>
        public string insptype { get; set; }
        /// <summary>
        /// 登记人名称
        /// </summary>
        public string regusername { get; set; }
        /// <summary>
        /// 登记人代码
        /// </summary>
        public string reguserid { get; set; }
        /// <summary>
        /// 检验项目 00-排放检验，01-外观检查，02-OBD检查，03-环保检验（依次使用流水线） 07-尾气测试(三怠速)（依次使用流水线） 08-尾气测试(简易瞬态工况)（依次使用流水线） 09-尾气测试(稳态工况)（依次使用流水线） 10-顺序比较完整的检验  11-全套排放检验(燃气车辆一个输气管)  12-全套排放检验(燃气车辆两个输气管)  13-燃气对比检验(燃气车辆一个输气管)  14-燃气对比检验(燃气车辆二个输气管)
        /// </summary>
        public string items { get; set; }
        /// <summary>
        /// 检验方法
        /// </summary>
        public string testmode { get; set; }
        /// <summary>
        /// 检验员名称
        /// </summary>
        public string inspector { get; set; }
        /// <summary>
        /// 检验员代码
        /// </summary>
        public string inspectorid { get; set; }
        /// <summary>
        /// OBD检验员名称
        /// </summary>
        public string obdinspector { get; set; }
        /// <summary>
        /// OBD检验员代码
        /// </summary>
        public string obdinspectorid { get; set; }
        /// <summary>
        /// 操作司机名称
        /// </summary>
        public string drivername { get; set; }
        /// <summary>
        /// 操作司机代码
        /// </summary>
        public string driverid { get; set; }
        /// <summary>
        /// 引车员名称 
        /// </summary>
        public string operatorname { get; set; }
        /// <summary>
        /// 引车员代码
        /// </summary>
        public string operatorid { get; set; }
        /// <summary>
        /// 辅检员名称
        /// </summary>
        public string asistorname { get; set; }
        /// <summary>
        /// 辅检员代码 
        /// </summary>
        public string asistorid { get; set; }
        /// <summary>
        /// 检验开始时间
        /// </summary>
        public string inspstime { get; set; }
        /// <summary>
        /// 检验结束时间 
        /// </summary>
        public string inspetime { get; set; }
        /// <summary>
        /// 外观检查结论 
        /// </summary>
        public string eiresult { get; set; }
        /// <summary>
        /// OBD检验结论
        /// </summary>
        public string obdresult { get; set; }
        /// <summary>
        /// 尾气或蒸发测试
        /// </summary>
        public string testresult { get; set; }
        /// <summary>
        /// 变更方法
        /// </summary>
        public string changemethod { get; set; }
        /// <summary>
        /// 变更操作者
        /// </summary>
        public string changer { get; set; }
        /// <summary>
        /// 变更操作者身份证号
        /// </summary>
        public string changerid { get; set; }
        /// <summary>
        /// 变更原因描述
        /// </summary>
        public string changedesc { get; set; }
        /// <summary>
        /// 蒸发污染物排放控制系统检验结论 
        /// </summary>
        public string evapresult { get; set; }
        /// <summary>
        /// 综合结论 
        /// </summary>
        public string result { get; set; }
        /// <summary>
        /// 批准人员名称
        /// </summary>
        public string signator { get; set; }
    }
}
