/*
 * Form that shows one CAN signal's fields from its public properties and, in edit mode, writes
 * checked values back into them. The caller sets the properties and then shows the form; Load
 * copies them into the controls through LoadData, which a caller can run again to refresh a window
 * that is already open. OK parses every field and stops at the first bad one with a message. Only
 * when all fields pass does it copy the controls into the properties and close with
 * DialogResult.OK. ReadOnly locks every input and hides OK, so the form then only displays.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CanLine2Pc
{
    /// <summary>
    /// One signal's fields. frmSignalConfig's Edit buttons open it as a dialog; the main window
    /// opens it read-only as the Signal Details window and refills it through LoadData.
    /// </summary>
    public class frmEditSignal : System.Windows.Forms.Form
    {
        // ID種別・エンディアンの選択肢 (frmSignalConfigと同じ並び、値=インデックス)
        private string[] IdTypeItems = { "STD", "EXT" };
        /// <summary>
        /// A combo index equals the stored value: STD 0 and EXT 1, Big 0 and Little 1, matching the
        /// IdType and Endian enums.
        /// </summary>
        private string[] EndianItems = { "Big", "Little" };

        // 表示・編集するシグナル情報
        public string SigName { get; set; }
        /// <summary>
        /// Values outside 0 to 1 are shown as STD; the same applies to Endian, which is shown as
        /// Big.
        /// </summary>
        public int IdType { get; set; }
        public uint ID { get; set; }
        public int StartBit { get; set; }
        public int BitSize { get; set; }
        public bool Signed { get; set; }
        public int Endian { get; set; }
        public double BitScale { get; set; }
        public double Offset { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Min and Max stay text so that an empty value can mean unset; OK checks only that
        /// non-empty text parses.
        /// </summary>
        public string Min { get; set; }
        public string Max { get; set; }
        public string Comment { get; set; }

        // 参照のみ(編集不可)
        private bool FReadOnly = false;
        /// <summary>
        /// The setter changes the controls at once, so it works at any time after construction.
        /// Read-only text boxes still allow selecting and copying text.
        /// </summary>
        public bool ReadOnly
        {
            get { return FReadOnly; }
            set
            {
                FReadOnly = value;
                foreach (TextBox t in new TextBox[] { txtName, txtID, txtStartBit, txtBitSize, txtScale, txtOffset, txtUnit, txtMin, txtMax, txtComment })
                {
                    t.ReadOnly = value;
                }
                cmbIdType.Enabled = !value;
                chkSigned.Enabled = !value;
                cmbEndian.Enabled = !value;
                btnOK.Visible = !value;
                // In both modes this button closes the window through btnCancel_Click.
                btnCancel.Text = value ? "Close" : "Cancel";
            }
        }

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cmbIdType;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.TextBox txtStartBit;
        private System.Windows.Forms.TextBox txtBitSize;
        private System.Windows.Forms.CheckBox chkSigned;
        private System.Windows.Forms.ComboBox cmbEndian;
        private System.Windows.Forms.TextBox txtScale;
        private System.Windows.Forms.TextBox txtOffset;
        private System.Windows.Forms.TextBox txtUnit;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        // コンポーネントデザイナで使用
        private System.ComponentModel.IContainer components = null;

        // コンストラクタ
        public frmEditSignal()
        {
            // The items must exist before LoadData sets SelectedIndex, so they are added right
            // after InitializeComponent.
            InitializeComponent();

            cmbIdType.Items.AddRange(IdTypeItems);
            cmbEndian.Items.AddRange(EndianItems);
        }

        // ロードイベントハンドラ
        private void frmEditSignal_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>プロパティの値を表示する</summary>
        public void LoadData()
        {
            txtName.Text = SigName;
            // 範囲外はSTD、Bigとする (frmSignalConfigのグリッドと同じ)
            cmbIdType.SelectedIndex = (0 <= IdType && IdType < IdTypeItems.Length ? IdType : (int)CanLine2Pc.IdType.ID_STD);
            // EXT IDs are padded to 8 hex digits and STD IDs to at least 3; 0x1A shows as
            // "0000001A" or "01A", while a STD value of 0x1234 shows as "1234".
            if (IdType == (int)CanLine2Pc.IdType.ID_EXT)
                txtID.Text = ID.ToString("X8");
            else
                txtID.Text = ID.ToString("X3");
            txtStartBit.Text = StartBit.ToString();
            txtBitSize.Text = BitSize.ToString();
            chkSigned.Checked = Signed;
            cmbEndian.SelectedIndex = (0 <= Endian && Endian < EndianItems.Length ? Endian : (int)CanLine2Pc.Endian.Big);
            // Numbers are formatted in the current culture, the same culture the OK handler's
            // double.TryParse reads, so values round-trip.
            txtScale.Text = BitScale.ToString();
            txtOffset.Text = Offset.ToString();
            txtUnit.Text = Unit;
            txtMin.Text = Min;
            txtMax.Text = Max;
            txtComment.Text = Comment;
        }

        // OKボタンクリックイベントハンドラ
        private void btnOK_Click(object sender, EventArgs e)
        {
            uint id;
            int st, sz;
            double scale, offset, d;

            // frmSignalConfigのグリッドと同じ検査。不正な欄があればメッセージを出して閉じない
            if (!GFuncs.UInt32TryParseHex(txtID.Text, out id))
            {
                Refuse(txtID, "適切な値が入力されていません!!");
                return;
            }
            if (!int.TryParse(txtStartBit.Text, out st))
            {
                Refuse(txtStartBit, "適切な値が入力されていません!!");
                return;
            }
            // The digit-only filter and MaxLength 3 limit typed text to 0 to 999; this check
            // narrows it to 0 to 511.
            if (st < 0 || 511 < st)
            {
                Refuse(txtStartBit, "範囲外のデータが入力されました。\r\n0～511の値を指定してください。");
                return;
            }
            if (!int.TryParse(txtBitSize.Text, out sz))
            {
                Refuse(txtBitSize, "適切な値が入力されていません!!");
                return;
            }
            // The digit filter and MaxLength 2 allow 0 to 99; only 1 to 64 passes.
            if (sz < 1 || 64 < sz)
            {
                Refuse(txtBitSize, "範囲外のデータが入力されました。\r\n1～64の値を指定してください。");
                return;
            }
            if (!double.TryParse(txtScale.Text, out scale))
            {
                Refuse(txtScale, "適切な値が入力されていません!!");
                return;
            }
            if (!double.TryParse(txtOffset.Text, out offset))
            {
                Refuse(txtOffset, "適切な値が入力されていません!!");
                return;
            }
            // Min/Maxは空欄可 (文字列のまま保持する)
            if (txtMin.Text != "" && !double.TryParse(txtMin.Text, out d))
            {
                Refuse(txtMin, "適切な値が入力されていません!!");
                return;
            }
            if (txtMax.Text != "" && !double.TryParse(txtMax.Text, out d))
            {
                Refuse(txtMax, "適切な値が入力されていません!!");
                return;
            }

            // Every check has passed before this point, so a refused OK never leaves the
            // properties half updated.
            SigName = txtName.Text;
            // With DropDownList combos and LoadData always setting a valid index, the stored
            // values are always 0 or 1.
            IdType = cmbIdType.SelectedIndex;
            ID = id;
            StartBit = st;
            BitSize = sz;
            Signed = chkSigned.Checked;
            Endian = cmbEndian.SelectedIndex;
            BitScale = scale;
            Offset = offset;
            Unit = txtUnit.Text;
            Min = txtMin.Text;
            Max = txtMax.Text;
            Comment = txtComment.Text;

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void Refuse(TextBox t, string msg)
        {
            // The error box is modal, and focus then moves to the field that failed so it can be
            // corrected.
            MessageBox.Show(msg, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            t.Focus();
        }

        // Cancelボタン: 詳細ウィンドウ(モードレス)でも閉じるようにCloseを呼ぶ
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In a modal dialog the caller still sees DialogResult.Cancel.
            Close();
        }

        #region "コントロールイベント"

        // IDの入力キー制限 [0-9A-Fa-f]のみ (小文字は大文字に変換)
        private void txtID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as the ID filter in frmCanFilter: digits, A to F and control keys pass, a
            // to f are uppercased, and every other key is swallowed.
            if (GFuncs.IsKeyCharUInt(e) || 'A' <= e.KeyChar && e.KeyChar <= 'F') {
            } else if ('a' <= e.KeyChar && e.KeyChar <= 'f') {
                e.KeyChar = char.ToUpper(e.KeyChar);
            } else {
                e.Handled = true;
            }
        }

        // 開始ビット、ビットサイズの入力キー制限 [0-9]のみ
        private void txtUInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and control keys only, so typed text is never negative.
            if (!GFuncs.IsKeyCharUInt(e)) e.Handled = true;
        }

        // Scale/Offset,Min/Maxの入力キー制限 [0-9-.]のみ
        private void txtFloat_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, '.', '-' and control keys pass anywhere in the text; the OK handler's
            // TryParse rejects misplaced signs or extra points.
            if (!GFuncs.IsKeyCharFloat(e)) e.Handled = true;
        }

        #endregion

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
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmbIdType = new System.Windows.Forms.ComboBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.txtStartBit = new System.Windows.Forms.TextBox();
            this.txtBitSize = new System.Windows.Forms.TextBox();
            this.chkSigned = new System.Windows.Forms.CheckBox();
            this.cmbEndian = new System.Windows.Forms.ComboBox();
            this.txtScale = new System.Windows.Forms.TextBox();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 24);
            this.label1.Text = "Signal Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 24);
            this.label2.Text = "ID Type";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(16, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 24);
            this.label3.Text = "ID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(16, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 24);
            this.label4.Text = "Start Bit";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(16, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 24);
            this.label5.Text = "Bit Size";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(16, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 24);
            this.label6.Text = "Signed";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Location = new System.Drawing.Point(16, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 24);
            this.label7.Text = "Endian";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Location = new System.Drawing.Point(16, 212);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 24);
            this.label8.Text = "Scale";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Location = new System.Drawing.Point(16, 240);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 24);
            this.label9.Text = "Offset";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(16, 268);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 24);
            this.label10.Text = "Unit";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label11.Location = new System.Drawing.Point(16, 296);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 24);
            this.label11.Text = "Min Value";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Location = new System.Drawing.Point(16, 324);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 24);
            this.label12.Text = "Max Value";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label13.Location = new System.Drawing.Point(16, 352);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 24);
            this.label13.Text = "Comment";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(136, 16);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(224, 23);
            this.txtName.TabIndex = 0;
            // 
            // cmbIdType
            // 
            this.cmbIdType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdType.FormattingEnabled = true;
            this.cmbIdType.Location = new System.Drawing.Point(136, 44);
            this.cmbIdType.Name = "cmbIdType";
            this.cmbIdType.Size = new System.Drawing.Size(96, 23);
            this.cmbIdType.TabIndex = 1;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(136, 72);
            this.txtID.MaxLength = 8;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(96, 23);
            this.txtID.TabIndex = 2;
            this.txtID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtID_KeyPress);
            // 
            // txtStartBit
            // 
            this.txtStartBit.Location = new System.Drawing.Point(136, 100);
            this.txtStartBit.MaxLength = 3;
            this.txtStartBit.Name = "txtStartBit";
            this.txtStartBit.Size = new System.Drawing.Size(96, 23);
            this.txtStartBit.TabIndex = 3;
            this.txtStartBit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUInt_KeyPress);
            // 
            // txtBitSize
            // 
            this.txtBitSize.Location = new System.Drawing.Point(136, 128);
            this.txtBitSize.MaxLength = 2;
            this.txtBitSize.Name = "txtBitSize";
            this.txtBitSize.Size = new System.Drawing.Size(96, 23);
            this.txtBitSize.TabIndex = 4;
            this.txtBitSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUInt_KeyPress);
            // 
            // chkSigned
            // 
            this.chkSigned.Location = new System.Drawing.Point(140, 156);
            this.chkSigned.Name = "chkSigned";
            this.chkSigned.Size = new System.Drawing.Size(24, 24);
            this.chkSigned.TabIndex = 5;
            this.chkSigned.UseVisualStyleBackColor = true;
            // 
            // cmbEndian
            // 
            this.cmbEndian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEndian.FormattingEnabled = true;
            this.cmbEndian.Location = new System.Drawing.Point(136, 184);
            this.cmbEndian.Name = "cmbEndian";
            this.cmbEndian.Size = new System.Drawing.Size(96, 23);
            this.cmbEndian.TabIndex = 6;
            // 
            // txtScale
            // 
            this.txtScale.Location = new System.Drawing.Point(136, 212);
            this.txtScale.Name = "txtScale";
            this.txtScale.Size = new System.Drawing.Size(96, 23);
            this.txtScale.TabIndex = 7;
            this.txtScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFloat_KeyPress);
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(136, 240);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(96, 23);
            this.txtOffset.TabIndex = 8;
            this.txtOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFloat_KeyPress);
            // 
            // txtUnit
            // 
            this.txtUnit.Location = new System.Drawing.Point(136, 268);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(96, 23);
            this.txtUnit.TabIndex = 9;
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(136, 296);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(96, 23);
            this.txtMin.TabIndex = 10;
            this.txtMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFloat_KeyPress);
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(136, 324);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(96, 23);
            this.txtMax.TabIndex = 11;
            this.txtMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFloat_KeyPress);
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(136, 352);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(224, 23);
            this.txtComment.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(192, 392);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 40);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(280, 392);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 40);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEditSignal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 448);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmbIdType);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.txtStartBit);
            this.Controls.Add(this.txtBitSize);
            this.Controls.Add(this.chkSigned);
            this.Controls.Add(this.cmbEndian);
            this.Controls.Add(this.txtScale);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditSignal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "シグナル詳細";
            this.Load += new System.EventHandler(this.frmEditSignal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
