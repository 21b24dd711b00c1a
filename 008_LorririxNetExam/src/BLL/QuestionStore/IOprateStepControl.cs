namespace Lorririx.NetExam.BLL.QuestionStore
{
    /// <summary>
    /// 操作步骤的取得接口：逐个处理参数面板上的控件，生成步骤描述并累积要存入数据库的参数
    /// </summary>
    public interface IOprateStepControl
    {
        /// <summary>
        /// 处理一个控件，返回到目前为止累积的步骤描述
        /// </summary>
        /// <param name="type">参数面板上的控件（或ListViewItem）</param>
        string ExceClass(object type);
        /// <summary>
        /// 累积的参数，每个参数后跟一个“–”；没有参数时为null
        /// </summary>
        string par { get; set; }
    }
}
