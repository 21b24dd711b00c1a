/*
 * Dialog that, for one paper mode, lists the papers already generated from it, generates a chosen
 * number of new ones, and lets the user open, delete, rename or export them to a Word file. Every
 * data operation goes through one PaperLogic built from the mode's source store ID. Each list item
 * shows the paper's name and keeps its ID in Tag, so every handler recovers the ID from the
 * selected item. Selection changes enable or disable the open, delete and export buttons together,
 * which is why the export handler can read SelectedItems[0] without checking the count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 自动组卷
    /// </summary>
    public class DlgPaper : Form
    {
        private PaperModeEntity paperMode;
        private PaperLogic paperBll;
        /// <summary>
        /// 组卷窗口
        /// </summary>
        /// <param name="pme"></param>
        public DlgPaper(PaperModeEntity pme)
        {
            // The controls must exist before lblModeName and lvPaper are touched below, so
            // InitializeComponent runs first.
            InitializeComponent();
            paperMode = pme;
            // The mode's store ID fixes which store this PaperLogic serves for the whole life of
            // the dialog.
            paperBll = new PaperLogic(pme.SourseStoreId);
            lblModeName.Text = pme.ModeName;
            LoadPaperList();
        }
        /// <summary>
        /// 加载已有试卷列表
        /// </summary>
        private void LoadPaperList()
        {
            // Any failure while reading is swallowed, leaving the list empty or partly filled with
            // no message.
            try
            {
                DataTable dt = paperBll.ReadPaperList(paperMode.ModeId);
                if (dt != null)
                {
                    ListViewItem item;
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new ListViewItem(dr["paperName"].ToString().Trim());
                        // Tag holds the trimmed PaperId; open, delete, export and rename all read
                        // it back from here.
                        item.Tag = dr["PaperId"].ToString().Trim();
                        lvPaper.Items.Add(item);
                    }
                }
            }
            catch
            { }
        }
        private System.Windows.Forms.ListView lvPaper;
        private System.Windows.Forms.ColumnHeader clPageID;

        /// <summary>
        /// Base number for new paper names, refreshed from GetMaxPaperName on each generate click.
        /// </summary>
        private int maxPaperNo = 0;

        private void btnGenarate_Click(object sender, EventArgs e)
        {
            // Disabling the form blocks further clicks while papers are built; it is re-enabled
            // after the try/catch whether generation succeeded or failed.
            this.Enabled = false;
            try
            {
                maxPaperNo = paperBll.GetMaxPaperName(paperMode );
                for (int i = 0; i < numericUpDown1.Value; i++)
                {
                    // Each name is the mode name plus maxPaperNo + i: mode "Unit" with a maximum
                    // of 3 and a count of 2 gives "Unit3" and "Unit4". A failure stops the loop,
                    // but papers already created stay in the list.
                    PaperEntity pe = paperBll.CreatePaper(paperMode, paperMode.ModeName + Convert.ToString(maxPaperNo + i));
                    ListViewItem item = new ListViewItem(pe.PaperName);
                    item.Tag = pe.PaperId;
                    lvPaper.Items.Add(item);
                    // Lets the list repaint after each paper, because the loop runs on the UI
                    // thread.
                    Application.DoEvents();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message,"组卷失败");
            }
            this.Enabled = true;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Stops generation of zero papers; the designer starts the count at 1 with the button
            // enabled.
            btnGenarate.Enabled = numericUpDown1.Value > 0;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvPaper.SelectedItems.Count > 0)
            {
                // Only the first selected paper opens, in a non-modal viewer, so this dialog stays
                // usable; the double-click handler does the same.
                FmPaperViewer fm = new FmPaperViewer(lvPaper.SelectedItems[0].Tag.ToString().Trim(), lvPaper.SelectedItems[0].Text.ToString(),paperMode.SourseStoreId,paperMode.ModeId);
                fm.Show();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lvPaper.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("您确定要删除所有选中的试卷吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        foreach (ListViewItem item in lvPaper.SelectedItems)
                        {

                            // Each paper is deleted from the store before its item leaves the
                            // list. If one deletion fails, earlier papers stay deleted and
                            // removed, and the remaining ones stay listed.
                            paperBll.DeletePaper(item.Tag.ToString().Trim());
                            item.Remove();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("试卷删除失败！");
                    }
                }
            }
        }

        private void lvPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvPaper.SelectedItems.Count > 0)
            {
                // All three selection-dependent buttons change together, so each of them can
                // assume at least one item is selected.
                btnDel.Enabled = btnOutport.Enabled= btnEdit.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = btnOutport.Enabled= btnDel.Enabled = false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the form's CancelButton and carries DialogResult OK, so both Esc
            // and this button close the dialog with OK.
            this.Close();
        }

        private void lvPaper_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvPaper.SelectedItems.Count > 0)
            {
                FmPaperViewer fm = new FmPaperViewer(lvPaper.SelectedItems[0].Tag.ToString().Trim(), lvPaper.SelectedItems[0].Text.ToString(), paperMode.SourseStoreId,paperMode.ModeId);
                fm.Show();
            }
        }
        /// <summary>
        /// 导出试卷到word
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutport_Click(object sender, EventArgs e)
        {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Filter = "Word文档|*.doc";
                dlgSave.DefaultExt = "doc";
                dlgSave.FileName = lvPaper.SelectedItems[0].Text.ToString().Trim();
                dlgSave.CreatePrompt = false;
                // With OverwritePrompt off, choosing an existing .doc file gives no confirmation
                // before the export writes to it.
                dlgSave.OverwritePrompt = false;
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    this.Enabled = false;
                    try
                    {
                        // The paper's contents are read at export time from the selected ID plus
                        // the mode's store and mode IDs, then passed to PaperToWord.
                        DataSet ds = paperBll.ReadPaper(lvPaper.SelectedItems[0].Tag.ToString().Trim(),paperMode.SourseStoreId, paperMode.ModeId);
                        PaperToWord.OutPaperToWord(dlgSave.FileName, ds);
                        MessageBox.Show("导出成功。");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导出失败");
                    }
                    this.Enabled = true;
                }
        }
        /// <summary>
        /// 修改试卷名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvPaper_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // e.Item is the index of the edited item, used to fetch its Tag ID.
                ListView lv = (ListView)sender;
                // When the edit is cancelled, e.Label is null and the stored name is left as is.
                if (e.Label != null)
                    paperBll.UpdatePaperName(lv.Items[e.Item].Tag.ToString().Trim(), e.Label);
            }
            catch (Exception)
            {
                MessageBox.Show("试卷名称修改失败。");
            }
        }
        #region Windows 窗体设计器生成的代码
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGenarate;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblModeName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnOutport;
        private System.Windows.Forms.Panel pnlNotice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control resources and is null when none were
            // added.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvPaper = new System.Windows.Forms.ListView();
            this.clPageID = new System.Windows.Forms.ColumnHeader();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGenarate = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblModeName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOutport = new System.Windows.Forms.Button();
            this.pnlNotice = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvPaper
            // 
            this.lvPaper.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clPageID});
            this.lvPaper.FullRowSelect = true;
            this.lvPaper.HideSelection = false;
            this.lvPaper.LabelEdit = true;
            this.lvPaper.Location = new System.Drawing.Point(6, 13);
            this.lvPaper.Name = "lvPaper";
            this.lvPaper.ShowGroups = false;
            this.lvPaper.Size = new System.Drawing.Size(222, 274);
            this.lvPaper.TabIndex = 20;
            this.lvPaper.UseCompatibleStateImageBehavior = false;
            this.lvPaper.View = System.Windows.Forms.View.Details;
            this.lvPaper.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvPaper_MouseDoubleClick);
            this.lvPaper.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvPaper_AfterLabelEdit);
            this.lvPaper.SelectedIndexChanged += new System.EventHandler(this.lvPaper_SelectedIndexChanged);
            // 
            // clPageID
            // 
            this.clPageID.Text = "已有试卷列表";
            this.clPageID.Width = 210;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(334, 20);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(62, 21);
            this.numericUpDown1.TabIndex = 21;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(234, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "请输入组卷份数：";
            // 
            // btnGenarate
            // 
            this.btnGenarate.Location = new System.Drawing.Point(321, 57);
            this.btnGenarate.Name = "btnGenarate";
            this.btnGenarate.Size = new System.Drawing.Size(75, 23);
            this.btnGenarate.TabIndex = 23;
            this.btnGenarate.Text = "生成试卷";
            this.btnGenarate.UseVisualStyleBackColor = true;
            this.btnGenarate.Click += new System.EventHandler(this.btnGenarate_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(321, 90);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Text = "打开";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Location = new System.Drawing.Point(321, 123);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 25;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(321, 259);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 26;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblModeName
            // 
            this.lblModeName.AutoSize = true;
            this.lblModeName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblModeName.Location = new System.Drawing.Point(151, 9);
            this.lblModeName.Name = "lblModeName";
            this.lblModeName.Size = new System.Drawing.Size(83, 12);
            this.lblModeName.TabIndex = 29;
            this.lblModeName.Text = "（模板名称）";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOutport);
            this.groupBox1.Controls.Add(this.lvPaper);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnGenarate);
            this.groupBox1.Controls.Add(this.btnEdit);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Location = new System.Drawing.Point(12, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(407, 294);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            // 
            // btnOutport
            // 
            this.btnOutport.Enabled = false;
            this.btnOutport.Location = new System.Drawing.Point(321, 156);
            this.btnOutport.Name = "btnOutport";
            this.btnOutport.Size = new System.Drawing.Size(75, 23);
            this.btnOutport.TabIndex = 27;
            this.btnOutport.Text = "导出Word";
            this.btnOutport.UseVisualStyleBackColor = true;
            this.btnOutport.Click += new System.EventHandler(this.btnOutport_Click);
            // 
            // pnlNotice
            // 
            this.pnlNotice.BackColor = System.Drawing.Color.White;
            this.pnlNotice.Controls.Add(this.label3);
            this.pnlNotice.Controls.Add(this.label2);
            this.pnlNotice.Controls.Add(this.lblModeName);
            this.pnlNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotice.Location = new System.Drawing.Point(0, 0);
            this.pnlNotice.Name = "pnlNotice";
            this.pnlNotice.Size = new System.Drawing.Size(433, 48);
            this.pnlNotice.TabIndex = 32;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(305, 12);
            this.label3.TabIndex = 32;
            this.label3.Text = "此功能根据当前模板生成静态试卷，并可手动调整题目。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "您当前选择的模板是:";
            // 
            // DlgPaper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(433, 350);
            this.Controls.Add(this.pnlNotice);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPaper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动组卷";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlNotice.ResumeLayout(false);
            this.pnlNotice.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
