using System.Text;

namespace SynoliaPostLib
{
    /// <summary>
    /// 提取失败的错误记录。
    /// </summary>
    public class Error
    {
        public string refer;
        public string time;
        public string url;
        public string pd;
        public string i;
        public string code;
        public string a;

        public string toDetailString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("refer: ").Append(refer).Append("\r\n");
            sb.Append("time: ").Append(time).Append("\r\n");
            sb.Append("url: ").Append(url).Append("\r\n");
            sb.Append("pd: ").Append(pd).Append("\r\n");
            sb.Append("i: ").Append(i).Append("\r\n");
            sb.Append("code: ").Append(code).Append("\r\n");
            sb.Append("a: ").Append(a).Append("\r\n");
            return sb.ToString();
        }
    }
}
