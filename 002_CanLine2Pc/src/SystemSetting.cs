/*
 * Keeps the settings in one shared static SystemData object that is read from and written to an
 * XML file with XmlSerializer. Anything that reads SysData before LoadFromFile sees the initial
 * values. SaveToFile writes whatever SysData holds at the time of the call.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CanLine2Pc
{
    /// <summary>
    /// The program's own settings, kept as XML in the user's local application data folder
    /// (CanLine2Pc\SystemSetting.xml), which the program can always write.
    /// </summary>
    public static class SystemSetting
    {
        // システム設定データ
        public class SystemData
        {
            public string ProjectFile = "";     //前回のプロジェクトファイル
            public bool MsgWindow1 = true;      //メッセージウィンドウ1表示
            public bool MsgWindow2 = true;      //メッセージウィンドウ2表示
            public bool MainWinMax = false;     //メインウィンドウ最大化
            public bool PidOpen = false;        //製品IDでオープン
            public string ProductID = "";       //製品ID
        }

        /// <summary>
        /// LoadFromFile replaces this object with a new instance, so a reference kept from before
        /// loading does not see the loaded values.
        /// </summary>
        public static SystemData SysData = new SystemData();

        private static string FileName
        {
            get
            {
                // The path is rebuilt on every read from the current user's folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "CanLine2Pc", "SystemSetting.xml");
            }
        }

        // 設定ファイルからロード（無い、読めない場合は初期値）
        public static void LoadFromFile()
        {
            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    // Elements are matched to fields by name; a field missing from the file keeps
                    // its initializer value.
                    SysData = (SystemData)new XmlSerializer(typeof(SystemData)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or bad XML, silently gives the initial
                // values.
                SysData = new SystemData();
            }
        }

        // 設定ファイルへセーブ
        public static void SaveToFile()
        {
            // The folder is needed before the first save; CreateDirectory does nothing if it
            // already exists. Save errors are not caught here.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            // FileMode.Create overwrites an existing file.
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(SystemData)).Serialize(fs, SysData);
            }
        }
    }
}
