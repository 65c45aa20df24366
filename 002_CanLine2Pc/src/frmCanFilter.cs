/*
 * Dialog that edits a project's CAN ID filters. It builds two channels of FILTER_NUM control rows
 * in code, fills them from FPrj.FilterInfo on Load, and copies them back on OK. The control arrays
 * and FilterInfo share the [channel, filter] indexing, so LoadProject and SaveProject copy them
 * cell by cell. Cancel closes through DialogResult.Cancel without touching the project. IDs stay
 * hex text here and are never parsed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>
    /// ID filter settings for two CAN channels: ten filters per channel, each with Enable, Ext ID
    /// and an ID range (From / To, hex text; either end may stay empty).
    /// </summary>
    public class frmCanFilter : System.Windows.Forms.Form
    {
        // フィルタ数(チャンネル毎)
        private const int FILTER_NUM = 10;

        // CanLineプロジェクト
        private CanLineProj FPrj = null;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Per-channel views of the filter rows, indexed by channel and filter number.
        /// </summary>
        private CheckBox[,] chkEnable = new CheckBox[2, FILTER_NUM];
        /// <summary>
        /// LoadProject and SaveProject assume FPrj.FilterInfo has at least 2 × FILTER_NUM entries
        /// with the same indexing.
        /// </summary>
        private CheckBox[,] chkExtID = new CheckBox[2, FILTER_NUM];
        private TextBox[,] txtFromID = new TextBox[2, FILTER_NUM];
        private TextBox[,] txtToID = new TextBox[2, FILTER_NUM];

        // コンポーネントデザイナで使用
        private System.ComponentModel.IContainer components = null;

        // コンストラクタ
        public frmCanFilter(ref CanLineProj prj)
        {
            // InitializeComponent calls InitFilterRows, so the control arrays are filled from here
            // on; FPrj is only used later, from Load and OK.
            InitializeComponent();

            // Changes are written into this project object only when OK is pressed.
            FPrj = prj;
        }

        // フィルタ行のコントロールを生成する (InitializeComponentのレイアウト中に呼ぶ)
        private void InitFilterRows()
        {
            // heads and widths are parallel; the widths add up to 360, the width of each channel's
            // title label.
            string[] heads = { "No", "Enable", "Ext ID", "From ID", "To ID" };
            int[] widths = { 40, 64, 64, 96, 96 };
            for (int ch = 0; ch < 2; ch++)
            {
                // Channel blocks start 376 px apart, at x = 16 and x = 392, which leaves a 16 px
                // gap between the 360-wide blocks.
                int x0 = 16 + ch * 376;

                NewLabel("CAN" + (ch + 1), x0, 56, 360);

                int x = x0;
                for (int c = 0; c < heads.Length; c++)
                {
                    NewLabel(heads[c], x, 80, widths[c]);
                    x += widths[c];
                }

                for (int i = 0; i < FILTER_NUM; i++)
                {
                    // Row i sits at y = 104 + 24i; the last row (i = 9) ends at y = 344, inside
                    // the 360 px client height.
                    int y = 104 + i * 24;
                    x = x0;
                    // Filter numbers shown to the user start at 1, while the array index starts at
                    // 0.
                    NewLabel((i + 1).ToString(), x, y, widths[0]);
                    x += widths[0];

                    chkEnable[ch, i] = NewCheckBox(x, y, widths[1]);
                    x += widths[1];
                    chkExtID[ch, i] = NewCheckBox(x, y, widths[2]);
                    x += widths[2];
                    txtFromID[ch, i] = NewTextBox(x, y, widths[3]);
                    x += widths[3];
                    txtToID[ch, i] = NewTextBox(x, y, widths[4]);
                }
            }
        }

        private Label NewLabel(string text, int x, int y, int w)
        {
            Label l = new Label();
            l.BorderStyle = BorderStyle.Fixed3D;
            l.Location = new Point(x, y);
            l.Size = new Size(w, 24);
            l.Text = text;
            l.TextAlign = ContentAlignment.MiddleCenter;
            // Each control is added straight to the form, so it is laid out and disposed with the
            // form.
            Controls.Add(l);
            return l;
        }

        private CheckBox NewCheckBox(int x, int y, int w)
        {
            CheckBox c = new CheckBox();
            c.CheckAlign = ContentAlignment.MiddleCenter;
            c.Location = new Point(x, y);
            c.Size = new Size(w, 24);
            c.UseVisualStyleBackColor = true;
            Controls.Add(c);
            return c;
        }

        private TextBox NewTextBox(int x, int y, int w)
        {
            TextBox t = new TextBox();
            t.Location = new Point(x, y);
            t.Size = new Size(w, 23);
            // Typing is limited to 8 hex digits, the width of a 32-bit value; text set from the
            // project is shown unchanged.
            t.MaxLength = 8;
            // All ID boxes share one key filter.
            t.KeyPress += new KeyPressEventHandler(txtID_KeyPress);
            Controls.Add(t);
            return t;
        }

        // ロードイベントハンドラ
        private void frmCanFilter_Load(object sender, EventArgs e)
        {
            // Runs before the first display, so the controls show the project as it was when the
            // dialog opened.
            LoadProject();
        }

        // プロジェクトからのロード
        private void LoadProject()
        {
            for (int ch = 0; ch < 2; ch++)
            {
                for (int i = 0; i < FILTER_NUM; i++)
                {
                    chkEnable[ch, i].Checked = FPrj.FilterInfo[ch, i].Enable;
                    chkExtID[ch, i].Checked = FPrj.FilterInfo[ch, i].ExtID;
                    // The ID strings are copied as stored, with no reformatting.
                    txtFromID[ch, i].Text = FPrj.FilterInfo[ch, i].FromID;
                    txtToID[ch, i].Text = FPrj.FilterInfo[ch, i].ToID;
                }
            }
        }

        // OKボタンクリックイベントハンドラ
        private void button1_Click(object sender, EventArgs e)
        {
            SaveProject();

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        // プロジェクトへのセーブ
        private void SaveProject()
        {
            for (int ch = 0; ch < 2; ch++)
            {
                for (int i = 0; i < FILTER_NUM; i++)
                {
                    FPrj.FilterInfo[ch, i].Enable = chkEnable[ch, i].Checked;
                    FPrj.FilterInfo[ch, i].ExtID = chkExtID[ch, i].Checked;
                    FPrj.FilterInfo[ch, i].FromID = txtFromID[ch, i].Text;
                    FPrj.FilterInfo[ch, i].ToID = txtToID[ch, i].Text;
                }
            }
            // OK always marks the project as edited, even when no value changed.
            FPrj.Edited = true;
        }

        // IDの入力キー制限 [0-9A-Fa-f]のみ (小文字は大文字に変換)
        private void txtID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The empty branch lets digits, A to F and control keys through unchanged; a to f are
            // uppercased in place, so typed IDs are always uppercase, and every other key is
            // swallowed.
            if (GFuncs.IsKeyCharUInt(e) || 'A' <= e.KeyChar && e.KeyChar <= 'F') {
            } else if ('a' <= e.KeyChar && e.KeyChar <= 'f') {
                e.KeyChar = char.ToUpper(e.KeyChar);
            } else {
                e.Handled = true;
            }
        }

        // 使用中のリソースをすべてクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows フォーム デザイナで自動生成されたコード"

        // デザイナーサポートに必要なメソッド (フィルタ行はInitFilterRowsで生成する)
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(592, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(680, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 40);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // frmCanFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 360);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            InitFilterRows();
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCanFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IDフィルター設定";
            this.Load += new System.EventHandler(this.frmCanFilter_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
