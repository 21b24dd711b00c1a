/*
 * Keeps a list of grade rules, each a level name with the minimum total score for it, and turns a
 * given table of results into levels written back to the result table. The rules are read through
 * ResultLogic into tblLevel and bound to the grid. Picking a grid row copies it into the two text
 * boxes. Add, update and delete go through ResultLogic and then reload the whole rule table.
 * Converting walks the result rows, picks each level with GetLevel against the rules in their
 * stored order, and issues one update per submitted result, closing with OK once it succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 成绩等级：维护等级规则（等级名称与该等级的最低分数），并把成绩转换为等级写入成绩表；转换后以 OK 关闭
    /// </summary>
    public class DlgResultLevel : Form
    {
        /// <summary>
        /// Supplied by the caller and only read here; its row count is shown in the info label, and
        /// TransLevel walks its rows.
        /// </summary>
        private DataTable tblResult;     //要转换的成绩（StudentId、ExamId、JudgeDate、TotalScore）
        /// <summary>
        /// Replaced by a fresh table on every LoadLevel; stays null if the first load fails, which
        /// the convert button checks before running.
        /// </summary>
        private DataTable tblLevel;      //等级规则，按最低分数从高到低

        private DataGridView dgvLevel;
        private DataGridViewTextBoxColumn ColLevel;
        private DataGridViewTextBoxColumn ColScore;
        private Label label1;
        private TextBox txtLevel;
        private Label label2;
        private TextBox txtScore;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDel;
        private Label lblInfo;
        private Button btnTrans;
        private Button btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="results">要转换为等级的成绩</param>
        public DlgResultLevel(DataTable results)
        {
            InitializeComponent();
            tblResult = results;
            // The count includes unsubmitted results, which TransLevel skips, so the number
            // reported after conversion can be lower.
            lblInfo.Text = "总分不低于某等级的最低分数即为该等级（从高到低依次比较）。将转换 " + results.Rows.Count.ToString() + " 条成绩。";
            LoadLevel();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.dgvLevel = new System.Windows.Forms.DataGridView();
            this.ColLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnTrans = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvLevel
            // 
            this.dgvLevel.AllowUserToAddRows = false;
            this.dgvLevel.AllowUserToDeleteRows = false;
            this.dgvLevel.BackgroundColor = System.Drawing.Color.White;
            this.dgvLevel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColLevel,
            this.ColScore});
            this.dgvLevel.Location = new System.Drawing.Point(12, 12);
            this.dgvLevel.MultiSelect = false;
            this.dgvLevel.Name = "dgvLevel";
            this.dgvLevel.ReadOnly = true;
            this.dgvLevel.RowHeadersVisible = false;
            this.dgvLevel.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLevel.Size = new System.Drawing.Size(240, 200);
            this.dgvLevel.TabIndex = 0;
            this.dgvLevel.SelectionChanged += new System.EventHandler(this.dgvLevel_SelectionChanged);
            // 
            // ColLevel
            // 
            this.ColLevel.DataPropertyName = "Level";
            this.ColLevel.HeaderText = "等级";
            this.ColLevel.Name = "ColLevel";
            this.ColLevel.Width = 120;
            // 
            // ColScore
            // 
            this.ColScore.DataPropertyName = "Score";
            this.ColScore.HeaderText = "最低分数";
            this.ColScore.Name = "ColScore";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(265, 18);
            this.label1.Name = "label1";
            this.label1.Text = "等级名称：";
            // 
            // txtLevel
            // 
            this.txtLevel.Location = new System.Drawing.Point(265, 36);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(110, 21);
            this.txtLevel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 66);
            this.label2.Name = "label2";
            this.label2.Text = "最低分数：";
            // 
            // txtScore
            // 
            this.txtScore.Location = new System.Drawing.Point(265, 84);
            this.txtScore.Name = "txtScore";
            this.txtScore.Size = new System.Drawing.Size(110, 21);
            this.txtScore.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(265, 120);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(265, 150);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(110, 23);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(265, 180);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(110, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 220);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(365, 30);
            // 
            // btnTrans
            // 
            this.btnTrans.Location = new System.Drawing.Point(205, 256);
            this.btnTrans.Name = "btnTrans";
            this.btnTrans.Size = new System.Drawing.Size(82, 23);
            this.btnTrans.TabIndex = 6;
            this.btnTrans.Text = "转换为等级";
            this.btnTrans.Click += new System.EventHandler(this.btnTrans_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(293, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "关闭";
            // 
            // DlgResultLevel
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(389, 291);
            this.Controls.Add(this.dgvLevel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLevel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtScore);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnTrans);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgResultLevel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "成绩等级转换";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void LoadLevel()
        {
            try
            {
                // Takes the first table of the returned DataSet; the grid binds its Level and
                // Score columns by name, and ID is read from it for update and delete.
                tblLevel = ResultLogic.ReadLevelRule().Tables[0];
                // With automatic columns off, only the two designer columns show, so ID stays
                // hidden.
                dgvLevel.AutoGenerateColumns = false;
                dgvLevel.DataSource = tblLevel;
            }
            catch (Exception ex)
            {
                // A failed load leaves tblLevel as it was, so the grid keeps the previous rules,
                // or none on the first load.
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }

        // 当前选中的规则行，没有时为 null
        private DataRow CurrentLevel()
        {
            // The grid row index is used directly as an index into tblLevel.Rows; the range check
            // returns null instead of throwing when there is no current row or the table is empty
            // or shorter.
            if (tblLevel == null || dgvLevel.CurrentRow == null || dgvLevel.CurrentRow.Index < 0 || dgvLevel.CurrentRow.Index >= tblLevel.Rows.Count)
                return null;
            return tblLevel.Rows[dgvLevel.CurrentRow.Index];
        }

        private void dgvLevel_SelectionChanged(object sender, EventArgs e)
        {
            DataRow dr = CurrentLevel();
            if (dr == null)
                return;
            txtLevel.Text = dr["Level"].ToString().Trim();
            txtScore.Text = dr["Score"].ToString().Trim();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            SaveLevel(null);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DataRow dr = CurrentLevel();
            if (dr == null)
            {
                MessageBox.Show("请先选中要修改的等级。");
                return;
            }
            // The selected row's ID chooses the rule to overwrite; the new name and score come
            // from the text boxes, not from the row.
            SaveLevel(dr["ID"].ToString().Trim());
        }

        // 添加（id 为 null）或修改一条等级规则，分数不是数字时提示
        private void SaveLevel(string id)
        {
            // Only the name is checked here; the score text is passed on untrimmed, and a
            // FormatException from ResultLogic is what reports a non-numeric score.
            if (txtLevel.Text.Trim() == "")
            {
                MessageBox.Show("请输入等级名称。");
                return;
            }
            try
            {
                if (id == null)
                    ResultLogic.AddLevelItem(txtLevel.Text.Trim(), txtScore.Text);
                else
                    ResultLogic.UpdateLevelItem(id, txtLevel.Text.Trim(), txtScore.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("最低分数必须是数字。");
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "保存失败");
                return;
            }
            // Reloads only after a successful save so the grid shows the stored rules; each
            // failure path returns first, leaving the typed input in the boxes.
            LoadLevel();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            DataRow dr = CurrentLevel();
            if (dr == null)
            {
                MessageBox.Show("请先选中要删除的等级。");
                return;
            }
            // Any answer other than Yes cancels the delete.
            if (MessageBox.Show("您确定要删除等级“" + dr["Level"].ToString().Trim() + "”吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                ResultLogic.DelLevelItem(dr["ID"].ToString().Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "删除失败");
                return;
            }
            LoadLevel();
        }

        /// <summary>
        /// 按规则（最低分数从高到低）取总分所属的等级：第一条最低分数不高于总分的规则；都高于总分时为空
        /// </summary>
        private static string GetLevel(DataTable levels, double totalScore)
        {
            // Rules are tried in table order, so the result depends on them being sorted from the
            // highest minimum down: with A 90, B 75, C 60, a total of 80 fails 90, passes 75 and
            // gets B; a total of 50 passes none and gets an empty level.
            foreach (DataRow dr in levels.Rows)
            {
                if (totalScore >= Func.ConvertToDouble(dr["Score"].ToString()))
                    return dr["Level"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// 把每条已交卷的成绩按等级规则转换为等级，写入该次成绩（考号、考试、时间戳确定的一条）；未交卷的跳过
        /// </summary>
        /// <param name="results">成绩（StudentId、ExamId、JudgeDate、TotalScore）</param>
        /// <param name="levels">等级规则（Level、Score），按最低分数从高到低</param>
        /// <returns>写入的成绩条数</returns>
        public static int TransLevel(DataTable results, DataTable levels)
        {
            int count = 0;
            foreach (DataRow dr in results.Rows)
            {
                // The missing-submission marker is stripped: a value that is only the marker
                // becomes empty and the row is skipped, while a timestamp carrying the marker
                // keeps just the timestamp, which must match the stored JudgeDate for the update
                // to reach a row.
                string judgeDate = dr["JudgeDate"].ToString().Trim().Replace("(缺交)", "");
                if (judgeDate == "" || dr["TotalScore"] == DBNull.Value)
                    continue;
                SerialParameter[] parms = {
                    new SerialParameter("@p1", GetLevel(levels, Func.ConvertToDouble(dr["TotalScore"].ToString()))),
                    new SerialParameter("@p2", dr["StudentId"].ToString().Trim()),
                    new SerialParameter("@p3", dr["ExamId"].ToString().Trim()),
                    new SerialParameter("@p4", judgeDate)
                };
                // Student, exam and timestamp together pick the result row; count adds whatever
                // ExecCommand returns. An exception stops the loop with earlier rows already
                // updated.
                count += RemoteUniDac.ExecCommand("update Rslt_List set Level = @p1 where StudentId = @p2 and ExamId = @p3 and JudgeDate = @p4", parms);
            }
            return count;
        }

        private void btnTrans_Click(object sender, EventArgs e)
        {
            // With no rules every total would map to an empty level, so conversion is refused
            // until at least one rule exists.
            if (tblLevel == null || tblLevel.Rows.Count == 0)
            {
                MessageBox.Show("请先设置等级。");
                return;
            }
            int count;
            try
            {
                count = TransLevel(tblResult, tblLevel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "转换失败");
                return;
            }
            MessageBox.Show("已转换 " + count.ToString() + " 条成绩。");
            // Closes the modal dialog with OK so the caller knows levels were written; on failure
            // the return above keeps the dialog open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
