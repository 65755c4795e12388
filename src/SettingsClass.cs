/*
 * Holds window positions, sizes and a few flags, stored as XML in ImgCut2.xml inside an
 * ImageCutter2 folder under common application data. The constructor creates that folder if
 * needed, fixes the file path and sets defaults. LoadOptions reads the file into a temporary
 * instance and copies every public field onto this one. SaveOptions serializes this instance over
 * the file. XmlSerializer uses the public fields and the parameterless constructor.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace ImgCut2
{
	/// <summary>
	/// SettingsClass の概要の説明です。
	/// </summary>
	[Serializable()]
	public class SettingsClass
	{
		/// <summary>
		/// Private, so XmlSerializer neither writes nor reads it. Every instance, including one
		/// created by deserialization, gets it from the constructor.
		/// </summary>
		private string optionsPath;

		public int mainTop;
		public int mainLeft;
		public int mainWidth;
		public int mainHeight;
		public int cutterTop;
		public int cutterLeft;
		public int cutterWidth;
		public int cutterHeight;
		public bool cutterAlwaysTop;
		public string lastSideFolder;
		public int jpegTop;
		public int jpegTopLeft;
		public int jpegTopWidth;
		public int jpegTopHeight;
		public bool jpegAutoPreview;

		public SettingsClass()
		{
			//オプション保存先フォルダの作成
			string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				"ImageCutter2");
			if(!Directory.Exists(folderPath)){
				Directory.CreateDirectory(folderPath);
			}

			//実行ファイル設定パス
			this.optionsPath = Path.Combine(folderPath, "ImgCut2.xml");

			//設定値の初期化
			mainTop = 0;
			mainLeft = 0;
			mainWidth = 410;
			mainHeight = 410;
			cutterTop = 0;
			cutterLeft = 0;
			cutterWidth = 100;
			cutterHeight = 100;
			cutterAlwaysTop = true;
			lastSideFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			jpegTop = 0;
			jpegTopLeft = 0;
			jpegTopWidth = 328;
			jpegTopHeight = 333;
			jpegAutoPreview = true;
		}

		/// <summary>
		/// オプションファイルの読み込み
		/// </summary>
		public void LoadOptions()
		{
			//読み込み先のファイルの存在を確認して、
			//	存在しないなら、SettingClassクラスを初期化して、
			//存在するなら、XMLから読み込むクラスへ循環参照し、
			//	設定・プロパティを初期化する
			SettingsClass settings = new SettingsClass();
			// With no file, the temporary instance keeps the constructor defaults, and copying
			// them changes nothing.
			if(settings.IsOptionFileExisting()){
				//XmlSerializerオブジェクトを作成
				//オブジェクトの型を指定する
				XmlSerializer serializer = new XmlSerializer(this.GetType());

				//読み込むファイルを開く
				StreamReader sr = new StreamReader(this.optionsPath);
				System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(sr);
				// With no resolver, the reader does not fetch external DTDs or entities named in
				// the file.
				tr.XmlResolver = null;

				//XMLファイルから読み込み、逆シリアル化する
				if(serializer.CanDeserialize(tr)){
					// The file is closed even when its content cannot be deserialized, so a later
					// save can write it.
					try{
						settings = (SettingsClass)serializer.Deserialize(tr);
					}
					finally{
						tr.Close();
						sr.Close();
					}
				}
				else{
					tr.Close();
					sr.Close();
					// A file that exists but is not a valid SettingsClass document is overwritten
					// with the defaults.
					settings.SaveOptions();	//オプションファイル作成のみ
				}
				//ファイルを閉じる
				tr.Close();
				sr.Close();
			}

			//メインフォームの設定を反映
			this.mainTop = settings.mainTop;
			this.mainLeft = settings.mainLeft;
			this.mainWidth = settings.mainWidth;
			this.mainHeight = settings.mainHeight;

			//切り出しフォームの設定を反映
			this.cutterTop = settings.cutterTop;
			this.cutterLeft = settings.cutterLeft;
			this.cutterWidth = settings.cutterWidth;
			this.cutterHeight = settings.cutterHeight;
			this.cutterAlwaysTop = settings.cutterAlwaysTop;

			//ファイルオープンフォームの設定を反映
			this.lastSideFolder = settings.lastSideFolder;

			//JPEG画質調整フォームの設定を反映
			this.jpegTop = settings.jpegTop;
			this.jpegTopLeft = settings.jpegTopLeft;
			this.jpegTopWidth = settings.jpegTopWidth;
			this.jpegTopHeight = settings.jpegTopHeight;
			this.jpegAutoPreview = settings.jpegAutoPreview;
		}

		/// <summary>
		/// オプションファイルの有無の確認
		/// </summary>
		public bool IsOptionFileExisting()
		{
			//ファイルパスを渡して、「FileInfo」クラスのインスタンスを取得
			System.IO.FileInfo fi = new System.IO.FileInfo(this.optionsPath);

			return fi.Exists;
		}

		/// <summary>
		/// オプションファイルの保存
		/// </summary>
		public void SaveOptions()
		{
			//XmlSerializerオブジェクトを作成
			//オブジェクトの型を指定する
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());

			//書き込むファイルを開く
			System.IO.StreamWriter sw = new System.IO.StreamWriter(this.optionsPath);

			//シリアル化し、XMLファイルに保存する
			serializer.Serialize(sw, this);

			//ファイルを閉じる
			sw.Close();
		}
	}
}
