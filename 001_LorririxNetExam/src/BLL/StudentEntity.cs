using System.ComponentModel;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考生实体类（属性名即属性表中显示的名称）
    /// </summary>
    public class StudentEntity
    {
        /// <summary>
        /// 考号（Stdnt_BaseInfo.StudentId）
        /// </summary>
        [Category("考生信息")]
        public string 考号 { get; set; }

        /// <summary>
        /// 姓名（Stdnt_BaseInfo.Name）
        /// </summary>
        [Category("考生信息")]
        public string 姓名 { get; set; }

        /// <summary>
        /// 性别（Stdnt_BaseInfo.Sex）
        /// </summary>
        [Category("考生信息")]
        public string 性别 { get; set; }

        /// <summary>
        /// 组别（保存时为组号，界面显示时为组名）
        /// </summary>
        [Category("考生信息")]
        public string 组别 { get; set; }

        /// <summary>
        /// 登录密码（Stdnt_BaseInfo.ExamneeId）
        /// </summary>
        [Category("考生信息")]
        public string 密码 { get; set; }

        /// <summary>
        /// 考点代码（不在属性表中显示）
        /// </summary>
        [Browsable(false)]
        public string SchoolId { get; set; }
    }
}
