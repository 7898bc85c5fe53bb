namespace TorlaNor {
    partial class formMain {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.timDate = new System.Windows.Forms.Timer(this.components);
            this.timComped = new System.Windows.Forms.Timer(this.components);
            this.pnlWb = new System.Windows.Forms.Panel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.lbl_Close = new System.Windows.Forms.Label();
            this.lbl_Min = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblErpName = new System.Windows.Forms.Label();
            this.lblHrName = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnCorp = new System.Windows.Forms.Button();
            this.btnPst = new System.Windows.Forms.Button();
            this.btnSynoLia = new System.Windows.Forms.Button();
            this.btnAuak = new System.Windows.Forms.Button();
            this.btnGongZuo = new System.Windows.Forms.Button();
            this.btnChina = new System.Windows.Forms.Button();
            this.btnXun = new System.Windows.Forms.Button();
            this.btnGuo = new System.Windows.Forms.Button();
            this.btnShuMa = new System.Windows.Forms.Button();
            this.btnFuYin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timDate
            // 
            this.timDate.Tick += new System.EventHandler(this.timDate_Tick);
            // 
            // timComped
            // 
            this.timComped.Enabled = true;
            this.timComped.Tick += new System.EventHandler(this.timComped_Tick);
            // 
            // pnlWb
            // 
            this.pnlWb.BackColor = System.Drawing.Color.White;
            this.pnlWb.BackgroundImage = global::RallaLia.Resource1.main_body;
            this.pnlWb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlWb.Location = new System.Drawing.Point(1, 58);
            this.pnlWb.Name = "pnlWb";
            this.pnlWb.Size = new System.Drawing.Size(1022, 632);
            this.pnlWb.TabIndex = 15;
            // 
            // lblLoading
            // 
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Image = global::RallaLia.Resource1.Loading;
            this.lblLoading.Location = new System.Drawing.Point(343, 367);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(300, 100);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Visible = false;
            this.lblLoading.Click += new System.EventHandler(this.labLoading_Click);
            // 
            // lbl_Close
            // 
            this.lbl_Close.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Close.Location = new System.Drawing.Point(976, 13);
            this.lbl_Close.Name = "lbl_Close";
            this.lbl_Close.Size = new System.Drawing.Size(34, 34);
            this.lbl_Close.TabIndex = 24;
            this.lbl_Close.Click += new System.EventHandler(this.lbl_Close_Click);
            this.lbl_Close.MouseEnter += new System.EventHandler(this.lbl_Close_MouseEnter);
            this.lbl_Close.MouseLeave += new System.EventHandler(this.lbl_Close_MouseLeave);
            // 
            // lbl_Min
            // 
            this.lbl_Min.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Min.Location = new System.Drawing.Point(948, 15);
            this.lbl_Min.Name = "lbl_Min";
            this.lbl_Min.Size = new System.Drawing.Size(30, 30);
            this.lbl_Min.TabIndex = 26;
            this.lbl_Min.Click += new System.EventHandler(this.lbl_Min_Click);
            this.lbl_Min.MouseEnter += new System.EventHandler(this.lbl_Min_MouseEnter);
            this.lbl_Min.MouseLeave += new System.EventHandler(this.lbl_Min_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblWelcome.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWelcome.ForeColor = System.Drawing.Color.White;
            this.lblWelcome.Location = new System.Drawing.Point(13, 697);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(217, 14);
            this.lblWelcome.TabIndex = 30;
            this.lblWelcome.Text = "欢迎使用星辰云聚宝盆软件 V3.20";
            this.lblWelcome.Click += new System.EventHandler(this.lblWelcome_Click);
            // 
            // lblErpName
            // 
            this.lblErpName.AutoSize = true;
            this.lblErpName.BackColor = System.Drawing.Color.Transparent;
            this.lblErpName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErpName.ForeColor = System.Drawing.Color.White;
            this.lblErpName.Location = new System.Drawing.Point(231, 697);
            this.lblErpName.Name = "lblErpName";
            this.lblErpName.Size = new System.Drawing.Size(49, 14);
            this.lblErpName.TabIndex = 31;
            this.lblErpName.Text = "label2";
            // 
            // lblHrName
            // 
            this.lblHrName.AutoSize = true;
            this.lblHrName.BackColor = System.Drawing.Color.Transparent;
            this.lblHrName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHrName.ForeColor = System.Drawing.Color.White;
            this.lblHrName.Location = new System.Drawing.Point(606, 697);
            this.lblHrName.Name = "lblHrName";
            this.lblHrName.Size = new System.Drawing.Size(49, 14);
            this.lblHrName.TabIndex = 32;
            this.lblHrName.Text = "label3";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(825, 697);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(49, 14);
            this.lblTime.TabIndex = 33;
            this.lblTime.Text = "label4";
            // 
            // btnHome
            // 
            this.btnHome.BackColor = System.Drawing.Color.Transparent;
            this.btnHome.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.Location = new System.Drawing.Point(50, 18);
            this.btnHome.Margin = new System.Windows.Forms.Padding(0);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(50, 25);
            this.btnHome.TabIndex = 61;
            this.btnHome.Text = "主页";
            this.btnHome.UseVisualStyleBackColor = false;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            this.btnHome.MouseEnter += new System.EventHandler(this.btnMenu_BackColor);
            // 
            // btnCorp
            // 
            this.btnCorp.BackColor = System.Drawing.Color.Transparent;
            this.btnCorp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCorp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCorp.FlatAppearance.BorderSize = 0;
            this.btnCorp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorp.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCorp.ForeColor = System.Drawing.Color.White;
            this.btnCorp.Location = new System.Drawing.Point(100, 18);
            this.btnCorp.Margin = new System.Windows.Forms.Padding(0);
            this.btnCorp.Name = "btnCorp";
            this.btnCorp.Size = new System.Drawing.Size(50, 25);
            this.btnCorp.TabIndex = 62;
            this.btnCorp.Text = "公司";
            this.btnCorp.UseVisualStyleBackColor = false;
            this.btnCorp.Click += new System.EventHandler(this.btnCorp_Click);
            this.btnCorp.MouseEnter += new System.EventHandler(this.btnMenu_BackColor);
            // 
            // btnPst
            // 
            this.btnPst.BackColor = System.Drawing.Color.Transparent;
            this.btnPst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPst.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPst.FlatAppearance.BorderSize = 0;
            this.btnPst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPst.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPst.ForeColor = System.Drawing.Color.White;
            this.btnPst.Location = new System.Drawing.Point(150, 18);
            this.btnPst.Margin = new System.Windows.Forms.Padding(0);
            this.btnPst.Name = "btnPst";
            this.btnPst.Size = new System.Drawing.Size(50, 25);
            this.btnPst.TabIndex = 63;
            this.btnPst.Text = "公共";
            this.btnPst.UseVisualStyleBackColor = false;
            this.btnPst.Click += new System.EventHandler(this.btnPst_Click);
            this.btnPst.MouseEnter += new System.EventHandler(this.btnMenu_BackColor);
            // 
            // btnSynoLia
            // 
            this.btnSynoLia.BackColor = System.Drawing.Color.Transparent;
            this.btnSynoLia.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSynoLia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSynoLia.FlatAppearance.BorderSize = 0;
            this.btnSynoLia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSynoLia.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSynoLia.ForeColor = System.Drawing.Color.White;
            this.btnSynoLia.Location = new System.Drawing.Point(200, 18);
            this.btnSynoLia.Margin = new System.Windows.Forms.Padding(0);
            this.btnSynoLia.Name = "btnSynoLia";
            this.btnSynoLia.Size = new System.Drawing.Size(50, 25);
            this.btnSynoLia.TabIndex = 64;
            this.btnSynoLia.Text = "星辰";
            this.btnSynoLia.UseVisualStyleBackColor = false;
            this.btnSynoLia.Click += new System.EventHandler(this.btnSynoLia_Click);
            // 
            // btnAuak
            // 
            this.btnAuak.BackColor = System.Drawing.Color.Transparent;
            this.btnAuak.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAuak.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAuak.FlatAppearance.BorderSize = 0;
            this.btnAuak.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAuak.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAuak.ForeColor = System.Drawing.Color.White;
            this.btnAuak.Location = new System.Drawing.Point(250, 18);
            this.btnAuak.Margin = new System.Windows.Forms.Padding(0);
            this.btnAuak.Name = "btnAuak";
            this.btnAuak.Size = new System.Drawing.Size(50, 25);
            this.btnAuak.TabIndex = 65;
            this.btnAuak.Text = "爱客";
            this.btnAuak.UseVisualStyleBackColor = false;
            this.btnAuak.Click += new System.EventHandler(this.btnAuak_Click);
            // 
            // btnGongZuo
            // 
            this.btnGongZuo.BackColor = System.Drawing.Color.Transparent;
            this.btnGongZuo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGongZuo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGongZuo.FlatAppearance.BorderSize = 0;
            this.btnGongZuo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGongZuo.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGongZuo.ForeColor = System.Drawing.Color.White;
            this.btnGongZuo.Location = new System.Drawing.Point(300, 18);
            this.btnGongZuo.Margin = new System.Windows.Forms.Padding(0);
            this.btnGongZuo.Name = "btnGongZuo";
            this.btnGongZuo.Size = new System.Drawing.Size(50, 25);
            this.btnGongZuo.TabIndex = 66;
            this.btnGongZuo.Text = "工作";
            this.btnGongZuo.UseVisualStyleBackColor = false;
            this.btnGongZuo.Click += new System.EventHandler(this.btnGongZuo_Click);
            // 
            // btnChina
            // 
            this.btnChina.BackColor = System.Drawing.Color.Transparent;
            this.btnChina.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnChina.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChina.FlatAppearance.BorderSize = 0;
            this.btnChina.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChina.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChina.ForeColor = System.Drawing.Color.DimGray;
            this.btnChina.Location = new System.Drawing.Point(350, 18);
            this.btnChina.Margin = new System.Windows.Forms.Padding(0);
            this.btnChina.Name = "btnChina";
            this.btnChina.Size = new System.Drawing.Size(50, 25);
            this.btnChina.TabIndex = 67;
            this.btnChina.Text = "黄页";
            this.btnChina.UseVisualStyleBackColor = false;
            this.btnChina.Visible = false;
            this.btnChina.Click += new System.EventHandler(this.btnChina_Click);
            // 
            // btnXun
            // 
            this.btnXun.BackColor = System.Drawing.Color.Transparent;
            this.btnXun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnXun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnXun.FlatAppearance.BorderSize = 0;
            this.btnXun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXun.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnXun.ForeColor = System.Drawing.Color.DimGray;
            this.btnXun.Location = new System.Drawing.Point(400, 18);
            this.btnXun.Margin = new System.Windows.Forms.Padding(0);
            this.btnXun.Name = "btnXun";
            this.btnXun.Size = new System.Drawing.Size(50, 25);
            this.btnXun.TabIndex = 68;
            this.btnXun.Text = "寻吧";
            this.btnXun.UseVisualStyleBackColor = false;
            this.btnXun.Visible = false;
            this.btnXun.Click += new System.EventHandler(this.btnXun_Click);
            // 
            // btnGuo
            // 
            this.btnGuo.BackColor = System.Drawing.Color.Transparent;
            this.btnGuo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnGuo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGuo.FlatAppearance.BorderSize = 0;
            this.btnGuo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuo.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGuo.ForeColor = System.Drawing.Color.White;
            this.btnGuo.Location = new System.Drawing.Point(500, 18);
            this.btnGuo.Margin = new System.Windows.Forms.Padding(0);
            this.btnGuo.Name = "btnGuo";
            this.btnGuo.Size = new System.Drawing.Size(50, 25);
            this.btnGuo.TabIndex = 69;
            this.btnGuo.Text = "华人";
            this.btnGuo.UseVisualStyleBackColor = false;
            this.btnGuo.Click += new System.EventHandler(this.btnGuo_Click);
            // 
            // btnShuMa
            // 
            this.btnShuMa.BackColor = System.Drawing.Color.Transparent;
            this.btnShuMa.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnShuMa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShuMa.FlatAppearance.BorderSize = 0;
            this.btnShuMa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShuMa.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShuMa.ForeColor = System.Drawing.Color.DimGray;
            this.btnShuMa.Location = new System.Drawing.Point(450, 18);
            this.btnShuMa.Margin = new System.Windows.Forms.Padding(0);
            this.btnShuMa.Name = "btnShuMa";
            this.btnShuMa.Size = new System.Drawing.Size(50, 25);
            this.btnShuMa.TabIndex = 70;
            this.btnShuMa.Text = "数码";
            this.btnShuMa.UseVisualStyleBackColor = false;
            this.btnShuMa.Visible = false;
            this.btnShuMa.Click += new System.EventHandler(this.btnShuMa_Click);
            // 
            // btnFuYin
            // 
            this.btnFuYin.BackColor = System.Drawing.Color.Transparent;
            this.btnFuYin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnFuYin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFuYin.FlatAppearance.BorderSize = 0;
            this.btnFuYin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFuYin.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFuYin.ForeColor = System.Drawing.Color.White;
            this.btnFuYin.Location = new System.Drawing.Point(550, 18);
            this.btnFuYin.Margin = new System.Windows.Forms.Padding(0);
            this.btnFuYin.Name = "btnFuYin";
            this.btnFuYin.Size = new System.Drawing.Size(50, 25);
            this.btnFuYin.TabIndex = 71;
            this.btnFuYin.Text = "福音";
            this.btnFuYin.UseVisualStyleBackColor = false;
            this.btnFuYin.Click += new System.EventHandler(this.btnFuYin_Click);
            // 
            // formMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::RallaLia.Resource1.main;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.btnFuYin);
            this.Controls.Add(this.btnShuMa);
            this.Controls.Add(this.btnGuo);
            this.Controls.Add(this.btnXun);
            this.Controls.Add(this.btnChina);
            this.Controls.Add(this.btnGongZuo);
            this.Controls.Add(this.btnAuak);
            this.Controls.Add(this.btnSynoLia);
            this.Controls.Add(this.btnPst);
            this.Controls.Add(this.btnCorp);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblErpName);
            this.Controls.Add(this.lblHrName);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lbl_Min);
            this.Controls.Add(this.lbl_Close);
            this.Controls.Add(this.pnlWb);
            this.Controls.Add(this.lblLoading);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1024, 720);
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星辰云聚宝盆";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new System.EventHandler(this.formMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.formMain_Paint);
            this.DoubleClick += new System.EventHandler(this.formMain_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Main_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Main_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Timer timDate;
        private System.Windows.Forms.Timer timComped;
        private System.Windows.Forms.Panel pnlWb;
        private System.Windows.Forms.Label lbl_Close;
        private System.Windows.Forms.Label lbl_Min;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblErpName;
        private System.Windows.Forms.Label lblHrName;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button btnCorp;
        private System.Windows.Forms.Button btnPst;
        private System.Windows.Forms.Button btnSynoLia;
        private System.Windows.Forms.Button btnAuak;
        private System.Windows.Forms.Button btnGongZuo;
        private System.Windows.Forms.Button btnChina;
        private System.Windows.Forms.Button btnXun;
        private System.Windows.Forms.Button btnGuo;
        private System.Windows.Forms.Button btnShuMa;
        private System.Windows.Forms.Button btnFuYin;
    }
}
