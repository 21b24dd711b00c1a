/*
 * A wizard dialog that loads question rows from a chosen source through DataImport, lets the user
 * map source columns onto question fields, previews the result and passes it to
 * QuestionStoreBll.ImportQuestions for the store given to the constructor. The sources are Excel,
 * Word, Access, FoxPro, SQL Server, MySQL or XML. Next and Previous move the iStep counter, and
 * PerformStep acts on it: step 0 picks the source, step 1 opens it and fills tblField with one row
 * per source column, step 2 validates the mapping and renames tblData's columns, step 3 converts
 * question types and imports, and step 4 closes. The tblField and tblData tables are shared across
 * the steps and reloaded each time step 1 runs. For the standard Excel format or Word, the mapping
 * step is skipped in both directions.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
	public class DlgImportQuestion : System.Windows.Forms.Form
	{
		#region 界面控件
		/// <summary>
		/// Loads data for each source type and also lists Excel sheets, Access and XML tables, and
		/// SQL Server databases and tables.
		/// </summary>
		private DataImport dataImport = new DataImport();
		/// <summary>
		/// Mapping table bound to dgvSelectedFields with the columns Selected, SourceField and
		/// TargetField; Selected carries "1" or "0" to match colCheck's TrueValue and FalseValue.
		/// </summary>
		private DataTable tblField = new DataTable();
		/// <summary>
		/// Rows loaded from the source; BrowserData renames its mapped columns in place to target
		/// field names, and CheckData deletes rows whose question type is unknown.
		/// </summary>
		private DataTable tblData = new DataTable();
		/// <summary>
		/// Target fields from QuestionFieldBinder: TextField is the text shown in the combo, and
		/// ValueField is the column name stored in TargetField.
		/// </summary>
		System.Collections.Generic.List<MyListItem> lstFields;
		/// <summary>
		/// Current wizard step, from 0 to 4; a step that fails in PerformStep decrements it so the
		/// same step can be retried.
		/// </summary>
		private int iStep = 0;
		private string StoreId;
		/// <summary>
		/// When non-empty and the source has no KnowRange column, BrowserData writes this value
		/// into every row.
		/// </summary>
		private string KownFilter;
		/// <summary>
		/// When non-empty and the source has no EasyLevel column, BrowserData writes this value
		/// into every row.
		/// </summary>
		private string EasyFilter;
		
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Panel pnlStep2;
		private System.Windows.Forms.DataGridView dgvSelectedFields;
		private System.Windows.Forms.Panel pnlStep1;
		private System.Windows.Forms.Button btnBrowser;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdbSelfDefine;
		private System.Windows.Forms.RadioButton rdbStandard;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox cmbFileType;
		private System.Windows.Forms.Panel pnlStep3;
		private System.Windows.Forms.Label lblImportMsg;
		private System.Windows.Forms.DataGridView dgvData;
		private System.Windows.Forms.ComboBox txtTableName;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pnlSourceSqlServer;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSqlPwd;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtSqlUserId;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbSqlTable;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cmbSqlDataBase;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel pnlMySql;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtMySqlPwd;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtMySqlUid;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtMySqlServer;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtMySqlTable;
		private System.Windows.Forms.TextBox txtMySqlDb;
		private System.Windows.Forms.Panel pnlNotice;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblNotice;
		private System.Windows.Forms.RadioButton rdbSqlModeServer;
		private System.Windows.Forms.RadioButton rdbSqlModeWindows;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSourceField;
		private System.Windows.Forms.DataGridViewComboBoxColumn colTargetField;
		private System.Windows.Forms.Panel pnlExcel;
		private System.Windows.Forms.Panel pnlWord;
		private System.Windows.Forms.Label lblWordNotice;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton rdbWord;
		#endregion
		private System.ComponentModel.IContainer components = null;

		#region 成员函数
		//构造函数
		public DlgImportQuestion(string storeId)
		{
			InitializeComponent();
			StoreId = storeId;
			// Empty strings switch off the defaults, because BrowserData compares both against
			// String.Empty.
			this.KownFilter = this.EasyFilter = "";
			
			// Must follow InitializeComponent, since it binds controls that are created there.
			InitialUI();
		}
		
		//构造函数
		public DlgImportQuestion(string storeId, string kownFilter, string easyFilter)
		{
			InitializeComponent();
			StoreId = storeId;
			KownFilter = kownFilter;
			this.EasyFilter = easyFilter;

			InitialUI();
		}
		
		//初始化界面
		private void InitialUI()
		{
			// The combo column draws its items from this list, so every TargetField value has to
			// be a ValueField; any other value raises DataError, which dgvSelectedFields_DataError
			// absorbs.
			lstFields = Lorririx.API.Common.QuestionFieldBinder.getQuestionFieldList();
			colTargetField.DisplayMember = "TextField";
			colTargetField.ValueMember = "ValueField";
			colTargetField.DataSource = lstFields;
			// The columns are untyped strings, so the check box values stay as the text "1" or
			// "0".
			tblField.Columns.AddRange(new DataColumn[] { new DataColumn("Selected"), new DataColumn("SourceField"), new DataColumn("TargetField") });
			this.dgvSelectedFields.DataSource = tblField;

			// The index starts at -1, so this change fires cmbFileType_SelectedIndexChanged, which
			// sets the Excel filter and shows pnlExcel.
			cmbFileType.SelectedIndex = 0;
		}
		
		//取消按钮
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		//浏览按钮
		private void btnBrowser_Click(object sender, System.EventArgs e)
		{
			if (this.dlgOpen.ShowDialog()==DialogResult.OK)
			{
				this.txtFilePath.Text = this.dlgOpen.FileName;
				// The suffix test matches only all-lower or all-upper extensions; a mixed-case
				// name such as ".Xls" falls through every branch and leaves the table list as it
				// was.
				if(txtFilePath.Text.EndsWith("xls")||txtFilePath.Text.EndsWith("XLS"))
				{
					this.txtTableName.DataSource = dataImport.GetExcelTables(this.txtFilePath.Text.Trim());
				}
				else if(txtFilePath.Text.EndsWith("mdb")||txtFilePath.Text.EndsWith("MDB"))
				{
					this.txtTableName.DataSource = dataImport.GetAccessTables(this.txtFilePath.Text.Trim());
				}
				else if(txtFilePath.Text.EndsWith("dbf")||txtFilePath.Text.EndsWith("DBF"))
				{
					// A dbf file is its own table, so the only entry is the path itself.
					this.txtTableName.DataSource = new string[] { this.txtFilePath.Text.Trim() };
				}
				else if(txtFilePath.Text.EndsWith("xml")|| txtFilePath.Text.EndsWith("XML"))
				{
					this.txtTableName.DataSource = dataImport.GetXMLTables(this.txtFilePath.Text.Trim());
				}
				else if (txtFilePath.Text.EndsWith("doc") || txtFilePath.Text.EndsWith("DOC"))
				{
					this.txtTableName.Text = this.txtFilePath.Text;
				}
				// Called directly so that btnNext is re-evaluated even when the same file is
				// picked again and TextChanged does not fire.
				this.txtFilePath_TextChanged(sender,e);
			}
		}

		//下一步
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			iStep++;
			PerformStep();
		}

		//上一步
		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			iStep--;
            // Standard Excel and Word never show the mapping panel, so going back from the preview
            // skips step 1. For example, iStep goes from 2 to 1, then to 0.
            if ((rdbStandard.Checked || cmbFileType.SelectedIndex == 1) && iStep == 1 ) iStep--;
			if(iStep<0) iStep = 0;

			PerformStep();
		}
		
		//控制界面操作
		private void PerformStep()
		{
			
			// The whole form is disabled while a step loads or imports, which blocks further
			// clicks; it is re-enabled at the end of every branch.
			this.Enabled = false;
			switch(iStep)
			{
				case 0:
					//设置按钮状态
					btnNext.Text = "下一步";
					//设置可见控件
					this.pnlStep1.Visible = true;
					this.pnlStep2.Visible = this.pnlStep3.Visible = false;
					// On step 0, Next is enabled only when both a path or connection string and a
					// table name are present.
					if (txtFilePath.Text.Trim()=="" || txtTableName.Text=="")
						this.btnNext.Enabled = false;
					else
						this.btnNext.Enabled = true;
					break;
				case 1:
					try
					{
						//打开文件数据源
						OpenDataFile();
						// These formats rely on the automatic match made in OpenDataFile; iStep is
						// advanced so the counter agrees with the jump into case 2.
						if(rdbStandard.Checked || pnlWord.Visible)
						{
                            iStep++;
                            goto case 2;
                        }
						//设置可见控件
						this.pnlStep2.Visible = true;
						this.pnlStep1.Visible = this.pnlStep3.Visible = false;
						//设置按钮状态
						btnNext.Text = "下一步";
						btnPrev.Enabled = true;
					}
					catch(Exception ex)
					{
						// When loading throws, the counter returns to 0 and the panels are left as
						// they were.
						iStep--;
						MessageBox.Show(ex.Message,"文件打开失败");
					}
					break;
				case 2:
					//检查栏位是否已正确设置
					if(FieldChecked()) 
					{
						try
						{
							//更新数据表格
							BrowserData();
							//设置可见控件
							this.pnlStep3.Visible = true;
							this.pnlStep1.Visible = this.pnlStep2.Visible = false;
							//设置按钮状态
							btnPrev.Enabled = true;
							btnNext.Text = "导入";
						}
						catch(Exception ex)
						{
							iStep--;
							MessageBox.Show(ex.Message,"文件打开失败");
						}
					}
					else
					{
						// A failed mapping check keeps the wizard on the mapping step.
						iStep--;
					}
					break;
				// Cancel is hidden here and is not shown again, even if the import fails.
				case 3:
					//设置按钮状态
					btnCancel.Visible = false;
					btnPrev.Enabled = false;
					btnNext.Enabled = false;
					//显示导入中
					lblImportMsg.Text = "正在导入...";
					//执行数据检查
					if(CheckData())
					{
						try
						{
							//导入数据
							DoAddImport();
							MessageBox.Show("导入成功。");
							//设置按钮状态
							btnNext.Text = "关闭";
							//显示导入完成
							lblImportMsg.Text = "导入完毕";
							// On a form shown with ShowDialog, setting DialogResult closes it;
							// otherwise the Next button, now labelled for closing, leads to case
							// 4.
							this.DialogResult = DialogResult.OK;
						}
						catch(Exception ex)
						{
							// The counter returns to 2, so pressing Next runs the check and the
							// import again.
							iStep--;
							MessageBox.Show(ex.Message,"导入失败");
						}
					}
					else
					{
						iStep--;
						lblImportMsg.Text = "请点击[完成]按钮开始导入";
					}
					// Both buttons are re-enabled whatever the outcome.
					this.btnPrev.Enabled = true;
					this.btnNext.Enabled = true;
					break;
				case 4:
					this.Close();
					break;
			}
			this.Enabled = true;
		}

		//1.打开文件数据源
		private void OpenDataFile()
		{
			//打开选定的文档
			if(rdbStandard.Checked)
			{
				// The standard format always reads Excel; rdbStandard_CheckedChanged also forces
				// the combo to index 0.
				tblData = this.dataImport.ImportFromExcel(txtFilePath.Text.Trim(),txtTableName.Text.Trim());
			}
			else
			{
				switch(cmbFileType.SelectedIndex)
				{
					case 0:
						tblData = this.dataImport.ImportFromExcel(txtFilePath.Text.Trim(),txtTableName.Text.Trim());
						break;
					case 1:
						tblData = this.dataImport.ImportFromWord(txtFilePath.Text.Trim());
						break;
					case 2:
						tblData = this.dataImport.ImportFromAccess(txtFilePath.Text.Trim(),txtTableName.Text.Trim());
						break;
					case 3:
						tblData = this.dataImport.ImportFromFoxpro(txtFilePath.Text.Trim(),txtTableName.Text.Trim());
						break;
					case 4:
						// For SQL Server and MySQL, txtFilePath holds the connection string built
						// by the event handlers below, not a file path.
						tblData = this.dataImport.ImportFromSqlServer(txtFilePath.Text.Trim(),cmbSqlTable.Text.Trim());
						break;
					case 5:
						tblData = this.dataImport.ImportFromMySql(txtFilePath.Text.Trim(),txtMySqlTable.Text.Trim());
						break;
					case 6:
						tblData = this.dataImport.ImportFromXml(txtFilePath.Text.Trim(),txtTableName.Text.Trim());
						break;
					default:
						break;
				}
			}
	
			//为源表字段赋值
			tblField.Clear();
			foreach(DataColumn dc in tblData.Columns)
			{
				DataRow dr = tblField.NewRow();
				dr["SourceField"] = dc.ColumnName;
				dr["TargetField"] = dc.ColumnName;
				tblField.Rows.Add(dr);
			}
			tblField.AcceptChanges();

			// 试图匹配正确的字段列表
			foreach(DataGridViewRow dgvr in this.dgvSelectedFields.Rows)
			{
				for(int i=0;i<lstFields.Count;i++)
				{
					MyListItem item = (MyListItem) lstFields[i];
					if(dgvr.Cells["colSourceField"].Value.ToString().Trim()==item.TextField 
					|| dgvr.Cells["colSourceField"].Value.ToString().Trim()== item.ValueField)
					{
						dgvr.Cells["colTargetField"].Value = item.ValueField;
						dgvr.Cells["colCheck"].Value = "1";
						break;
					}
				}
			}
		}
		//阶段2：检查栏位
		private bool FieldChecked()
		{
			// The Selected and TargetField values are normalized first so that the Select filters
			// below compare column names and "1".
			tblField.AcceptChanges();
			// Mono 的 DataGridViewComboBoxCell 把下拉中选定的显示文字（如“题目内容”）存为值，手工勾选的 DataGridViewCheckBoxCell 存为“True”，换回字段名和“1”
			foreach(DataRow dr in tblField.Rows)
			{
				if(dr["Selected"].ToString()=="True") dr["Selected"] = "1";
				foreach(MyListItem item in lstFields)
					if(dr["TargetField"].ToString()==item.TextField) dr["TargetField"] = item.ValueField;
			}
			
			//检验题目内容字段
			DataRow[] rows = tblField.Select("TargetField='Descript'");
			if(rows.Length>0)
			{
				// The question-content row is always ticked; if several rows map to Descript, only
				// the first is forced.
				rows[0]["selected"] = "1";
			}
			else
			{
				MessageBox.Show("必须要有【题目内容】字段。");
				return false;
			}
			
			//检验字段是否重复
			foreach(DataGridViewRow dgvr in this.dgvSelectedFields.Rows)
			{
				if(dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim()!="")
				{
					// If more than one ticked row maps to the same column name, two source columns
					// would feed one field, so the step stops.
					if(tblField.Select("Selected='1' and TargetField='" + dgvr.Cells["colTargetField"].Value.ToString().Trim() + "'").Length>1)
					{
						MessageBox.Show("字段【" + dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim() + "】重复！");
						return false;
					}
				}
				else
				{
					// Rows with no displayed target are unticked, so BrowserData skips them.
					dgvr.Cells["colCheck"].Value = "";
				}
			}

			return true;
		}
		
		//阶段3：显示数据，并生成相应字段
		private void BrowserData()
		{
			// 清除原有的列
			this.dgvData.Columns.Clear();
			// 为dgvData添加选定的列
			this.dgvData.AutoGenerateColumns = false;
			// Each ticked and mapped row adds a preview column and renames its tblData column to
			// the target. For example, a source column "Title" mapped to Descript becomes
			// Descript, so DataPropertyName binds to it and the header shows the display text.
			foreach(DataGridViewRow dgvr in this.dgvSelectedFields.Rows)
			{
				if(dgvr.Cells["colCheck"].Value.ToString().Trim() == "1" 
					&& dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim() != "")
				{
					DataGridViewTextBoxColumn dgvTextCol= new DataGridViewTextBoxColumn();
					dgvTextCol.HeaderText = dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim();
					dgvTextCol.DataPropertyName = dgvr.Cells["colTargetField"].Value.ToString().Trim();
					dgvTextCol.Name = dgvr.Cells["colTargetField"].Value.ToString().Trim();
					dgvTextCol.SortMode = DataGridViewColumnSortMode.NotSortable;
					this.dgvData.Columns.Add(dgvTextCol);

					tblData.Columns[dgvr.Cells["colSourceField"].Value.ToString().Trim()].ColumnName = dgvr.Cells["colTargetField"].Value.ToString().Trim();
				}
			}
			
			//赋统一的知识点、难度的值
			if (KownFilter!=System.String.Empty && this.tblData.Columns.Contains("KnowRange")==false)
			{
				this.tblData.Columns.Add("KnowRange");
				foreach(DataRow dr in this.tblData.Rows)
				{
					dr["KnowRange"] = KownFilter;
				}
			}
			else if (this.tblData.Columns.Contains("KnowRange")==true)
			{
				//根据题库编号和对应的知识点名称取出知识点编号
				QuestionStoreBll qsb= new QuestionStoreBll();
				DataTable dt = qsb.ReadStoreKownPoint(StoreId);
				foreach(DataRow dr in this.tblData.Rows)
				{
					//检索知识点编号
                    DataRow[] rt = dt.Select("MC = '" + dr["KnowRange"].ToString().Trim().Replace("'", "''") +"'");
					if (rt.Length > 0)
                    {
                        dr["KnowRange"] = rt[0]["DM"].ToString(); 
					}
				}	   	
		   	}
			
			// The difficulty column follows the same pattern; existing values always pass through
			// Func.getEasyLevelCode.
			if (EasyFilter!=System.String.Empty && this.tblData.Columns.Contains("EasyLevel")==false)
			{
				this.tblData.Columns.Add("EasyLevel");
				foreach(DataRow dr in this.tblData.Rows)
				{
					dr["EasyLevel"] = EasyFilter;
				}
			}
			else if (this.tblData.Columns.Contains("EasyLevel")==true)
			{
				foreach(DataRow dr in this.tblData.Rows)
				{
					dr["EasyLevel"] = Func.getEasyLevelCode(dr["EasyLevel"].ToString().Trim());
				}
			}
			
			//更新题库数据
			this.tblData.AcceptChanges();
			//绑定数据
			this.dgvData.DataSource = tblData;
			// Content, if mapped, is imported but hidden from the preview.
			if(this.dgvData.Columns.Contains("Content")) this.dgvData.Columns["Content"].Visible = false;
			//更新记录数
			this.lblCount.Text = "共[" + this.tblData.Rows.Count.ToString() + "]条记录";
		}

		//阶段4：执行导入
		private void DoAddImport()
		{
            QuestionStoreBll qsb = new QuestionStoreBll();
            // 未选中（没有对应字段）的源列不是题目表的列，不发送，否则每一行都插入失败；
            // 从副本中去掉（Mono 的表格在所绑定的表少了列后重绘即出错）
            DataTable tbl = tblData.Copy();
            for (int i = tbl.Columns.Count - 1; i >= 0; i--)
                if (!QuestionFieldBinder.getQuestionFieldDictionary().ContainsKey(tbl.Columns[i].ColumnName)) tbl.Columns.RemoveAt(i);
            // Exceptions propagate to PerformStep case 3, which steps back and shows the message.
            qsb.ImportQuestions(StoreId, tbl);
		}
		/// <summary>
		/// Each row's question type is converted to a code. Rows whose type comes back "(未知)" or
		/// empty are deleted, and AcceptChanges removes them from tblData before the save. The
		/// method returns false when no column is mapped to the question type, and otherwise
		/// true, even when every row is dropped.
		/// </summary>
		private bool CheckData()
		{
			if(!this.tblData.Columns.Contains("QuesType"))
			{
				MessageBox.Show("必须要有【题型】字段。");
				return false;
			}
			int iCount=0;
			foreach(DataRow dr in this.tblData.Rows)
			{
				iCount++;
				dr["QuesType"] = Lorririx.API.Common.Func.GetQuestionTypeCode(dr["QuesType"].ToString().Trim());
				if(dr["QuesType"].ToString().Trim()=="(未知)" || dr["QuesType"].ToString().Trim()=="")
				{
					// The rows were accepted in BrowserData, so Delete only marks them and the
					// enumeration goes on; AcceptChanges then removes them.
					dr.Delete();
				}
			}
			tblData.AcceptChanges();

			return true;
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// The designer container owns errorProvider1 and imageList1, so disposing it releases
		/// both.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImportQuestion));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pnlStep2 = new System.Windows.Forms.Panel();
			this.dgvSelectedFields = new System.Windows.Forms.DataGridView();
			this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colSourceField = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTargetField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlStep1 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pnlExcel = new System.Windows.Forms.Panel();
			this.pnlWord = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.lblWordNotice = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtTableName = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnBrowser = new System.Windows.Forms.Button();
			this.cmbFileType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlMySql = new System.Windows.Forms.Panel();
			this.txtMySqlTable = new System.Windows.Forms.TextBox();
			this.txtMySqlDb = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtMySqlPwd = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtMySqlUid = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtMySqlServer = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.pnlSourceSqlServer = new System.Windows.Forms.Panel();
			this.cmbSqlTable = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cmbSqlDataBase = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtSqlPwd = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtSqlUserId = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.rdbSqlModeServer = new System.Windows.Forms.RadioButton();
			this.rdbSqlModeWindows = new System.Windows.Forms.RadioButton();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdbWord = new System.Windows.Forms.RadioButton();
			this.rdbSelfDefine = new System.Windows.Forms.RadioButton();
			this.rdbStandard = new System.Windows.Forms.RadioButton();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.pnlStep3 = new System.Windows.Forms.Panel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblCount = new System.Windows.Forms.Label();
			this.lblImportMsg = new System.Windows.Forms.Label();
			this.dgvData = new System.Windows.Forms.DataGridView();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pnlNotice = new System.Windows.Forms.Panel();
			this.lblNotice = new System.Windows.Forms.Label();
			this.pnlStep2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).BeginInit();
			this.pnlStep1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pnlExcel.SuspendLayout();
			this.pnlWord.SuspendLayout();
			this.pnlMySql.SuspendLayout();
			this.pnlSourceSqlServer.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.pnlStep3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.pnlNotice.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(20, 409);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.Enabled = false;
			this.btnPrev.Location = new System.Drawing.Point(423, 409);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(75, 23);
			this.btnPrev.TabIndex = 3;
			this.btnPrev.Text = "上一步";
			this.btnPrev.UseVisualStyleBackColor = true;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(516, 409);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 4;
			this.btnNext.Text = "下一步";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pnlStep2
			// 
			this.pnlStep2.Controls.Add(this.dgvSelectedFields);
			this.pnlStep2.Controls.Add(this.label2);
			this.pnlStep2.Location = new System.Drawing.Point(3, 42);
			this.pnlStep2.Name = "pnlStep2";
			this.pnlStep2.Size = new System.Drawing.Size(600, 345);
			this.pnlStep2.TabIndex = 5;
			// 
			// dgvSelectedFields
			// 
			this.dgvSelectedFields.AllowUserToAddRows = false;
			this.dgvSelectedFields.AllowUserToDeleteRows = false;
			this.dgvSelectedFields.BackgroundColor = System.Drawing.Color.White;
			this.dgvSelectedFields.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvSelectedFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSelectedFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colSourceField,
            this.colTargetField});
			this.dgvSelectedFields.Location = new System.Drawing.Point(19, 25);
			this.dgvSelectedFields.Name = "dgvSelectedFields";
			this.dgvSelectedFields.RowHeadersVisible = false;
			this.dgvSelectedFields.RowTemplate.Height = 23;
			this.dgvSelectedFields.Size = new System.Drawing.Size(553, 317);
			this.dgvSelectedFields.TabIndex = 11;
			this.dgvSelectedFields.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSelectedFields_DataError);
			// 
			// colCheck
			// 
			this.colCheck.DataPropertyName = "Selected";
			this.colCheck.FalseValue = "0";
			this.colCheck.HeaderText = "是否导入";
			this.colCheck.Name = "colCheck";
			this.colCheck.TrueValue = "1";
			this.colCheck.Width = 60;
			// 
			// colSourceField
			// 
			this.colSourceField.DataPropertyName = "SourceField";
			this.colSourceField.HeaderText = "源表字段";
			this.colSourceField.Name = "colSourceField";
			this.colSourceField.ReadOnly = true;
			this.colSourceField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colSourceField.Width = 150;
			// 
			// colTargetField
			// 
			this.colTargetField.DataPropertyName = "TargetField";
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
			this.colTargetField.DefaultCellStyle = dataGridViewCellStyle1;
			this.colTargetField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.colTargetField.HeaderText = "对应目标字段";
			this.colTargetField.Name = "colTargetField";
			this.colTargetField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colTargetField.Width = 210;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 12;
			this.label2.Text = "字段匹配";
			// 
			// pnlStep1
			// 
			this.pnlStep1.Controls.Add(this.groupBox3);
			this.pnlStep1.Controls.Add(this.groupBox2);
			this.pnlStep1.Location = new System.Drawing.Point(3, 42);
			this.pnlStep1.Name = "pnlStep1";
			this.pnlStep1.Size = new System.Drawing.Size(600, 345);
			this.pnlStep1.TabIndex = 7;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cmbFileType);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.pnlSourceSqlServer);
			this.groupBox3.Controls.Add(this.pnlExcel);
			this.groupBox3.Controls.Add(this.pnlMySql);
			this.groupBox3.Location = new System.Drawing.Point(36, 86);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(529, 241);
			this.groupBox3.TabIndex = 22;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "选择数据源";
			// 
			// pnlExcel
			// 
			this.pnlExcel.Controls.Add(this.pnlWord);
			this.pnlExcel.Controls.Add(this.txtTableName);
			this.pnlExcel.Controls.Add(this.label4);
			this.pnlExcel.Controls.Add(this.txtFilePath);
			this.pnlExcel.Controls.Add(this.label6);
			this.pnlExcel.Controls.Add(this.btnBrowser);
			this.pnlExcel.Location = new System.Drawing.Point(20, 49);
			this.pnlExcel.Name = "pnlExcel";
			this.pnlExcel.Size = new System.Drawing.Size(492, 187);
			this.pnlExcel.TabIndex = 25;
			// 
			// pnlWord
			// 
			this.pnlWord.Controls.Add(this.label10);
			this.pnlWord.Controls.Add(this.lblWordNotice);
			this.pnlWord.Controls.Add(this.label3);
			this.pnlWord.Location = new System.Drawing.Point(4, 45);
			this.pnlWord.Name = "pnlWord";
			this.pnlWord.Size = new System.Drawing.Size(481, 133);
			this.pnlWord.TabIndex = 23;
			this.pnlWord.Visible = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(69, 118);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(0, 12);
			this.label10.TabIndex = 2;
			// 
			// lblWordNotice
			// 
			this.lblWordNotice.AutoSize = true;
			this.lblWordNotice.Location = new System.Drawing.Point(48, 41);
			this.lblWordNotice.Name = "lblWordNotice";
			this.lblWordNotice.Size = new System.Drawing.Size(359, 72);
			this.lblWordNotice.TabIndex = 1;
			this.lblWordNotice.Text = "一、多选题 (题型是必须的，并且文字和系统使用的相同）（换行)\r\n1．下面诗人中生在唐朝的是： (换行)\r\nA、李白      B、苏东坡     C、纳兰" +
    "性德    D、白居易 (换行)\r\n\r\n解析：这是一道常识题。（必须放在答案前面）\r\n答案：AD (必须的）（换行)\r\n";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(257, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "注意：Word文档的题目格式，应符合以下示例：";
			// 
			// txtTableName
			// 
			this.txtTableName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtTableName.FormattingEnabled = true;
			this.txtTableName.Location = new System.Drawing.Point(69, 52);
			this.txtTableName.Name = "txtTableName";
			this.txtTableName.Size = new System.Drawing.Size(178, 20);
			this.txtTableName.TabIndex = 22;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 55);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 12);
			this.label4.TabIndex = 15;
			this.label4.Text = "数据表名:";
			// 
			// txtFilePath
			// 
			this.txtFilePath.BackColor = System.Drawing.SystemColors.Control;
			this.txtFilePath.Location = new System.Drawing.Point(69, 16);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.ReadOnly = true;
			this.txtFilePath.Size = new System.Drawing.Size(355, 21);
			this.txtFilePath.TabIndex = 1;
			this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(7, 21);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(59, 12);
			this.label6.TabIndex = 19;
			this.label6.Text = "文 件 名:";
			// 
			// btnBrowser
			// 
			this.btnBrowser.Location = new System.Drawing.Point(430, 14);
			this.btnBrowser.Name = "btnBrowser";
			this.btnBrowser.Size = new System.Drawing.Size(45, 23);
			this.btnBrowser.TabIndex = 2;
			this.btnBrowser.Text = "浏览";
			this.btnBrowser.UseVisualStyleBackColor = true;
			this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
			// 
			// cmbFileType
			// 
			this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileType.Enabled = false;
			this.cmbFileType.Items.AddRange(new object[] {
            "Excel电子表格 (*.xls)",
            "Word文档(*.doc)",
            "Access数据库 (*.mdb)",
            "Foxpro文件 (*.dbf)",
            "Sql Server",
            "My Sql",
            "XML文件 (*.xml)"});
			this.cmbFileType.Location = new System.Drawing.Point(92, 21);
			this.cmbFileType.Name = "cmbFileType";
			this.cmbFileType.Size = new System.Drawing.Size(316, 20);
			this.cmbFileType.TabIndex = 21;
			this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(32, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 12);
			this.label7.TabIndex = 20;
			this.label7.Text = "数 据 源:";
			// 
			// pnlMySql
			// 
			this.pnlMySql.Controls.Add(this.txtMySqlTable);
			this.pnlMySql.Controls.Add(this.txtMySqlDb);
			this.pnlMySql.Controls.Add(this.label16);
			this.pnlMySql.Controls.Add(this.label17);
			this.pnlMySql.Controls.Add(this.txtMySqlPwd);
			this.pnlMySql.Controls.Add(this.label18);
			this.pnlMySql.Controls.Add(this.txtMySqlUid);
			this.pnlMySql.Controls.Add(this.label19);
			this.pnlMySql.Controls.Add(this.txtMySqlServer);
			this.pnlMySql.Controls.Add(this.label20);
			this.pnlMySql.Location = new System.Drawing.Point(20, 49);
			this.pnlMySql.Name = "pnlMySql";
			this.pnlMySql.Size = new System.Drawing.Size(477, 178);
			this.pnlMySql.TabIndex = 24;
			this.pnlMySql.Visible = false;
			// 
			// txtMySqlTable
			// 
			this.txtMySqlTable.Location = new System.Drawing.Point(278, 68);
			this.txtMySqlTable.Name = "txtMySqlTable";
			this.txtMySqlTable.Size = new System.Drawing.Size(163, 21);
			this.txtMySqlTable.TabIndex = 12;
			this.txtMySqlTable.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
			// 
			// txtMySqlDb
			// 
			this.txtMySqlDb.Location = new System.Drawing.Point(58, 67);
			this.txtMySqlDb.Name = "txtMySqlDb";
			this.txtMySqlDb.Size = new System.Drawing.Size(163, 21);
			this.txtMySqlDb.TabIndex = 11;
			this.txtMySqlDb.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(230, 72);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(53, 12);
			this.label16.TabIndex = 10;
			this.label16.Text = "数据表：";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(11, 72);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(53, 12);
			this.label17.TabIndex = 8;
			this.label17.Text = "数据库：";
			// 
			// txtMySqlPwd
			// 
			this.txtMySqlPwd.Location = new System.Drawing.Point(278, 39);
			this.txtMySqlPwd.Name = "txtMySqlPwd";
			this.txtMySqlPwd.Size = new System.Drawing.Size(163, 21);
			this.txtMySqlPwd.TabIndex = 7;
			this.txtMySqlPwd.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(242, 42);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(41, 12);
			this.label18.TabIndex = 6;
			this.label18.Text = "密码：";
			// 
			// txtMySqlUid
			// 
			this.txtMySqlUid.Location = new System.Drawing.Point(58, 39);
			this.txtMySqlUid.Name = "txtMySqlUid";
			this.txtMySqlUid.Size = new System.Drawing.Size(163, 21);
			this.txtMySqlUid.TabIndex = 5;
			this.txtMySqlUid.Text = "root";
			this.txtMySqlUid.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(10, 42);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(53, 12);
			this.label19.TabIndex = 4;
			this.label19.Text = "用户名：";
			// 
			// txtMySqlServer
			// 
			this.txtMySqlServer.Location = new System.Drawing.Point(58, 11);
			this.txtMySqlServer.Name = "txtMySqlServer";
			this.txtMySqlServer.Size = new System.Drawing.Size(163, 21);
			this.txtMySqlServer.TabIndex = 1;
			this.txtMySqlServer.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 15);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(53, 12);
			this.label20.TabIndex = 0;
			this.label20.Text = "服务器：";
			// 
			// pnlSourceSqlServer
			// 
			this.pnlSourceSqlServer.Controls.Add(this.cmbSqlTable);
			this.pnlSourceSqlServer.Controls.Add(this.label13);
			this.pnlSourceSqlServer.Controls.Add(this.cmbSqlDataBase);
			this.pnlSourceSqlServer.Controls.Add(this.label12);
			this.pnlSourceSqlServer.Controls.Add(this.txtSqlPwd);
			this.pnlSourceSqlServer.Controls.Add(this.label9);
			this.pnlSourceSqlServer.Controls.Add(this.txtSqlUserId);
			this.pnlSourceSqlServer.Controls.Add(this.label5);
			this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeServer);
			this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeWindows);
			this.pnlSourceSqlServer.Controls.Add(this.txtServer);
			this.pnlSourceSqlServer.Controls.Add(this.label1);
			this.pnlSourceSqlServer.Location = new System.Drawing.Point(19, 48);
			this.pnlSourceSqlServer.Name = "pnlSourceSqlServer";
			this.pnlSourceSqlServer.Size = new System.Drawing.Size(480, 181);
			this.pnlSourceSqlServer.TabIndex = 23;
			this.pnlSourceSqlServer.Visible = false;
			// 
			// cmbSqlTable
			// 
			this.cmbSqlTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSqlTable.FormattingEnabled = true;
			this.cmbSqlTable.Location = new System.Drawing.Point(294, 106);
			this.cmbSqlTable.Name = "cmbSqlTable";
			this.cmbSqlTable.Size = new System.Drawing.Size(168, 20);
			this.cmbSqlTable.TabIndex = 11;
			this.cmbSqlTable.SelectedIndexChanged += new System.EventHandler(this.cmbSqlTable_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(245, 109);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(53, 12);
			this.label13.TabIndex = 10;
			this.label13.Text = "数据表：";
			// 
			// cmbSqlDataBase
			// 
			this.cmbSqlDataBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSqlDataBase.FormattingEnabled = true;
			this.cmbSqlDataBase.Location = new System.Drawing.Point(73, 106);
			this.cmbSqlDataBase.Name = "cmbSqlDataBase";
			this.cmbSqlDataBase.Size = new System.Drawing.Size(153, 20);
			this.cmbSqlDataBase.TabIndex = 9;
			this.cmbSqlDataBase.DropDown += new System.EventHandler(this.cmbSqlDataBase_DropDown);
			this.cmbSqlDataBase.SelectedIndexChanged += new System.EventHandler(this.cmbSqlDataBase_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(11, 109);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(53, 12);
			this.label12.TabIndex = 8;
			this.label12.Text = "数据库：";
			// 
			// txtSqlPwd
			// 
			this.txtSqlPwd.Enabled = false;
			this.txtSqlPwd.Location = new System.Drawing.Point(294, 74);
			this.txtSqlPwd.Name = "txtSqlPwd";
			this.txtSqlPwd.Size = new System.Drawing.Size(168, 21);
			this.txtSqlPwd.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(257, 77);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 12);
			this.label9.TabIndex = 6;
			this.label9.Text = "密码：";
			// 
			// txtSqlUserId
			// 
			this.txtSqlUserId.Enabled = false;
			this.txtSqlUserId.Location = new System.Drawing.Point(73, 74);
			this.txtSqlUserId.Name = "txtSqlUserId";
			this.txtSqlUserId.Size = new System.Drawing.Size(153, 21);
			this.txtSqlUserId.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 77);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "用户名：";
			// 
			// rdbSqlModeServer
			// 
			this.rdbSqlModeServer.AutoSize = true;
			this.rdbSqlModeServer.Location = new System.Drawing.Point(238, 43);
			this.rdbSqlModeServer.Name = "rdbSqlModeServer";
			this.rdbSqlModeServer.Size = new System.Drawing.Size(173, 16);
			this.rdbSqlModeServer.TabIndex = 3;
			this.rdbSqlModeServer.Text = "使用Sql Server身份验证(&Q)";
			this.rdbSqlModeServer.UseVisualStyleBackColor = true;
			this.rdbSqlModeServer.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
			// 
			// rdbSqlModeWindows
			// 
			this.rdbSqlModeWindows.AutoSize = true;
			this.rdbSqlModeWindows.Checked = true;
			this.rdbSqlModeWindows.Location = new System.Drawing.Point(74, 43);
			this.rdbSqlModeWindows.Name = "rdbSqlModeWindows";
			this.rdbSqlModeWindows.Size = new System.Drawing.Size(155, 16);
			this.rdbSqlModeWindows.TabIndex = 2;
			this.rdbSqlModeWindows.TabStop = true;
			this.rdbSqlModeWindows.Text = "使用Windows身份验证(&W)";
			this.rdbSqlModeWindows.UseVisualStyleBackColor = true;
			this.rdbSqlModeWindows.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(74, 12);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(237, 21);
			this.txtServer.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "服务器：";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdbWord);
			this.groupBox2.Controls.Add(this.rdbSelfDefine);
			this.groupBox2.Controls.Add(this.rdbStandard);
			this.groupBox2.Location = new System.Drawing.Point(36, 10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(529, 70);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "数据源格式";
			// 
			// rdbWord
			// 
			this.rdbWord.AutoSize = true;
			this.rdbWord.Location = new System.Drawing.Point(285, 30);
			this.rdbWord.Name = "rdbWord";
			this.rdbWord.Size = new System.Drawing.Size(71, 16);
			this.rdbWord.TabIndex = 18;
			this.rdbWord.Text = "Wrod文档";
			this.rdbWord.UseVisualStyleBackColor = true;
			this.rdbWord.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
			// 
			// rdbSelfDefine
			// 
			this.rdbSelfDefine.AutoSize = true;
			this.rdbSelfDefine.Location = new System.Drawing.Point(401, 30);
			this.rdbSelfDefine.Name = "rdbSelfDefine";
			this.rdbSelfDefine.Size = new System.Drawing.Size(107, 16);
			this.rdbSelfDefine.TabIndex = 14;
			this.rdbSelfDefine.Text = "其他自定义格式";
			this.rdbSelfDefine.UseVisualStyleBackColor = true;
			this.rdbSelfDefine.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
			// 
			// rdbStandard
			// 
			this.rdbStandard.AutoSize = true;
			this.rdbStandard.Checked = true;
			this.rdbStandard.Location = new System.Drawing.Point(18, 30);
			this.rdbStandard.Name = "rdbStandard";
			this.rdbStandard.Size = new System.Drawing.Size(239, 16);
			this.rdbStandard.TabIndex = 17;
			this.rdbStandard.TabStop = true;
			this.rdbStandard.Text = "标准Excel格式(符合本软件要求的Excel)";
			this.rdbStandard.UseVisualStyleBackColor = true;
			this.rdbStandard.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
			// 
			// pnlStep3
			// 
			this.pnlStep3.Controls.Add(this.progressBar1);
			this.pnlStep3.Controls.Add(this.lblCount);
			this.pnlStep3.Controls.Add(this.lblImportMsg);
			this.pnlStep3.Controls.Add(this.dgvData);
			this.pnlStep3.Location = new System.Drawing.Point(3, 42);
			this.pnlStep3.Name = "pnlStep3";
			this.pnlStep3.Size = new System.Drawing.Size(600, 345);
			this.pnlStep3.TabIndex = 8;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(171, 5);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(168, 17);
			this.progressBar1.TabIndex = 3;
			this.progressBar1.Visible = false;
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(348, 5);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(109, 17);
			this.lblCount.TabIndex = 2;
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblImportMsg
			// 
			this.lblImportMsg.AutoSize = true;
			this.lblImportMsg.Location = new System.Drawing.Point(15, 9);
			this.lblImportMsg.Name = "lblImportMsg";
			this.lblImportMsg.Size = new System.Drawing.Size(149, 12);
			this.lblImportMsg.TabIndex = 1;
			this.lblImportMsg.Text = "请点击[导入]按钮开始导入";
			// 
			// dgvData
			// 
			this.dgvData.AllowUserToAddRows = false;
			this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvData.Location = new System.Drawing.Point(9, 25);
			this.dgvData.Name = "dgvData";
			this.dgvData.ReadOnly = true;
			this.dgvData.RowHeadersVisible = false;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			this.dgvData.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvData.RowTemplate.Height = 23;
			this.dgvData.Size = new System.Drawing.Size(587, 317);
			this.dgvData.TabIndex = 0;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "error1.png");
			this.imageList1.Images.SetKeyName(1, "OK.bmp");
			this.imageList1.Images.SetKeyName(2, "white.bmp");
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(12, 393);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(587, 10);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// pnlNotice
			// 
			this.pnlNotice.BackColor = System.Drawing.Color.White;
			this.pnlNotice.Controls.Add(this.lblNotice);
			this.pnlNotice.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlNotice.Location = new System.Drawing.Point(0, 0);
			this.pnlNotice.Name = "pnlNotice";
			this.pnlNotice.Size = new System.Drawing.Size(615, 38);
			this.pnlNotice.TabIndex = 33;
			// 
			// lblNotice
			// 
			this.lblNotice.AutoSize = true;
			this.lblNotice.Location = new System.Drawing.Point(35, 13);
			this.lblNotice.Name = "lblNotice";
			this.lblNotice.Size = new System.Drawing.Size(317, 12);
			this.lblNotice.TabIndex = 0;
			this.lblNotice.Text = "强大的导入功能，支持多种数据源，不受原字段格式限制。";
			// 
			// DlgImportQuestion
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(615, 444);
			this.Controls.Add(this.pnlNotice);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pnlStep1);
			this.Controls.Add(this.pnlStep2);
			this.Controls.Add(this.pnlStep3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgImportQuestion";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导入向导";
			this.pnlStep2.ResumeLayout(false);
			this.pnlStep2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).EndInit();
			this.pnlStep1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.pnlExcel.ResumeLayout(false);
			this.pnlExcel.PerformLayout();
			this.pnlWord.ResumeLayout(false);
			this.pnlWord.PerformLayout();
			this.pnlMySql.ResumeLayout(false);
			this.pnlMySql.PerformLayout();
			this.pnlSourceSqlServer.ResumeLayout(false);
			this.pnlSourceSqlServer.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.pnlStep3.ResumeLayout(false);
			this.pnlStep3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.pnlNotice.ResumeLayout(false);
			this.pnlNotice.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// An empty handler suppresses the grid's default error dialog, for example when a
		/// TargetField value is not in lstFields.
		/// </summary>
		private void dgvSelectedFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{

		}
		
		//选中栏位类型
		private void rdbStandard_CheckedChanged(object sender, System.EventArgs e)
		{
			// The source combo can be changed only for the custom format. Standard forces Excel
			// and Word forces index 1, and each choice fires cmbFileType_SelectedIndexChanged if
			// the index changes.
			cmbFileType.Enabled = rdbSelfDefine.Checked;
			if(rdbStandard.Checked) 
			{
                cmbFileType.SelectedIndex = 0;
            }
			else if(rdbWord.Checked) 
			{
				cmbFileType.SelectedIndex = 1;
			}
		}

		// 选中的文件类型发生改变
		private void cmbFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the path goes through TextChanged and disables Next until a new source is
			// given.
			this.txtFilePath.Clear();
			this.pnlExcel.Visible = this.pnlWord.Visible = this.pnlSourceSqlServer.Visible = this.pnlMySql.Visible = false;
			switch (cmbFileType.SelectedIndex)
			{
				case 0:
					this.dlgOpen.Filter = "Excel电子表格(*.xls)|*.xls";
					this.pnlExcel.Visible = true;
					break;
				// Word shows its format notice inside pnlExcel, and PerformStep checks
				// pnlWord.Visible to skip the mapping step.
				case 1:
					this.dlgOpen.Filter = "Word文档(*.doc)|*.doc";
					this.pnlExcel.Visible = true;
					this.pnlWord.Visible = true;
					break;
				case 2:
					this.dlgOpen.Filter = "Aeccess数据库(*.mdb)|*.mdb";
					this.pnlExcel.Visible = true;
					break;
				case 3:
					this.dlgOpen.Filter = "Foxpro文件(*.dbf)|*.dbf";
					this.pnlExcel.Visible = true;
					break;
				case 4:
					// SQL Server and MySQL do not use dlgOpen, so its filter is left as it was.
					this.pnlSourceSqlServer.Visible = true;
					break;
				case 5:
					this.pnlMySql.Visible = true;
					break;
				case 6:
					this.dlgOpen.Filter = "XML文件(*.xml)|*.xml";
					this.pnlExcel.Visible = true;
					break;
			}
		}
		//控制按钮状态
		private void txtFilePath_TextChanged(object sender, System.EventArgs e)
		{
			// A blank path or connection string disables Next; anything else enables it.
			if (this.txtFilePath.Text.Trim()=="") 
				this.btnNext.Enabled = false;
			else
				this.btnNext.Enabled = true;
		}

		private void chkFailureOnly_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		//使进度条前进一步
		private void	PerformProgress()
		{
			// Raises the bar by one; ProgressBar throws if the new value passes Maximum.
			progressBar1.Value = progressBar1.Value + 1;
		}

		//timer触发进度条前进
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			progressBar1.Value = progressBar1.Value + 1;
		}

		private void rdbSqlModeWindows_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons share this handler; the user name and password are editable only
			// under SQL Server authentication.
			this.txtSqlUserId.Enabled = this.txtSqlPwd.Enabled = this.rdbSqlModeServer.Checked;
		}

		private void cmbSqlDataBase_DropDown(object sender, System.EventArgs e)
		{
			// The database list loads only on the first drop-down; once items exist, changing the
			// server or credentials does not reload it.
			if (this.cmbSqlDataBase.Items.Count == 0)
			{
				string connString = "";
				if (rdbSqlModeWindows.Checked)
				{
					// Connects to master to list the databases on the server.
					connString = "Integrated Security=SSPI;server=" + txtServer.Text.Trim() + ";persist security info=False;initial catalog=master;";
				}
				else 
				{
					connString = "server=" + txtServer.Text.Trim() + ";user id=" + txtSqlUserId.Text.Trim() + ";pwd=" + txtSqlPwd.Text.Trim() + ";persist security info=False;initial catalog=master;";
				}
				DataTable dt = dataImport.GetSqlDataBases(connString);
				// A null result is treated as a failed connection.
				if (dt != null)
				{
					cmbSqlDataBase.DisplayMember = "name";
					cmbSqlDataBase.DataSource = dt;
				}
				else 
				{
					MessageBox.Show("无法连接sql server 数据库！");
				}
			}
		}

		private void cmbSqlDataBase_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbSqlDataBase.SelectedIndex >= 0)
			{
				if (rdbSqlModeWindows.Checked)
				{
					// The connection string for the chosen database is stored in txtFilePath,
					// where OpenDataFile later reads it; its TextChanged also enables Next.
					txtFilePath.Text = "Integrated Security=SSPI;server=" + txtServer.Text.Trim() + ";persist security info=False;initial catalog=" + cmbSqlDataBase.Text;
				}
				else 
				{
					txtFilePath.Text = "server=" + txtServer.Text.Trim() + ";user id=" + txtSqlUserId.Text.Trim() + ";pwd=" + txtSqlPwd.Text.Trim() + ";persist security info=False;initial catalog=" + cmbSqlDataBase.Text;
				}
				// The table list is refreshed each time a different database is selected.
				DataTable dt = dataImport.GetSqlTables(this.txtFilePath.Text);
				if (dt != null)
				{
					cmbSqlTable.DisplayMember = "name";
					cmbSqlTable.DataSource = dt;
				}
				else 
				{
					MessageBox.Show("无法连接sql server 数据库！");
				}
			}
		}

		private void cmbSqlTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Next follows whether a table is currently selected.
			if (cmbSqlTable.SelectedIndex >= 0)
			{
				btnNext.Enabled = true;
			}
			else 
			{
				btnNext.Enabled = false;
			}
		}

		private void txtMySqlServer_TextChanged(object sender, System.EventArgs e)
		{
			// All five fields, including the password, must be non-blank before the ODBC
			// connection string is written to txtFilePath; any blank field clears it, which
			// disables Next.
			if (txtMySqlServer.Text.Trim() != "" && txtMySqlDb.Text.Trim() != ""
				&& txtMySqlUid.Text.Trim() != "" && txtMySqlPwd.Text.Trim() != ""
				&& txtMySqlTable.Text.Trim() != "")
			{
				// The table name is mirrored into txtTableName, while OpenDataFile reads
				// txtMySqlTable.
				this.txtTableName.Text = this.txtMySqlTable.Text;
				this.txtFilePath.Text = "DRIVER={MySQL ODBC 3.51 Driver};SERVER = " + this.txtMySqlServer.Text.Trim()
					+ ";DATABASE = " + this.txtMySqlDb.Text.Trim() + ";UID = " + this.txtMySqlUid.Text.Trim()
					+ ";PASSWORD= " + txtMySqlPwd.Text.Trim() + ";OPTION=3";
			}
			else 
			{
				txtFilePath.Text = "";
			}

		}
	}
}
