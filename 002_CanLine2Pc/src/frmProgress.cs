/*
 * Shows how far a background save has got and lets the user ask it to stop. Load copies MaxNum
 * into the bar and starts a 100 ms timer. On each tick the window redraws from the count that the
 * worker thread writes through CurNum. Cancel only raises a flag, which the worker reads through
 * CancelReq. The window stays open until the caller sets EndStatus and closes it; with ControlBox
 * off, the user has no other way to close it.
 */
using System;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>
    /// Progress window shown without blocking while a BackgroundWorker saves a log. The worker
    /// sets CurNum and reads CancelReq from its own thread, so those two are plain values and
    /// only the timer, on the window's thread, moves the bar.
    /// </summary>
    public class frmProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both fields are volatile, so a write made on the worker thread is seen by the timer on
        /// the window's thread without a lock.
        /// </summary>
        private volatile int FnCurNum = 0;
        private volatile bool FbCancelReq = false;
        /// <summary>
        /// Read only once, in Load, for the bar's Maximum, so MaxNum must be set before Show; a
        /// later change reaches only the label text.
        /// </summary>
        private int FnMaxNum = 0;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer timer1;

        // コンポーネントデザイナで使用 
        private System.ComponentModel.IContainer components = null;

        // 最大数（表示前に設定）
        public int MaxNum
        {
            get { return FnMaxNum; }
            set { FnMaxNum = value; }
        }

        // 現在数（ワーカースレッドから設定）
        public int CurNum
        {
            get { return FnCurNum; }
            set { FnCurNum = value; }
        }

        // キャンセル要求（ワーカースレッドから参照）
        public bool CancelReq
        {
            get { return FbCancelReq; }
        }

        // 終了状態 0:完了 1:キャンセル 2:エラー（Close前に呼出し側が設定）
        public int EndStatus { get; set; } = 0;

        // コンストラクタ
        public frmProgress()
        {
            // デザイナーによりコンポーネントを初期化する
            InitializeComponent();
            return;
        }

        // ロードイベントハンドラ
        private void frmProgress_Load(object sender, System.EventArgs e)
        {
            progressBar1.Maximum = FnMaxNum;
            ViewProgress();
            timer1.Enabled = true;
            return;
        }

        // タイマーイベントハンドラ
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            ViewProgress();
            return;
        }

        // 進捗表示
        private void ViewProgress()
        {
            // The field is read once so that the bar and the label show the same count. The clamp
            // keeps Value inside the range ProgressBar accepts, which otherwise throws: with
            // Maximum 100 and cur 120, the bar shows 100 and the label shows "120 / 100".
            int cur = FnCurNum;
            progressBar1.Value = Math.Max(0, Math.Min(cur, progressBar1.Maximum));
            lblCount.Text = string.Format("{0} / {1}", cur, FnMaxNum);
            return;
        }

        // キャンセルボタンクリックイベントハンドラ
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Disabling the button makes the request one-shot; the worker has to see the flag and
            // stop, and the caller closes the window.
            FbCancelReq = true;
            btnCancel.Enabled = false;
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
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(16, 16);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 24);
            this.progressBar1.TabIndex = 0;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(16, 48);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(264, 24);
            this.lblCount.TabIndex = 1;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(296, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 92);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.Load += new System.EventHandler(this.frmProgress_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
