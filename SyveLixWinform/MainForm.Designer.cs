namespace SyveLix.Winform
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.btnGO = new Button();
            this.btnExit = new Button();
            this.panel6 = new Panel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.label6 = new Label();
            this.tbCWL = new TextBox();
            this.tbFWHM = new TextBox();
            this.label10 = new Label();
            this.panel5 = new Panel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.label7 = new Label();
            this.lbPortNo = new Label();
            this.label2 = new Label();
            this.lbRange = new Label();
            this.lbModel = new Label();
            this.label4 = new Label();
            this.panel4 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnConnect = new Button();
            this.btnDisconnect = new Button();
            this.panel3 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lbPath = new Label();
            this.btnPath = new Button();
            this.panel2 = new Panel();
            this.lbStatus = new Label();
            this.panel7 = new Panel();
            this.BookListBox = new ListBox();
            this.ImportButton = new Button();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.tableLayoutPanel5);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.tableLayoutPanel4);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(3);
            this.panel1.Size = new Size(387, 340);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.btnGO, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnExit, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Top;
            this.tableLayoutPanel3.Location = new Point(3, 265);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(381, 40);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // btnGO
            // 
            this.btnGO.Dock = DockStyle.Fill;
            this.btnGO.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnGO.Location = new Point(3, 3);
            this.btnGO.Name = "btnGO";
            this.btnGO.Size = new Size(184, 34);
            this.btnGO.TabIndex = 2;
            this.btnGO.Text = "Go";
            this.btnGO.UseVisualStyleBackColor = true;
            this.btnGO.Click += btnGO_Click;
            // 
            // btnExit
            // 
            this.btnExit.Dock = DockStyle.Fill;
            this.btnExit.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnExit.Location = new Point(193, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(185, 34);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += btnExit_Click;
            // 
            // panel6
            // 
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Location = new Point(3, 255);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(381, 10);
            this.panel6.TabIndex = 8;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbCWL, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbFWHM, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel5.Dock = DockStyle.Top;
            this.tableLayoutPanel5.Location = new Point(3, 194);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new Size(381, 61);
            this.tableLayoutPanel5.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label6.Location = new Point(74, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(37, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "CWL:";
            // 
            // tbCWL
            // 
            this.tbCWL.Dock = DockStyle.Fill;
            this.tbCWL.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.tbCWL.Location = new Point(117, 3);
            this.tbCWL.Name = "tbCWL";
            this.tbCWL.Size = new Size(261, 25);
            this.tbCWL.TabIndex = 6;
            // 
            // tbFWHM
            // 
            this.tbFWHM.Dock = DockStyle.Fill;
            this.tbFWHM.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.tbFWHM.Location = new Point(117, 33);
            this.tbFWHM.Name = "tbFWHM";
            this.tbFWHM.Size = new Size(261, 25);
            this.tbFWHM.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Right;
            this.label10.AutoSize = true;
            this.label10.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label10.Location = new Point(61, 37);
            this.label10.Name = "label10";
            this.label10.Size = new Size(50, 17);
            this.label10.TabIndex = 5;
            this.label10.Text = "FWHM:";
            // 
            // panel5
            // 
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(3, 184);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(381, 10);
            this.panel5.TabIndex = 6;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel4.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lbPortNo, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lbRange, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lbModel, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel4.Dock = DockStyle.Top;
            this.tableLayoutPanel4.Location = new Point(3, 96);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new Size(381, 88);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label7.Location = new Point(53, 64);
            this.label7.Name = "label7";
            this.label7.Size = new Size(58, 17);
            this.label7.TabIndex = 7;
            this.label7.Text = "Port No:";
            // 
            // lbPortNo
            // 
            this.lbPortNo.Anchor = AnchorStyles.Left;
            this.lbPortNo.AutoSize = true;
            this.lbPortNo.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lbPortNo.Location = new Point(117, 64);
            this.lbPortNo.Name = "lbPortNo";
            this.lbPortNo.Size = new Size(55, 17);
            this.lbPortNo.TabIndex = 6;
            this.lbPortNo.Text = "Port No";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label2.Location = new Point(62, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Model:";
            // 
            // lbRange
            // 
            this.lbRange.Anchor = AnchorStyles.Left;
            this.lbRange.AutoSize = true;
            this.lbRange.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lbRange.Location = new Point(117, 35);
            this.lbRange.Name = "lbRange";
            this.lbRange.Size = new Size(83, 17);
            this.lbRange.TabIndex = 2;
            this.lbRange.Text = "Wave Range";
            // 
            // lbModel
            // 
            this.lbModel.Anchor = AnchorStyles.Left;
            this.lbModel.AutoSize = true;
            this.lbModel.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lbModel.Location = new Point(117, 6);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new Size(46, 17);
            this.lbModel.TabIndex = 4;
            this.lbModel.Text = "Model";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.label4.Location = new Point(62, 35);
            this.label4.Name = "label4";
            this.label4.Size = new Size(49, 17);
            this.label4.TabIndex = 5;
            this.label4.Text = "Range:";
            // 
            // panel4
            // 
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(3, 86);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(381, 10);
            this.panel4.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnConnect, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDisconnect, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Location = new Point(3, 46);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(381, 40);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnConnect
            // 
            this.btnConnect.Dock = DockStyle.Fill;
            this.btnConnect.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnConnect.Location = new Point(3, 3);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new Size(184, 34);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += btnConnect_Click;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Dock = DockStyle.Fill;
            this.btnDisconnect.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnDisconnect.Location = new Point(193, 3);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new Size(185, 34);
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += btnDisconnect_Click;
            // 
            // panel3
            // 
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(3, 36);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(381, 10);
            this.panel3.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.lbPath, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPath, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(381, 33);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbPath
            // 
            this.lbPath.Anchor = AnchorStyles.Left;
            this.lbPath.AutoSize = true;
            this.lbPath.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lbPath.Location = new Point(3, 8);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new Size(57, 17);
            this.lbPath.TabIndex = 2;
            this.lbPath.Text = "file path";
            // 
            // btnPath
            // 
            this.btnPath.Dock = DockStyle.Fill;
            this.btnPath.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.btnPath.Location = new Point(288, 3);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new Size(90, 27);
            this.btnPath.TabIndex = 1;
            this.btnPath.Text = "Open";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += btnPath_Click;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbStatus);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 340);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(387, 41);
            this.panel2.TabIndex = 0;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.lbStatus.Location = new Point(12, 15);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(53, 17);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "Status...";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.BookListBox);
            this.panel7.Controls.Add(this.ImportButton);
            this.panel7.Dock = DockStyle.Right;
            this.panel7.Location = new Point(387, 0);
            this.panel7.Name = "panel7";
            this.panel7.Padding = new Padding(3);
            this.panel7.Size = new Size(250, 381);
            this.panel7.TabIndex = 2;
            // 
            // BookListBox
            // 
            this.BookListBox.Dock = DockStyle.Fill;
            this.BookListBox.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.BookListBox.Location = new Point(3, 3);
            this.BookListBox.Name = "BookListBox";
            this.BookListBox.Size = new Size(244, 335);
            this.BookListBox.TabIndex = 0;
            // 
            // ImportButton
            // 
            this.ImportButton.Dock = DockStyle.Bottom;
            this.ImportButton.Font = new Font("맑은 고딕", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
            this.ImportButton.Location = new Point(3, 338);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new Size(244, 40);
            this.ImportButton.TabIndex = 1;
            this.ImportButton.Text = "Import";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += HandleImportButtonClick;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(637, 381);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel7);
            this.Name = "MainForm";
            this.Text = "SyveLix";
            this.Load += HandleMainFormLoad;
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnPath;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnConnect;
        private Button btnDisconnect;
        private Panel panel3;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnGO;
        private Button btnExit;
        private Panel panel6;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label6;
        private TextBox tbCWL;
        private TextBox tbFWHM;
        private Label label10;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label7;
        private Label lbPortNo;
        private Label label2;
        private Label lbRange;
        private Label lbModel;
        private Label label4;
        private Panel panel4;
        private Label lbPath;
        private Label lbStatus;
        private Panel panel7;
        private ListBox BookListBox;
        private Button ImportButton;
    }
}
