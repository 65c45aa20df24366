namespace CanLine2Pc
{
    partial class frmGraphConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraphConfig));
            this.tabControl_LG = new System.Windows.Forms.TabControl();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.dGrid_L = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel17 = new System.Windows.Forms.Panel();
            this.btnDow6 = new System.Windows.Forms.Button();
            this.btnUpp6 = new System.Windows.Forms.Button();
            this.btnDel6 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnLogDir = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txbLogDir = new System.Windows.Forms.TextBox();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.txbLogRate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPageMon = new System.Windows.Forms.TabPage();
            this.dGrid_M = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnDow7 = new System.Windows.Forms.Button();
            this.btnUpp7 = new System.Windows.Forms.Button();
            this.btnDel7 = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chkMon = new System.Windows.Forms.CheckBox();
            this.tabPageGraph1 = new System.Windows.Forms.TabPage();
            this.tabControl_G = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dGrid_G1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel12 = new System.Windows.Forms.Panel();
            this.btnDow1 = new System.Windows.Forms.Button();
            this.btnUpp1 = new System.Windows.Forms.Button();
            this.btnDel1 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkDisplay1 = new System.Windows.Forms.CheckBox();
            this.txbY_Tick1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbY_Max1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbY_Min1 = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dGrid_G2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkDisplay2 = new System.Windows.Forms.CheckBox();
            this.txbY_Tick2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txbY_Max2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txbY_Min2 = new System.Windows.Forms.TextBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.btnDow2 = new System.Windows.Forms.Button();
            this.btnUpp2 = new System.Windows.Forms.Button();
            this.btnDel2 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dGrid_G3 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkDisplay3 = new System.Windows.Forms.CheckBox();
            this.txbY_Tick3 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txbY_Max3 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txbY_Min3 = new System.Windows.Forms.TextBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.btnDow3 = new System.Windows.Forms.Button();
            this.btnUpp3 = new System.Windows.Forms.Button();
            this.btnDel3 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbX_Tick = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txbX_Rate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txbX_Num = new System.Windows.Forms.TextBox();
            this.btnLog = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl_S = new System.Windows.Forms.TabControl();
            this.tabCAN1 = new System.Windows.Forms.TabPage();
            this.dGrid_S1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnFindUpp1 = new System.Windows.Forms.Button();
            this.btnFindDown1 = new System.Windows.Forms.Button();
            this.txbSerch1 = new System.Windows.Forms.TextBox();
            this.tabCAN2 = new System.Windows.Forms.TabPage();
            this.dGrid_S2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnFindUpp2 = new System.Windows.Forms.Button();
            this.btnFindDown2 = new System.Windows.Forms.Button();
            this.txbSerch2 = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.tabControl_LG.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_L)).BeginInit();
            this.panel17.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPageMon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_M)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPageGraph1.SuspendLayout();
            this.tabControl_G.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G1)).BeginInit();
            this.panel12.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G2)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G3)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl_S.SuspendLayout();
            this.tabCAN1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_S1)).BeginInit();
            this.panel9.SuspendLayout();
            this.tabCAN2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_S2)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_LG
            // 
            this.tabControl_LG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl_LG.Controls.Add(this.tabPageLog);
            this.tabControl_LG.Controls.Add(this.tabPageMon);
            this.tabControl_LG.Controls.Add(this.tabPageGraph1);
            this.tabControl_LG.Location = new System.Drawing.Point(8, 40);
            this.tabControl_LG.Multiline = true;
            this.tabControl_LG.Name = "tabControl_LG";
            this.tabControl_LG.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl_LG.SelectedIndex = 0;
            this.tabControl_LG.Size = new System.Drawing.Size(376, 529);
            this.tabControl_LG.TabIndex = 14;
            // 
            // tabPageLog
            // 
            this.tabPageLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLog.Controls.Add(this.dGrid_L);
            this.tabPageLog.Controls.Add(this.panel17);
            this.tabPageLog.Controls.Add(this.panel3);
            this.tabPageLog.Location = new System.Drawing.Point(4, 25);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(368, 500);
            this.tabPageLog.TabIndex = 5;
            this.tabPageLog.Text = "Log";
            // 
            // dGrid_L
            // 
            this.dGrid_L.AllowUserToAddRows = false;
            this.dGrid_L.AllowUserToDeleteRows = false;
            this.dGrid_L.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_L.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.Column2});
            this.dGrid_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_L.Location = new System.Drawing.Point(3, 88);
            this.dGrid_L.Name = "dGrid_L";
            this.dGrid_L.ReadOnly = true;
            this.dGrid_L.RowHeadersVisible = false;
            this.dGrid_L.RowTemplate.Height = 21;
            this.dGrid_L.Size = new System.Drawing.Size(362, 377);
            this.dGrid_L.TabIndex = 17;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "No";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 40;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "CH";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Signal Name";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 150;
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.btnDow6);
            this.panel17.Controls.Add(this.btnUpp6);
            this.panel17.Controls.Add(this.btnDel6);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel17.Location = new System.Drawing.Point(3, 465);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(362, 32);
            this.panel17.TabIndex = 16;
            // 
            // btnDow6
            // 
            this.btnDow6.Location = new System.Drawing.Point(168, 0);
            this.btnDow6.Name = "btnDow6";
            this.btnDow6.Size = new System.Drawing.Size(72, 32);
            this.btnDow6.TabIndex = 21;
            this.btnDow6.Text = "▼";
            this.btnDow6.UseVisualStyleBackColor = true;
            this.btnDow6.Click += new System.EventHandler(this.btnDow6_Click);
            // 
            // btnUpp6
            // 
            this.btnUpp6.Location = new System.Drawing.Point(96, 0);
            this.btnUpp6.Name = "btnUpp6";
            this.btnUpp6.Size = new System.Drawing.Size(72, 32);
            this.btnUpp6.TabIndex = 20;
            this.btnUpp6.Text = "▲";
            this.btnUpp6.UseVisualStyleBackColor = true;
            this.btnUpp6.Click += new System.EventHandler(this.btnUpp6_Click);
            // 
            // btnDel6
            // 
            this.btnDel6.Image = ((System.Drawing.Image)(resources.GetObject("btnDel6.Image")));
            this.btnDel6.Location = new System.Drawing.Point(0, 0);
            this.btnDel6.Name = "btnDel6";
            this.btnDel6.Size = new System.Drawing.Size(80, 32);
            this.btnDel6.TabIndex = 19;
            this.btnDel6.Text = "Delete";
            this.btnDel6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel6.UseVisualStyleBackColor = true;
            this.btnDel6.Click += new System.EventHandler(this.btnDel6_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnLogDir);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.txbLogDir);
            this.panel3.Controls.Add(this.chkLog);
            this.panel3.Controls.Add(this.txbLogRate);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(362, 85);
            this.panel3.TabIndex = 10;
            // 
            // btnLogDir
            // 
            this.btnLogDir.Image = ((System.Drawing.Image)(resources.GetObject("btnLogDir.Image")));
            this.btnLogDir.Location = new System.Drawing.Point(288, 56);
            this.btnLogDir.Name = "btnLogDir";
            this.btnLogDir.Size = new System.Drawing.Size(40, 24);
            this.btnLogDir.TabIndex = 12;
            this.btnLogDir.UseVisualStyleBackColor = true;
            this.btnLogDir.Click += new System.EventHandler(this.btnLogDir_Click);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(128, 24);
            this.label14.TabIndex = 11;
            this.label14.Text = "Log保存フォルダ";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txbLogDir
            // 
            this.txbLogDir.Location = new System.Drawing.Point(8, 56);
            this.txbLogDir.Name = "txbLogDir";
            this.txbLogDir.Size = new System.Drawing.Size(280, 22);
            this.txbLogDir.TabIndex = 10;
            // 
            // chkLog
            // 
            this.chkLog.Location = new System.Drawing.Point(16, 8);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(56, 24);
            this.chkLog.TabIndex = 9;
            this.chkLog.Text = "有効";
            this.chkLog.UseVisualStyleBackColor = true;
            // 
            // txbLogRate
            // 
            this.txbLogRate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbLogRate.Location = new System.Drawing.Point(192, 8);
            this.txbLogRate.Name = "txbLogRate";
            this.txbLogRate.Size = new System.Drawing.Size(64, 22);
            this.txbLogRate.TabIndex = 7;
            this.txbLogRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbLogRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbLogRate_KeyPress);
            this.txbLogRate.Validating += new System.ComponentModel.CancelEventHandler(this.txbLogRate_Validating);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(88, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 24);
            this.label8.TabIndex = 6;
            this.label8.Text = "ｻﾝﾌﾟﾙ周期[ms]";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageMon
            // 
            this.tabPageMon.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMon.Controls.Add(this.dGrid_M);
            this.tabPageMon.Controls.Add(this.panel7);
            this.tabPageMon.Controls.Add(this.panel6);
            this.tabPageMon.Location = new System.Drawing.Point(4, 25);
            this.tabPageMon.Name = "tabPageMon";
            this.tabPageMon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMon.Size = new System.Drawing.Size(368, 500);
            this.tabPageMon.TabIndex = 6;
            this.tabPageMon.Text = "Monitor";
            // 
            // dGrid_M
            // 
            this.dGrid_M.AllowUserToAddRows = false;
            this.dGrid_M.AllowUserToDeleteRows = false;
            this.dGrid_M.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_M.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17});
            this.dGrid_M.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_M.Location = new System.Drawing.Point(3, 48);
            this.dGrid_M.Name = "dGrid_M";
            this.dGrid_M.ReadOnly = true;
            this.dGrid_M.RowHeadersVisible = false;
            this.dGrid_M.RowTemplate.Height = 21;
            this.dGrid_M.Size = new System.Drawing.Size(362, 417);
            this.dGrid_M.TabIndex = 18;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "No";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 40;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "CH";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 60;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 150;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnDow7);
            this.panel7.Controls.Add(this.btnUpp7);
            this.panel7.Controls.Add(this.btnDel7);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(3, 465);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(362, 32);
            this.panel7.TabIndex = 17;
            // 
            // btnDow7
            // 
            this.btnDow7.Location = new System.Drawing.Point(168, 0);
            this.btnDow7.Name = "btnDow7";
            this.btnDow7.Size = new System.Drawing.Size(72, 32);
            this.btnDow7.TabIndex = 21;
            this.btnDow7.Text = "▼";
            this.btnDow7.UseVisualStyleBackColor = true;
            this.btnDow7.Click += new System.EventHandler(this.btnDow6_Click);
            // 
            // btnUpp7
            // 
            this.btnUpp7.Location = new System.Drawing.Point(96, 0);
            this.btnUpp7.Name = "btnUpp7";
            this.btnUpp7.Size = new System.Drawing.Size(72, 32);
            this.btnUpp7.TabIndex = 20;
            this.btnUpp7.Text = "▲";
            this.btnUpp7.UseVisualStyleBackColor = true;
            this.btnUpp7.Click += new System.EventHandler(this.btnUpp6_Click);
            // 
            // btnDel7
            // 
            this.btnDel7.Image = ((System.Drawing.Image)(resources.GetObject("btnDel7.Image")));
            this.btnDel7.Location = new System.Drawing.Point(0, 0);
            this.btnDel7.Name = "btnDel7";
            this.btnDel7.Size = new System.Drawing.Size(80, 32);
            this.btnDel7.TabIndex = 19;
            this.btnDel7.Text = "Delete";
            this.btnDel7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel7.UseVisualStyleBackColor = true;
            this.btnDel7.Click += new System.EventHandler(this.btnDel6_Click);
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.chkMon);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(362, 45);
            this.panel6.TabIndex = 11;
            // 
            // chkMon
            // 
            this.chkMon.Location = new System.Drawing.Point(16, 8);
            this.chkMon.Name = "chkMon";
            this.chkMon.Size = new System.Drawing.Size(56, 24);
            this.chkMon.TabIndex = 9;
            this.chkMon.Text = "有効";
            this.chkMon.UseVisualStyleBackColor = true;
            // 
            // tabPageGraph1
            // 
            this.tabPageGraph1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGraph1.Controls.Add(this.tabControl_G);
            this.tabPageGraph1.Controls.Add(this.panel1);
            this.tabPageGraph1.Location = new System.Drawing.Point(4, 25);
            this.tabPageGraph1.Name = "tabPageGraph1";
            this.tabPageGraph1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGraph1.Size = new System.Drawing.Size(368, 500);
            this.tabPageGraph1.TabIndex = 0;
            this.tabPageGraph1.Tag = "0";
            this.tabPageGraph1.Text = "Graph";
            // 
            // tabControl_G
            // 
            this.tabControl_G.Controls.Add(this.tabPage1);
            this.tabControl_G.Controls.Add(this.tabPage2);
            this.tabControl_G.Controls.Add(this.tabPage3);
            this.tabControl_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_G.Location = new System.Drawing.Point(3, 64);
            this.tabControl_G.Multiline = true;
            this.tabControl_G.Name = "tabControl_G";
            this.tabControl_G.SelectedIndex = 0;
            this.tabControl_G.Size = new System.Drawing.Size(362, 433);
            this.tabControl_G.TabIndex = 18;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.dGrid_G1);
            this.tabPage1.Controls.Add(this.panel12);
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(354, 404);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "0";
            this.tabPage1.Text = "Graph1";
            // 
            // dGrid_G1
            // 
            this.dGrid_G1.AllowUserToAddRows = false;
            this.dGrid_G1.AllowUserToDeleteRows = false;
            this.dGrid_G1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_G1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Column5});
            this.dGrid_G1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_G1.Location = new System.Drawing.Point(3, 64);
            this.dGrid_G1.Name = "dGrid_G1";
            this.dGrid_G1.ReadOnly = true;
            this.dGrid_G1.RowHeadersVisible = false;
            this.dGrid_G1.RowTemplate.Height = 21;
            this.dGrid_G1.Size = new System.Drawing.Size(348, 305);
            this.dGrid_G1.TabIndex = 17;
            this.dGrid_G1.Click += new System.EventHandler(this.dGrid_G1_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "No";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "CH";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Color";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 55;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.btnDow1);
            this.panel12.Controls.Add(this.btnUpp1);
            this.panel12.Controls.Add(this.btnDel1);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(3, 369);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(348, 32);
            this.panel12.TabIndex = 16;
            // 
            // btnDow1
            // 
            this.btnDow1.Location = new System.Drawing.Point(168, 0);
            this.btnDow1.Name = "btnDow1";
            this.btnDow1.Size = new System.Drawing.Size(72, 32);
            this.btnDow1.TabIndex = 21;
            this.btnDow1.Text = "▼";
            this.btnDow1.UseVisualStyleBackColor = true;
            this.btnDow1.Click += new System.EventHandler(this.btnDow1_Click);
            // 
            // btnUpp1
            // 
            this.btnUpp1.Location = new System.Drawing.Point(96, 0);
            this.btnUpp1.Name = "btnUpp1";
            this.btnUpp1.Size = new System.Drawing.Size(72, 32);
            this.btnUpp1.TabIndex = 20;
            this.btnUpp1.Text = "▲";
            this.btnUpp1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpp1.UseVisualStyleBackColor = true;
            this.btnUpp1.Click += new System.EventHandler(this.btnUpp1_Click);
            // 
            // btnDel1
            // 
            this.btnDel1.Image = ((System.Drawing.Image)(resources.GetObject("btnDel1.Image")));
            this.btnDel1.Location = new System.Drawing.Point(0, 0);
            this.btnDel1.Name = "btnDel1";
            this.btnDel1.Size = new System.Drawing.Size(80, 32);
            this.btnDel1.TabIndex = 19;
            this.btnDel1.Text = "Delete";
            this.btnDel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel1.UseVisualStyleBackColor = true;
            this.btnDel1.Click += new System.EventHandler(this.btnDel1_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.chkDisplay1);
            this.panel4.Controls.Add(this.txbY_Tick1);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.txbY_Max1);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.txbY_Min1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(348, 61);
            this.panel4.TabIndex = 9;
            // 
            // chkDisplay1
            // 
            this.chkDisplay1.AutoSize = true;
            this.chkDisplay1.Location = new System.Drawing.Point(16, 8);
            this.chkDisplay1.Name = "chkDisplay1";
            this.chkDisplay1.Size = new System.Drawing.Size(56, 19);
            this.chkDisplay1.TabIndex = 8;
            this.chkDisplay1.Text = "有効";
            this.chkDisplay1.UseVisualStyleBackColor = true;
            // 
            // txbY_Tick1
            // 
            this.txbY_Tick1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Tick1.Location = new System.Drawing.Point(80, 32);
            this.txbY_Tick1.Name = "txbY_Tick1";
            this.txbY_Tick1.Size = new System.Drawing.Size(64, 22);
            this.txbY_Tick1.TabIndex = 7;
            this.txbY_Tick1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Tick1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Tick1_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Y軸目盛";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Max1
            // 
            this.txbY_Max1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Max1.Location = new System.Drawing.Point(232, 8);
            this.txbY_Max1.Name = "txbY_Max1";
            this.txbY_Max1.Size = new System.Drawing.Size(64, 22);
            this.txbY_Max1.TabIndex = 5;
            this.txbY_Max1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Max1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(152, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "Y軸最小値";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(152, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Y軸最大値";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Min1
            // 
            this.txbY_Min1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Min1.Location = new System.Drawing.Point(232, 32);
            this.txbY_Min1.Name = "txbY_Min1";
            this.txbY_Min1.Size = new System.Drawing.Size(64, 22);
            this.txbY_Min1.TabIndex = 6;
            this.txbY_Min1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Min1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.dGrid_G2);
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel13);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(354, 404);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Tag = "1";
            this.tabPage2.Text = "Graph2";
            // 
            // dGrid_G2
            // 
            this.dGrid_G2.AllowUserToAddRows = false;
            this.dGrid_G2.AllowUserToDeleteRows = false;
            this.dGrid_G2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_G2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            this.dGrid_G2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_G2.Location = new System.Drawing.Point(3, 64);
            this.dGrid_G2.Name = "dGrid_G2";
            this.dGrid_G2.ReadOnly = true;
            this.dGrid_G2.RowHeadersVisible = false;
            this.dGrid_G2.RowTemplate.Height = 21;
            this.dGrid_G2.Size = new System.Drawing.Size(348, 305);
            this.dGrid_G2.TabIndex = 19;
            this.dGrid_G2.Click += new System.EventHandler(this.dGrid_G1_Click);
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "No";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 40;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "CH";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 60;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 150;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Color";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 55;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chkDisplay2);
            this.panel2.Controls.Add(this.txbY_Tick2);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txbY_Max2);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txbY_Min2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(348, 61);
            this.panel2.TabIndex = 18;
            // 
            // chkDisplay2
            // 
            this.chkDisplay2.AutoSize = true;
            this.chkDisplay2.Location = new System.Drawing.Point(16, 8);
            this.chkDisplay2.Name = "chkDisplay2";
            this.chkDisplay2.Size = new System.Drawing.Size(56, 19);
            this.chkDisplay2.TabIndex = 9;
            this.chkDisplay2.Text = "有効";
            this.chkDisplay2.UseVisualStyleBackColor = true;
            // 
            // txbY_Tick2
            // 
            this.txbY_Tick2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Tick2.Location = new System.Drawing.Point(80, 32);
            this.txbY_Tick2.Name = "txbY_Tick2";
            this.txbY_Tick2.Size = new System.Drawing.Size(64, 22);
            this.txbY_Tick2.TabIndex = 7;
            this.txbY_Tick2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Tick2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Tick1_KeyPress);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 24);
            this.label7.TabIndex = 1;
            this.label7.Text = "Y軸目盛";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Max2
            // 
            this.txbY_Max2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Max2.Location = new System.Drawing.Point(232, 8);
            this.txbY_Max2.Name = "txbY_Max2";
            this.txbY_Max2.Size = new System.Drawing.Size(64, 22);
            this.txbY_Max2.TabIndex = 5;
            this.txbY_Max2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Max2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(152, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 24);
            this.label9.TabIndex = 3;
            this.label9.Text = "Y軸最小値";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(152, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 24);
            this.label10.TabIndex = 2;
            this.label10.Text = "Y軸最大値";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Min2
            // 
            this.txbY_Min2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Min2.Location = new System.Drawing.Point(232, 32);
            this.txbY_Min2.Name = "txbY_Min2";
            this.txbY_Min2.Size = new System.Drawing.Size(64, 22);
            this.txbY_Min2.TabIndex = 6;
            this.txbY_Min2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Min2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.btnDow2);
            this.panel13.Controls.Add(this.btnUpp2);
            this.panel13.Controls.Add(this.btnDel2);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel13.Location = new System.Drawing.Point(3, 369);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(348, 32);
            this.panel13.TabIndex = 17;
            // 
            // btnDow2
            // 
            this.btnDow2.Location = new System.Drawing.Point(168, 0);
            this.btnDow2.Name = "btnDow2";
            this.btnDow2.Size = new System.Drawing.Size(72, 32);
            this.btnDow2.TabIndex = 21;
            this.btnDow2.Text = "▼";
            this.btnDow2.UseVisualStyleBackColor = true;
            this.btnDow2.Click += new System.EventHandler(this.btnDow1_Click);
            // 
            // btnUpp2
            // 
            this.btnUpp2.Location = new System.Drawing.Point(96, 0);
            this.btnUpp2.Name = "btnUpp2";
            this.btnUpp2.Size = new System.Drawing.Size(72, 32);
            this.btnUpp2.TabIndex = 20;
            this.btnUpp2.Text = "▲";
            this.btnUpp2.UseVisualStyleBackColor = true;
            this.btnUpp2.Click += new System.EventHandler(this.btnUpp1_Click);
            // 
            // btnDel2
            // 
            this.btnDel2.Image = ((System.Drawing.Image)(resources.GetObject("btnDel2.Image")));
            this.btnDel2.Location = new System.Drawing.Point(0, 0);
            this.btnDel2.Name = "btnDel2";
            this.btnDel2.Size = new System.Drawing.Size(80, 32);
            this.btnDel2.TabIndex = 19;
            this.btnDel2.Text = "Delete";
            this.btnDel2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel2.UseVisualStyleBackColor = true;
            this.btnDel2.Click += new System.EventHandler(this.btnDel1_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.dGrid_G3);
            this.tabPage3.Controls.Add(this.panel5);
            this.tabPage3.Controls.Add(this.panel14);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(354, 404);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "2";
            this.tabPage3.Text = "Graph3";
            // 
            // dGrid_G3
            // 
            this.dGrid_G3.AllowUserToAddRows = false;
            this.dGrid_G3.AllowUserToDeleteRows = false;
            this.dGrid_G3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_G3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15});
            this.dGrid_G3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_G3.Location = new System.Drawing.Point(3, 64);
            this.dGrid_G3.Name = "dGrid_G3";
            this.dGrid_G3.ReadOnly = true;
            this.dGrid_G3.RowHeadersVisible = false;
            this.dGrid_G3.RowTemplate.Height = 21;
            this.dGrid_G3.Size = new System.Drawing.Size(348, 305);
            this.dGrid_G3.TabIndex = 19;
            this.dGrid_G3.Click += new System.EventHandler(this.dGrid_G1_Click);
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "No";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 40;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "CH";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 60;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 150;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "Color";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 55;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.chkDisplay3);
            this.panel5.Controls.Add(this.txbY_Tick3);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Controls.Add(this.txbY_Max3);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.txbY_Min3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(348, 61);
            this.panel5.TabIndex = 18;
            // 
            // chkDisplay3
            // 
            this.chkDisplay3.AutoSize = true;
            this.chkDisplay3.Location = new System.Drawing.Point(16, 8);
            this.chkDisplay3.Name = "chkDisplay3";
            this.chkDisplay3.Size = new System.Drawing.Size(56, 19);
            this.chkDisplay3.TabIndex = 9;
            this.chkDisplay3.Text = "有効";
            this.chkDisplay3.UseVisualStyleBackColor = true;
            // 
            // txbY_Tick3
            // 
            this.txbY_Tick3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Tick3.Location = new System.Drawing.Point(80, 32);
            this.txbY_Tick3.Name = "txbY_Tick3";
            this.txbY_Tick3.Size = new System.Drawing.Size(64, 22);
            this.txbY_Tick3.TabIndex = 7;
            this.txbY_Tick3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Tick3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Tick1_KeyPress);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 24);
            this.label11.TabIndex = 1;
            this.label11.Text = "Y軸目盛";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Max3
            // 
            this.txbY_Max3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Max3.Location = new System.Drawing.Point(232, 8);
            this.txbY_Max3.Name = "txbY_Max3";
            this.txbY_Max3.Size = new System.Drawing.Size(64, 22);
            this.txbY_Max3.TabIndex = 5;
            this.txbY_Max3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Max3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(152, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 24);
            this.label12.TabIndex = 3;
            this.label12.Text = "Y軸最小値";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(152, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 24);
            this.label13.TabIndex = 2;
            this.label13.Text = "Y軸最大値";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbY_Min3
            // 
            this.txbY_Min3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbY_Min3.Location = new System.Drawing.Point(232, 32);
            this.txbY_Min3.Name = "txbY_Min3";
            this.txbY_Min3.Size = new System.Drawing.Size(64, 22);
            this.txbY_Min3.TabIndex = 6;
            this.txbY_Min3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbY_Min3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbY_Min1_KeyPress);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.btnDow3);
            this.panel14.Controls.Add(this.btnUpp3);
            this.panel14.Controls.Add(this.btnDel3);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Location = new System.Drawing.Point(3, 369);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(348, 32);
            this.panel14.TabIndex = 17;
            // 
            // btnDow3
            // 
            this.btnDow3.Location = new System.Drawing.Point(168, 0);
            this.btnDow3.Name = "btnDow3";
            this.btnDow3.Size = new System.Drawing.Size(72, 32);
            this.btnDow3.TabIndex = 21;
            this.btnDow3.Text = "▼";
            this.btnDow3.UseVisualStyleBackColor = true;
            this.btnDow3.Click += new System.EventHandler(this.btnDow1_Click);
            // 
            // btnUpp3
            // 
            this.btnUpp3.Location = new System.Drawing.Point(96, 0);
            this.btnUpp3.Name = "btnUpp3";
            this.btnUpp3.Size = new System.Drawing.Size(72, 32);
            this.btnUpp3.TabIndex = 20;
            this.btnUpp3.Text = "▲";
            this.btnUpp3.UseVisualStyleBackColor = true;
            this.btnUpp3.Click += new System.EventHandler(this.btnUpp1_Click);
            // 
            // btnDel3
            // 
            this.btnDel3.Image = ((System.Drawing.Image)(resources.GetObject("btnDel3.Image")));
            this.btnDel3.Location = new System.Drawing.Point(0, 0);
            this.btnDel3.Name = "btnDel3";
            this.btnDel3.Size = new System.Drawing.Size(80, 32);
            this.btnDel3.TabIndex = 19;
            this.btnDel3.Text = "Delete";
            this.btnDel3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDel3.UseVisualStyleBackColor = true;
            this.btnDel3.Click += new System.EventHandler(this.btnDel1_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.txbX_Tick);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txbX_Rate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txbX_Num);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 61);
            this.panel1.TabIndex = 17;
            // 
            // txbX_Tick
            // 
            this.txbX_Tick.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbX_Tick.Location = new System.Drawing.Point(256, 32);
            this.txbX_Tick.Name = "txbX_Tick";
            this.txbX_Tick.Size = new System.Drawing.Size(64, 22);
            this.txbX_Tick.TabIndex = 9;
            this.txbX_Tick.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbX_Tick.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbLogRate_KeyPress);
            this.txbX_Tick.Validating += new System.ComponentModel.CancelEventHandler(this.txbX_Tick_Validating);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "更新周期[ms]";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(184, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 20);
            this.label6.TabIndex = 8;
            this.label6.Text = "X軸目盛";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbX_Rate
            // 
            this.txbX_Rate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbX_Rate.Location = new System.Drawing.Point(104, 8);
            this.txbX_Rate.Name = "txbX_Rate";
            this.txbX_Rate.Size = new System.Drawing.Size(64, 22);
            this.txbX_Rate.TabIndex = 7;
            this.txbX_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbX_Rate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbLogRate_KeyPress);
            this.txbX_Rate.Validating += new System.ComponentModel.CancelEventHandler(this.txbX_Rate_Validating);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(168, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 24);
            this.label4.TabIndex = 2;
            this.label4.Text = "X軸ﾎﾟｲﾝﾄ数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txbX_Num
            // 
            this.txbX_Num.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbX_Num.Location = new System.Drawing.Point(256, 8);
            this.txbX_Num.MaxLength = 4;
            this.txbX_Num.Name = "txbX_Num";
            this.txbX_Num.Size = new System.Drawing.Size(64, 22);
            this.txbX_Num.TabIndex = 5;
            this.txbX_Num.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbX_Num.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbLogRate_KeyPress);
            this.txbX_Num.Validating += new System.ComponentModel.CancelEventHandler(this.txbX_Num_Validating);
            // 
            // btnLog
            // 
            this.btnLog.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnLog.Location = new System.Drawing.Point(8, 184);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(64, 56);
            this.btnLog.TabIndex = 1;
            this.btnLog.Text = "<<Add";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tabControl_S);
            this.groupBox1.Controls.Add(this.panel8);
            this.groupBox1.Location = new System.Drawing.Point(392, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 553);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Signal List";
            // 
            // tabControl_S
            // 
            this.tabControl_S.Controls.Add(this.tabCAN1);
            this.tabControl_S.Controls.Add(this.tabCAN2);
            this.tabControl_S.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_S.Location = new System.Drawing.Point(80, 18);
            this.tabControl_S.Name = "tabControl_S";
            this.tabControl_S.SelectedIndex = 0;
            this.tabControl_S.Size = new System.Drawing.Size(509, 532);
            this.tabControl_S.TabIndex = 17;
            // 
            // tabCAN1
            // 
            this.tabCAN1.BackColor = System.Drawing.SystemColors.Control;
            this.tabCAN1.Controls.Add(this.dGrid_S1);
            this.tabCAN1.Controls.Add(this.panel9);
            this.tabCAN1.Location = new System.Drawing.Point(4, 25);
            this.tabCAN1.Name = "tabCAN1";
            this.tabCAN1.Padding = new System.Windows.Forms.Padding(3);
            this.tabCAN1.Size = new System.Drawing.Size(501, 503);
            this.tabCAN1.TabIndex = 0;
            this.tabCAN1.Tag = "0";
            this.tabCAN1.Text = "CAN1";
            // 
            // dGrid_S1
            // 
            this.dGrid_S1.AllowUserToAddRows = false;
            this.dGrid_S1.AllowUserToDeleteRows = false;
            this.dGrid_S1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_S1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.Column6,
            this.dataGridViewTextBoxColumn7,
            this.Column3});
            this.dGrid_S1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_S1.Location = new System.Drawing.Point(3, 48);
            this.dGrid_S1.Name = "dGrid_S1";
            this.dGrid_S1.ReadOnly = true;
            this.dGrid_S1.RowHeadersVisible = false;
            this.dGrid_S1.RowTemplate.Height = 21;
            this.dGrid_S1.Size = new System.Drawing.Size(495, 452);
            this.dGrid_S1.TabIndex = 15;
            this.dGrid_S1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGrid_S1_SortCompare);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "No";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 40;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 150;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "ID";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 90;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Unit";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 55;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Comment";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 150;
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel9.Controls.Add(this.btnFindUpp1);
            this.panel9.Controls.Add(this.btnFindDown1);
            this.panel9.Controls.Add(this.txbSerch1);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(3, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(495, 45);
            this.panel9.TabIndex = 0;
            // 
            // btnFindUpp1
            // 
            this.btnFindUpp1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFindUpp1.Image = ((System.Drawing.Image)(resources.GetObject("btnFindUpp1.Image")));
            this.btnFindUpp1.Location = new System.Drawing.Point(272, 2);
            this.btnFindUpp1.Name = "btnFindUpp1";
            this.btnFindUpp1.Size = new System.Drawing.Size(80, 40);
            this.btnFindUpp1.TabIndex = 2;
            this.btnFindUpp1.Text = "Find Up";
            this.btnFindUpp1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFindUpp1.UseVisualStyleBackColor = true;
            this.btnFindUpp1.Click += new System.EventHandler(this.btnFindPrev3_Click);
            // 
            // btnFindDown1
            // 
            this.btnFindDown1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFindDown1.Image = ((System.Drawing.Image)(resources.GetObject("btnFindDown1.Image")));
            this.btnFindDown1.Location = new System.Drawing.Point(184, 2);
            this.btnFindDown1.Name = "btnFindDown1";
            this.btnFindDown1.Size = new System.Drawing.Size(80, 40);
            this.btnFindDown1.TabIndex = 1;
            this.btnFindDown1.Text = "Find Down";
            this.btnFindDown1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFindDown1.UseVisualStyleBackColor = true;
            this.btnFindDown1.Click += new System.EventHandler(this.btnSerch1_Click);
            // 
            // txbSerch1
            // 
            this.txbSerch1.Location = new System.Drawing.Point(8, 12);
            this.txbSerch1.Name = "txbSerch1";
            this.txbSerch1.Size = new System.Drawing.Size(168, 22);
            this.txbSerch1.TabIndex = 0;
            // 
            // tabCAN2
            // 
            this.tabCAN2.BackColor = System.Drawing.SystemColors.Control;
            this.tabCAN2.Controls.Add(this.dGrid_S2);
            this.tabCAN2.Controls.Add(this.panel10);
            this.tabCAN2.Location = new System.Drawing.Point(4, 25);
            this.tabCAN2.Name = "tabCAN2";
            this.tabCAN2.Padding = new System.Windows.Forms.Padding(3);
            this.tabCAN2.Size = new System.Drawing.Size(501, 506);
            this.tabCAN2.TabIndex = 1;
            this.tabCAN2.Tag = "1";
            this.tabCAN2.Text = "CAN2";
            // 
            // dGrid_S2
            // 
            this.dGrid_S2.AllowUserToAddRows = false;
            this.dGrid_S2.AllowUserToDeleteRows = false;
            this.dGrid_S2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGrid_S2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn26,
            this.Column7,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28});
            this.dGrid_S2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGrid_S2.Location = new System.Drawing.Point(3, 48);
            this.dGrid_S2.Name = "dGrid_S2";
            this.dGrid_S2.ReadOnly = true;
            this.dGrid_S2.RowHeadersVisible = false;
            this.dGrid_S2.RowTemplate.Height = 21;
            this.dGrid_S2.Size = new System.Drawing.Size(495, 455);
            this.dGrid_S2.TabIndex = 16;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "No";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            this.dataGridViewTextBoxColumn24.Width = 40;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.HeaderText = "Signal Name";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            this.dataGridViewTextBoxColumn26.Width = 150;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "ID";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 90;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.HeaderText = "Unit";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Width = 55;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.HeaderText = "Comment";
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            this.dataGridViewTextBoxColumn28.Width = 150;
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel10.Controls.Add(this.btnFindUpp2);
            this.panel10.Controls.Add(this.btnFindDown2);
            this.panel10.Controls.Add(this.txbSerch2);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(495, 45);
            this.panel10.TabIndex = 0;
            // 
            // btnFindUpp2
            // 
            this.btnFindUpp2.Image = ((System.Drawing.Image)(resources.GetObject("btnFindUpp2.Image")));
            this.btnFindUpp2.Location = new System.Drawing.Point(272, 2);
            this.btnFindUpp2.Name = "btnFindUpp2";
            this.btnFindUpp2.Size = new System.Drawing.Size(80, 40);
            this.btnFindUpp2.TabIndex = 4;
            this.btnFindUpp2.Text = "Find Upp";
            this.btnFindUpp2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFindUpp2.UseVisualStyleBackColor = true;
            this.btnFindUpp2.Click += new System.EventHandler(this.btnFindPrev3_Click);
            // 
            // btnFindDown2
            // 
            this.btnFindDown2.Image = ((System.Drawing.Image)(resources.GetObject("btnFindDown2.Image")));
            this.btnFindDown2.Location = new System.Drawing.Point(184, 2);
            this.btnFindDown2.Name = "btnFindDown2";
            this.btnFindDown2.Size = new System.Drawing.Size(80, 40);
            this.btnFindDown2.TabIndex = 3;
            this.btnFindDown2.Text = "Find Down";
            this.btnFindDown2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFindDown2.UseVisualStyleBackColor = true;
            this.btnFindDown2.Click += new System.EventHandler(this.btnSerch1_Click);
            // 
            // txbSerch2
            // 
            this.txbSerch2.Location = new System.Drawing.Point(8, 12);
            this.txbSerch2.Name = "txbSerch2";
            this.txbSerch2.Size = new System.Drawing.Size(168, 22);
            this.txbSerch2.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnLog);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(3, 18);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(77, 532);
            this.panel8.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(224, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 40);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // button7
            // 
            this.button7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button7.Location = new System.Drawing.Point(304, 8);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(72, 40);
            this.button7.TabIndex = 19;
            this.button7.Text = "Cancel";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // frmGraphConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 576);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl_LG);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmGraphConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ログ・モニター設定";
            this.Load += new System.EventHandler(this.frmGraphConfig_Load);
            this.tabControl_LG.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_L)).EndInit();
            this.panel17.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPageMon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_M)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tabPageGraph1.ResumeLayout(false);
            this.tabControl_G.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G1)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_G3)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl_S.ResumeLayout(false);
            this.tabCAN1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_S1)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.tabCAN2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGrid_S2)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txbX_Tick;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbX_Rate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbX_Num;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.TabControl tabControl_LG;
        private System.Windows.Forms.TabPage tabPageGraph1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.TabControl tabControl_S;
        private System.Windows.Forms.TabPage tabCAN1;
        private System.Windows.Forms.DataGridView dGrid_S1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button btnFindDown1;
        private System.Windows.Forms.TextBox txbSerch1;
        private System.Windows.Forms.TabPage tabCAN2;
        private System.Windows.Forms.DataGridView dGrid_S2;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button btnFindDown2;
        private System.Windows.Forms.TextBox txbSerch2;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.DataGridView dGrid_L;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Button btnDow6;
        private System.Windows.Forms.Button btnUpp6;
        private System.Windows.Forms.Button btnDel6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.TextBox txbLogRate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnFindUpp1;
        private System.Windows.Forms.Button btnFindUpp2;
        private System.Windows.Forms.Button btnLogDir;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txbLogDir;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private System.Windows.Forms.TabControl tabControl_G;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dGrid_G1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button btnDow1;
        private System.Windows.Forms.Button btnUpp1;
        private System.Windows.Forms.Button btnDel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chkDisplay1;
        private System.Windows.Forms.TextBox txbY_Tick1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbY_Max1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbY_Min1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dGrid_G2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkDisplay2;
        private System.Windows.Forms.TextBox txbY_Tick2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbY_Max2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbY_Min2;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Button btnDow2;
        private System.Windows.Forms.Button btnUpp2;
        private System.Windows.Forms.Button btnDel2;
        private System.Windows.Forms.DataGridView dGrid_G3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox chkDisplay3;
        private System.Windows.Forms.TextBox txbY_Tick3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txbY_Max3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txbY_Min3;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Button btnDow3;
        private System.Windows.Forms.Button btnUpp3;
        private System.Windows.Forms.Button btnDel3;
        private System.Windows.Forms.TabPage tabPageMon;
        private System.Windows.Forms.DataGridView dGrid_M;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnDow7;
        private System.Windows.Forms.Button btnUpp7;
        private System.Windows.Forms.Button btnDel7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox chkMon;
    }
}
