using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace CanLine2Pc
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            menuStrip1 = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuNewProject = new ToolStripMenuItem();
            mnuOpenProject = new ToolStripMenuItem();
            mnuSaveProject = new ToolStripMenuItem();
            mnuSaveProjectAs = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            mnuExit = new ToolStripMenuItem();
            設定ToolStripMenuItem = new ToolStripMenuItem();
            mnuSystem = new ToolStripMenuItem();
            mnuComConfig = new ToolStripMenuItem();
            mnuFilterConfig = new ToolStripMenuItem();
            mnuSignalConfig = new ToolStripMenuItem();
            mnuGraphConfig = new ToolStripMenuItem();
            ウィンドウToolStripMenuItem = new ToolStripMenuItem();
            mnuMsgWindow1 = new ToolStripMenuItem();
            mnuMsgWindow2 = new ToolStripMenuItem();
            mnuSendWindow = new ToolStripMenuItem();
            ヘルプToolStripMenuItem = new ToolStripMenuItem();
            mnuAbout = new ToolStripMenuItem();
            mnuFirmUpdate = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            tsbStart = new ToolStripButton();
            tsbStop = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbComConfig = new ToolStripButton();
            tsbFilterConfig = new ToolStripButton();
            tsbSignalConfig = new ToolStripButton();
            tsbGraphConfig = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tsbSendWindow = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            panel2 = new Panel();
            label7 = new Label();
            btnClose1 = new Button();
            btnClear1 = new Button();
            btnSave1 = new Button();
            btnPause1 = new Button();
            btnResume1 = new Button();
            label1 = new Label();
            lblMsgCnt1 = new Label();
            lblMsgCntT1 = new Label();
            panel4 = new Panel();
            btnClose2 = new Button();
            label6 = new Label();
            btnClear2 = new Button();
            btnSave2 = new Button();
            btnPause2 = new Button();
            btnResume2 = new Button();
            timer1 = new System.Windows.Forms.Timer(components);
            statusStrip1 = new StatusStrip();
            sslCan1 = new ToolStripStatusLabel();
            sslCan1Status = new ToolStripStatusLabel();
            sslCan1Term = new ToolStripStatusLabel();
            sslCan1Rate1 = new ToolStripStatusLabel();
            sslCan1Rate2 = new ToolStripStatusLabel();
            sslCan1Mode = new ToolStripStatusLabel();
            sslCan1Filter = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            sslCan2 = new ToolStripStatusLabel();
            sslCan2Status = new ToolStripStatusLabel();
            sslCan2Term = new ToolStripStatusLabel();
            sslCan2Rate1 = new ToolStripStatusLabel();
            sslCan2Rate2 = new ToolStripStatusLabel();
            sslCan2Mode = new ToolStripStatusLabel();
            sslCan2Filter = new ToolStripStatusLabel();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            sslLOG = new ToolStripStatusLabel();
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker2 = new BackgroundWorker();
            tabControl1 = new TabControl();
            tabFrame = new TabPage();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            dGrid1 = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column12 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            vScrollBar1 = new VScrollBar();
            dGrid2 = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            Column13 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            vScrollBar2 = new VScrollBar();
            groupBox1 = new GroupBox();
            tabSendType = new TabControl();
            tabPage1 = new TabPage();
            tabControl2 = new TabControl();
            tabPage3 = new TabPage();
            dgvSendFrame1 = new DataGridView();
            Column001 = new DataGridViewTextBoxColumn();
            Column005 = new DataGridViewButtonColumn();
            Column006 = new DataGridViewCheckBoxColumn();
            Column007 = new DataGridViewTextBoxColumn();
            Column008 = new DataGridViewCheckBoxColumn();
            Column009 = new DataGridViewCheckBoxColumn();
            Column002 = new DataGridViewCheckBoxColumn();
            Column003 = new DataGridViewTextBoxColumn();
            Column004 = new DataGridViewComboBoxColumn();
            panel1 = new Panel();
            pnlStep1 = new Panel();
            label2 = new Label();
            txbRepeCount1 = new TextBox();
            label3 = new Label();
            pnlSendType1 = new Panel();
            rdoInterval1 = new RadioButton();
            rdoSchedule1 = new RadioButton();
            button2 = new Button();
            button1 = new Button();
            btnIntervalStop1 = new Button();
            btnIntervalStart1 = new Button();
            tabPage4 = new TabPage();
            dgvSendFrame2 = new DataGridView();
            Column101 = new DataGridViewTextBoxColumn();
            Column105 = new DataGridViewButtonColumn();
            Column106 = new DataGridViewCheckBoxColumn();
            Column107 = new DataGridViewTextBoxColumn();
            Column108 = new DataGridViewCheckBoxColumn();
            Column109 = new DataGridViewCheckBoxColumn();
            Column102 = new DataGridViewCheckBoxColumn();
            Column103 = new DataGridViewTextBoxColumn();
            Column104 = new DataGridViewComboBoxColumn();
            panel3 = new Panel();
            pnlStep2 = new Panel();
            label4 = new Label();
            txbRepeCount2 = new TextBox();
            label5 = new Label();
            pnlSendType2 = new Panel();
            rdoInterval2 = new RadioButton();
            rdoSchedule2 = new RadioButton();
            btnIntevalStop2 = new Button();
            btnIntevalStart2 = new Button();
            tagSignal = new TabPage();
            dgvSendSignal = new DataGridView();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            Column201 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            Column202 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            dataGridViewButtonColumn1 = new DataGridViewButtonColumn();
            dataGridViewButtonColumn2 = new DataGridViewButtonColumn();
            dataGridViewButtonColumn3 = new DataGridViewButtonColumn();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            panel5 = new Panel();
            btnUpdateRows = new Button();
            btnSignalDetails = new Button();
            pnlSignal = new Panel();
            dGridSignal = new DataGridView();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            Column10 = new DataGridViewTextBoxColumn();
            Column11 = new DataGridViewTextBoxColumn();
            tabGraph = new TabPage();
            pnlChartBase = new Panel();
            printDialog1 = new PrintDialog();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            statusStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabFrame.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)dGrid1).BeginInit();
            ((ISupportInitialize)dGrid2).BeginInit();
            groupBox1.SuspendLayout();
            tabSendType.SuspendLayout();
            tabPage1.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage3.SuspendLayout();
            ((ISupportInitialize)dgvSendFrame1).BeginInit();
            panel1.SuspendLayout();
            pnlStep1.SuspendLayout();
            pnlSendType1.SuspendLayout();
            tabPage4.SuspendLayout();
            ((ISupportInitialize)dgvSendFrame2).BeginInit();
            panel3.SuspendLayout();
            pnlStep2.SuspendLayout();
            pnlSendType2.SuspendLayout();
            tagSignal.SuspendLayout();
            ((ISupportInitialize)dgvSendSignal).BeginInit();
            panel5.SuspendLayout();
            pnlSignal.SuspendLayout();
            ((ISupportInitialize)dGridSignal).BeginInit();
            tabGraph.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { mnuFile, 設定ToolStripMenuItem, ウィンドウToolStripMenuItem, ヘルプToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1264, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuNewProject, mnuOpenProject, mnuSaveProject, mnuSaveProjectAs, toolStripSeparator7, mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new Size(53, 20);
            mnuFile.Text = "ファイル";
            mnuFile.ToolTipText = "File";
            // 
            // mnuNewProject
            // 
            mnuNewProject.Image = (Image)resources.GetObject("mnuNewProject.Image");
            mnuNewProject.Name = "mnuNewProject";
            mnuNewProject.Size = new Size(222, 22);
            mnuNewProject.Text = "新規プロジェクト";
            mnuNewProject.ToolTipText = "New Project";
            mnuNewProject.Click += mnuNewProject_Click;
            // 
            // mnuOpenProject
            // 
            mnuOpenProject.Image = (Image)resources.GetObject("mnuOpenProject.Image");
            mnuOpenProject.Name = "mnuOpenProject";
            mnuOpenProject.Size = new Size(222, 22);
            mnuOpenProject.Text = "プロジェクトを開く";
            mnuOpenProject.ToolTipText = "Open Project...";
            mnuOpenProject.Click += mnuOpenProject_Click;
            // 
            // mnuSaveProject
            // 
            mnuSaveProject.Image = (Image)resources.GetObject("mnuSaveProject.Image");
            mnuSaveProject.Name = "mnuSaveProject";
            mnuSaveProject.Size = new Size(222, 22);
            mnuSaveProject.Text = "プロジェクトを保存";
            mnuSaveProject.ToolTipText = "Save Project";
            mnuSaveProject.Click += mnuSaveProject_Click;
            // 
            // mnuSaveProjectAs
            // 
            mnuSaveProjectAs.Image = (Image)resources.GetObject("mnuSaveProjectAs.Image");
            mnuSaveProjectAs.Name = "mnuSaveProjectAs";
            mnuSaveProjectAs.Size = new Size(222, 22);
            mnuSaveProjectAs.Text = "名前を付けてプロジェクトを保存";
            mnuSaveProjectAs.ToolTipText = "Save Project As...";
            mnuSaveProjectAs.Click += mnuSaveProjectAs_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(219, 6);
            // 
            // mnuExit
            // 
            mnuExit.Image = (Image)resources.GetObject("mnuExit.Image");
            mnuExit.Name = "mnuExit";
            mnuExit.Size = new Size(222, 22);
            mnuExit.Text = "終了";
            mnuExit.ToolTipText = "Exit";
            mnuExit.Click += mnuExit_Click;
            // 
            // 設定ToolStripMenuItem
            // 
            設定ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuSystem, mnuComConfig, mnuFilterConfig, mnuSignalConfig, mnuGraphConfig });
            設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            設定ToolStripMenuItem.Size = new Size(43, 20);
            設定ToolStripMenuItem.Text = "設定";
            設定ToolStripMenuItem.ToolTipText = "Settings";
            // 
            // mnuSystem
            // 
            mnuSystem.Image = Properties.Resources.Settings_12x_16x1;
            mnuSystem.Name = "mnuSystem";
            mnuSystem.Size = new Size(157, 22);
            mnuSystem.Text = "システム設定";
            mnuSystem.ToolTipText = "System Settings";
            mnuSystem.Click += mnuSystem_Click;
            // 
            // mnuComConfig
            // 
            mnuComConfig.Image = (Image)resources.GetObject("mnuComConfig.Image");
            mnuComConfig.Name = "mnuComConfig";
            mnuComConfig.Size = new Size(157, 22);
            mnuComConfig.Text = "通信設定";
            mnuComConfig.ToolTipText = "Communication Settings";
            mnuComConfig.Click += tsbComConfig_Click;
            // 
            // mnuFilterConfig
            // 
            mnuFilterConfig.Image = (Image)resources.GetObject("mnuFilterConfig.Image");
            mnuFilterConfig.Name = "mnuFilterConfig";
            mnuFilterConfig.Size = new Size(157, 22);
            mnuFilterConfig.Text = "IDフィルター設定";
            mnuFilterConfig.ToolTipText = "ID Filter Settings";
            mnuFilterConfig.Click += tsbFilterConfig_Click;
            // 
            // mnuSignalConfig
            // 
            mnuSignalConfig.Image = (Image)resources.GetObject("mnuSignalConfig.Image");
            mnuSignalConfig.Name = "mnuSignalConfig";
            mnuSignalConfig.Size = new Size(157, 22);
            mnuSignalConfig.Text = "シグナル設定";
            mnuSignalConfig.ToolTipText = "Signal Settings";
            mnuSignalConfig.Click += tsbSignalConfig_Click;
            // 
            // mnuGraphConfig
            // 
            mnuGraphConfig.Image = (Image)resources.GetObject("mnuGraphConfig.Image");
            mnuGraphConfig.Name = "mnuGraphConfig";
            mnuGraphConfig.Size = new Size(157, 22);
            mnuGraphConfig.Text = "ログ・モニター設定";
            mnuGraphConfig.ToolTipText = "Log Monitor Settings";
            mnuGraphConfig.Click += tsbGraphConfig_Click;
            // 
            // ウィンドウToolStripMenuItem
            // 
            ウィンドウToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuMsgWindow1, mnuMsgWindow2, mnuSendWindow });
            ウィンドウToolStripMenuItem.Name = "ウィンドウToolStripMenuItem";
            ウィンドウToolStripMenuItem.Size = new Size(61, 20);
            ウィンドウToolStripMenuItem.Text = "ウィンドウ";
            ウィンドウToolStripMenuItem.ToolTipText = "Window";
            // 
            // mnuMsgWindow1
            // 
            mnuMsgWindow1.Name = "mnuMsgWindow1";
            mnuMsgWindow1.Size = new Size(210, 22);
            mnuMsgWindow1.Text = "メッセージウィンドウ";
            mnuMsgWindow1.ToolTipText = "Message Window";
            mnuMsgWindow1.Click += mnuMsgWindow1_Click;
            // 
            // mnuMsgWindow2
            // 
            mnuMsgWindow2.Name = "mnuMsgWindow2";
            mnuMsgWindow2.Size = new Size(210, 22);
            mnuMsgWindow2.Text = "メッセージウィンドウ(ID Fixed)";
            mnuMsgWindow2.ToolTipText = "Message Window(ID Fixed)";
            mnuMsgWindow2.Click += mnuMsgWindow2_Click;
            // 
            // mnuSendWindow
            // 
            mnuSendWindow.Name = "mnuSendWindow";
            mnuSendWindow.Size = new Size(210, 22);
            mnuSendWindow.Text = "メッセージ送信";
            mnuSendWindow.ToolTipText = "Send Message";
            mnuSendWindow.Click += mnuSendWindow_Click;
            // 
            // ヘルプToolStripMenuItem
            // 
            ヘルプToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuAbout, mnuFirmUpdate });
            ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            ヘルプToolStripMenuItem.Size = new Size(48, 20);
            ヘルプToolStripMenuItem.Text = "ヘルプ";
            ヘルプToolStripMenuItem.ToolTipText = "Help";
            // 
            // mnuAbout
            // 
            mnuAbout.Image = (Image)resources.GetObject("mnuAbout.Image");
            mnuAbout.Name = "mnuAbout";
            mnuAbout.Size = new Size(181, 22);
            mnuAbout.Text = "バージョン情報";
            mnuAbout.ToolTipText = "About";
            mnuAbout.Click += mnuAbout_Click;
            // 
            // mnuFirmUpdate
            // 
            mnuFirmUpdate.Image = (Image)resources.GetObject("mnuFirmUpdate.Image");
            mnuFirmUpdate.Name = "mnuFirmUpdate";
            mnuFirmUpdate.Size = new Size(181, 22);
            mnuFirmUpdate.Text = "ファームウェアアップデート";
            mnuFirmUpdate.ToolTipText = "Firmware Update ";
            mnuFirmUpdate.Click += mnuFirmUpdate_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbStart, tsbStop, toolStripSeparator2, tsbComConfig, tsbFilterConfig, tsbSignalConfig, tsbGraphConfig, toolStripSeparator4, tsbSendWindow, toolStripSeparator5 });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Location = new Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1264, 44);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsbStart
            // 
            tsbStart.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            tsbStart.Image = (Image)resources.GetObject("tsbStart.Image");
            tsbStart.ImageScaling = ToolStripItemImageScaling.None;
            tsbStart.ImageTransparentColor = Color.Magenta;
            tsbStart.Name = "tsbStart";
            tsbStart.Size = new Size(54, 41);
            tsbStart.Text = "Run";
            tsbStart.TextDirection = ToolStripTextDirection.Horizontal;
            tsbStart.Click += tsbStart_Click;
            // 
            // tsbStop
            // 
            tsbStop.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            tsbStop.Image = (Image)resources.GetObject("tsbStop.Image");
            tsbStop.ImageScaling = ToolStripItemImageScaling.None;
            tsbStop.ImageTransparentColor = Color.Magenta;
            tsbStop.Name = "tsbStop";
            tsbStop.Size = new Size(59, 41);
            tsbStop.Text = "Stop";
            tsbStop.Click += tsbStop_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 44);
            // 
            // tsbComConfig
            // 
            tsbComConfig.Image = (Image)resources.GetObject("tsbComConfig.Image");
            tsbComConfig.ImageScaling = ToolStripItemImageScaling.None;
            tsbComConfig.ImageTransparentColor = Color.Magenta;
            tsbComConfig.Name = "tsbComConfig";
            tsbComConfig.Size = new Size(64, 41);
            tsbComConfig.Text = "通信設定";
            tsbComConfig.TextImageRelation = TextImageRelation.ImageAboveText;
            tsbComConfig.ToolTipText = "Communication Settings";
            tsbComConfig.Click += tsbComConfig_Click;
            // 
            // tsbFilterConfig
            // 
            tsbFilterConfig.Image = (Image)resources.GetObject("tsbFilterConfig.Image");
            tsbFilterConfig.ImageTransparentColor = Color.Magenta;
            tsbFilterConfig.Name = "tsbFilterConfig";
            tsbFilterConfig.Size = new Size(85, 41);
            tsbFilterConfig.Text = "IDﾌｨﾙﾀｰ設定";
            tsbFilterConfig.TextImageRelation = TextImageRelation.ImageAboveText;
            tsbFilterConfig.ToolTipText = "ID Filter Settings";
            tsbFilterConfig.Click += tsbFilterConfig_Click;
            // 
            // tsbSignalConfig
            // 
            tsbSignalConfig.Image = (Image)resources.GetObject("tsbSignalConfig.Image");
            tsbSignalConfig.ImageScaling = ToolStripItemImageScaling.None;
            tsbSignalConfig.ImageTransparentColor = Color.Magenta;
            tsbSignalConfig.Name = "tsbSignalConfig";
            tsbSignalConfig.Size = new Size(73, 41);
            tsbSignalConfig.Text = "ｼｸﾞﾅﾙ設定";
            tsbSignalConfig.TextImageRelation = TextImageRelation.ImageAboveText;
            tsbSignalConfig.ToolTipText = "Signal Settings";
            tsbSignalConfig.Click += tsbSignalConfig_Click;
            // 
            // tsbGraphConfig
            // 
            tsbGraphConfig.Image = (Image)resources.GetObject("tsbGraphConfig.Image");
            tsbGraphConfig.ImageScaling = ToolStripItemImageScaling.None;
            tsbGraphConfig.ImageTransparentColor = Color.Magenta;
            tsbGraphConfig.Name = "tsbGraphConfig";
            tsbGraphConfig.Size = new Size(94, 41);
            tsbGraphConfig.Text = "ﾛｸﾞ・ﾓﾆﾀｰ設定";
            tsbGraphConfig.TextImageRelation = TextImageRelation.ImageAboveText;
            tsbGraphConfig.ToolTipText = "Log Monitor Settings";
            tsbGraphConfig.Click += tsbGraphConfig_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 44);
            // 
            // tsbSendWindow
            // 
            tsbSendWindow.Image = (Image)resources.GetObject("tsbSendWindow.Image");
            tsbSendWindow.ImageScaling = ToolStripItemImageScaling.None;
            tsbSendWindow.ImageTransparentColor = Color.Magenta;
            tsbSendWindow.Name = "tsbSendWindow";
            tsbSendWindow.Size = new Size(80, 41);
            tsbSendWindow.Text = "ﾒｯｾｰｼﾞ送信";
            tsbSendWindow.TextImageRelation = TextImageRelation.ImageAboveText;
            tsbSendWindow.ToolTipText = "Send Message";
            tsbSendWindow.Click += mnuSendWindow_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 44);
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(label7);
            panel2.Controls.Add(btnClose1);
            panel2.Controls.Add(btnClear1);
            panel2.Controls.Add(btnSave1);
            panel2.Controls.Add(btnPause1);
            panel2.Controls.Add(btnResume1);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(lblMsgCnt1);
            panel2.Controls.Add(lblMsgCntT1);
            panel2.Dock = DockStyle.Top;
            panel2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(885, 37);
            panel2.TabIndex = 2;
            // 
            // label7
            // 
            label7.Location = new Point(456, 0);
            label7.Name = "label7";
            label7.Size = new Size(104, 24);
            label7.TabIndex = 21;
            label7.Text = "label7";
            label7.Visible = false;
            // 
            // btnClose1
            // 
            btnClose1.Dock = DockStyle.Right;
            btnClose1.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnClose1.Location = new Point(841, 0);
            btnClose1.Name = "btnClose1";
            btnClose1.Size = new Size(40, 33);
            btnClose1.TabIndex = 20;
            btnClose1.TabStop = false;
            btnClose1.Text = "×";
            btnClose1.UseVisualStyleBackColor = true;
            btnClose1.Click += mnuMsgWindow1_Click;
            // 
            // btnClear1
            // 
            btnClear1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnClear1.Image = (Image)resources.GetObject("btnClear1.Image");
            btnClear1.Location = new Point(248, 0);
            btnClear1.Name = "btnClear1";
            btnClear1.Size = new Size(72, 33);
            btnClear1.TabIndex = 19;
            btnClear1.TabStop = false;
            btnClear1.Text = "Clear";
            btnClear1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnClear1.UseVisualStyleBackColor = true;
            btnClear1.Click += btnClear_Click;
            // 
            // btnSave1
            // 
            btnSave1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnSave1.Image = (Image)resources.GetObject("btnSave1.Image");
            btnSave1.Location = new Point(176, 0);
            btnSave1.Name = "btnSave1";
            btnSave1.Size = new Size(72, 33);
            btnSave1.TabIndex = 18;
            btnSave1.TabStop = false;
            btnSave1.Text = "Save";
            btnSave1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave1.UseVisualStyleBackColor = true;
            btnSave1.Click += btnSave_Click;
            // 
            // btnPause1
            // 
            btnPause1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnPause1.Image = (Image)resources.GetObject("btnPause1.Image");
            btnPause1.Location = new Point(88, 0);
            btnPause1.Name = "btnPause1";
            btnPause1.Size = new Size(88, 33);
            btnPause1.TabIndex = 17;
            btnPause1.TabStop = false;
            btnPause1.Text = "Pause";
            btnPause1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnPause1.UseVisualStyleBackColor = true;
            btnPause1.Click += btnPause_Click;
            // 
            // btnResume1
            // 
            btnResume1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnResume1.Image = (Image)resources.GetObject("btnResume1.Image");
            btnResume1.Location = new Point(88, 0);
            btnResume1.Name = "btnResume1";
            btnResume1.Size = new Size(88, 33);
            btnResume1.TabIndex = 16;
            btnResume1.TabStop = false;
            btnResume1.Text = "Resume";
            btnResume1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnResume1.UseVisualStyleBackColor = true;
            btnResume1.Visible = false;
            btnResume1.Click += btnResume_Click;
            // 
            // label1
            // 
            label1.Location = new Point(344, 0);
            label1.Name = "label1";
            label1.Size = new Size(104, 24);
            label1.TabIndex = 14;
            label1.Text = "label1";
            label1.Visible = false;
            // 
            // lblMsgCnt1
            // 
            lblMsgCnt1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblMsgCnt1.Location = new Point(0, 16);
            lblMsgCnt1.Name = "lblMsgCnt1";
            lblMsgCnt1.Size = new Size(80, 16);
            lblMsgCnt1.TabIndex = 13;
            lblMsgCnt1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMsgCntT1
            // 
            lblMsgCntT1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblMsgCntT1.Location = new Point(0, 0);
            lblMsgCntT1.Name = "lblMsgCntT1";
            lblMsgCntT1.Size = new Size(80, 16);
            lblMsgCntT1.TabIndex = 12;
            lblMsgCntT1.Text = "Message Total";
            lblMsgCntT1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel4
            // 
            panel4.BorderStyle = BorderStyle.Fixed3D;
            panel4.Controls.Add(btnClose2);
            panel4.Controls.Add(label6);
            panel4.Controls.Add(btnClear2);
            panel4.Controls.Add(btnSave2);
            panel4.Controls.Add(btnPause2);
            panel4.Controls.Add(btnResume2);
            panel4.Dock = DockStyle.Top;
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(885, 37);
            panel4.TabIndex = 3;
            // 
            // btnClose2
            // 
            btnClose2.Dock = DockStyle.Right;
            btnClose2.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnClose2.Location = new Point(841, 0);
            btnClose2.Name = "btnClose2";
            btnClose2.Size = new Size(40, 33);
            btnClose2.TabIndex = 21;
            btnClose2.TabStop = false;
            btnClose2.Text = "×";
            btnClose2.UseVisualStyleBackColor = true;
            btnClose2.Click += mnuMsgWindow2_Click;
            // 
            // label6
            // 
            label6.Dock = DockStyle.Left;
            label6.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            label6.Location = new Point(0, 0);
            label6.Name = "label6";
            label6.Size = new Size(72, 33);
            label6.TabIndex = 20;
            label6.Text = "ID Fixed";
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnClear2
            // 
            btnClear2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnClear2.Image = (Image)resources.GetObject("btnClear2.Image");
            btnClear2.Location = new Point(248, 0);
            btnClear2.Name = "btnClear2";
            btnClear2.Size = new Size(72, 33);
            btnClear2.TabIndex = 19;
            btnClear2.TabStop = false;
            btnClear2.Text = "Clear";
            btnClear2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnClear2.UseVisualStyleBackColor = true;
            btnClear2.Click += btnClear2_Click;
            // 
            // btnSave2
            // 
            btnSave2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnSave2.Image = (Image)resources.GetObject("btnSave2.Image");
            btnSave2.Location = new Point(176, 0);
            btnSave2.Name = "btnSave2";
            btnSave2.Size = new Size(72, 33);
            btnSave2.TabIndex = 18;
            btnSave2.TabStop = false;
            btnSave2.Text = "Save";
            btnSave2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave2.UseVisualStyleBackColor = true;
            btnSave2.Click += btnSave2_Click;
            // 
            // btnPause2
            // 
            btnPause2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnPause2.Image = (Image)resources.GetObject("btnPause2.Image");
            btnPause2.Location = new Point(88, 0);
            btnPause2.Name = "btnPause2";
            btnPause2.Size = new Size(88, 33);
            btnPause2.TabIndex = 17;
            btnPause2.TabStop = false;
            btnPause2.Text = "Pause";
            btnPause2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnPause2.UseVisualStyleBackColor = true;
            btnPause2.Click += btnPause2_Click;
            // 
            // btnResume2
            // 
            btnResume2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnResume2.Image = (Image)resources.GetObject("btnResume2.Image");
            btnResume2.Location = new Point(88, 0);
            btnResume2.Name = "btnResume2";
            btnResume2.Size = new Size(88, 33);
            btnResume2.TabIndex = 16;
            btnResume2.TabStop = false;
            btnResume2.Text = "Resume";
            btnResume2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnResume2.UseVisualStyleBackColor = true;
            btnResume2.Visible = false;
            btnResume2.Click += btnResume2_Click;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { sslCan1, sslCan1Status, sslCan1Term, sslCan1Rate1, sslCan1Rate2, sslCan1Mode, sslCan1Filter, toolStripStatusLabel2, sslCan2, sslCan2Status, sslCan2Term, sslCan2Rate1, sslCan2Rate2, sslCan2Mode, sslCan2Filter, toolStripStatusLabel1, sslLOG });
            statusStrip1.Location = new Point(0, 657);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(1264, 24);
            statusStrip1.TabIndex = 8;
            statusStrip1.Text = "statusStrip1";
            // 
            // sslCan1
            // 
            sslCan1.BorderSides = ToolStripStatusLabelBorderSides.All;
            sslCan1.Name = "sslCan1";
            sslCan1.Size = new Size(41, 19);
            sslCan1.Text = "CAN1";
            // 
            // sslCan1Status
            // 
            sslCan1Status.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Status.Name = "sslCan1Status";
            sslCan1Status.Size = new Size(54, 19);
            sslCan1Status.Text = "OFF Bus";
            // 
            // sslCan1Term
            // 
            sslCan1Term.BackColor = Color.White;
            sslCan1Term.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Term.Name = "sslCan1Term";
            sslCan1Term.Size = new Size(55, 19);
            sslCan1Term.Text = "Term Off";
            // 
            // sslCan1Rate1
            // 
            sslCan1Rate1.BackColor = Color.White;
            sslCan1Rate1.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Rate1.Name = "sslCan1Rate1";
            sslCan1Rate1.Size = new Size(35, 19);
            sslCan1Rate1.Text = "500k";
            // 
            // sslCan1Rate2
            // 
            sslCan1Rate2.BackColor = Color.White;
            sslCan1Rate2.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Rate2.Name = "sslCan1Rate2";
            sslCan1Rate2.Size = new Size(35, 19);
            sslCan1Rate2.Text = "500k";
            // 
            // sslCan1Mode
            // 
            sslCan1Mode.BackColor = Color.White;
            sslCan1Mode.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Mode.Name = "sslCan1Mode";
            sslCan1Mode.Size = new Size(40, 19);
            sslCan1Mode.Text = "Silent";
            // 
            // sslCan1Filter
            // 
            sslCan1Filter.BackColor = Color.White;
            sslCan1Filter.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan1Filter.Name = "sslCan1Filter";
            sslCan1Filter.Size = new Size(56, 19);
            sslCan1Filter.Text = "Filter Off";
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(10, 19);
            toolStripStatusLabel2.Text = " ";
            // 
            // sslCan2
            // 
            sslCan2.BorderSides = ToolStripStatusLabelBorderSides.All;
            sslCan2.Name = "sslCan2";
            sslCan2.Size = new Size(41, 19);
            sslCan2.Text = "CAN2";
            // 
            // sslCan2Status
            // 
            sslCan2Status.BackColor = Color.White;
            sslCan2Status.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Status.Name = "sslCan2Status";
            sslCan2Status.Size = new Size(54, 19);
            sslCan2Status.Text = "OFF Bus";
            // 
            // sslCan2Term
            // 
            sslCan2Term.BackColor = Color.White;
            sslCan2Term.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Term.Name = "sslCan2Term";
            sslCan2Term.Size = new Size(55, 19);
            sslCan2Term.Text = "Term Off";
            // 
            // sslCan2Rate1
            // 
            sslCan2Rate1.BackColor = Color.White;
            sslCan2Rate1.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Rate1.Name = "sslCan2Rate1";
            sslCan2Rate1.Size = new Size(35, 19);
            sslCan2Rate1.Text = "500k";
            // 
            // sslCan2Rate2
            // 
            sslCan2Rate2.BackColor = Color.White;
            sslCan2Rate2.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Rate2.Name = "sslCan2Rate2";
            sslCan2Rate2.Size = new Size(35, 19);
            sslCan2Rate2.Text = "500k";
            // 
            // sslCan2Mode
            // 
            sslCan2Mode.BackColor = Color.White;
            sslCan2Mode.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Mode.Name = "sslCan2Mode";
            sslCan2Mode.Size = new Size(40, 19);
            sslCan2Mode.Text = "Silent";
            // 
            // sslCan2Filter
            // 
            sslCan2Filter.BackColor = Color.White;
            sslCan2Filter.BorderSides = ToolStripStatusLabelBorderSides.Right;
            sslCan2Filter.Name = "sslCan2Filter";
            sslCan2Filter.Size = new Size(56, 19);
            sslCan2Filter.Text = "Filter Off";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(10, 19);
            toolStripStatusLabel1.Text = " ";
            // 
            // sslLOG
            // 
            sslLOG.BorderSides = ToolStripStatusLabelBorderSides.All;
            sslLOG.Name = "sslLOG";
            sslLOG.Size = new Size(53, 19);
            sslLOG.Text = "LOG Off";
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            // 
            // backgroundWorker2
            // 
            backgroundWorker2.DoWork += backgroundWorker2_DoWork;
            backgroundWorker2.RunWorkerCompleted += backgroundWorker2_RunWorkerCompleted;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabFrame);
            tabControl1.Controls.Add(tabGraph);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            tabControl1.Location = new Point(0, 68);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(1264, 589);
            tabControl1.TabIndex = 12;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            // 
            // tabFrame
            // 
            tabFrame.BackColor = SystemColors.Control;
            tabFrame.Controls.Add(splitContainer1);
            tabFrame.Controls.Add(pnlSignal);
            tabFrame.Location = new Point(4, 25);
            tabFrame.Name = "tabFrame";
            tabFrame.Padding = new Padding(3);
            tabFrame.Size = new Size(1256, 560);
            tabFrame.TabIndex = 0;
            tabFrame.Text = "Frame/Signal";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(groupBox1);
            splitContainer1.Panel2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            splitContainer1.Size = new Size(885, 554);
            splitContainer1.SplitterDistance = 276;
            splitContainer1.TabIndex = 18;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(dGrid1);
            splitContainer2.Panel1.Controls.Add(vScrollBar1);
            splitContainer2.Panel1.Controls.Add(panel2);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(dGrid2);
            splitContainer2.Panel2.Controls.Add(vScrollBar2);
            splitContainer2.Panel2.Controls.Add(panel4);
            splitContainer2.Size = new Size(885, 276);
            splitContainer2.SplitterDistance = 138;
            splitContainer2.TabIndex = 0;
            // 
            // dGrid1
            // 
            dGrid1.AllowUserToAddRows = false;
            dGrid1.AllowUserToDeleteRows = false;
            dGrid1.BackgroundColor = Color.White;
            dGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dGrid1.Columns.AddRange(new DataGridViewColumn[] { Column1, Column12, Column2, Column5, Column3, Column4, Column6 });
            dGrid1.Dock = DockStyle.Fill;
            dGrid1.Location = new Point(0, 37);
            dGrid1.Name = "dGrid1";
            dGrid1.ReadOnly = true;
            dGrid1.RowHeadersVisible = false;
            dGrid1.RowTemplate.Height = 21;
            dGrid1.ShowCellToolTips = false;
            dGrid1.Size = new Size(869, 101);
            dGrid1.TabIndex = 17;
            dGrid1.VirtualMode = true;
            dGrid1.CellValueNeeded += dGrid1_CellValueNeeded;
            // 
            // Column1
            // 
            Column1.HeaderText = "Time";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            // 
            // Column12
            // 
            Column12.HeaderText = "CH";
            Column12.Name = "Column12";
            Column12.ReadOnly = true;
            Column12.Width = 30;
            // 
            // Column2
            // 
            Column2.HeaderText = "Dir";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Width = 35;
            // 
            // Column5
            // 
            Column5.HeaderText = "Protocol";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column5.Width = 90;
            // 
            // Column3
            // 
            Column3.HeaderText = "ID";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Width = 77;
            // 
            // Column4
            // 
            Column4.HeaderText = "DLC";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Width = 36;
            // 
            // Column6
            // 
            Column6.HeaderText = "Data";
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column6.Width = 1550;
            // 
            // vScrollBar1
            // 
            vScrollBar1.Dock = DockStyle.Right;
            vScrollBar1.LargeChange = 1;
            vScrollBar1.Location = new Point(869, 37);
            vScrollBar1.Name = "vScrollBar1";
            vScrollBar1.Size = new Size(16, 101);
            vScrollBar1.TabIndex = 16;
            // 
            // dGrid2
            // 
            dGrid2.AllowUserToAddRows = false;
            dGrid2.AllowUserToDeleteRows = false;
            dGrid2.BackgroundColor = Color.White;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            dGrid2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dGrid2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dGrid2.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, Column13, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, Column7 });
            dGrid2.Dock = DockStyle.Fill;
            dGrid2.Location = new Point(0, 37);
            dGrid2.Name = "dGrid2";
            dGrid2.ReadOnly = true;
            dGrid2.RowHeadersVisible = false;
            dGrid2.RowTemplate.Height = 21;
            dGrid2.ShowCellToolTips = false;
            dGrid2.Size = new Size(869, 97);
            dGrid2.TabIndex = 18;
            dGrid2.VirtualMode = true;
            dGrid2.CellValueNeeded += dGrid2_CellValueNeeded;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Time";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Column13
            // 
            Column13.HeaderText = "CH";
            Column13.Name = "Column13";
            Column13.ReadOnly = true;
            Column13.Width = 30;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Dir";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 35;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Protocol";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 90;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "ID";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 77;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.HeaderText = "DLC";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 36;
            // 
            // Column7
            // 
            Column7.HeaderText = "Data";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Width = 1550;
            // 
            // vScrollBar2
            // 
            vScrollBar2.Dock = DockStyle.Right;
            vScrollBar2.LargeChange = 1;
            vScrollBar2.Location = new Point(869, 37);
            vScrollBar2.Name = "vScrollBar2";
            vScrollBar2.Size = new Size(16, 97);
            vScrollBar2.TabIndex = 17;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tabSendType);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(885, 274);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Send Message";
            // 
            // tabSendType
            // 
            tabSendType.Controls.Add(tabPage1);
            tabSendType.Controls.Add(tagSignal);
            tabSendType.Dock = DockStyle.Fill;
            tabSendType.Location = new Point(3, 18);
            tabSendType.Multiline = true;
            tabSendType.Name = "tabSendType";
            tabSendType.SelectedIndex = 0;
            tabSendType.Size = new Size(879, 253);
            tabSendType.TabIndex = 219;
            tabSendType.SelectedIndexChanged += tabSendType_SelectedIndexChanged;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(tabControl2);
            tabPage1.Location = new Point(4, 25);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(871, 224);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Frame";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage3);
            tabControl2.Controls.Add(tabPage4);
            tabControl2.Dock = DockStyle.Fill;
            tabControl2.Location = new Point(3, 3);
            tabControl2.Multiline = true;
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(865, 218);
            tabControl2.TabIndex = 216;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = SystemColors.Control;
            tabPage3.Controls.Add(dgvSendFrame1);
            tabPage3.Controls.Add(panel1);
            tabPage3.Location = new Point(4, 25);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(3);
            tabPage3.Size = new Size(857, 189);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "CAN1";
            // 
            // dgvSendFrame1
            // 
            dgvSendFrame1.AllowUserToAddRows = false;
            dgvSendFrame1.AllowUserToDeleteRows = false;
            dgvSendFrame1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSendFrame1.Columns.AddRange(new DataGridViewColumn[] { Column001, Column005, Column006, Column007, Column008, Column009, Column002, Column003, Column004 });
            dgvSendFrame1.Dock = DockStyle.Fill;
            dgvSendFrame1.ImeMode = ImeMode.Disable;
            dgvSendFrame1.Location = new Point(3, 56);
            dgvSendFrame1.Name = "dgvSendFrame1";
            dgvSendFrame1.RowHeadersVisible = false;
            dgvSendFrame1.RowTemplate.Height = 21;
            dgvSendFrame1.Size = new Size(851, 130);
            dgvSendFrame1.TabIndex = 214;
            dgvSendFrame1.CellContentClick += dgvSendFrame1_CellContentClick;
            dgvSendFrame1.CellEndEdit += dgvSendFrame1_CellEndEdit;
            dgvSendFrame1.CellValueChanged += dgvSendFrame1_CellValueChanged;
            dgvSendFrame1.CurrentCellDirtyStateChanged += dgvSendFrame1_CurrentCellDirtyStateChanged;
            dgvSendFrame1.EditingControlShowing += dgvSendFrame1_EditingControlShowing;
            dgvSendFrame1.KeyDown += dgvSendFrame1_KeyDown;
            // 
            // Column001
            // 
            Column001.HeaderText = "No";
            Column001.Name = "Column001";
            Column001.Width = 30;
            // 
            // Column005
            // 
            Column005.HeaderText = "";
            Column005.Name = "Column005";
            Column005.Resizable = DataGridViewTriState.True;
            Column005.SortMode = DataGridViewColumnSortMode.Automatic;
            Column005.Width = 60;
            // 
            // Column006
            // 
            Column006.HeaderText = "Interval";
            Column006.Name = "Column006";
            Column006.Resizable = DataGridViewTriState.True;
            Column006.Width = 73;
            // 
            // Column007
            // 
            Column007.HeaderText = "Time[ms]";
            Column007.MaxInputLength = 5;
            Column007.Name = "Column007";
            Column007.Width = 70;
            // 
            // Column008
            // 
            Column008.HeaderText = "CAN FD";
            Column008.Name = "Column008";
            Column008.Resizable = DataGridViewTriState.True;
            Column008.Width = 65;
            // 
            // Column009
            // 
            Column009.HeaderText = "BRS";
            Column009.Name = "Column009";
            Column009.Resizable = DataGridViewTriState.True;
            Column009.Width = 42;
            // 
            // Column002
            // 
            Column002.HeaderText = "EXT ID";
            Column002.Name = "Column002";
            Column002.Resizable = DataGridViewTriState.True;
            Column002.Width = 60;
            // 
            // Column003
            // 
            Column003.HeaderText = "ID";
            Column003.MaxInputLength = 8;
            Column003.Name = "Column003";
            Column003.Width = 80;
            // 
            // Column004
            // 
            Column004.HeaderText = "DLC";
            Column004.Name = "Column004";
            Column004.Resizable = DataGridViewTriState.True;
            Column004.SortMode = DataGridViewColumnSortMode.Automatic;
            Column004.Width = 45;
            // 
            // panel1
            // 
            panel1.Controls.Add(pnlStep1);
            panel1.Controls.Add(pnlSendType1);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(btnIntervalStop1);
            panel1.Controls.Add(btnIntervalStart1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(851, 53);
            panel1.TabIndex = 213;
            // 
            // pnlStep1
            // 
            pnlStep1.Controls.Add(label2);
            pnlStep1.Controls.Add(txbRepeCount1);
            pnlStep1.Controls.Add(label3);
            pnlStep1.Location = new Point(152, 0);
            pnlStep1.Name = "pnlStep1";
            pnlStep1.Size = new Size(144, 48);
            pnlStep1.TabIndex = 233;
            // 
            // label2
            // 
            label2.Location = new Point(48, 32);
            label2.Name = "label2";
            label2.Size = new Size(86, 15);
            label2.TabIndex = 230;
            label2.Text = "※0=Endless";
            // 
            // txbRepeCount1
            // 
            txbRepeCount1.Location = new Point(8, 28);
            txbRepeCount1.MaxLength = 3;
            txbRepeCount1.Name = "txbRepeCount1";
            txbRepeCount1.Size = new Size(40, 22);
            txbRepeCount1.TabIndex = 229;
            txbRepeCount1.Text = "0";
            txbRepeCount1.TextAlign = HorizontalAlignment.Right;
            txbRepeCount1.TextChanged += txbRepeCount1_TextChanged;
            txbRepeCount1.KeyPress += txbRepeCount1_KeyPress;
            txbRepeCount1.Validating += txbRepeCount1_Validating;
            // 
            // label3
            // 
            label3.Location = new Point(8, 10);
            label3.Name = "label3";
            label3.Size = new Size(95, 15);
            label3.TabIndex = 228;
            label3.Text = "Repeat Count";
            // 
            // pnlSendType1
            // 
            pnlSendType1.Controls.Add(rdoInterval1);
            pnlSendType1.Controls.Add(rdoSchedule1);
            pnlSendType1.Location = new Point(8, 0);
            pnlSendType1.Name = "pnlSendType1";
            pnlSendType1.Size = new Size(136, 48);
            pnlSendType1.TabIndex = 229;
            // 
            // rdoInterval1
            // 
            rdoInterval1.Location = new Point(8, 0);
            rdoInterval1.Name = "rdoInterval1";
            rdoInterval1.Size = new Size(112, 24);
            rdoInterval1.TabIndex = 226;
            rdoInterval1.TabStop = true;
            rdoInterval1.Text = "Interval Send";
            rdoInterval1.UseVisualStyleBackColor = true;
            rdoInterval1.CheckedChanged += rdoInterval1_CheckedChanged;
            // 
            // rdoSchedule1
            // 
            rdoSchedule1.Location = new Point(8, 24);
            rdoSchedule1.Name = "rdoSchedule1";
            rdoSchedule1.Size = new Size(128, 24);
            rdoSchedule1.TabIndex = 225;
            rdoSchedule1.Text = "Schedule Send";
            rdoSchedule1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(544, 8);
            button2.Name = "button2";
            button2.Size = new Size(48, 32);
            button2.TabIndex = 224;
            button2.Text = "Stop";
            button2.UseVisualStyleBackColor = true;
            button2.Visible = false;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Location = new Point(488, 8);
            button1.Name = "button1";
            button1.Size = new Size(48, 32);
            button1.TabIndex = 223;
            button1.Text = "Start";
            button1.UseVisualStyleBackColor = true;
            button1.Visible = false;
            button1.Click += button1_Click;
            // 
            // btnIntervalStop1
            // 
            btnIntervalStop1.Image = (Image)resources.GetObject("btnIntervalStop1.Image");
            btnIntervalStop1.Location = new Point(392, 8);
            btnIntervalStop1.Name = "btnIntervalStop1";
            btnIntervalStop1.Size = new Size(80, 40);
            btnIntervalStop1.TabIndex = 221;
            btnIntervalStop1.Text = "Stop";
            btnIntervalStop1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnIntervalStop1.UseVisualStyleBackColor = true;
            btnIntervalStop1.Click += btnIntevalStop1_Click;
            // 
            // btnIntervalStart1
            // 
            btnIntervalStart1.Image = (Image)resources.GetObject("btnIntervalStart1.Image");
            btnIntervalStart1.Location = new Point(304, 8);
            btnIntervalStart1.Name = "btnIntervalStart1";
            btnIntervalStart1.Size = new Size(80, 40);
            btnIntervalStart1.TabIndex = 220;
            btnIntervalStart1.Text = "Start";
            btnIntervalStart1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnIntervalStart1.UseVisualStyleBackColor = true;
            btnIntervalStart1.Click += btnIntevalStart1_Click;
            // 
            // tabPage4
            //
            tabPage4.BackColor = SystemColors.Control;
            tabPage4.Controls.Add(dgvSendFrame2);
            tabPage4.Controls.Add(panel3);
            tabPage4.Location = new Point(4, 25);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(3);
            tabPage4.Size = new Size(857, 189);
            tabPage4.TabIndex = 1;
            tabPage4.Text = "CAN2";
            // 
            // dgvSendFrame2
            // 
            dgvSendFrame2.AllowUserToAddRows = false;
            dgvSendFrame2.AllowUserToDeleteRows = false;
            dgvSendFrame2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSendFrame2.Columns.AddRange(new DataGridViewColumn[] { Column101, Column105, Column106, Column107, Column108, Column109, Column102, Column103, Column104 });
            dgvSendFrame2.Dock = DockStyle.Fill;
            dgvSendFrame2.ImeMode = ImeMode.Disable;
            dgvSendFrame2.Location = new Point(3, 56);
            dgvSendFrame2.Name = "dgvSendFrame2";
            dgvSendFrame2.RowHeadersVisible = false;
            dgvSendFrame2.RowTemplate.Height = 21;
            dgvSendFrame2.Size = new Size(851, 130);
            dgvSendFrame2.TabIndex = 216;
            dgvSendFrame2.CellContentClick += dgvSendFrame1_CellContentClick;
            dgvSendFrame2.CellEndEdit += dgvSendFrame1_CellEndEdit;
            dgvSendFrame2.CellValueChanged += dgvSendFrame1_CellValueChanged;
            dgvSendFrame2.CurrentCellDirtyStateChanged += dgvSendFrame1_CurrentCellDirtyStateChanged;
            dgvSendFrame2.EditingControlShowing += dgvSendFrame1_EditingControlShowing;
            dgvSendFrame2.KeyDown += dgvSendFrame1_KeyDown;
            // 
            // Column101
            // 
            Column101.HeaderText = "No";
            Column101.Name = "Column101";
            Column101.Width = 30;
            // 
            // Column105
            // 
            Column105.HeaderText = "";
            Column105.Name = "Column105";
            Column105.Resizable = DataGridViewTriState.True;
            Column105.SortMode = DataGridViewColumnSortMode.Automatic;
            Column105.Width = 60;
            // 
            // Column106
            // 
            Column106.HeaderText = "Interval";
            Column106.Name = "Column106";
            Column106.Resizable = DataGridViewTriState.True;
            Column106.SortMode = DataGridViewColumnSortMode.Automatic;
            Column106.Width = 73;
            // 
            // Column107
            // 
            Column107.HeaderText = "Time[ms]";
            Column107.MaxInputLength = 5;
            Column107.Name = "Column107";
            Column107.Width = 70;
            // 
            // Column108
            // 
            Column108.HeaderText = "CAN FD";
            Column108.Name = "Column108";
            Column108.Resizable = DataGridViewTriState.True;
            Column108.Width = 65;
            // 
            // Column109
            // 
            Column109.HeaderText = "BRS";
            Column109.Name = "Column109";
            Column109.Resizable = DataGridViewTriState.True;
            Column109.Width = 42;
            // 
            // Column102
            // 
            Column102.HeaderText = "EXT ID";
            Column102.Name = "Column102";
            Column102.Resizable = DataGridViewTriState.True;
            Column102.Width = 60;
            // 
            // Column103
            // 
            Column103.HeaderText = "ID";
            Column103.MaxInputLength = 8;
            Column103.Name = "Column103";
            Column103.Width = 80;
            // 
            // Column104
            // 
            Column104.HeaderText = "DLC";
            Column104.Name = "Column104";
            Column104.Resizable = DataGridViewTriState.True;
            Column104.SortMode = DataGridViewColumnSortMode.Automatic;
            Column104.Width = 45;
            // 
            // panel3
            // 
            panel3.Controls.Add(pnlStep2);
            panel3.Controls.Add(pnlSendType2);
            panel3.Controls.Add(btnIntevalStop2);
            panel3.Controls.Add(btnIntevalStart2);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(3, 3);
            panel3.Name = "panel3";
            panel3.Size = new Size(851, 53);
            panel3.TabIndex = 214;
            // 
            // pnlStep2
            // 
            pnlStep2.Controls.Add(label4);
            pnlStep2.Controls.Add(txbRepeCount2);
            pnlStep2.Controls.Add(label5);
            pnlStep2.Location = new Point(152, 0);
            pnlStep2.Name = "pnlStep2";
            pnlStep2.Size = new Size(144, 48);
            pnlStep2.TabIndex = 233;
            // 
            // label4
            // 
            label4.Location = new Point(48, 32);
            label4.Name = "label4";
            label4.Size = new Size(86, 15);
            label4.TabIndex = 230;
            label4.Text = "※0=Endless";
            // 
            // txbRepeCount2
            // 
            txbRepeCount2.Location = new Point(8, 28);
            txbRepeCount2.MaxLength = 3;
            txbRepeCount2.Name = "txbRepeCount2";
            txbRepeCount2.Size = new Size(40, 22);
            txbRepeCount2.TabIndex = 229;
            txbRepeCount2.Text = "0";
            txbRepeCount2.TextAlign = HorizontalAlignment.Right;
            txbRepeCount2.TextChanged += txbRepeCount1_TextChanged;
            txbRepeCount2.KeyPress += txbRepeCount1_KeyPress;
            txbRepeCount2.Validating += txbRepeCount1_Validating;
            // 
            // label5
            // 
            label5.Location = new Point(8, 10);
            label5.Name = "label5";
            label5.Size = new Size(95, 15);
            label5.TabIndex = 228;
            label5.Text = "Repeat Count";
            // 
            // pnlSendType2
            // 
            pnlSendType2.Controls.Add(rdoInterval2);
            pnlSendType2.Controls.Add(rdoSchedule2);
            pnlSendType2.Location = new Point(8, 0);
            pnlSendType2.Name = "pnlSendType2";
            pnlSendType2.Size = new Size(136, 48);
            pnlSendType2.TabIndex = 230;
            // 
            // rdoInterval2
            // 
            rdoInterval2.Location = new Point(8, 0);
            rdoInterval2.Name = "rdoInterval2";
            rdoInterval2.Size = new Size(112, 24);
            rdoInterval2.TabIndex = 226;
            rdoInterval2.TabStop = true;
            rdoInterval2.Text = "Interval Send";
            rdoInterval2.UseVisualStyleBackColor = true;
            rdoInterval2.CheckedChanged += rdoInterval1_CheckedChanged;
            // 
            // rdoSchedule2
            // 
            rdoSchedule2.Location = new Point(8, 24);
            rdoSchedule2.Name = "rdoSchedule2";
            rdoSchedule2.Size = new Size(128, 24);
            rdoSchedule2.TabIndex = 225;
            rdoSchedule2.Text = "Schedule Send";
            rdoSchedule2.UseVisualStyleBackColor = true;
            // 
            // btnIntevalStop2
            // 
            btnIntevalStop2.Image = (Image)resources.GetObject("btnIntevalStop2.Image");
            btnIntevalStop2.Location = new Point(392, 8);
            btnIntevalStop2.Name = "btnIntevalStop2";
            btnIntevalStop2.Size = new Size(80, 40);
            btnIntevalStop2.TabIndex = 223;
            btnIntevalStop2.Text = "Stop";
            btnIntevalStop2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnIntevalStop2.UseVisualStyleBackColor = true;
            btnIntevalStop2.Click += btnIntevalStop1_Click;
            // 
            // btnIntevalStart2
            // 
            btnIntevalStart2.Image = (Image)resources.GetObject("btnIntevalStart2.Image");
            btnIntevalStart2.Location = new Point(304, 8);
            btnIntevalStart2.Name = "btnIntevalStart2";
            btnIntevalStart2.Size = new Size(80, 40);
            btnIntevalStart2.TabIndex = 222;
            btnIntevalStart2.Text = "Start";
            btnIntevalStart2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnIntevalStart2.UseVisualStyleBackColor = true;
            btnIntevalStart2.Click += btnIntevalStart1_Click;
            // 
            // tagSignal
            // 
            tagSignal.BackColor = SystemColors.Control;
            tagSignal.Controls.Add(dgvSendSignal);
            tagSignal.Controls.Add(panel5);
            tagSignal.Location = new Point(4, 25);
            tagSignal.Name = "tagSignal";
            tagSignal.Padding = new Padding(3);
            tagSignal.Size = new Size(871, 224);
            tagSignal.TabIndex = 1;
            tagSignal.Text = "Signal";
            // 
            // dgvSendSignal
            // 
            dgvSendSignal.AllowUserToAddRows = false;
            dgvSendSignal.AllowUserToDeleteRows = false;
            dgvSendSignal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSendSignal.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn6, Column201, dataGridViewTextBoxColumn7, Column202, dataGridViewTextBoxColumn8, dataGridViewTextBoxColumn9, dataGridViewButtonColumn1, dataGridViewButtonColumn2, dataGridViewButtonColumn3, dataGridViewTextBoxColumn10, dataGridViewTextBoxColumn11, dataGridViewTextBoxColumn12, dataGridViewTextBoxColumn13 });
            dgvSendSignal.Dock = DockStyle.Fill;
            dgvSendSignal.Location = new Point(3, 40);
            dgvSendSignal.Margin = new Padding(4);
            dgvSendSignal.Name = "dgvSendSignal";
            dgvSendSignal.RowHeadersVisible = false;
            dgvSendSignal.RowTemplate.Height = 21;
            dgvSendSignal.Size = new Size(865, 181);
            dgvSendSignal.TabIndex = 7;
            dgvSendSignal.CellContentClick += dgvSendSignal_CellContentClick;
            dgvSendSignal.CellEndEdit += dgvSendSignal_CellEndEdit;
            dgvSendSignal.CellPainting += dgvSendSignal_CellPainting;
            dgvSendSignal.CellValueChanged += dgvSendSignal_CellValueChanged;
            dgvSendSignal.EditingControlShowing += dgvSendSignal_EditingControlShowing;
            dgvSendSignal.SelectionChanged += dgvSendSignal_SelectionChanged;
            dgvSendSignal.KeyDown += dgvSendSignal_KeyDown;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.HeaderText = "CH";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.Width = 40;
            // 
            // Column201
            // 
            Column201.HeaderText = "No";
            Column201.Name = "Column201";
            Column201.Resizable = DataGridViewTriState.True;
            Column201.Width = 40;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.HeaderText = "ID";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.Width = 90;
            // 
            // Column202
            // 
            Column202.HeaderText = "Signal Name";
            Column202.Name = "Column202";
            Column202.Width = 150;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.HeaderText = "Value";
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewTextBoxColumn9.HeaderText = "Unit";
            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            dataGridViewTextBoxColumn9.Width = 50;
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewButtonColumn1.HeaderText = "";
            dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            dataGridViewButtonColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewButtonColumn1.Width = 60;
            // 
            // dataGridViewButtonColumn2
            // 
            dataGridViewButtonColumn2.HeaderText = "";
            dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            dataGridViewButtonColumn2.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewButtonColumn2.Width = 50;
            // 
            // dataGridViewButtonColumn3
            // 
            dataGridViewButtonColumn3.HeaderText = "";
            dataGridViewButtonColumn3.Name = "dataGridViewButtonColumn3";
            dataGridViewButtonColumn3.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn3.SortMode = DataGridViewColumnSortMode.Automatic;
            dataGridViewButtonColumn3.Width = 50;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.HeaderText = "Step Value";
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.Width = 60;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewTextBoxColumn11.HeaderText = "Min Value";
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            dataGridViewTextBoxColumn11.Width = 65;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewTextBoxColumn12.HeaderText = "Max Value";
            dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            dataGridViewTextBoxColumn12.Width = 65;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewTextBoxColumn13.HeaderText = "Inx";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.Visible = false;
            // 
            // panel5
            // 
            panel5.Controls.Add(btnUpdateRows);
            panel5.Controls.Add(btnSignalDetails);
            panel5.Dock = DockStyle.Top;
            panel5.Location = new Point(3, 3);
            panel5.Name = "panel5";
            panel5.Size = new Size(865, 37);
            panel5.TabIndex = 6;
            // 
            // btnUpdateRows
            // 
            btnUpdateRows.Image = (Image)resources.GetObject("btnUpdateRows.Image");
            btnUpdateRows.ImageAlign = ContentAlignment.MiddleLeft;
            btnUpdateRows.Location = new Point(472, 2);
            btnUpdateRows.Name = "btnUpdateRows";
            btnUpdateRows.Size = new Size(144, 32);
            btnUpdateRows.TabIndex = 3;
            btnUpdateRows.Text = "Update Rows";
            btnUpdateRows.UseVisualStyleBackColor = true;
            btnUpdateRows.Click += btnUpdateRows_Click;
            // 
            // btnSignalDetails
            // 
            btnSignalDetails.Image = (Image)resources.GetObject("btnSignalDetails.Image");
            btnSignalDetails.ImageAlign = ContentAlignment.MiddleLeft;
            btnSignalDetails.Location = new Point(176, 2);
            btnSignalDetails.Name = "btnSignalDetails";
            btnSignalDetails.Size = new Size(136, 32);
            btnSignalDetails.TabIndex = 2;
            btnSignalDetails.Text = "Signal Details";
            btnSignalDetails.UseVisualStyleBackColor = true;
            btnSignalDetails.Click += btnSignalDetails_Click;
            // 
            // pnlSignal
            // 
            pnlSignal.Controls.Add(dGridSignal);
            pnlSignal.Dock = DockStyle.Right;
            pnlSignal.Location = new Point(888, 3);
            pnlSignal.Name = "pnlSignal";
            pnlSignal.Padding = new Padding(1);
            pnlSignal.Size = new Size(365, 554);
            pnlSignal.TabIndex = 16;
            // 
            // dGridSignal
            // 
            dGridSignal.AllowUserToAddRows = false;
            dGridSignal.AllowUserToDeleteRows = false;
            dGridSignal.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dGridSignal.Columns.AddRange(new DataGridViewColumn[] { Column8, Column9, Column10, Column11 });
            dGridSignal.Dock = DockStyle.Fill;
            dGridSignal.Location = new Point(1, 1);
            dGridSignal.Name = "dGridSignal";
            dGridSignal.ReadOnly = true;
            dGridSignal.RowHeadersVisible = false;
            dGridSignal.RowTemplate.Height = 21;
            dGridSignal.Size = new Size(363, 552);
            dGridSignal.TabIndex = 1;
            dGridSignal.VirtualMode = true;
            dGridSignal.CellValueNeeded += dGridSignal_CellValueNeeded;
            // 
            // Column8
            // 
            Column8.HeaderText = "CH";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Width = 30;
            // 
            // Column9
            // 
            Column9.HeaderText = "Signal Name";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            Column9.Width = 150;
            // 
            // Column10
            // 
            Column10.HeaderText = "Value";
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            // 
            // Column11
            // 
            Column11.HeaderText = "Unit";
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            Column11.Width = 60;
            // 
            // tabGraph
            // 
            tabGraph.BackColor = SystemColors.Control;
            tabGraph.Controls.Add(pnlChartBase);
            tabGraph.Location = new Point(4, 25);
            tabGraph.Name = "tabGraph";
            tabGraph.Padding = new Padding(3);
            tabGraph.Size = new Size(1256, 560);
            tabGraph.TabIndex = 1;
            tabGraph.Text = "Graph";
            // 
            // pnlChartBase
            // 
            pnlChartBase.BackColor = Color.White;
            pnlChartBase.Dock = DockStyle.Fill;
            pnlChartBase.Location = new Point(3, 3);
            pnlChartBase.Name = "pnlChartBase";
            pnlChartBase.Size = new Size(1250, 554);
            pnlChartBase.TabIndex = 0;
            // 
            // printDialog1
            // 
            printDialog1.UseEXDialog = true;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1264, 681);
            Controls.Add(tabControl1);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "frmMain";
            FormClosing += frmMain_FormClosing;
            FormClosed += frmMain_FormClosed;
            Load += frmMain_Load;
            Resize += frmMain_Resize;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabFrame.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)dGrid1).EndInit();
            ((ISupportInitialize)dGrid2).EndInit();
            groupBox1.ResumeLayout(false);
            tabSendType.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            ((ISupportInitialize)dgvSendFrame1).EndInit();
            panel1.ResumeLayout(false);
            pnlStep1.ResumeLayout(false);
            pnlStep1.PerformLayout();
            pnlSendType1.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            ((ISupportInitialize)dgvSendFrame2).EndInit();
            panel3.ResumeLayout(false);
            pnlStep2.ResumeLayout(false);
            pnlStep2.PerformLayout();
            pnlSendType2.ResumeLayout(false);
            tagSignal.ResumeLayout(false);
            ((ISupportInitialize)dgvSendSignal).EndInit();
            panel5.ResumeLayout(false);
            pnlSignal.ResumeLayout(false);
            ((ISupportInitialize)dGridSignal).EndInit();
            tabGraph.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
