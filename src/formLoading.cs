using System.Drawing;
using System.Windows.Forms;

namespace TorlaNor
{
    /// <summary>
    /// 启动时的加载窗体，由主窗体显示并在 timer1 到时关闭。
    /// </summary>
    public class formLoading : Form
    {
        private Label lblLoading;

        public formLoading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblLoading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Text = "正在加载，请稍候……";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // formLoading
            // 
            this.BackColor = System.Drawing.Color.FromArgb(31, 78, 121);
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Controls.Add(this.lblLoading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "formLoading";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星辰云聚宝盆";
            this.ResumeLayout(false);
        }
    }
}
