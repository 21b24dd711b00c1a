using System.ComponentModel;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 题库属性：在题库管理窗口的属性表中显示当前选中的题库
    /// </summary>
    public class QuestionStoreEntity
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public QuestionStoreEntity()
        {
            Reset();
        }

        /// <summary>
        /// 清空所有属性（未选中题库时显示）
        /// </summary>
        public void Reset()
        {
            题库代号 = 题库名称 = 数据文件 = 所属科目 = 创建日期 = PassWord = "";
            题目总数 = 单选题 = 多选题 = 判断题 = 填空题 = 操作题 = 简答题 = 文字录入题 = 0;
        }

        /// <summary>
        /// 题库代号（StoreId）
        /// </summary>
        [Category("题库"), ReadOnly(true)]
        public string 题库代号 { get; set; }
        /// <summary>
        /// 题库名称
        /// </summary>
        [Category("题库"), ReadOnly(true)]
        public string 题库名称 { get; set; }
        /// <summary>
        /// 题库的数据文件（系统题库为空）
        /// </summary>
        [Category("题库"), ReadOnly(true)]
        public string 数据文件 { get; set; }
        /// <summary>
        /// 所属科目
        /// </summary>
        [Category("题库"), ReadOnly(true)]
        public string 所属科目 { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Category("题库"), ReadOnly(true)]
        public string 创建日期 { get; set; }
        /// <summary>
        /// 题库口令（空为没有口令），不在属性表中显示
        /// </summary>
        [Browsable(false)]
        public string PassWord { get; set; }

        /// <summary>
        /// 题目总数
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 题目总数 { get; set; }
        /// <summary>
        /// 单选题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 单选题 { get; set; }
        /// <summary>
        /// 多选题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 多选题 { get; set; }
        /// <summary>
        /// 判断题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 判断题 { get; set; }
        /// <summary>
        /// 填空题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 填空题 { get; set; }
        /// <summary>
        /// 操作题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 操作题 { get; set; }
        /// <summary>
        /// 简答题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 简答题 { get; set; }
        /// <summary>
        /// 文字录入题数量
        /// </summary>
        [Category("题目数量"), ReadOnly(true)]
        public int 文字录入题 { get; set; }
    }
}
