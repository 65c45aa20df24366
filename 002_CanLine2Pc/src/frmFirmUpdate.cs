/*
 * Updates device firmware over the CanLine USB connection and shows the device's application and
 * boot versions. A file picked in btnOpen_Click is copied by LoadFile into the shared Fms buffer,
 * which DownLoad then sends in a fixed order: open, start update, erase, write in 512-byte blocks,
 * end update, reread the version, close. Each device session is opened through Open and closed
 * again in a finally block, so the connection is held only for one action. Progress and errors go
 * to rtbInfo through the View helpers, which pump messages so text appears during the blocking
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;


namespace CanLine2Pc {
	public partial class frmFirmUpdate : Form {
		Button btnStart;
		RichTextBox rtbInfo;
		Button btnOpen;
		TextBox txbFile;
		Label lblAppVer;
		Label lblBootVer;
		Button btnReadVersion;
		/// <summary>
		/// Holds the whole firmware image between LoadFile and DownLoad; it is reused across runs,
		/// so LoadFile must reset it first.
		/// </summary>
		MemoryStream Fms = new MemoryStream();
		CanLineCtrl FCanLine = new CanLineCtrl();

		public frmFirmUpdate() {
			InitializeComponent();
		}

		/// <summary>
		/// Reads the versions as soon as the form opens, by running the same handler as the button.
		/// </summary>
		private void frmFirmUpdate_Load(object sender, EventArgs e) {
			btnReadVersion.PerformClick();
		}

		private bool Open() {
			// Opens by product ID only when that option is on and an ID is set; otherwise the
			// driver's default open is used. Either failure shows a message and returns false.
			if (SystemSetting.SysData.PidOpen && SystemSetting.SysData.ProductID != "") {
				if (!FCanLine.clOpenEx(SystemSetting.SysData.ProductID)) {
					MessageBox.Show(string.Format("USB Driver Open Error\r\n"
						+ "指定された製品ID({0})は接続されていません。\r\n"
						+ "又は既に他のアプリケーションで接続されています。\r\n"
						+ "システム設定->本体を確認して下さい。", 
						SystemSetting.SysData.ProductID)
						, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
			} else {
				if (!FCanLine.clOpen()) {
					MessageBox.Show("USB Driver Open Error"
					, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			return true;
		}

		private void frmFirmUpdate_FormClosed(object sender, FormClosedEventArgs e) {
			FCanLine.clClose();
		}

		private bool ViewVersion() {
			byte[] appVer = new byte[3];
			byte[] bootVer = new byte[3];
			if (FCanLine.ReadVersion(ref appVer, ref bootVer)) {
				// Each byte is printed in decimal, so bytes 1, 2, 10 give "1.2.10". On failure the
				// labels keep their previous text.
				lblAppVer.Text = string.Format("{0:d}.{1:d}.{2:d}", appVer[0], appVer[1], appVer[2]);
				lblBootVer.Text = string.Format("{0:d}.{1:d}.{2:d}", bootVer[0], bootVer[1], bootVer[2]);
				return true;
			} else {
				return false;
			}
		}


		private void btnOpen_Click(object sender, EventArgs e) {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "CanLine-2 Binary Files (.cl2bin)|*.cl2bin";
			ofd.FilterIndex = 1;
			if (ofd.ShowDialog() != DialogResult.OK) return;
			txbFile.Text = ofd.FileName;
		}

		private void btnStart_Click(object sender, EventArgs e) {
			using frmInputPW frmPW = new frmInputPW();
			frmPW.PassWord = "1103";
			if (frmPW.ShowDialog() != DialogResult.OK) return;

			Cursor.Current = Cursors.WaitCursor;
			// Disabling the form stops repeat clicks while DoEvents in the View helpers pumps
			// messages; the finally re-enables it even when the user answers No.
			this.Enabled = false;
			try {
				ViewClear();
				if (txbFile.Text.Trim() == "") {
					MessageBox.Show("ファイルが選択されていません。"
						, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				} else if (!File.Exists(txbFile.Text.Trim())) {
					MessageBox.Show("選択されたファイルは存在しません。"
						, "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				} else {
					if (!(DialogResult.Yes == MessageBox.Show("本製品（CanLine-2）用アップデートファイルを選択していますか？\r\n"
						+ "異なるファイルの選択した場合、動作しなくなります。\r\nよろしいですか？"
												, "確認メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))) {
						return;
					}
					LoadFile(txbFile.Text.Trim());
					DownLoad();
				}
			} finally {
				Cursor.Current = Cursors.Default;
				this.Enabled = true;
			}

		}

		public bool DownLoad() {
			if (Fms.Length == 0) {
				ViewError("選択されたファイルは空です。");
				return false;
			}
			byte[] bWork = new byte[512];
			try {
				if (!Open()) return false;
				Thread.Sleep(300);// オープンしてすぐは動作しない
				// ファーム書込み開始
				if (!FCanLine.StartUpdate()) {
					ViewError("ファーム更新開始コマンドエラー");
					return false;
				}
				Thread.Sleep(3000);// リセット待ち
				ViewMessage("フラッシュメモリ初期化中...");
				if (!FCanLine.EraseFirm()) {
					ViewError("フラッシュ初期化コマンドエラー");
					return false;
				}
				ViewMessage("フラッシュメモリ書込み中...");
				// ファーム書込み
				uint fSize = (uint)Fms.Length;
				Fms.Position = 0;
				// Sends the image in blocks of at most 512 bytes: a 1300-byte file goes as 512,
				// 512 and 276.
				while (0 < fSize) {
					ushort length;
					if (512 <= fSize) {
						length = 512;
					} else {
						length = (ushort)fSize;
					}
					Fms.Read(bWork, 0, length);
					if (!FCanLine.WriteFirm(length, ref bWork)) {
						ViewError("ファーム転送コマンドエラー");
						return false;
					}
					fSize -= length;
				}
				ViewMessage("ファーム更新完了...");
				if (!FCanLine.EndUpdate()) {
					ViewError("ファーム更新完コマンドエラー");
					return false;
				}
				Thread.Sleep(3000);// リセット待ち
				// リードバージョン
				if (!ViewVersion()) {
					ViewMessage("バージョン読出しエラー");
					return false;
				}
				ViewMessage("アップデート完了");
			} finally {
				Thread.Sleep(100);// アップデート完成後すぐCloseすると稀にコマンド応答が化けることがある為、間に余裕を持たせる
				FCanLine.clClose();
			}
			return true;
		}

		public void LoadFile(string  file) {
			using FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
			// Truncating first keeps a shorter new file from leaving tail bytes of the previous
			// one.
			Fms.SetLength(0);
			fs.CopyTo(Fms);
		}


		private void ViewClear() {
			rtbInfo.Clear();
			Application.DoEvents();
		}

		private void ViewMessage(string sMessage) {
			rtbInfo.Focus();
			rtbInfo.AppendText(DateTime.Now.ToString("HH:mm:ss ") + sMessage + "\r\n");
			Application.DoEvents();
		}

		private void ViewError(string sMessage) {
			// With no selection, the color set here applies to the text appended next.
			rtbInfo.SelectionLength = 0;
			rtbInfo.SelectionColor = Color.Red;
			rtbInfo.Focus();
			rtbInfo.AppendText(DateTime.Now.ToString("HH:mm:ss ") + sMessage + "\r\n");
			Application.DoEvents();
		}

		private void ViewWarning(string sMessage) {
			rtbInfo.SelectionLength = 0;
			rtbInfo.SelectionColor = Color.Fuchsia;
			rtbInfo.Focus();
			rtbInfo.AppendText(DateTime.Now.ToString("HH:mm:ss ") + sMessage + "\r\n");
			Application.DoEvents();
		}

		private void btnReadVersion_Click(object sender, EventArgs e) {
			try {
				lblAppVer.Text = "";
				lblBootVer.Text = "";
				if (Open()) {
					ViewVersion();
				}
			} finally {
				// Runs even when Open failed.
				FCanLine.clClose();
			}
		}
	}
}
