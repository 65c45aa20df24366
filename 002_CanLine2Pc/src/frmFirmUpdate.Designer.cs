using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CanLine2Pc {
    partial class frmFirmUpdate {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFirmUpdate));
			this.rtbInfo = new System.Windows.Forms.RichTextBox();
			this.txbFile = new System.Windows.Forms.TextBox();
			this.lblAppVer = new System.Windows.Forms.Label();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.lblBootVer = new System.Windows.Forms.Label();
			this.btnReadVersion = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rtbInfo
			// 
			this.rtbInfo.Location = new System.Drawing.Point(16, 88);
			this.rtbInfo.Name = "rtbInfo";
			this.rtbInfo.ReadOnly = true;
			this.rtbInfo.Size = new System.Drawing.Size(585, 104);
			this.rtbInfo.TabIndex = 19;
			this.rtbInfo.Text = "";
			// 
			// txbFile
			// 
			this.txbFile.Location = new System.Drawing.Point(16, 64);
			this.txbFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txbFile.Name = "txbFile";
			this.txbFile.ReadOnly = true;
			this.txbFile.Size = new System.Drawing.Size(585, 22);
			this.txbFile.TabIndex = 16;
			this.txbFile.TabStop = false;
			// 
			// lblAppVer
			// 
			this.lblAppVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAppVer.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblAppVer.Location = new System.Drawing.Point(160, 24);
			this.lblAppVer.Name = "lblAppVer";
			this.lblAppVer.Size = new System.Drawing.Size(120, 24);
			this.lblAppVer.TabIndex = 24;
			this.lblAppVer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOpen
			// 
			this.btnOpen.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOpen.Image = global::CanLine2Pc.Properties.Resources.OpenFile_16x;
			this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOpen.Location = new System.Drawing.Point(408, 8);
			this.btnOpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(88, 48);
			this.btnOpen.TabIndex = 17;
			this.btnOpen.Text = "選択";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnStart
			// 
			this.btnStart.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnStart.Image = global::CanLine2Pc.Properties.Resources.ItemUpdatedAssociation_16x;
			this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStart.Location = new System.Drawing.Point(504, 8);
			this.btnStart.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(88, 48);
			this.btnStart.TabIndex = 18;
			this.btnStart.Text = "更新";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// lblBootVer
			// 
			this.lblBootVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBootVer.Location = new System.Drawing.Point(288, 48);
			this.lblBootVer.Name = "lblBootVer";
			this.lblBootVer.Size = new System.Drawing.Size(120, 24);
			this.lblBootVer.TabIndex = 27;
			this.lblBootVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBootVer.Visible = false;
			// 
			// btnReadVersion
			// 
			this.btnReadVersion.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnReadVersion.Image = ((System.Drawing.Image)(resources.GetObject("btnReadVersion.Image")));
			this.btnReadVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnReadVersion.Location = new System.Drawing.Point(16, 16);
			this.btnReadVersion.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnReadVersion.Name = "btnReadVersion";
			this.btnReadVersion.Size = new System.Drawing.Size(136, 40);
			this.btnReadVersion.TabIndex = 28;
			this.btnReadVersion.Text = "バージョン取得";
			this.btnReadVersion.UseVisualStyleBackColor = true;
			this.btnReadVersion.Click += new System.EventHandler(this.btnReadVersion_Click);
			// 
			// frmFirmUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(611, 201);
			this.Controls.Add(this.btnReadVersion);
			this.Controls.Add(this.lblBootVer);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.lblAppVer);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.rtbInfo);
			this.Controls.Add(this.txbFile);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFirmUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ファームウェアアップデート";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFirmUpdate_FormClosed);
			this.Load += new System.EventHandler(this.frmFirmUpdate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

    }
}
