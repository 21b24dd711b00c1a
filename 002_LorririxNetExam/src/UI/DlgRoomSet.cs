/*
 * Edits the Schl_Place rooms in a grid bound to tbl. DataBind loads and binds the rows, and
 * tbl_ColumnChanged keeps Capacity at Rows times Cols. Save writes added and modified rows with
 * insert or update statements and then reloads. Delete removes the current row from the database
 * and from tbl.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 考场设置：维护考场（Schl_Place）的名称、座位行列数和容纳人数
    /// </summary>
    public class DlgRoomSet : Form
    {
        private DataTable tbl;

        private DataGridView dgvRoom;
        private DataGridViewTextBoxColumn ColRoomId;
        private DataGridViewTextBoxColumn ColRoomName;
        private DataGridViewTextBoxColumn ColRows;
        private DataGridViewTextBoxColumn ColCols;
        private DataGridViewTextBoxColumn ColCapacity;
        private Button btnSave;
        private Button btnDel;
        private Button btnExit;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgRoomSet()
        {
            InitializeComponent();
            DataBind();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.dgvRoom = new System.Windows.Forms.DataGridView();
            this.ColRoomId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRoomName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCols = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCapacity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoom)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvRoom
            // 
            this.dgvRoom.BackgroundColor = System.Drawing.Color.White;
            this.dgvRoom.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColRoomId,
            this.ColRoomName,
            this.ColRows,
            this.ColCols,
            this.ColCapacity});
            this.dgvRoom.Location = new System.Drawing.Point(12, 12);
            this.dgvRoom.MultiSelect = false;
            this.dgvRoom.Name = "dgvRoom";
            this.dgvRoom.RowHeadersWidth = 20;
            this.dgvRoom.RowTemplate.Height = 23;
            this.dgvRoom.Size = new System.Drawing.Size(420, 240);
            this.dgvRoom.TabIndex = 0;
            this.dgvRoom.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvRoom_DataError);
            // 
            // ColRoomId
            // 
            this.ColRoomId.DataPropertyName = "RoomId";
            this.ColRoomId.HeaderText = "考场号";
            this.ColRoomId.Name = "ColRoomId";
            this.ColRoomId.ReadOnly = true;
            this.ColRoomId.Width = 60;
            // 
            // ColRoomName
            // 
            this.ColRoomName.DataPropertyName = "RoomName";
            this.ColRoomName.HeaderText = "考场名称";
            this.ColRoomName.Name = "ColRoomName";
            this.ColRoomName.Width = 120;
            // 
            // ColRows
            // 
            this.ColRows.DataPropertyName = "Rows";
            this.ColRows.HeaderText = "行数";
            this.ColRows.Name = "ColRows";
            this.ColRows.Width = 60;
            // 
            // ColCols
            // 
            this.ColCols.DataPropertyName = "Cols";
            this.ColCols.HeaderText = "列数";
            this.ColCols.Name = "ColCols";
            this.ColCols.Width = 60;
            // 
            // ColCapacity
            // 
            this.ColCapacity.DataPropertyName = "Capacity";
            this.ColCapacity.HeaderText = "容纳人数";
            this.ColCapacity.Name = "ColCapacity";
            this.ColCapacity.Width = 80;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(222, 262);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(66, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(294, 262);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(66, 23);
            this.btnDel.TabIndex = 2;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(366, 262);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 23);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "关闭";
            // 
            // DlgRoomSet
            // 
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(444, 297);
            this.Controls.Add(this.dgvRoom);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRoomSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "考场设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoom)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        //数据绑定
        private void DataBind()
        {
            // Ordering by RoomId keeps the grid in id order after every reload.
            tbl = RemoteUniDac.ExecuteQuery("select RoomId,RoomName,Rows,Cols,Capacity from Schl_Place order by RoomId", "Schl_Place").Tables[0];
            // Each reload builds a new table, so the handler is attached again here.
            tbl.ColumnChanged += new DataColumnChangeEventHandler(tbl_ColumnChanged);
            dgvRoom.AutoGenerateColumns = false;
            dgvRoom.DataSource = tbl;
            // Marks every loaded row Unchanged, so GetChanges in Save returns only rows the user
            // adds or edits afterwards.
            tbl.AcceptChanges();
        }

        // 改了行数或列数，容纳人数随之设为行数×列数
        private void tbl_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Example: Rows 5 and Cols 6 give Capacity 30. Writing Capacity raises this event
            // again for the Capacity column, which this test ignores, so it does not recurse.
            if (e.Column.ColumnName == "Rows" || e.Column.ColumnName == "Cols")
                e.Row["Capacity"] = Func.ConvertToInt32(e.Row["Rows"].ToString()) * Func.ConvertToInt32(e.Row["Cols"].ToString());
        }

        // 保存新增和修改的考场；新增的考场取现有最大考场号加一
        private void btnSave_Click(object sender, EventArgs e)
        {
            // GetChanges returns null when nothing was added or edited; deleted rows never reach
            // Save.
            DataTable dt = tbl.GetChanges(DataRowState.Added | DataRowState.Modified);
            if (dt == null)
                return;
            foreach (DataRow dr in dt.Rows)
            {
                // This check runs before any write, so one named row with Capacity 0 or less stops
                // the whole save.
                if (dr["RoomName"].ToString().Trim() != "" && Func.ConvertToInt32(dr["Capacity"].ToString()) <= 0)
                {
                    MessageBox.Show("考场“" + dr["RoomName"].ToString().Trim() + "”的容纳人数必须大于0！");
                    return;
                }
            }
            try
            {
                // New ids come from the current maximum: with a maximum of 12, two added rows get
                // 13 and 14 in table order.
                int maxId = Func.ConvertToInt32(RemoteUniDac.ExecuteScalar("select max(RoomId) from Schl_Place"));
                foreach (DataRow dr in dt.Rows)
                {
                    // 未填考场名称的行不保存
                    if (dr["RoomName"].ToString().Trim() == "")
                        continue;
                    SerialParameter[] prams = new SerialParameter[] {
                        new SerialParameter("@name", dr["RoomName"].ToString().Trim()),
                        new SerialParameter("@rows", Func.ConvertToInt32(dr["Rows"].ToString())),
                        new SerialParameter("@cols", Func.ConvertToInt32(dr["Cols"].ToString())),
                        new SerialParameter("@cap", Func.ConvertToInt32(dr["Capacity"].ToString())),
                        new SerialParameter("@id", dr.RowState == DataRowState.Added ? ++maxId : Func.ConvertToInt32(dr["RoomId"].ToString())) };
                    if (dr.RowState == DataRowState.Added)
                        RemoteUniDac.ExecCommand("insert into Schl_Place(RoomId,RoomName,Rows,Cols,Capacity) values(@id,@name,@rows,@cols,@cap)", prams);
                    else
                        RemoteUniDac.ExecCommand("update Schl_Place set RoomName=@name,Rows=@rows,Cols=@cols,Capacity=@cap where RoomId=@id", prams);
                }
                // Reloading shows the allocated ids and clears pending changes. If a statement
                // throws, rows already written stay in the database while tbl keeps its changes.
                DataBind();
                MessageBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvRoom.CurrentRow == null || dgvRoom.CurrentRow.IsNewRow)
                return;
            DataRow dr = ((DataRowView)dgvRoom.CurrentRow.DataBoundItem).Row;
            if (MessageBox.Show("确定要删除考场: " + dr["RoomName"].ToString().Trim() + " 吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // A row added but never saved exists only in tbl, so only the local removal
                    // applies.
                    if (dr.RowState != DataRowState.Added)
                        RemoteUniDac.ExecCommand("delete from Schl_Place where RoomId=@id", new SerialParameter[] { new SerialParameter("@id", Func.ConvertToInt32(dr["RoomId"].ToString())) });
                    // Accepting right after Delete drops the row from tbl instead of leaving it
                    // marked Deleted.
                    dr.Delete();
                    dr.AcceptChanges();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // 行数、列数、容纳人数中输入的不是数字时，不让离开该格
        private void dgvRoom_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The grid raises this when a typed value cannot be stored in the bound column, such
            // as letters in Rows.
            MessageBox.Show("请输入数字！");
        }
    }
}
