using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SynoliaPostLib;

namespace synoliaPost_RuleTool
{
    /// <summary>
    /// 提取器：在粘贴的 HTML 上试验 开始/结束/正则/过滤 规则，列出提取到的各项和个数。
    /// </summary>
    public class ExtractViewer : System.Windows.Forms.Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private RichTextBox htmlInput;
        private TextBox startInput;
        private TextBox endInput;
        private TextBox patternInput;
        private TextBox filterInput;
        private Button btnExtract;
        private Label item_count;
        private RichTextBox itemCode;

        public ExtractViewer()
        {
            InitializeComponent();
        }

        private void btnExtract_Click(object sender, EventArgs e)
        {
            List<string> items = ProcessHelper.ExtractItems(htmlInput.Text, startInput.Text, endInput.Text, patternInput.Text, filterInput.Text);
            itemCode.Text = "";
            foreach (string item in items)
            {
                itemCode.AppendText("\r\n\r\n================这======里======是======分======隔======符====================\r\n");
                itemCode.AppendText(item);
            }
            item_count.Text = items.Count.ToString();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.htmlInput = new System.Windows.Forms.RichTextBox();
            this.startInput = new System.Windows.Forms.TextBox();
            this.endInput = new System.Windows.Forms.TextBox();
            this.patternInput = new System.Windows.Forms.TextBox();
            this.filterInput = new System.Windows.Forms.TextBox();
            this.btnExtract = new System.Windows.Forms.Button();
            this.item_count = new System.Windows.Forms.Label();
            this.itemCode = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "页面Htm代码：";
            // 
            // htmlInput
            // 
            this.htmlInput.Location = new System.Drawing.Point(12, 30);
            this.htmlInput.Name = "htmlInput";
            this.htmlInput.Size = new System.Drawing.Size(760, 200);
            this.htmlInput.TabIndex = 0;
            this.htmlInput.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 245);
            this.label2.Name = "label2";
            this.label2.Text = "开始：";
            // 
            // startInput
            // 
            this.startInput.Location = new System.Drawing.Point(60, 242);
            this.startInput.Name = "startInput";
            this.startInput.Size = new System.Drawing.Size(320, 21);
            this.startInput.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(400, 245);
            this.label3.Name = "label3";
            this.label3.Text = "结束：";
            // 
            // endInput
            // 
            this.endInput.Location = new System.Drawing.Point(448, 242);
            this.endInput.Name = "endInput";
            this.endInput.Size = new System.Drawing.Size(324, 21);
            this.endInput.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 275);
            this.label4.Name = "label4";
            this.label4.Text = "正则：";
            // 
            // patternInput
            // 
            this.patternInput.Location = new System.Drawing.Point(60, 272);
            this.patternInput.Name = "patternInput";
            this.patternInput.Size = new System.Drawing.Size(320, 21);
            this.patternInput.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(400, 275);
            this.label5.Name = "label5";
            this.label5.Text = "过滤：";
            // 
            // filterInput
            // 
            this.filterInput.Location = new System.Drawing.Point(448, 272);
            this.filterInput.Name = "filterInput";
            this.filterInput.Size = new System.Drawing.Size(324, 21);
            this.filterInput.TabIndex = 4;
            // 
            // btnExtract
            // 
            this.btnExtract.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExtract.Location = new System.Drawing.Point(12, 302);
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.Size = new System.Drawing.Size(90, 32);
            this.btnExtract.TabIndex = 5;
            this.btnExtract.Text = "提取";
            this.btnExtract.UseVisualStyleBackColor = true;
            this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(120, 313);
            this.label6.Name = "label6";
            this.label6.Text = "提取到的Item个数：";
            // 
            // item_count
            // 
            this.item_count.AutoSize = true;
            this.item_count.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.item_count.Location = new System.Drawing.Point(240, 313);
            this.item_count.Name = "item_count";
            // 
            // itemCode
            // 
            this.itemCode.Location = new System.Drawing.Point(12, 342);
            this.itemCode.Name = "itemCode";
            this.itemCode.Size = new System.Drawing.Size(760, 210);
            this.itemCode.TabIndex = 6;
            this.itemCode.Text = "";
            // 
            // ExtractViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.itemCode);
            this.Controls.Add(this.item_count);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnExtract);
            this.Controls.Add(this.filterInput);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.patternInput);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.endInput);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.startInput);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htmlInput);
            this.Controls.Add(this.label1);
            this.Name = "ExtractViewer";
            this.ShowIcon = false;
            this.Text = "synoliaPost提取器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
