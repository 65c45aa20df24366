/*
 * Edits the settings of two CAN channels, held in a project object that the caller passes in,
 * through a modal dialog. The constructor keeps the project reference and groups each channel's
 * controls into two-element arrays indexed by channel. It also tags each control with its channel
 * number, so that the shared event handlers can find that channel's other controls. On load, the
 * combo boxes get fixed lists, and LoadProject then selects entries from the project's enum values
 * by index. OK runs SaveProject, which writes the values back and marks the project edited; Cancel
 * never touches the project.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CanLine2_NET;
using static CanLine2_NET.CLN2;

namespace CanLine2Pc
{
    public class frmComConfig : System.Windows.Forms.Form
    {
        // コンポーネントクラスのオブジェクトおよびCanIF用変数
        private CanLineProj FPrj = null;
        private System.Windows.Forms.ComboBox cmbCan2Mode;
        private System.Windows.Forms.ComboBox cmbCan2SP1;
        private System.Windows.Forms.ComboBox cmbCan2Rate1;
        private System.Windows.Forms.ComboBox cmbCan1Mode;
        private System.Windows.Forms.ComboBox cmbCan1SP1;
        private System.Windows.Forms.ComboBox cmbCan1Rate1;
        private System.Windows.Forms.CheckBox chkCan1Term;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblSP1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSP2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbCan1SP2;
        private System.Windows.Forms.ComboBox cmbCan1Rate2;
        private System.Windows.Forms.ComboBox cmbCan2SP2;
        private System.Windows.Forms.ComboBox cmbCan2Rate2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkCan2Term;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbCan1SP2_2;
        private System.Windows.Forms.ComboBox cmbCan2SP2_2;
        /// <summary>
        /// Per-channel control arrays: index 0 is CAN1 and index 1 is CAN2, filled in the
        /// constructor.
        /// </summary>
        private CheckBox[] chkTerminator = new CheckBox[2];
        private ComboBox[] cmbCanRate1 = new ComboBox[2];
        private ComboBox[] cmbCanSP1 = new ComboBox[2];
        private ComboBox[] cmbCanRate2 = new ComboBox[2];
        private ComboBox[] cmbCanSP2 = new ComboBox[2];
        /// <summary>
        /// Second data-phase sample-point box, placed at the same spot as cmbCanSP2 with different
        /// labels; only one of the pair is visible at a time, and both hold the same index.
        /// </summary>
        private ComboBox[] cmbCanSP2_2 = new ComboBox[2];
        private ComboBox[] cmbCanMode = new ComboBox[2];

        // コンポーネントデザイナで使用 
        private System.ComponentModel.IContainer components = null;

        // コンストラクタ
        public frmComConfig(ref CanLineProj prj)
        {
            // デザイナーによりコンポーネントを初期化する
            InitializeComponent();

            FPrj = prj;

            chkTerminator[0] = chkCan1Term;
            cmbCanRate1[0] = cmbCan1Rate1;
            cmbCanSP1[0] = cmbCan1SP1;
            cmbCanRate2[0] = cmbCan1Rate2;
            cmbCanSP2[0] = cmbCan1SP2;
            cmbCanSP2_2[0] = cmbCan1SP2_2;
            cmbCanMode[0] = cmbCan1Mode;
            // Tag holds the channel index, and the handlers read it back with
            // int.Parse(Tag.ToString()), so any control wired to a shared handler needs its Tag
            // set or the handler throws.
            chkTerminator[0].Tag = 0;
            cmbCanRate1[0].Tag = 0;
            cmbCanSP1[0].Tag = 0;
            cmbCanRate2[0].Tag = 0;
            cmbCanSP2[0].Tag = 0;
            cmbCanSP2_2[0].Tag = 0;
            cmbCanMode[0].Tag = 0;
            chkTerminator[1] = chkCan2Term;
            cmbCanRate1[1] = cmbCan2Rate1;
            cmbCanSP1[1] = cmbCan2SP1;
            cmbCanRate2[1] = cmbCan2Rate2;
            cmbCanSP2[1] = cmbCan2SP2;
            cmbCanSP2_2[1] = cmbCan2SP2_2;
            cmbCanMode[1] = cmbCan2Mode;
            chkTerminator[1].Tag = 1;
            cmbCanRate1[1].Tag = 1;
            cmbCanSP1[1].Tag = 1;
            cmbCanRate2[1].Tag = 1;
            cmbCanSP2[1].Tag = 1;
            cmbCanSP2_2[1].Tag = 1;
            cmbCanMode[1].Tag = 1;

            return;
        }

        // ロードイベントハンドラ
        private void frmComConfig_Load(object sender, System.EventArgs e)
        {
            // Overrides the designer caption with a two-line version.
            lblSP1.Text = lblSP2.Text = "サンプル\r\nポイント";

            for (int i = 0; i < 2; i++)
            {
                // List order is the mapping between index and enum value, because LoadProject and
                // SaveProject cast SelectedIndex straight to and from CAN_RATE1; inserting or
                // reordering items shifts every stored rate.
                cmbCanRate1[i].Items.Add("125k");
                cmbCanRate1[i].Items.Add("250k");
                cmbCanRate1[i].Items.Add("500k");
                cmbCanRate1[i].Items.Add("1M");
                // Defaults for before LoadProject; index 2 is "500k".
                cmbCanRate1[i].SelectedIndex = 2;

                cmbCanSP1[i].Items.Add("60%");
                cmbCanSP1[i].Items.Add("70%");
                cmbCanSP1[i].Items.Add("80%");
                cmbCanSP1[i].SelectedIndex = 2;

                cmbCanRate2[i].Items.Add("125k");
                cmbCanRate2[i].Items.Add("250k");
                cmbCanRate2[i].Items.Add("500k");
                cmbCanRate2[i].Items.Add("1M");
                cmbCanRate2[i].Items.Add("2M");
                cmbCanRate2[i].Items.Add("4M");
                cmbCanRate2[i].Items.Add("5M");
                // Index 4 is "2M"; this assignment already fires the visibility handler, leaving
                // cmbCanSP2 shown and cmbCanSP2_2 hidden.
                cmbCanRate2[i].SelectedIndex = 4;

                cmbCanSP2[i].Items.Add("60%");
                cmbCanSP2[i].Items.Add("70%");
                cmbCanSP2[i].Items.Add("80%");
                cmbCanSP2_2[i].Items.Add("62.5%");
                cmbCanSP2_2[i].Items.Add("68.8%");
                cmbCanSP2_2[i].Items.Add("81.3%");
                // Setting this fires the mirror handler, which also sets cmbCanSP2_2 to index 2,
                // so the second box needs no default of its own.
                cmbCanSP2[i].SelectedIndex = 2;

                cmbCanMode[i].Items.Add("Silent");
                cmbCanMode[i].Items.Add("Normal");
                cmbCanMode[i].SelectedIndex = 1;
            }

            // Must run after the lists are filled; selecting an index in an empty ComboBox throws
            // ArgumentOutOfRangeException, as does any stored enum value beyond its list.
            LoadProject();
            return;
        }

        // プロジェクトからのロード
        private void LoadProject()
        {
            for (int ch = 0; ch < 2; ch++)
            {
                chkTerminator[ch].Checked = (FPrj.CanConfig[ch].Terminator == CAN_TERM.ON);
                // SelectionChangeCommitted is raised only by user action, so these programmatic
                // selections never trigger the rate clamping; a stored pair outside the allowed
                // ranges loads unchanged.
                cmbCanRate1[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].BaudRate1);
                cmbCanSP1[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].SamplePoint1);
                cmbCanRate2[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].BaudRate2);
                cmbCanSP2[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].SamplePoint2);
                // Both sample-point boxes take the one stored SamplePoint2 value.
                cmbCanSP2_2[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].SamplePoint2);
                cmbCanMode[ch].SelectedIndex = (int)(FPrj.CanConfig[ch].Mode);
            }
            return;
        }

        // OKボタンクリックイベントハンドラ
        private void button1_Click(object sender, System.EventArgs e)
        {
            // プロジェクトへセーブ
            SaveProject();

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
            return;
        }

        // プロジェクトへのセーブ
        private void SaveProject()
        {
            for (int ch = 0; ch < 2; ch++)
            {
                FPrj.CanConfig[ch].Terminator = chkTerminator[ch].Checked ? CAN_TERM.ON : CAN_TERM.OFF;
                FPrj.CanConfig[ch].BaudRate1 = (CAN_RATE1)(cmbCanRate1[ch].SelectedIndex);
                FPrj.CanConfig[ch].SamplePoint1 = (CAN_SP)(cmbCanSP1[ch].SelectedIndex);
                FPrj.CanConfig[ch].BaudRate2 = (CAN_RATE2)(cmbCanRate2[ch].SelectedIndex);
                // Only cmbCanSP2 is read; the mirror handlers keep cmbCanSP2_2 at the same index,
                // so a choice made in the 5M box is saved through this one.
                FPrj.CanConfig[ch].SamplePoint2 = (CAN_SP)(cmbCanSP2[ch].SelectedIndex);
                FPrj.CanConfig[ch].Mode = (CAN_MODE)(cmbCanMode[ch].SelectedIndex);
            }
            // Marks the project as changed whenever OK is pressed, even if no value differs.
            FPrj.Edited = true;

            return;
        }

        #region "コントロールイベント"

        /// <summary>
        /// Shared by both channels' cmbCanSP2 boxes, it copies the index to the sibling box. That
        /// assignment fires the reverse handler, which assigns the same index back; an unchanged
        /// index raises no further event, so the chain stops after one round.
        /// </summary>
        private void cmbCan1SP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            int ch = int.Parse(c.Tag.ToString());

            cmbCanSP2_2[ch].SelectedIndex = c.SelectedIndex;

            return;
        }

        private void cmbCan1SP2_2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            int ch = int.Parse(c.Tag.ToString());

            cmbCanSP2[ch].SelectedIndex = c.SelectedIndex;

            return;
        }

        /// <summary>
        /// Shared by both data-rate boxes, it compares the displayed text with "5M" to decide which
        /// sample-point box is visible.
        /// </summary>
        private void cmbCan1Rate2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            int ch = int.Parse(c.Tag.ToString());

            cmbCanSP2_2[ch].Visible = (c.Text == "5M");
            cmbCanSP2[ch].Visible = !cmbCanSP2_2[ch].Visible;

            return;
        }

        /// <summary>
        /// Runs when the user picks an arbitration rate, and pulls the same channel's data rate
        /// into the window allowed for it. Example: data rate 5M (index 6) with arbitration 125k
        /// gives maxValue _2M, so a message appears and the data rate becomes index 4 ("2M"). That
        /// change also fires the visibility handler, which hides the 5M sample-point box. The &lt;
        /// comparisons rely on the enum order matching the speed order.
        /// </summary>
        private void cmbCan1Rate1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            int ch = int.Parse(c.Tag.ToString());
            CAN_RATE1 rate1 = (CAN_RATE1)(cmbCanRate1[ch].SelectedIndex);
            CAN_RATE2 rate2 = (CAN_RATE2)(cmbCanRate2[ch].SelectedIndex);
            CAN_RATE2 minValue, maxValue;

            switch (rate1)
            {
                case CAN_RATE1._125K:
                    minValue = CAN_RATE2._125K;
                    maxValue = CAN_RATE2._2M;
                    break;
                case CAN_RATE1._250K:
                    minValue = CAN_RATE2._250K;
                    maxValue = CAN_RATE2._4M;
                    break;
                case CAN_RATE1._500K:
                    minValue = CAN_RATE2._500K;
                    maxValue = CAN_RATE2._5M;
                    break;
                case CAN_RATE1._1M:
                    minValue = CAN_RATE2._1M;
                    maxValue = CAN_RATE2._5M;
                    break;
                default:
                    // An index outside the four known rates, including -1 for no selection, skips
                    // the check.
                    return;
            }

            // A value below the minimum cannot also be above the maximum, so the lower check
            // returns early.
            if (rate2 < minValue)
            {
                MessageBox.Show(
                    $"調停フィールド{cmbCanRate1[ch].Text}bps選択時のデータフィールド下限速度は{cmbCanRate2[ch].Items[(int)minValue]}bpsです。\r\nデータフィールド通信速度を下限値に自動調整します。"
                    , "通信速度の自動調整"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    );
                cmbCanRate2[ch].SelectedIndex = (int)minValue;
                return;
            }

            if (maxValue < rate2)
            {
                MessageBox.Show(
                    $"調停フィールド{cmbCanRate1[ch].Text}bps選択時のデータフィールド上限速度は{cmbCanRate2[ch].Items[(int)maxValue]}bpsです。\r\nデータフィールド通信速度を上限値に自動調整します。"
                    , "通信速度の自動調整"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    );
                cmbCanRate2[ch].SelectedIndex = (int)maxValue;
            }


            return;
        }

        /// <summary>
        /// The reverse check, run when the user picks a data rate, pulls the arbitration rate into
        /// the allowed window. Example: data 4M allows arbitration 250k to 1M, so 125k is raised to
        /// 250k. For data rates up to 1M the upper limit equals the data rate, so the data phase is
        /// never slower than the arbitration phase.
        /// </summary>
        private void cmbCan1Rate2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            int ch = int.Parse(c.Tag.ToString());
            CAN_RATE1 rate1 = (CAN_RATE1)(cmbCanRate1[ch].SelectedIndex);
            CAN_RATE2 rate2 = (CAN_RATE2)(cmbCanRate2[ch].SelectedIndex);
            CAN_RATE1 minValue, maxValue;

            switch (rate2)
            {
                case CAN_RATE2._125K:
                    minValue = CAN_RATE1._125K;
                    maxValue = CAN_RATE1._125K;
                    break;
                case CAN_RATE2._250K:
                    minValue = CAN_RATE1._125K;
                    maxValue = CAN_RATE1._250K;
                    break;
                case CAN_RATE2._500K:
                    minValue = CAN_RATE1._125K;
                    maxValue = CAN_RATE1._500K;
                    break;
                case CAN_RATE2._1M:
                    minValue = CAN_RATE1._125K;
                    maxValue = CAN_RATE1._1M;
                    break;
                case CAN_RATE2._2M:
                    minValue = CAN_RATE1._125K;
                    maxValue = CAN_RATE1._1M;
                    break;
                case CAN_RATE2._4M:
                    minValue = CAN_RATE1._250K;
                    maxValue = CAN_RATE1._1M;
                    break;
                case CAN_RATE2._5M:
                    minValue = CAN_RATE1._500K;
                    maxValue = CAN_RATE1._1M;
                    break;
                default:
                    return;
            }

            if (rate1 < minValue)
            {
                MessageBox.Show(
                    $"データフィールド{cmbCanRate2[ch].Text}bps選択時の調停フィールド下限速度は{cmbCanRate1[ch].Items[(int)minValue]}bpsです。\r\n調停フィールド通信速度を下限値に自動調整します。"
                    , "通信速度の自動調整"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    );
                // Programmatic selection does not raise SelectionChangeCommitted, so this
                // adjustment cannot set off the arbitration-side handler and loop between the two.
                cmbCanRate1[ch].SelectedIndex = (int)minValue;
                return;
            }

            if (maxValue < rate1)
            {
                MessageBox.Show(
                    $"データフィールド{cmbCanRate2[ch].Text}bps選択時の調停フィールド上限速度は{cmbCanRate1[ch].Items[(int)maxValue]}bpsです。\r\n調停フィールド通信速度を上限値に自動調整します。"
                    , "通信速度の自動調整"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk
                    , MessageBoxDefaultButton.Button1
                    );
                cmbCanRate1[ch].SelectedIndex = (int)maxValue;
            }


            return;
        }
        #endregion

        // 使用中のリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows フォーム デザイナで自動生成されたコード"

        // デザイナーサポートに必要なメソッド 
        // このメソッドの内容をコード エディタで変更しないでください。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComConfig));
            this.cmbCan2Mode = new System.Windows.Forms.ComboBox();
            this.cmbCan2SP1 = new System.Windows.Forms.ComboBox();
            this.cmbCan2Rate1 = new System.Windows.Forms.ComboBox();
            this.cmbCan1Mode = new System.Windows.Forms.ComboBox();
            this.cmbCan1SP1 = new System.Windows.Forms.ComboBox();
            this.cmbCan1Rate1 = new System.Windows.Forms.ComboBox();
            this.chkCan1Term = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblSP1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSP2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCan1SP2 = new System.Windows.Forms.ComboBox();
            this.cmbCan1Rate2 = new System.Windows.Forms.ComboBox();
            this.cmbCan2SP2 = new System.Windows.Forms.ComboBox();
            this.cmbCan2Rate2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkCan2Term = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbCan1SP2_2 = new System.Windows.Forms.ComboBox();
            this.cmbCan2SP2_2 = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbCan2Mode
            // 
            this.cmbCan2Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2Mode.FormattingEnabled = true;
            this.cmbCan2Mode.Location = new System.Drawing.Point(496, 136);
            this.cmbCan2Mode.Name = "cmbCan2Mode";
            this.cmbCan2Mode.Size = new System.Drawing.Size(80, 23);
            this.cmbCan2Mode.TabIndex = 39;
            // 
            // cmbCan2SP1
            // 
            this.cmbCan2SP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2SP1.FormattingEnabled = true;
            this.cmbCan2SP1.Location = new System.Drawing.Point(232, 136);
            this.cmbCan2SP1.Name = "cmbCan2SP1";
            this.cmbCan2SP1.Size = new System.Drawing.Size(88, 23);
            this.cmbCan2SP1.TabIndex = 38;
            // 
            // cmbCan2Rate1
            // 
            this.cmbCan2Rate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2Rate1.FormattingEnabled = true;
            this.cmbCan2Rate1.Location = new System.Drawing.Point(144, 136);
            this.cmbCan2Rate1.Name = "cmbCan2Rate1";
            this.cmbCan2Rate1.Size = new System.Drawing.Size(88, 23);
            this.cmbCan2Rate1.TabIndex = 37;
            this.cmbCan2Rate1.SelectionChangeCommitted += new System.EventHandler(this.cmbCan1Rate1_SelectionChangeCommitted);
            // 
            // cmbCan1Mode
            // 
            this.cmbCan1Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1Mode.FormattingEnabled = true;
            this.cmbCan1Mode.Location = new System.Drawing.Point(496, 112);
            this.cmbCan1Mode.Name = "cmbCan1Mode";
            this.cmbCan1Mode.Size = new System.Drawing.Size(80, 23);
            this.cmbCan1Mode.TabIndex = 33;
            // 
            // cmbCan1SP1
            // 
            this.cmbCan1SP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1SP1.FormattingEnabled = true;
            this.cmbCan1SP1.Location = new System.Drawing.Point(232, 112);
            this.cmbCan1SP1.Name = "cmbCan1SP1";
            this.cmbCan1SP1.Size = new System.Drawing.Size(88, 23);
            this.cmbCan1SP1.TabIndex = 32;
            // 
            // cmbCan1Rate1
            // 
            this.cmbCan1Rate1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1Rate1.FormattingEnabled = true;
            this.cmbCan1Rate1.Location = new System.Drawing.Point(144, 112);
            this.cmbCan1Rate1.Name = "cmbCan1Rate1";
            this.cmbCan1Rate1.Size = new System.Drawing.Size(88, 23);
            this.cmbCan1Rate1.TabIndex = 31;
            this.cmbCan1Rate1.SelectionChangeCommitted += new System.EventHandler(this.cmbCan1Rate1_SelectionChangeCommitted);
            // 
            // chkCan1Term
            // 
            this.chkCan1Term.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkCan1Term.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCan1Term.Location = new System.Drawing.Point(0, 0);
            this.chkCan1Term.Name = "chkCan1Term";
            this.chkCan1Term.Size = new System.Drawing.Size(68, 20);
            this.chkCan1Term.TabIndex = 29;
            this.chkCan1Term.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkCan1Term.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(16, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 23);
            this.label5.TabIndex = 27;
            this.label5.Text = "CAN2";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(16, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 24);
            this.label6.TabIndex = 26;
            this.label6.Text = "CAN1";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSP1
            // 
            this.lblSP1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSP1.Location = new System.Drawing.Point(232, 80);
            this.lblSP1.Name = "lblSP1";
            this.lblSP1.Size = new System.Drawing.Size(88, 32);
            this.lblSP1.TabIndex = 81;
            this.lblSP1.Text = "サンプルポイント";
            this.lblSP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(496, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 56);
            this.label8.TabIndex = 80;
            this.label8.Text = "モード";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(144, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 32);
            this.label7.TabIndex = 79;
            this.label7.Text = "通信速度(bps)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(408, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 40);
            this.button1.TabIndex = 84;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(496, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 40);
            this.button2.TabIndex = 85;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(320, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 24);
            this.label10.TabIndex = 90;
            this.label10.Text = "データフィールド";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(144, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 24);
            this.label4.TabIndex = 89;
            this.label4.Text = "調停フィールド";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSP2
            // 
            this.lblSP2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSP2.Location = new System.Drawing.Point(408, 80);
            this.lblSP2.Name = "lblSP2";
            this.lblSP2.Size = new System.Drawing.Size(88, 32);
            this.lblSP2.TabIndex = 88;
            this.lblSP2.Text = "サンプルポイント";
            this.lblSP2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(320, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 32);
            this.label3.TabIndex = 87;
            this.label3.Text = "通信速度(bps)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCan1SP2
            // 
            this.cmbCan1SP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1SP2.FormattingEnabled = true;
            this.cmbCan1SP2.Location = new System.Drawing.Point(408, 112);
            this.cmbCan1SP2.Name = "cmbCan1SP2";
            this.cmbCan1SP2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan1SP2.TabIndex = 84;
            this.cmbCan1SP2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1SP2_SelectedIndexChanged);
            // 
            // cmbCan1Rate2
            // 
            this.cmbCan1Rate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1Rate2.FormattingEnabled = true;
            this.cmbCan1Rate2.Location = new System.Drawing.Point(320, 112);
            this.cmbCan1Rate2.Name = "cmbCan1Rate2";
            this.cmbCan1Rate2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan1Rate2.TabIndex = 83;
            this.cmbCan1Rate2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1Rate2_SelectedIndexChanged);
            this.cmbCan1Rate2.SelectionChangeCommitted += new System.EventHandler(this.cmbCan1Rate2_SelectionChangeCommitted);
            // 
            // cmbCan2SP2
            // 
            this.cmbCan2SP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2SP2.FormattingEnabled = true;
            this.cmbCan2SP2.Location = new System.Drawing.Point(408, 136);
            this.cmbCan2SP2.Name = "cmbCan2SP2";
            this.cmbCan2SP2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan2SP2.TabIndex = 86;
            this.cmbCan2SP2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1SP2_SelectedIndexChanged);
            // 
            // cmbCan2Rate2
            // 
            this.cmbCan2Rate2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2Rate2.FormattingEnabled = true;
            this.cmbCan2Rate2.Location = new System.Drawing.Point(320, 136);
            this.cmbCan2Rate2.Name = "cmbCan2Rate2";
            this.cmbCan2Rate2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan2Rate2.TabIndex = 85;
            this.cmbCan2Rate2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1Rate2_SelectedIndexChanged);
            this.cmbCan2Rate2.SelectionChangeCommitted += new System.EventHandler(this.cmbCan1Rate2_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(72, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 56);
            this.label1.TabIndex = 82;
            this.label1.Text = "終端抵抗(120Ω)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.chkCan1Term);
            this.panel1.Location = new System.Drawing.Point(72, 112);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(72, 24);
            this.panel1.TabIndex = 91;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chkCan2Term);
            this.panel2.Location = new System.Drawing.Point(72, 136);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(72, 24);
            this.panel2.TabIndex = 92;
            // 
            // chkCan2Term
            // 
            this.chkCan2Term.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkCan2Term.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCan2Term.Location = new System.Drawing.Point(0, 0);
            this.chkCan2Term.Name = "chkCan2Term";
            this.chkCan2Term.Size = new System.Drawing.Size(68, 20);
            this.chkCan2Term.TabIndex = 37;
            this.chkCan2Term.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Location = new System.Drawing.Point(16, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 56);
            this.label11.TabIndex = 93;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbCan1SP2_2
            // 
            this.cmbCan1SP2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan1SP2_2.FormattingEnabled = true;
            this.cmbCan1SP2_2.Location = new System.Drawing.Point(408, 112);
            this.cmbCan1SP2_2.Name = "cmbCan1SP2_2";
            this.cmbCan1SP2_2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan1SP2_2.TabIndex = 94;
            this.cmbCan1SP2_2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1SP2_2_SelectedIndexChanged);
            // 
            // cmbCan2SP2_2
            // 
            this.cmbCan2SP2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCan2SP2_2.FormattingEnabled = true;
            this.cmbCan2SP2_2.Location = new System.Drawing.Point(408, 136);
            this.cmbCan2SP2_2.Name = "cmbCan2SP2_2";
            this.cmbCan2SP2_2.Size = new System.Drawing.Size(88, 23);
            this.cmbCan2SP2_2.TabIndex = 95;
            this.cmbCan2SP2_2.SelectedIndexChanged += new System.EventHandler(this.cmbCan1SP2_2_SelectedIndexChanged);
            // 
            // frmComConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 174);
            this.Controls.Add(this.cmbCan2SP2_2);
            this.Controls.Add(this.cmbCan1SP2_2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblSP2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCan2Rate1);
            this.Controls.Add(this.cmbCan1SP2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbCan1Rate2);
            this.Controls.Add(this.cmbCan2SP1);
            this.Controls.Add(this.cmbCan2SP2);
            this.Controls.Add(this.cmbCan1Rate1);
            this.Controls.Add(this.cmbCan2Rate2);
            this.Controls.Add(this.cmbCan1SP1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblSP1);
            this.Controls.Add(this.cmbCan1Mode);
            this.Controls.Add(this.cmbCan2Mode);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通信設定";
            this.Load += new System.EventHandler(this.frmComConfig_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
