namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考点实体类
    /// </summary>
    public class SchoolEntity
    {
        /// <summary>
        /// 记录号（Schl_Baseinfo.Id）；null 或空表示新考点
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 考点代码
        /// </summary>
        public string SchoolId { get; set; }

        /// <summary>
        /// 考点名称
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 电话（Schl_Baseinfo.Telephone）
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 服务端口（Schl_Baseinfo.port）
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 所属地区代码
        /// </summary>
        public string ZoneCode { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string Executer { get; set; }
    }
}
