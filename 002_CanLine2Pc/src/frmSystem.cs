/*
 * Edits two settings, whether to open the device by product ID and which ID to use. The caller
 * presets PidOpen and ProductID and passes in its CLN2. Load asks that object for the IDs of the
 * connected devices and lists them. OK copies the checkbox back, and the selection only when there
 * is one. Cancel, through CancelButton, leaves both properties as they were passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CanLine2_NET;

namespace CanLine2Pc
{
    /// <summary>
    /// System settings: whether the device is opened by its product ID, and which one, picked
    /// from the product IDs of the connected devices. The caller stores and saves the values
    /// after OK.
    /// </summary>
    public class frmSystem : System.Windows.Forms.Form
    {
        // コンポーネントクラスのオブジェクトおよびCanIF用変数
        private CLN2 FClctr = null;
        private bool FbPidOpen = false;
        private string FsProductID = "";
        private System.Windows.Forms.CheckBox chkPidOpen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbProductID;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        // コンポーネントデザイナで使用 
        private System.ComponentModel.IContainer components = null;

        // 製品IDでオープン
        public bool PidOpen
        {
            get { return FbPidOpen; }
            set { FbPidOpen = value; }
        }

        // 製品ID
        public string ProductID
        {
            get { return FsProductID; }
            set { FsProductID = value; }
        }

        // コンストラクタ
        public frmSystem(ref CLN2 clctr)
        {
            // デザイナーによりコンポーネントを初期化する
            InitializeComponent();

            // The ref parameter is only read; the form keeps the caller's CLN2 for the ID query in
            // Load.
            FClctr = clctr;
            return;
        }

        // ロードイベントハンドラ
        private void frmSystem_Load(object sender, System.EventArgs e)
        {
            // 接続中の製品IDリスト（未接続なら空）
            List<string> lstProductId = new List<string>();
            // The list is rebuilt from the device on each Load, so only IDs that are connected now
            // can be picked.
            FClctr.GetProductIdList(ref lstProductId);
            foreach (string id in lstProductId)
            {
                cmbProductID.Items.Add(id);
            }
            // A stored ID that is not connected now is not in the list, so nothing is selected.
            cmbProductID.SelectedIndex = cmbProductID.Items.IndexOf(FsProductID);
            chkPidOpen.Checked = FbPidOpen;
            return;
        }

        // OKボタンクリックイベントハンドラ
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The checkbox is saved even when nothing is selected, so PidOpen can be true together
            // with a stored ID that is not connected at the moment.
            FbPidOpen = chkPidOpen.Checked;
            // With nothing selected the stored ID is kept.
            if (cmbProductID.SelectedIndex >= 0)
            {
                FsProductID = cmbProductID.SelectedItem.ToString();
            }
            // Setting DialogResult closes a dialog shown with ShowDialog, and the caller sees OK
            // only on this path.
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
            this.chkPidOpen = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbProductID = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkPidOpen
            // 
            this.chkPidOpen.Location = new System.Drawing.Point(16, 16);
            this.chkPidOpen.Name = "chkPidOpen";
            this.chkPidOpen.Size = new System.Drawing.Size(264, 24);
            this.chkPidOpen.TabIndex = 0;
            this.chkPidOpen.Text = "製品IDを指定してオープンする";
            this.chkPidOpen.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(16, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "製品ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbProductID
            // 
            this.cmbProductID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductID.FormattingEnabled = true;
            this.cmbProductID.Location = new System.Drawing.Point(96, 48);
            this.cmbProductID.Name = "cmbProductID";
            this.cmbProductID.Size = new System.Drawing.Size(184, 23);
            this.cmbProductID.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(296, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 40);
            this.button1.TabIndex = 3;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(384, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 40);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // frmSystem
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(480, 88);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbProductID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkPidOpen);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSystem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "システム設定";
            this.Load += new System.EventHandler(this.frmSystem_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
