/*
 * Builds a panel offering three mutually exclusive choices for a slide: insert a text box with a
 * horizontal or vertical style, insert WordArt text, or insert a clip-art image. The constructor
 * creates, positions and adds every control, then sizes the panel. One shared handler watches the
 * two text radio buttons. It enables the input controls of the checked option and closes the rest
 * through Func.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
	public class PPTStep2 : System.Windows.Forms.Panel
	{
		/// <summary>
		/// All three radio buttons are added to this panel, so checking one of them unchecks the
		/// others; rbInsertImage has no handler and relies on the unchecked event of whichever text
		/// button was checked before.
		/// </summary>
		public System.Windows.Forms.RadioButton rbInsertTextGroup;
		public System.Windows.Forms.RadioButton rbInsertText;
		public System.Windows.Forms.RadioButton rbInsertImage;
		public System.Windows.Forms.Label lbInsertTextGroup1;
		public System.Windows.Forms.Label lbInsertTextGroup2;
		public System.Windows.Forms.TextBox txtInsertTextGroup1;
		public System.Windows.Forms.ComboBox cbInsertTextGroup1;
		public System.Windows.Forms.Label lbInsertText;
		public System.Windows.Forms.TextBox txtInsertText;
		public string ID;

		
		public PPTStep2(string id)
		{
			this.Text=id;
            rbInsertTextGroup = new System.Windows.Forms.RadioButton();
            this.rbInsertText = new System.Windows.Forms.RadioButton();
            this.rbInsertImage = new System.Windows.Forms.RadioButton();
            // Both text radio buttons share one handler, which reads every Checked state instead
            // of the sender, so the result is the same whichever button raised the event.
            rbInsertText.CheckedChanged += new System.EventHandler(this.rbInsertTextGroup_CheckedChanged);
            this.lbInsertTextGroup1 = new System.Windows.Forms.Label();
            this.lbInsertTextGroup2 = new System.Windows.Forms.Label();
            this.txtInsertTextGroup1 = new System.Windows.Forms.TextBox();
            this.cbInsertTextGroup1 = new System.Windows.Forms.ComboBox();
            this.lbInsertText = new System.Windows.Forms.Label();
            this.txtInsertText = new System.Windows.Forms.TextBox();
            // This is wired before Checked is set to true below, so that assignment raises the
            // event and the handler runs its first branch once during construction.
            rbInsertTextGroup.CheckedChanged += new EventHandler(rbInsertTextGroup_CheckedChanged);
            // rbInsertTextGroup
            this.rbInsertTextGroup.Location = new System.Drawing.Point(16, 32);
            this.rbInsertTextGroup.Size = new System.Drawing.Size(177, 21);
            this.rbInsertTextGroup.TabIndex = 0;
            this.rbInsertTextGroup.Text = "在幻灯片中插入文字内容为:";
            this.rbInsertTextGroup.Checked = true;
            // txtInsertTextGroup1
            this.txtInsertTextGroup1.Location = new System.Drawing.Point(192, 32);
            this.txtInsertTextGroup1.Size = new System.Drawing.Size(104, 21);
            this.txtInsertTextGroup1.TabIndex = 1;
            // lbInsertTextGroup1
            this.lbInsertTextGroup1.Location = new System.Drawing.Point(296, 34);
            this.lbInsertTextGroup1.Size = new System.Drawing.Size(46, 21);
            this.lbInsertTextGroup1.TabIndex = 2;
            this.lbInsertTextGroup1.Text = "样式为";
            // cbInsertTextGroup1
            this.cbInsertTextGroup1.Location = new System.Drawing.Point(344, 32);
            this.cbInsertTextGroup1.Size = new System.Drawing.Size(56, 20);
            this.cbInsertTextGroup1.TabIndex = 3;
            this.cbInsertTextGroup1.Items.Add("水平");
            this.cbInsertTextGroup1.Items.Add("垂直");
            // DropDownList limits the choice to the two added items, horizontal and vertical, and
            // SelectedIndex 0 preselects horizontal.
            this.cbInsertTextGroup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInsertTextGroup1.SelectedIndex = 0;
            // lbInsertTextGroup2
            this.lbInsertTextGroup2.Location = new System.Drawing.Point(400, 34);
            this.lbInsertTextGroup2.Size = new System.Drawing.Size(56, 21);
            this.lbInsertTextGroup2.TabIndex = 4;
            this.lbInsertTextGroup2.Text = "的文本框";
            // rbInsertText
            this.rbInsertText.Location = new System.Drawing.Point(16, 80);
            this.rbInsertText.Size = new System.Drawing.Size(175, 21);
            this.rbInsertText.TabIndex = 5;
            this.rbInsertText.Text = "在幻灯片中插入文字内容为:";
            // txtInsertText
            this.txtInsertText.Location = new System.Drawing.Point(190, 80);
            this.txtInsertText.Size = new System.Drawing.Size(104, 21);
            this.txtInsertText.TabIndex = 6;
            // lbInsertText
            this.lbInsertText.Location = new System.Drawing.Point(295, 84);
            this.lbInsertText.Size = new System.Drawing.Size(150, 24);
            this.lbInsertText.TabIndex = 7;
            this.lbInsertText.Text = "样式为任何一种的艺术字";
            // rbInsertImage
            this.rbInsertImage.Location = new System.Drawing.Point(16, 128);
            this.rbInsertImage.Size = new System.Drawing.Size(344, 24);
            this.rbInsertImage.TabIndex = 8;
            this.rbInsertImage.Text = "在幻灯片中插入一张剪贴画（图片类型为任意一种）";
            
			// The radio buttons become siblings only here, which is what lets the framework
			// uncheck the others when one is clicked.
			this.Controls.Add(this.rbInsertTextGroup);
			this.Controls.Add(this.rbInsertText);
			this.Controls.Add(this.rbInsertImage);
			this.Controls.Add(this.txtInsertTextGroup1);
			this.Controls.Add(this.lbInsertTextGroup1);
			this.Controls.Add(this.cbInsertTextGroup1);
			this.Controls.Add(this.lbInsertTextGroup2);
			this.Controls.Add(this.txtInsertText);
			this.Controls.Add(this.lbInsertText);
			this.Visible=true;
			this.BringToFront();
			this.Location=new Point(5,15);
			// Width is 7*64+1 = 449 pixels and height 200, placed at (5,15) inside the parent.
			this.Size=new Size(7*64+1,200);
		}


		/// <summary>
		/// Runs on every Checked change of either text radio button, so a single click that
		/// switches options raises it twice, once for the button losing Checked and once for the
		/// one gaining it; both calls see the same final state, so the outcome does not depend on
		/// the order.
		/// </summary>
		private void rbInsertTextGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.rbInsertTextGroup.Checked)
			{
                // The text-box row is enabled and the WordArt row is closed, so only one text
                // field can be filled in at a time.
                Func.OpenControls(new Control[] { txtInsertTextGroup1, lbInsertTextGroup1, lbInsertTextGroup2, cbInsertTextGroup1 });
                Func.CloseControls(new Control[] { lbInsertText, txtInsertText });
			}
			else if(this.rbInsertText.Checked)
			{
                Func.CloseControls(new Control[] { txtInsertTextGroup1, lbInsertTextGroup1, lbInsertTextGroup2, cbInsertTextGroup1 });
                Func.OpenControls(new Control[] { lbInsertText, txtInsertText });
			}
			else
			{
                // Reached when rbInsertImage becomes checked, because clicking it unchecks the
                // previously checked text button and that button's event lands here; both text
                // option rows are then closed.
                Func.CloseControls(new Control[] { txtInsertTextGroup1, lbInsertTextGroup1, lbInsertTextGroup2, cbInsertTextGroup1, lbInsertText, txtInsertText });
			}
		}		
	}
}
