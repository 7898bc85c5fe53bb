namespace TorlaNor.Model
{
    /// <summary>
    /// 搜索项：地址、导航标签、显示文字。
    /// </summary>
    public class Search
    {
        public string Url { get; set; }
        public string navTabID { get; set; }
        public string Txt { get; set; }
    }
}
