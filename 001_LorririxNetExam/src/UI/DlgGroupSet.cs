/*
 * Dialog that lists groups from StudentLogic.ReadGroupInfo in an editable grid bound through a
 * DataView. Save collects the table's added and changed rows, turns each into literal SQL with
 * StudentLogic's get…Sql methods and sends them together through CommitSql. Delete removes the
 * current group at once and reloads the list. The duty flag records that something was saved or
 * deleted, and closing then returns DialogResult.OK so the caller can tell the groups changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 设置分组
    /// </summary>
    public class DlgGroupSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the loaded Stdnt_Group table; btnSave_Click reads its change tracking.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Grid source; the BindingContext entry for this view supplies the current row and ends
        /// edits.
        /// </summary>
        private DataView dv;

        private DataGridView dgvGroup;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Label label1;
        private Button btnExit;
        private Button btnDel;
        private Button btnSave;
        /// <summary>
        /// Set after a save or delete; btnExit_Click turns it into DialogResult.OK.
        /// </summary>
        private bool duty = false;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgGroupSet()
        {
           
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Mono：从不是末行的行直接点新行时表格错乱（多出空行、键入无效或异常退出），先把当前位置移到末行
            dgvGroup.MouseDown += delegate(object s, MouseEventArgs me) { if (dgvGroup.HitTest(me.X, me.Y).RowIndex == dgvGroup.NewRowIndex && dv.Count > 0) BindingContext[dv].Position = dv.Count - 1; };
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器使用的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgGroupSet));
            this.dgvGroup = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvGroup
            // 
            this.dgvGroup.BackgroundColor = System.Drawing.Color.White;
            this.dgvGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvGroup.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGroup.Location = new System.Drawing.Point(17, 32);
            this.dgvGroup.Name = "dgvGroup";
            this.dgvGroup.RowHeadersWidth = 20;
            this.dgvGroup.RowTemplate.Height = 23;
            this.dgvGroup.Size = new System.Drawing.Size(305, 156);
            this.dgvGroup.TabIndex = 7;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "GroupId";
            this.Column1.HeaderText = "组号";
            this.Column1.Name = "Column1";
            this.Column1.Width = 120;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "GroupName";
            this.Column2.HeaderText = "名称";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(257, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "对考生进行分组，以便让考生参加不同的考试。";
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(266, 205);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(56, 23);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "关闭";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDel.Location = new System.Drawing.Point(17, 205);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(55, 23);
            this.btnDel.TabIndex = 10;
            this.btnDel.Text = "删除";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(204, 205);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(56, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // DlgGroupSet
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(338, 244);
            this.ControlBox = false;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGroupSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置分组";
            this.Load += new System.EventHandler(this.FmAddClass_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Load errors, such as a failed query, are shown in a message box and the dialog stays
        /// open.
        /// </summary>
        private void FmAddClass_Load(object sender, EventArgs e)
        {
            try
            {
                DataBind();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //数据绑定
        private void DataBind()
        {
            // Mono 换数据源时把编辑中的文字写入新数据的同一行，先结束编辑
            dgvGroup.CurrentCell = null;
            // Each call replaces ds and dv, so any edits not yet saved are dropped when the list
            // reloads.
            ds = StudentLogic.ReadGroupInfo();
            dv = new DataView(ds.Tables["Stdnt_Group"], "", "", DataViewRowState.CurrentRows);
            this.dgvGroup.AutoGenerateColumns = false;
            this.dgvGroup.DataSource = dv;

            // Marks the loaded rows unchanged so that GetChanges in btnSave_Click returns only
            // what the user edits afterwards.
            ds.AcceptChanges();
        }
 
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 结束编辑并提交正在新增的行（Mono 点按钮时不结束表格的编辑）
            dgvGroup.CurrentCell = null;
            // Commits the row being edited into the table; without this, the last typed row would
            // not appear in GetChanges.
            this.BindingContext[dv].EndCurrentEdit();
            DataTable dt = ds.Tables["Stdnt_Group"].GetChanges();
            if (dt != null)//判断datatable是否含有已修改过的行
            {

                //创建List<string> 
                List<string> sql = new List<string>();
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Deleted rows are skipped, so removing a row in the grid is not saved;
                        // deletion goes through btnDel_Click.
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        // Rows with a blank id or name produce no SQL and are left out of the
                        // save.
                        if ((dr["GroupId"].ToString().Trim() != "")&&(dr["GroupName"].ToString().Trim() != ""))
                        {
                            if (dr.RowState == DataRowState.Added)
                            {

                                sql.Add(StudentLogic.getInsertGroupSql(dr["GroupId"].ToString().Trim(), dr["GroupName"].ToString().Trim()));
                            }
                            else if (dr.RowState == DataRowState.Modified)
                            {
                                // The original GroupId is the WHERE key, so changing the id in the
                                // grid still updates the right group and its students.
                                string oldId = dr["GroupId", DataRowVersion.Original].ToString().Trim();
                                sql.Add(StudentLogic.getUpdateGroupSql(oldId, dr["GroupId"].ToString().Trim(), dr["GroupName"].ToString().Trim()));
                            }
                            duty = true;
                        }
                    }
                    int result = StudentLogic.CommitSql(sql.ToArray());
                    // Only a positive result accepts the changes; otherwise the rows stay pending
                    // and can be saved again.
                    if (result> 0)
                    {
                        ds.Tables["Stdnt_Group"].AcceptChanges();
                        MessageBox.Show("保存成功!");
                    }
                    else
                    {
                        MessageBox.Show("保存失败，请检查小组代码是否重复!");
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Current is the row selected in the grid. It is deleted in the database, and
                // DataBind then reloads the list.
                DataRowView DRV = (DataRowView)this.BindingContext[dv].Current;
                DataRow dr = DRV.Row;
                if (MessageBox.Show("确定要删除小组: " + dr["GroupName"].ToString().Trim() + " 吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    StudentLogic.DelGroup(dr["GroupId"].ToString().Trim());
                    DataBind();
                    duty = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // OK tells the caller that the groups changed since the dialog opened.
            if (duty)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
