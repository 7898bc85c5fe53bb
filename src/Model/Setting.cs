namespace TorlaNor.Model
{
    /// <summary>
    /// 启动参数：账号、机器码、部门、操作者。
    /// </summary>
    public class Setting
    {
        public string AkID { get; set; }
        public string WinCode { get; set; }
        public string PostName { get; set; }
        public string HrName { get; set; }
    }
}
