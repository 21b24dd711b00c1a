// 替身：摄像头拍照窗口（原为摄像头设备的预览与拍照）。本机没有摄像头，
// 这里只显示一个空白画面，点“拍照”时送出一幅空白照片（BMP 字节）。
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Lorririx.API.Video
{
    /// <summary>
    /// 摄像头拍照（替身）
    /// </summary>
    public class VideoCamera : Form
    {
        /// <summary>
        /// 送出照片的委托
        /// </summary>
        /// <param name="bt">照片（图像文件的字节）</param>
        public delegate void DelegateOfSendMsg(byte[] bt);

        /// <summary>
        /// 每拍一张照片时发出
        /// </summary>
        public event DelegateOfSendMsg SendMsg;

        private PictureBox picVideo = new PictureBox();
        private Button btnCapture = new Button();
        private Button btnClose = new Button();

        /// <summary>
        /// 构造函数
        /// </summary>
        public VideoCamera()
        {
            picVideo.SetBounds(12, 12, 126, 148);
            picVideo.BackColor = Color.White;
            picVideo.BorderStyle = BorderStyle.FixedSingle;
            btnCapture.SetBounds(12, 170, 60, 23);
            btnCapture.Text = "拍照";
            btnCapture.Click += btnCapture_Click;
            btnClose.SetBounds(78, 170, 60, 23);
            btnClose.Text = "关闭";
            btnClose.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { picVideo, btnCapture, btnClose });
            ClientSize = new Size(150, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnClose;
            Text = "摄像头拍照";
        }

        // 送出一幅与预览同样大小的空白照片
        private void btnCapture_Click(object sender, EventArgs e)
        {
            using (Bitmap bmp = new Bitmap(picVideo.Width, picVideo.Height))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.White);
                bmp.Save(ms, ImageFormat.Bmp);
                if (SendMsg != null)
                    SendMsg(ms.ToArray());
            }
        }
    }
}
