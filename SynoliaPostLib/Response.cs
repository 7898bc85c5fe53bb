namespace SynoliaPostLib
{
    /// <summary>
    /// 网络请求的结果：成功时 msg 为返回内容，失败时为错误信息。
    /// </summary>
    public class Response
    {
        public bool isSuccess { get; set; }
        public string msg { get; set; }
    }

    /// <summary>
    /// 图片替换项：key 为原地址（提交时为文件名），value 为本地路径。
    /// </summary>
    public struct KeyValue
    {
        public string key;
        public string value;
    }
}
