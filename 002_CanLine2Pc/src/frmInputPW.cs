/*
 * Prompts for a password and checks it against the PassWord property, which the caller sets before
 * showing the form modally. OK, or Enter because it is the AcceptButton, closes the form with
 * DialogResult.OK only when the typed text matches. A mismatch shows an error box, empties the
 * masked field and keeps the form open. Cancel, or Escape because it is the CancelButton, closes
 * the form with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>
    /// Asks for the password the caller sets in PassWord. OK closes the window with
    /// DialogResult.OK only when the typed text equals it; otherwise it says so and stays open.
    /// </summary>
    public class frmInputPW : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbPassWord;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        // コンポーネントデザイナで使用 
        private System.ComponentModel.IContainer components = null;

        // パスワード
        public string PassWord { get; set; } = "";

        // コンストラクタ
        public frmInputPW()
        {
            // デザイナーによりコンポーネントを初期化する
            InitializeComponent();
            return;
        }

        // OKボタンクリックイベントハンドラ
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The whole string is compared with ordinal, case-sensitive equality, and nothing is
            // trimmed, so a trailing space counts as a mismatch.
            if (txbPassWord.Text != PassWord)
            {
                MessageBox.Show("パスワードが違います。"
                    , "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // Clearing the field and putting focus back lets the user retype at once without
                // clicking into the box.
                txbPassWord.Clear();
                txbPassWord.Focus();
                return;
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return OK, so no explicit Close call is needed.
            DialogResult = DialogResult.OK;
            return;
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
        // デザイナーサポートに必要なメソッド 
        // このメソッドの内容をコード エディタで変更しないでください。
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txbPassWord = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "パスワードを入力して下さい";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txbPassWord
            // 
            this.txbPassWord.Location = new System.Drawing.Point(16, 48);
            this.txbPassWord.Name = "txbPassWord";
            this.txbPassWord.PasswordChar = '*';
            this.txbPassWord.Size = new System.Drawing.Size(200, 22);
            this.txbPassWord.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(232, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 40);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(232, 56);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 40);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // frmInputPW
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(328, 106);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txbPassWord);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputPW";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パスワード入力";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
