/*
 * Builds the operation steps of an operation-type exam question inside a WinForms user control.
 * LoadConfigXml creates the step business object, and InitialOprateUI needs it, so LoadConfigXml
 * must run first. Choosing a type in the type list starts a fresh question and fills the key-point
 * list. Changing the key point swaps the editing panel in the group box. The add button turns that
 * panel into OprateStepEntity items appended to the question, and the delete button removes the
 * latest ones. After each change genQuestionDescript rebuilds the numbered description and raises
 * showQuestionDescript. The fields knowPoint, tblType, iStep, bo and k carry state between these
 * handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL.QuestionStore;
using Lorririx.NetExam.UC.PowerpointPanel;
using Lorririx.NetExam.UC.AccessPanel;
namespace Lorririx.API.UI
{
	/// <summary>
	/// 操作题控件
	/// </summary>
	public class ucOprate : System.Windows.Forms.UserControl
	{
		#region
		/// <summary>
		/// 显示题目时的委托
		/// </summary>
		public delegate void ShowQuestionDescripptHandler();
		/// <summary>
		/// 假如一个生成题目描述事件
		/// </summary>
		public event ShowQuestionDescripptHandler showQuestionDescript;
		#endregion;
		/// <summary>
		/// 题目类型标示
		/// </summary>
		string strQuestionType="";
		/// <summary>
		/// 操作步骤的业务逻辑层
		/// </summary>
		private OprateStepBll stepBll;
		/// <summary>
		/// 实现操作步骤的题目
		/// </summary>
		private Lorririx.NetExam.BLL.QuestionEntity question;
		/// <summary>
		/// 操作题类型表
		/// </summary>
		private System.Data.DataTable tblType;
		/// <summary>
		/// 当前所选操作题id
		/// </summary>
		private string knowPoint;
		/// <summary>
		/// Set by AddStep and AccessStepAdd. It is true when the last step was rejected for a blank
		/// parameter or threw. In the PowerPoint and Access flows, true keeps the key-point list on
		/// the current stage and shows the parameter prompt.
		/// </summary>
		private bool bo=false;
		/// <summary>
		/// Counts the AddStep or field calls made during the current add click. Each click resets
		/// it, and the stage methods copy it into k.
		/// </summary>
		private int iStep=0;
		/// <summary>
		/// Step counts for the four PowerPoint or Access stages. Index 0 to 3 holds the iStep total
		/// recorded when stage 1 to 4 was added, and btnDel_Click removes that many entries to undo
		/// a stage.
		/// </summary>
		int[] k=new int[4];
		#region
		/// <summary>
		/// The four PowerPoint stage panels and, below, the four Access stage panels. They are
		/// created in InitialOprateUI for types "4" and "5" only, and the key-point selection swaps
		/// them into gbOprateStepPanel.
		/// </summary>
		private Lorririx.NetExam.UC.PowerpointPanel.PPTStep1 sp1;
		private Lorririx.NetExam.UC.PowerpointPanel.PPTStep2 sp2;
		private Lorririx.NetExam.UC.PowerpointPanel.PPTStep3 sp3;
		private Lorririx.NetExam.UC.PowerpointPanel.PPTStep4 sp4;
		private Lorririx.NetExam.UC.AccessPanel.AccessStep1 sa1;
		private Lorririx.NetExam.UC.AccessPanel.AccessStep2 sa2;
		private Lorririx.NetExam.UC.AccessPanel.AccessStep3 sa3;
		private Lorririx.NetExam.UC.AccessPanel.AccessStep4 sa4;
		#endregion
		/// <summary>
		/// 操作题类型，所要操作软件
		/// </summary>
		public System.Windows.Forms.ComboBox cmbOprateList;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 知识点选择框2
		/// </summary>
		public System.Windows.Forms.ComboBox cbOprateStepType2;
		/// <summary>
		/// 操作步骤组 1
		/// </summary>
		public System.Windows.Forms.GroupBox gbOprateStepPanel;
		/// <summary>
		/// 知识点选择框1
		/// </summary>
		public System.Windows.Forms.ComboBox cbOprateStepType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnStepAdd;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// stepBll is not created here, so LoadConfigXml must be called before any type is
		/// selected.
		/// </summary>
		public ucOprate()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();

		}
		/// <summary>
		/// 加载操作题配置文件
		/// </summary>
		public void LoadConfigXml()
		{
			// The XML file is looked up directly in the application's startup folder.
			stepBll=new OprateStepBll(Application.StartupPath+@"\OpratQuestionDynPanle.xml");
			cmbOprateList.DisplayMember="TextField";
			cmbOprateList.ValueMember="ValueField";
			// knowPoint later takes the ValueField of the selected row. The switch in
			// InitialOprateUI handles "1" to "6" and leaves any other value without a branch.
			cmbOprateList.DataSource=stepBll.getOprateKownPoint();

		}
		/// <summary>
		/// 为当前控件绑定题目数据
		/// </summary>
		/// <param name="q"></param>
		public void BindQuestion(QuestionEntity q)
		{
			// The type list is locked once the bound question already has steps, so such a
			// question cannot switch to another software type here.
			this.question=q;
			cmbOprateList.Enabled=q.OprateStepCollection.Count==0;
		}
		/// <summary>
		/// 要实现操作题目的题目
		/// </summary>
		public Lorririx.NetExam.BLL.QuestionEntity QuesEntiy
		{
			set{question=value;}
			get{return question;}
		}
		/// <summary>
		/// 触发操作项目类型改变引起的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbOprateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			InitialOprateUI();
		}
		/// <summary>
		/// 对编辑控件进行初始化
		/// </summary>
		public void InitialOprateUI(){
			
			cbOprateStepType2.Visible=false;
			// A new question replaces the current one on every type change, so steps added earlier
			// are dropped. optionA records the selected type value.
			question=new Lorririx.NetExam.BLL.QuestionEntity();
			if(cmbOprateList.SelectedValue!=null)
			{
				knowPoint=cmbOprateList.SelectedValue.ToString();
				question.optionA=knowPoint;
				// tblType holds the key-point rows for this type. GetCode and the range-based
				// BindComboBox overloads reuse it until the type changes again.
				tblType=stepBll.Gettype(knowPoint);
				switch(knowPoint)
				{
					// Types "1", "3" and "6" fill the key-point list from the text column of
					// tblType. Type "2" uses fixed group names whose details go into the second
					// list. Types "4" and "5" use four fixed stages.
					case "1":
						strQuestionType="这是一道Windows操作题：";
						BindComboBox(tblType,cbOprateStepType,"text");
						cbOprateStepType.Enabled =true;
						break;
					case "2":
						strQuestionType="这是一道Word操作题：";
						// Six group names. The key-point handler maps each index to an ID range in
						// tblType for cbOprateStepType2.
						BindComboBox(cbOprateStepType,"字体格式","段落格式","页眉页脚、页码","文档编辑","字体效果","页面设置");
						cbOprateStepType.Enabled=true;
						break;
					case "3":
						strQuestionType="这是一道Excel操作题：";
						BindComboBox(tblType,cbOprateStepType,"text");
						cbOprateStepType.Width=150;
						cbOprateStepType.Enabled=true;
						break;
					case "4":
						strQuestionType="这是一道Powerpoint操作题：";
						cbOprateStepType.Width=250;
						btnStepAdd.Enabled=true;
						// The stage panels must exist before BindComboBox below, because selecting
						// the first stage at once adds sp1 to the group box.
						sp1=new Lorririx.NetExam.UC.PowerpointPanel.PPTStep1("40");
						sp2=new Lorririx.NetExam.UC.PowerpointPanel.PPTStep2("41");
						sp3=new Lorririx.NetExam.UC.PowerpointPanel.PPTStep3("42");
						sp4=new Lorririx.NetExam.UC.PowerpointPanel.PPTStep4("43");
						BindComboBox(cbOprateStepType,"创建PPT文档","插入对象","设置效果","设置幻灯片属性");
						// Disabling the list means stages are reached only through the add and
						// delete buttons, which move its selection.
						cbOprateStepType.Enabled=false;
						break;
					case "5":
						strQuestionType="这是一道Access操作题：";
						cbOprateStepType.Width=150;
						btnStepAdd.Enabled=true;
						sa1=new Lorririx.NetExam.UC.AccessPanel.AccessStep1("50");
						sa2=new Lorririx.NetExam.UC.AccessPanel.AccessStep2("51");
						sa3=new Lorririx.NetExam.UC.AccessPanel.AccessStep3("52");
						sa4=new Lorririx.NetExam.UC.AccessPanel.AccessStep4("53");

						BindComboBox(cbOprateStepType,"创建数据库","创建表","创建字段","录入数据");
						cbOprateStepType.Enabled=false;
						cbOprateStepType.Width=200;
						break;
					case "6":
						strQuestionType="这是一道Internet操作题：";
						BindComboBox(tblType,cbOprateStepType,"text");
						cbOprateStepType.Width=300;
						cbOprateStepType.Enabled=true;
						break;
					// Any other value leaves the key-point list and panel as they were.
					default:
						break;
				}
				// Both BindComboBox overloads already select the first item, which raises the
				// key-point handler and loads its panel. The description is then rebuilt with no
				// steps, so it shows only the type sentence.
				if(cbOprateStepType.Items.Count>0)cbOprateStepType.SelectedIndex=0;
				genQuestionDescript();
			}
		}
        /// <summary>
		/// 绑定下拉列表，用于Windows 控件
		/// </summary>
		/// <param name="dt">表</param>
		/// <param name="cb">控件</param>
		/// <param name="bindColName">绑定字段名</param>
		private void BindComboBox(System.Data.DataTable dt,System.Windows.Forms.ComboBox cb,string bindColName)
		{
			// Adds every row's trimmed bindColName value in table order. On a null table it shows
			// an error and disposes this control. The index assignment is not guarded as in the
			// range overloads, so dt needs at least one row.
			cb.Items.Clear();
			if(dt!=null)	
			{
				foreach(DataRow dr in dt.Rows)
				{
					cb.Items.Add(dr[bindColName].ToString().Trim());
				}
				cb.SelectedIndex=0;
			}
			else
			{
				MessageBox.Show("控件错误。","系统错误",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				this.Dispose();
			}
		}
		/// <summary>
		/// Fills cb with the given literals in order and selects the first, so at least one string
		/// is required.
		/// </summary>
		private void BindComboBox(System.Windows.Forms.ComboBox cb,params string[] strC)
		{
			cb.Items.Clear();
			for (int i=0;i<strC.Length;i++)
			{
				cb.Items.Add(strC[i]);
			}
			cb.SelectedIndex=0;
		}
		/// <summary>
		/// 触发操作要点改变事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbOprateStepType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Types "1", "3" and "6" ask stepBll for a panel matching the selected key-point text.
			// Type "2" clears the panel and fills the second list with the ID range of the chosen
			// group. Types "4" and "5" show the preset stage panel for indexes 0 to 3.
			if(knowPoint=="1")
			{
				PanelShow(gbOprateStepPanel,stepBll,knowPoint,cbOprateStepType);
			}
			else if(knowPoint=="2")
			{
				// Only Word uses the second list. It is shown here and hidden again by
				// InitialOprateUI.
				cbOprateStepType2.Visible=true;
				gbOprateStepPanel.Controls.Clear();
				// The type code is joined before each number. So with knowPoint "2", the range "ID
				// (1,10)" selects rows whose ID is "21", "22" and so on up to "210".
				if(cbOprateStepType.SelectedIndex==0)BindComboBox(tblType,cbOprateStepType2,"ID (1,10)","text");
				else if(cbOprateStepType.SelectedIndex==1)
				{
					BindComboBox(tblType,cbOprateStepType2,"ID (11,14)","text");
					// Passing false appends the rows for 52 to 59 after those for 11 to 14 instead
					// of replacing them.
					BindComboBox(tblType,cbOprateStepType2,"ID (52,59)","text",false);
				}
				else if(cbOprateStepType.SelectedIndex==2)BindComboBox(tblType,cbOprateStepType2,"ID (15,17)","text");
				else if(cbOprateStepType.SelectedIndex==3)BindComboBox(tblType,cbOprateStepType2,"ID (18,29)","text");
				else if(cbOprateStepType.SelectedIndex==4)BindComboBox(tblType,cbOprateStepType2,"ID (30,41)","text");
				else if(cbOprateStepType.SelectedIndex==5)BindComboBox(tblType,cbOprateStepType2,"ID (42,51)","text");
				else if(cbOprateStepType.SelectedIndex==6)BindComboBox(tblType,cbOprateStepType2,"ID (1,10)","text");
				else if(cbOprateStepType.SelectedIndex==7)
				{
					BindComboBox(tblType,cbOprateStepType2,"ID (11,14)","text");
					BindComboBox(tblType,cbOprateStepType2,"ID (52,59)","text",false);
				}
			}
			else if(knowPoint=="3")
			{
				gbOprateStepPanel.Controls.Clear();
				PanelShow(gbOprateStepPanel,stepBll,knowPoint,cbOprateStepType);

			}
			else if(knowPoint=="6")
			{
				gbOprateStepPanel.Controls.Clear();
				PanelShow(gbOprateStepPanel,stepBll,knowPoint,cbOprateStepType);
			}
			else if(knowPoint=="4")
			{
				if(cbOprateStepType.SelectedIndex==0)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sp1);
				}
				else if(cbOprateStepType.SelectedIndex==1)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sp2);
				}
				else if(cbOprateStepType.SelectedIndex==2)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sp3);
				}
				else if(cbOprateStepType.SelectedIndex==3)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sp4);
				}
			}
			else if(knowPoint=="5")
			{
				if(cbOprateStepType.SelectedIndex==0)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sa1);
				}
				else if(cbOprateStepType.SelectedIndex==1)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sa2);
				}
				else if(cbOprateStepType.SelectedIndex==2)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sa3);
				}
				else if(cbOprateStepType.SelectedIndex==3)
				{
					gbOprateStepPanel.Controls.Clear();
					gbOprateStepPanel.Controls.Add(sa4);
				}
			}
		}
		/// <summary>
		/// Replaces the group box content with the panel that stepBll builds for the type and the
		/// ID of the selected text. The selected item must be a non-null string, or the Trim call
		/// throws.
		/// </summary>
		private void PanelShow(System.Windows.Forms.Control p,OprateStepBll stepBll,string knowPoint,System.Windows.Forms.ComboBox cb)
		{
			p.Controls.Clear();
			p.Controls.Add(stepBll.GetPanel(knowPoint,GetCode((cb.SelectedItem as string).Trim()),p));
		}

		#region 当cbOpratStepType控件选择发生改变时，出发的相关事件
		/// <summary>
		/// 得到指定数据集合中对应的编号
		/// </summary>
		/// <param name="dt">操作类型存储表</param>
		/// <param name="bindColName">在控件中绑定的字段名称</param>
		/// <param name="selectStr">指定条件，正常查找必须唯一</param>
		/// <returns>字符串</returns>
		private string GetCode(System.Data.DataTable dt,string bindColName,string selectStr)
		{
			// Returns the bindColName value of the first row that matches selectStr, trimmed. If
			// no row matches, indexing the empty result throws.
			string str=dt.Select(selectStr)[0][bindColName].ToString().Trim();
			if(str!=null)
				return str;
			else 
				return null;
		}
		private string GetCode(string text)
		{
			// Finds the ID whose text column equals the given text in tblType. Doubling single
			// quotes keeps the filter valid, so the text A'B becomes text='A''B'.
			return GetCode(tblType,"ID","text='"+text.Trim().Replace("'","''")+"'");
		}
		/// <summary>
		/// 绑定下拉列表，做了扩展，也要增加关键性知识点编号的限制，用于Winodws
		/// </summary>
		/// <param name="dt">表</param>
		/// <param name="cb">控件</param>
		/// <param name="selectStr">数据库查询条件，可以用通配符</param>
		/// <param name="bindColName">绑定字段名</param>
		private void BindComboBox(System.Data.DataTable dt,System.Windows.Forms.ComboBox cb,string selectStr,string bindColName)
		{
			if(dt!=null)	
			{
				// For "ID (11,14)" the parse gives column "ID", firstIndex 11 and endIndex 14.
				// selectStr must contain '(', ',' and ')' in that order.
				string strBindField=selectStr.Substring(0,selectStr.IndexOf("(")).Trim();
				int firstIndex=Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(")+1,selectStr.IndexOf(",")-selectStr.IndexOf("(")-1));
				int endIndex=Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",")+1,selectStr.IndexOf(")")-selectStr.IndexOf(",")-1));

				cb.Items.Clear();
				for(int i=firstIndex;i<=endIndex;i++)
				{
					// Each filter compares the column with the type code followed by the number,
					// so knowPoint "3" and i 12 look for "312". Rows are added in range order, and
					// a number with no row adds nothing.
					DataRow[] dra=dt.Select(strBindField+"='"+knowPoint+i+"'");
					foreach(DataRow dr in dra)
					{
						cb.Items.Add(dr[bindColName].ToString().Trim());
					}
				}
				// The empty catch lets a range with no matching rows leave the list empty instead
				// of throwing.
				try
				{
					cb.SelectedIndex=0;
				}
				catch{}
			}
			else
			{
				// With no table, this shows an error and disposes the whole control, as the other
				// table overload does.
				MessageBox.Show("暂时未有控件支持","系统错误",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				this.Dispose();
			}
		}
		/// <summary>
		/// 绑定下拉列表，做了扩展，也要增加关键性知识点编号的限制，用于Winodws
		/// </summary>
		/// <param name="dt">表</param>
		/// <param name="cb">控件</param>
		/// <param name="selectStr">数据库查询条件，可以用通配符</param>
		/// <param name="bindColName">绑定字段名</param>
		/// <param name="IsClear">用来判断是否清除原有东西</param>
		private void BindComboBox(System.Data.DataTable dt,System.Windows.Forms.ComboBox cb,string selectStr,string bindColName,bool IsClear)
		{
			if(dt!=null)	
			{
				string strBindField=selectStr.Substring(0,selectStr.IndexOf("(")).Trim();
				int firstIndex=Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(")+1,selectStr.IndexOf(",")-selectStr.IndexOf("(")-1));
				int endIndex=Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",")+1,selectStr.IndexOf(")")-selectStr.IndexOf(",")-1));
				// Apart from this flag, it matches the four-argument overload. False keeps the
				// earlier items, so two ranges can be joined in one list.
				if (IsClear)cb.Items.Clear();
				for(int i=firstIndex;i<=endIndex;i++)
				{
					DataRow[] dra=dt.Select(strBindField+"='"+knowPoint+i+"'");
					foreach(DataRow dr in dra)
					{
						cb.Items.Add(dr[bindColName].ToString().Trim());
					}
				}
				try
				{
					cb.SelectedIndex=0;
				}
				catch{}
			}
			else
			{
				MessageBox.Show("暂时未有控件支持","系统错误",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				this.Dispose();
			}
		}
		private void cbOprateStepType2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(knowPoint=="2")
			{
				// The selected text of the second list, not the first list's group name, picks the
				// panel.
				PanelShow(gbOprateStepPanel,stepBll,"2",cbOprateStepType2);				
			}
		}
		#endregion 
		/// <summary>
		/// 当添加步骤时发生的Eveant, 添加操作步骤。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnStepAdd_Click(object sender, System.EventArgs e)
		{
			// Resets the per-click counter and locks the type list, since steps of this type are
			// now being added. Types "1", "2", "3" and "6" add one step through AddStep from the
			// panel in the group box, with the step ID looked up from the key-point text. Types
			// "4" and "5" hand the panel to the stage methods. Nothing is added when the group box
			// is empty.
			iStep=0;
			cmbOprateList.Enabled=false;
			Lorririx.NetExam.BLL.QuestionStore.OprateStepEntity ose=new OprateStepEntity();
			if(knowPoint=="1")
			{
				
				if(gbOprateStepPanel.Controls.Count!=0)
				{
					OprateStepControlWindows m=new OprateStepControlWindows();
					
					AddStep(true,ref ose,m,GetCode(cbOprateStepType.Text.Trim()),gbOprateStepPanel.Controls[0]);
				}
				
			}				
			else if(knowPoint=="2")
			{
				
				if(gbOprateStepPanel.Controls.Count!=0)
				{
					OprateStepControl addBl=new OprateStepControl();
					// Word takes the ID from the second list's text, because the first list only
					// names groups.
					AddStep(true,ref ose,addBl,GetCode(cbOprateStepType2.Text.Trim()),gbOprateStepPanel.Controls[0]);
				}
			
			}	
			else if(knowPoint=="3")
			{				
				if(gbOprateStepPanel.Controls.Count!=0)
				{
					OprateStepControl addBl=new OprateStepControl();
					AddStep(true,ref ose,addBl,GetCode(cbOprateStepType.Text.Trim()),gbOprateStepPanel.Controls[0]);
				}
			}
			else if (knowPoint=="6")
			{
				if (gbOprateStepPanel.Controls.Count!=0)
				{
					OprateStepControl addBl = new OprateStepControl();
					AddStep(true,ref ose,addBl,GetCode(cbOprateStepType.Text.Trim()),gbOprateStepPanel.Controls[0]);
				}
			}
			else if(knowPoint=="4")
			{
				if(gbOprateStepPanel.Controls.Count!=0)
				{
					// The panel's Text, not the list index, decides which stage is added.
					PowerpointStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(),gbOprateStepPanel.Controls[0]);
				}
			}
			else if(knowPoint=="5")
			{
				if(gbOprateStepPanel.Controls.Count!=0)
				{
					AccessStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(),gbOprateStepPanel.Controls[0]);
				}
			}
			// The description is rebuilt after every click, whether or not a step was added.
			genQuestionDescript();
		}
		/// <summary>
		/// 添加带有+ –符号的
		/// </summary>
		/// <param name="IsAuto">判断是自动还是手动</param>
		/// <param name="ose">将参数值存入数据类</param>
		/// <param name="mc">类型对象</param>
		/// <param name="MC">操作步骤编码</param>
		/// <param name="con">相应控件</param>
		public void AddStep(bool IsAuto,ref OprateStepEntity ose,IOprateStepControl mc,string MC,params Control []con)
		{		
			// Builds one OprateStepEntity from the controls and appends it to question with ID MC.
			// IsAuto true describes con[0] through the (control, step control) overload and tidies
			// the text. False passes the step control and all controls to the other overload. The
			// step control's par string, split on the en dash, supplies the parameters. A blank
			// parameter sets bo and adds nothing, and any exception also sets bo.
			try
			{
				//3步骤
				if(!IsAuto)
				{
					// The first call of a click only adds or rejects its own step. Later calls,
					// with iStep above 0, also roll back on rejection.
					if(iStep==0)
					{
						ose=new OprateStepEntity();
						ose.StepDescript=stepBll.GetOprateStepDescribe(mc,con);					
						if(mc.par!=null)
						{
							// The piece after the last en dash is dropped. For par "a–b–" the
							// split gives {"a","b",""}, and a keeps {"a","b"}. For "a–b", only "a"
							// is kept.
							string[] ss=mc.par.Split('–');
							string[] a=new string[ss.Length-1];
							for(int i=0;i<a.Length;i++)
							{
								a[i]=ss[i];
							}
							if(AddParamsToOprateStep(ose,a))
							{
								ose.OprateStepID=MC.Trim();
								question.AddOprateStep(ose);	
								bo=false;
							}
							else
								bo=true;
						}
						else
						{
							bo=false;
							ose.OprateStepID=MC.Trim();
							question.AddOprateStep(ose);
						}
					}
					else
					{
						ose=new OprateStepEntity();
						ose.StepDescript=stepBll.GetOprateStepDescribe(mc,con);					
						if(mc.par!=null)
						{
							string[] ss=mc.par.Split('–');
							string[] a=new string[ss.Length-1];
							for(int i=0;i<a.Length;i++)
							{
								a[i]=ss[i];
							}
							if(AddParamsToOprateStep(ose,a))
							{
								ose.OprateStepID=MC.Trim();
								question.AddOprateStep(ose);	
								bo=false;
							}
							else
							{
								bo=true;
								for(int i=0;i<iStep;i++)
								{
									// This removes from the end of the list, so the entries
									// removed are the iStep entries added by this click.
									question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
								}
							}
						}
						else
						{
							bo=false;
							ose.OprateStepID=MC.Trim();
							question.AddOprateStep(ose);
						}
					}

				}
				else//1,2步骤  自动化
				{
					if(iStep==0)
					{
						ose=new OprateStepEntity();
						ose.StepDescript=stepBll.GetOprateStepDescribe(con[0],mc);	
						// The first automatic step of a click has line breaks and every space
						// removed from its description.
						ose.StepDescript=ose.StepDescript.Replace("\n","");
						ose.StepDescript=ose.StepDescript.Replace(" ","");
						if(mc.par!=null)
						{
							string[] ss=mc.par.Split('–');
							string[] a=new string[ss.Length-1];
							for(int i=0;i<a.Length;i++)
							{
								a[i]=ss[i];
							}
							if(AddParamsToOprateStep(ose,a))
							{
								ose.OprateStepID=MC.Trim();
								question.AddOprateStep(ose);	
								bo=false;
							}
							else
								bo=true;
						}
						else
						{
							bo=false;
							ose.OprateStepID=MC.Trim();
							question.AddOprateStep(ose);
						}

					}
					else
					{
						ose=new OprateStepEntity();
						ose.StepDescript=stepBll.GetOprateStepDescribe(con[0],mc);	
						// The verbatim @"\n" removes the two characters backslash and n, not line
						// breaks, and Trim only strips the ends. So later automatic steps keep
						// inner spaces.
						ose.StepDescript=ose.StepDescript.Replace(@"\n","");
						ose.StepDescript=ose.StepDescript.Trim();
						if(mc.par!=null)
						{
							string[] ss=mc.par.Split('–');
							string[] a=new string[ss.Length-1];
							for(int i=0;i<a.Length;i++)
							{
								a[i]=ss[i];
							}
							if(AddParamsToOprateStep(ose,a))
							{
								ose.OprateStepID=MC.Trim();
								question.AddOprateStep(ose);	
								bo=false;
							}
							else
							{
								bo=true;
								for(int i=0;i<iStep;i++)
								{
									question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
								}
							}
						}
						else
						{
							bo=false;
							ose.OprateStepID=MC.Trim();
							question.AddOprateStep(ose);
						}
					}

				}
			
				// This is reached after any call that did not throw, including calls rejected for
				// a blank parameter. Callers store the total in k.
				iStep++;
			}
			catch(Exception)
			{
				//统一处理方式：
				bo=true;
			}
		}
		/// <summary>
		/// PowerPoint操作题步骤添加方法
		/// </summary>
		/// <param name="MCodeStep">操作类型编码</param>
		/// <param name="con">相应控件</param>
		public void PowerpointStepAdd(string MCodeStep,System.Windows.Forms.Control con)
		{
			// Adds the steps of one PowerPoint stage and stores in k the number of AddStep calls
			// made, so undo can remove them. Stage "40" adds one automatic step with ID "50".
			// Stage "41" adds one with ID "51", "52" or "53", taken from sp2's radio buttons.
			// Stages "42" and "43" add one manual step per checked option on sp3 or sp4.
			iStep=0;
			Lorririx.NetExam.BLL.QuestionStore.OprateStepEntity ose=new OprateStepEntity();
			OprateStepControl mc=new OprateStepControl();
			if(MCodeStep.Trim()=="40")
			{
				mc=new OprateStepControl();
				AddStep(true,ref ose,mc,"50",con);
				k[0]=iStep;
			}
			else if(MCodeStep.Trim()=="41")
			{
				// The colour options on sp3 are shown or hidden for the next stage, based on the
				// insert type chosen here.
				if(sp2.rbInsertTextGroup.Checked==false)
				{
					sp3.rbTextColor.Visible=false;
					sp3.rbFrameColor.Visible=false;
					sp3.cbTextColor.Visible=false;
					sp3.cbFrameColor.Visible=false;					
				}
				else
				{
					sp3.rbTextColor.Visible=true;
					sp3.rbFrameColor.Visible=true;
				}
				if(sp2.rbInsertTextGroup.Checked==true)
				   ose.OprateStepID="51";//文本框
				else if(sp2.rbInsertText.Checked==true)
				   ose.OprateStepID="52";//图文框
				else if(sp2.rbInsertImage.Checked==true)
				   ose.OprateStepID="53";//图示
				mc=new OprateStepControl();
				
				AddStep(true,ref ose,mc,ose.OprateStepID,con);
				k[1]=iStep;
			}
			else if(MCodeStep.Trim()=="42")
			{
				iStep=0;//3the step
				// Without the first insert option, only animation and link steps apply. With it, a
				// frame colour or text colour step may also be added, and frame colour is checked
				// first.
				if(sp2.rbInsertTextGroup.Checked==false)//如果你创建的PPT类型不是
				{
					if(sp3.ckCatoon.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"54",sp3.ckCatoon,sp3.cbCatoon);
					}
					if(sp3.ckUrl.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"57",sp3.ckUrl,sp3.txtUrl);
					}
				}
				else
				{
					if(sp3.ckCatoon.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"54",sp3.ckCatoon,sp3.cbCatoon);
					}
					if(sp3.rbFrameColor.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"55",sp3.rbFrameColor,sp3.cbFrameColor);
					}
					else if(sp3.rbTextColor.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"56",sp3.rbTextColor,sp3.cbTextColor);
					}
					if(sp3.ckUrl.Checked)
					{
						mc=new OprateStepControl();
						AddStep(false,ref ose,mc,"57",sp3.ckUrl,sp3.txtUrl);
					}

				}
				k[2]=iStep;
			}
			else if(MCodeStep.Trim()=="43")
			{
				if(sp4.ckSwitch.Checked)
				{
					mc=new OprateStepControl();
					AddStep(false,ref ose,mc,"58",sp4.ckSwitch,sp4.cbSwitch);
				}
				if(sp4.ckBackColor.Checked)
				{
					mc=new OprateStepControl();
					AddStep(false,ref ose,mc,"59",sp4.ckBackColor,sp4.cbBackColor);
				}
				if(sp4.ckUpdate.Checked)
				{
					mc=new OprateStepControl();
					AddStep(false,ref ose,mc,"510",sp4.ckUpdate);
				}
				k[3]=iStep;
			}
			// Index 3 is the last stage. Moving the selection raises the key-point handler, which
			// shows the next stage panel.
			if(cbOprateStepType.SelectedIndex!=3)
			{
				if(bo==false)
				{
					cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex + 1;
				}
				else
				{
					MessageBox.Show("请输入操作参数");
				}
			}
			else
			{
				// On the last stage, the add button is disabled only once at least one sp4 option
				// is checked.
				if(sp4.ckBackColor.Checked|sp4.ckSwitch.Checked|sp4.ckUpdate.Checked)
					btnStepAdd.Enabled=false;
			}
		}
		/// <summary>
		/// Access操作步骤添加方法
		/// </summary>
		/// <param name="MCodeStep">操作类型编码</param>
		/// <param name="con">相应控件</param>
		public void AccessStepAdd(string MCodeStep,System.Windows.Forms.Control con)
		{
			// Adds the steps of one Access stage. Stages "50" and "51" each add one automatic step
			// with ID "40" or "41". Stage "52" adds one field step per row of sa3's column list
			// and builds a matching empty table for sa4. Stage "53" adds one step with ID "43" per
			// data row in sa4. k records each stage's count for undo.
			iStep=0;
			Lorririx.NetExam.BLL.QuestionStore.OprateStepEntity ose=new OprateStepEntity();
			OprateStepControl mc=new OprateStepControl();
			if(MCodeStep.Trim()=="50")
			{
				AddStep(true,ref ose,mc,"40",con);
				k[0]=iStep;
			}
			else if(MCodeStep.Trim()=="51")
			{
				AddStep(true,ref ose,mc,"41",con);
				k[1]=iStep;
			}
			else if(MCodeStep.Trim()=="52")
			{
				// bo starts true, so an empty column list keeps the list on this stage and shows
				// the prompt. Any row clears it.
				bo=true;
				System.Data.DataTable dt=new DataTable();
				System.Data.DataColumn dc=null;
				for(int i=0;i<sa3.lvCol.Items.Count;i++)
				{
					bo=false;
					// OLE object, hyperlink and auto-number fields get a step but no column in the
					// data table, so no data is entered for them. Number fields become int
					// columns, and all other fields become string columns.
					if((sa3.lvCol.Items[i].SubItems[1].Text=="OLE 对象")||(sa3.lvCol.Items[i].SubItems[1].Text=="超级链接")
						||(sa3.lvCol.Items[i].SubItems[1].Text=="自动编号"))
					{
						AddAccessField("42",sa3.lvCol.Items[i]);
					}
					else if(sa3.lvCol.Items[i].SubItems[1].Text=="数字")
					{
                         dc=new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text,typeof(int));
						 dt.Columns.Add(dc);
						 AddAccessField("42",sa3.lvCol.Items[i]);
					}
					else
					{
						dc=new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text,typeof(string));
						dt.Columns.Add(dc);
						AddAccessField("42",sa3.lvCol.Items[i]);
					}
				}
				// sa4 receives its column layout here, so stage "53" relies on stage "52" having
				// run first.
				sa4.TblData=dt;
				k[2]=iStep;
			}
			else if(MCodeStep.Trim()=="53")
			{
				foreach(System.Data.DataRow dr in sa4.TblData.Rows)
				{
					ose=new OprateStepEntity();
					iStep++;
					string strShow="";
					string strValue="";
					foreach(DataColumn dc in sa4.TblData.Columns)
					{
						// For a row with name Tom and age 3, strValue becomes "name=Tom,age=3,",
						// with a trailing comma, and becomes Para1.
						strShow=strShow+"  字段："+"("+dc.ColumnName+") "+"的值为："+"("+dr[dc.ColumnName].ToString()+")"+".\n\t\t ";
						strValue=strValue+dc.ColumnName+"="+dr[dc.ColumnName].ToString()+",";
					}
					ose.StepDescript =@"请您添加一行数据,"+strShow;
					ose.OprateStepID="43";
					ose.Para1=strValue;
					question.AddOprateStep(ose);
				}
				k[3]=iStep;
			}
			if(cbOprateStepType.SelectedIndex!=3)
			{
				if(bo==false)
				{
					cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex + 1;
				}
				else
				{
					MessageBox.Show("请输入操作参数");
				}
			}
			else
			{
				btnStepAdd.Enabled=false;
			}
		}
		/// <summary>
		/// 为Access添加字段
		/// </summary>
		/// <param name="MC">编号</param>
		/// <param name="lvi">ListViewItem</param>
		public void AddAccessField(string MC,System.Windows.Forms.ListViewItem lvi)
		{

			// Only code "42" is handled. The description for the list item is split on commas, and
			// its first three pieces give name, type and size. All pieces become parameters. The
			// boolean result is not checked, so the step is added even when a value is blank.
			if(MC=="42")
			{
				iStep++;
				Lorririx.NetExam.BLL.QuestionStore.OprateStepEntity ose=new OprateStepEntity();
				OprateStepControl mc=new OprateStepControl();
				string s1=stepBll.GetOprateStepDescribe(mc,lvi);
				string[] ss=s1.Split(',');
				ose.StepDescript=@"请您添加一字段,字段名称为:("+ss[0].Trim()+@")  数据类型为:("+ss[1].Trim()+@")   字段大小为:("+ss[2].Trim()+@")";
				ose.OprateStepID=MC.Trim();
				AddParamsToOprateStep(ose,ss);
				question.AddOprateStep(ose);
			}
		}
		/// <summary>
		/// 为每个操作步骤添加操作步骤参数
		/// </summary>
		/// <param name="par">参数集合</param>
		public bool AddParamsToOprateStep(Lorririx.NetExam.BLL.QuestionStore.OprateStepEntity ose,string[] par)
		{
			// Copies up to eight strings into Para1 to Para8 in order. It returns false at the
			// first blank one, except for type "1", which accepts blanks. For {"x"," "} with type
			// "3", Para1 becomes "x" and then it returns false. An empty array returns true with
			// nothing set, and entries past the eighth are ignored.
			if(par.Length!=0)
			{
				if(par.Length>=1)
				{
					if(par[0].Trim()==""&&knowPoint!="1")return false;
					ose.Para1=par[0];
				}					
				if(par.Length>=2)
				{
					if(par[1].Trim()==""&&knowPoint!="1")return false;
					ose.Para2=par[1];
				}
				if(par.Length>=3)
				{
					if(par[2].Trim()==""&&knowPoint!="1")return false;
					ose.Para3=par[2];
				}
				if(par.Length>=4)
				{
					if(par[3].Trim()==""&&knowPoint!="1")return false;
					ose.Para4=par[3];
				}
				if(par.Length>=5)
				{
					if(par[4].Trim()==""&&knowPoint!="1")return false;
					ose.Para5=par[4];
				}
				if(par.Length>=6)
				{
					if(par[5].Trim()==""&&knowPoint!="1")return false;
					ose.Para6=par[5];
				}
				if(par.Length>=7)
				{
					if(par[6].Trim()==""&&knowPoint!="1")return false;
					ose.Para7=par[6];
				}
				if(par.Length>=8)
				{
					if(par[7].Trim()==""&&knowPoint!="1")return false;
					ose.Para8=par[7];
				}		
				
			}
			return true;
		}
		/// <summary>
		/// 撤销操作步骤，倒序删除
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			// Windows and Internet remove one step. Word and Excel remove one step and, if none
			// remain, reset the editor through InitialOprateUI. PowerPoint and Access move the
			// list back one stage, and the ID of the last step picks which k count to remove.
			if(question.OprateStepCollection.Count>0)
			{
				if(knowPoint!="4"&knowPoint!="5")
				{
					if (knowPoint!="2"&knowPoint!="3")
						 question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
					else
					{
						question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						if (question.OprateStepCollection.Count == 0)
						{
							InitialOprateUI();
						}
					}
				}
				
				if(knowPoint=="5")
				{
					if(cbOprateStepType.SelectedIndex!=0)
						cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex - 1;
						
					btnStepAdd.Enabled=true;
					if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="40")
					{
						// This removes the entries recorded when the stage was added.
						for(int i=0;i<k[0];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="41")
					{
						for(int i=0;i<k[1];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="42")
					{
						for(int i=0;i<k[2];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="43")
					{
						for(int i=0;i<k[3];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}

						// Undoing the last stage also removes the count recorded for the stage
						// before it.
						for(int i=0;i<k[2];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
				}
				if(knowPoint=="4")
				{
					if(cbOprateStepType.SelectedIndex!=0)
						cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex - 1;

					btnStepAdd.Enabled=true;
					if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="50")
					{
						for(int i=0;i<k[0];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="51"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="52"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="53")
					{
						for(int i=0;i<k[1];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="54"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="55"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="56"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="57")
					{
						for(int i=0;i<k[2];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
					else if(question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="58"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="59"
						||question.OprateStepCollection[question.OprateStepCollection.Count-1].OprateStepID=="510")
					{
						// With k[3] equal to 1 and k[2] equal to 2, a last step "58" leads to one
						// removal and then two, three entries in all.
						for(int i=0;i<k[3];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}

						for(int i=0;i<k[2];i++)
						{
							question.OprateStepCollection.RemoveAt(question.OprateStepCollection.Count-1);
						}
					}
				}

			}
			// The type list is unlocked only when no steps remain.
			cmbOprateList.Enabled=question.OprateStepCollection.Count==0;
			genQuestionDescript();
		}
		/// <summary>
		/// 当添加一步 & 撤销一步， 重新生成题目概述
		/// </summary>
		private void genQuestionDescript()
		{
			// Starts from the type sentence and appends each step on a new line, numbered from 1,
			// as "1、description;". The event is raised without a null check, so a handler must be
			// attached first.
			question.questionDescript=strQuestionType;
			for(int i=0;i<question.OprateStepCollection.Count;i++)
			{
				question.questionDescript=question.questionDescript+"\n"+Convert.ToString(i+1)+"、"+question.OprateStepCollection[i].StepDescript+@";";
			}
			showQuestionDescript();
		}
	
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container, which holds toolTip1, is disposed explicitly before the
			// base class runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}
				#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucOprate));
				this.cmbOprateList = new System.Windows.Forms.ComboBox();
				this.label1 = new System.Windows.Forms.Label();
				this.cbOprateStepType2 = new System.Windows.Forms.ComboBox();
				this.gbOprateStepPanel = new System.Windows.Forms.GroupBox();
				this.cbOprateStepType = new System.Windows.Forms.ComboBox();
				this.label2 = new System.Windows.Forms.Label();
				this.btnStepAdd = new System.Windows.Forms.Button();
				this.btnDel = new System.Windows.Forms.Button();
				this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
				this.SuspendLayout();
				// 
				// cmbOprateList
				// 
				this.cmbOprateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cmbOprateList.Location = new System.Drawing.Point(72, 4);
				this.cmbOprateList.Name = "cmbOprateList";
				this.cmbOprateList.Size = new System.Drawing.Size(95, 20);
				this.cmbOprateList.TabIndex = 26;
				this.cmbOprateList.SelectedIndexChanged += new System.EventHandler(this.cmbOprateList_SelectedIndexChanged);
				// 
				// label1
				// 
				this.label1.AutoSize = true;
				this.label1.Location = new System.Drawing.Point(9, 8);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(65, 12);
				this.label1.TabIndex = 25;
				this.label1.Text = "操作类型：";
				// 
				// cbOprateStepType2
				// 
				this.cbOprateStepType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbOprateStepType2.Location = new System.Drawing.Point(317, 5);
				this.cbOprateStepType2.Name = "cbOprateStepType2";
				this.cbOprateStepType2.Size = new System.Drawing.Size(120, 20);
				this.cbOprateStepType2.TabIndex = 23;
				this.cbOprateStepType2.SelectedIndexChanged += new System.EventHandler(this.cbOprateStepType2_SelectedIndexChanged);
				// 
				// gbOprateStepPanel
				// 
				this.gbOprateStepPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
				this.gbOprateStepPanel.Location = new System.Drawing.Point(3, 30);
				this.gbOprateStepPanel.Name = "gbOprateStepPanel";
				this.gbOprateStepPanel.Size = new System.Drawing.Size(538, 177);
				this.gbOprateStepPanel.TabIndex = 22;
				this.gbOprateStepPanel.TabStop = false;
				this.gbOprateStepPanel.Text = "操作内容";
				// 
				// cbOprateStepType
				// 
				this.cbOprateStepType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cbOprateStepType.Location = new System.Drawing.Point(210, 5);
				this.cbOprateStepType.Name = "cbOprateStepType";
				this.cbOprateStepType.Size = new System.Drawing.Size(104, 20);
				this.cbOprateStepType.TabIndex = 21;
				this.cbOprateStepType.SelectedIndexChanged += new System.EventHandler(this.cbOprateStepType_SelectedIndexChanged);
				// 
				// label2
				// 
				this.label2.AutoSize = true;
				this.label2.Location = new System.Drawing.Point(172, 8);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(41, 12);
				this.label2.TabIndex = 24;
				this.label2.Text = "要点：";
				// 
				// btnStepAdd
				// 
				this.btnStepAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.btnStepAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnStepAdd.Image")));
				this.btnStepAdd.Location = new System.Drawing.Point(470, 3);
				this.btnStepAdd.Name = "btnStepAdd";
				this.btnStepAdd.Size = new System.Drawing.Size(39, 25);
				this.btnStepAdd.TabIndex = 27;
				this.toolTip1.SetToolTip(this.btnStepAdd, "生成当前步骤");
				this.btnStepAdd.UseVisualStyleBackColor = true;
				this.btnStepAdd.Click += new System.EventHandler(this.btnStepAdd_Click);
				// 
				// btnDel
				// 
				this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
				this.btnDel.Location = new System.Drawing.Point(510, 3);
				this.btnDel.Name = "btnDel";
				this.btnDel.Size = new System.Drawing.Size(25, 25);
				this.btnDel.TabIndex = 28;
				this.toolTip1.SetToolTip(this.btnDel, "撤销步骤");
				this.btnDel.UseVisualStyleBackColor = true;
				this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
				// 
				// ucOprate
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.btnDel);
				this.Controls.Add(this.btnStepAdd);
				this.Controls.Add(this.cmbOprateList);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.cbOprateStepType2);
				this.Controls.Add(this.gbOprateStepPanel);
				this.Controls.Add(this.cbOprateStepType);
				this.Controls.Add(this.label2);
				this.Name = "ucOprate";
				this.Size = new System.Drawing.Size(544, 210);
				this.ResumeLayout(false);
				this.PerformLayout();

		}
		#endregion
	}
}
