using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SynoliaPostLib
{
    /// <summary>
    /// 采集模板：站点、提交地址、列表链接规则和一组提取规则。XML 元素名即成员名。
    /// </summary>
    public class Target
    {
        public string SiteName { get; set; }
        public string TargetType { get; set; }
        public int TargetTime { get; set; }
        public string TargetPost { get; set; }
        public string ListRule { get; set; }
        public string ListFilter { get; set; }
        public List<Rule> Rules { get; set; }

        public static Target ParseFromXML(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Target));
            using (StringReader reader = new StringReader(xml))
            {
                return (Target)serializer.Deserialize(reader);
            }
        }
    }

    public class Rule
    {
        public string RuleName { get; set; }
        [XmlElement("Page")]
        public Page page { get; set; }
        [XmlElement("Htm")]
        public Htm htm { get; set; }
        [XmlElement("Item")]
        public Item item { get; set; }
        [XmlArrayItem("Detail")]
        public List<Detail> RuleDetail { get; set; }
    }

    public class Page
    {
        public int PageStart { get; set; }
        public int PageEnd { get; set; }
        public string PageRule { get; set; }
    }

    public class Htm
    {
        public string HtmStart { get; set; }
        public string HtmEnd { get; set; }
        public string HtmPattern { get; set; }
        public string HtmFilter { get; set; }
    }

    public class Item
    {
        public string ItemStart { get; set; }
        public string ItemEnd { get; set; }
        public string ItemPattern { get; set; }
        public string ItemFilter { get; set; }
    }

    public class Detail
    {
        public string DetailName { get; set; }
        public string DetailStart { get; set; }
        public string DetailEnd { get; set; }
        public string DetailPattern { get; set; }
        public string DetailFilter { get; set; }
    }
}
