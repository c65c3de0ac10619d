/*
 * Edits the application settings of an XML config file named by the first command-line argument,
 * then writes them back after keeping a .bak copy. initConfig lists each setting of the first
 * section under configuration/applicationSettings, with a default and an explanation cut from a
 * Shift_JIS reference text found by searching upward from the executable's folder. Selecting a row
 * shows one editor (check box, number box or text box) chosen by the shape of the value. The
 * editors' handlers record edits in the row's third column, and the OK handler copies those edits
 * into the XML and saves it. A second tab lists paragraph styles per cut size from a PDF circle
 * definition file, but the Shown handler removes that tab once a config file is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using System.Text.RegularExpressions;

namespace Customize
{
	public partial class FormCustomize : Form
	{
		/// <summary>
		/// Loaded configuration document; it is null when there is no file or loading or parsing
		/// failed, and the OK handler saves it as a whole.
		/// </summary>
		private XDocument confXml;
		/// <summary>
		/// First child element under applicationSettings; its setting elements are both listed and
		/// edited in place.
		/// </summary>
		private XElement settingElement;
		private string referenceFile = "";
		public string configFile = "";
		/// <summary>
		/// PDF circle definition and its PdfCircle root; setPdfColumn reads the root again on each
		/// cut size change.
		/// </summary>
		private XDocument pdfXml;
		private XElement pdfCircleRoot;
		public string pdfCircleFile = "";

		public FormCustomize()
		{
			InitializeComponent();

			//カスタマイズ方法について.txtファイルを読み込んでおく
			referenceFile = searchFile("カスタマイズ方法について.txt");
			// Without the reference text, defaults and explanations stay blank and every setting
			// is listed.
			if (referenceFile == "")
				return;
			try {
				// Until this line the field holds the reference file's path; from here on it holds
				// that file's whole text, read as Shift_JIS, or "" when it cannot be read, and every
				// other method reads it as text.
				referenceFile = File.ReadAllText(referenceFile, System.Text.Encoding.GetEncoding("Shift_JIS"));
			} catch(Exception exp) {
				MessageBox.Show("ファイル(" + referenceFile + ")読み込み失敗\n\n" + exp.Message, 
						"カスタマイズ画面エラー", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				referenceFile = "";
			}
		}

		/// <summary>
		/// Looks for filename in the executable's folder, then in each parent in turn, and returns
		/// the first existing path, or "" when none exists. At the root, going up yields the same
		/// folder, so the candidate equals lastPath and the loop stops: for an exe in C:\a\b it
		/// tries C:\a\b\f, C:\a\f, C:\f, then C:\f again and stops.
		/// </summary>
		public string searchFile(string filename)
		{
			string selfExe = Application.ExecutablePath;
			string dirSep = Path.DirectorySeparatorChar.ToString();
			string dirPath = Path.GetDirectoryName(selfExe) + dirSep;
			string file = "";
			string lastPath = "";
			do {
				file = dirPath + filename;
				if (file == lastPath)
					break;
				if (File.Exists(file))
					return file;
				lastPath = file;
				dirPath = Path.GetFullPath(dirPath + dirSep + ".." + dirSep);
			} while(!String.IsNullOrEmpty(dirPath));
			return "";
		}

		/// <summary>
		/// Hides all three editors so that only the one chosen for the next selected row is shown.
		/// </summary>
		public void initSelection()
		{
			checkBoxBool.Visible = false;
			textBoxString.Visible = false;
			textBoxString.Text = "";
			numUpDownNumber.Visible = false;
			numUpDownNumber.Text = "";
			textBoxExplanation.Text = "";
		}

		public void initPdfDefine()
		{
			labelPDFCircleFont.Text = "";
			numUpDownPDFCircleMaxLine.Text = "0";
			textBoxPDFCircleHeader.Text = "";
			textBoxPDFCircleContents.Text = "";
		}

		/// <summary>
		/// Fills the cut size list from the Type attribute of each Column under PdfCircle; setting
		/// index 0 raises the combo's change handler, which lists that size's paragraphs.
		/// </summary>
		public void initPdfCircle(string deffile)
		{
			initPdfDefine();
			cBoxCutSize.Items.Clear();
			listViewPDFCircle.Items.Clear();
			pdfXml = null;
			if (String.IsNullOrEmpty(deffile))
				return;
			if (!File.Exists(deffile)) {
				textBoxExplanation.Text = "設定ファイル(" + deffile + ")がありません";
				return;
			}
			try {
				pdfXml = XDocument.Load(deffile);
			} catch(Exception exp) {
				MessageBox.Show("設定ファイル(" + deffile + ")読み込み失敗\n\n" + exp.Message, 
						"カスタマイズ画面エラー", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//PDFカット情報定義を取得する
			pdfCircleRoot = pdfXml.Element("PdfCircle");
			//サイズ情報を列挙する
			string cutSize;
			foreach (XElement size in pdfCircleRoot.Elements("Column")) {
				cutSize = size.Attribute("Type").Value;
				cBoxCutSize.Items.Add(cutSize);
			}
			// No Column elements: the list stays empty and nothing is selected.
			if (cBoxCutSize.Items.Count <= 0) {
				MessageBox.Show("設定ファイル(" + deffile + ")に定義が存在しません",
						"カスタマイズ画面エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//選択済み状態にしておく
			cBoxCutSize.SelectedIndex = 0;
		}

		/// <summary>
		/// Rebuilds the paragraph list for the first Column whose Type matches the selected size.
		/// Subitems are added in the list's column order: font name, color, scale (size), line
		/// count, header, contents.
		/// </summary>
		public void setPdfColumn()
		{
			listViewPDFCircle.Items.Clear();
			// The combo can be empty, for example after initPdfCircle clears it.
			if (cBoxCutSize.Items.Count <= 0)
				return;
			string currSize = cBoxCutSize.Items[cBoxCutSize.SelectedIndex].ToString();
			if (currSize == "")
				return;

			//イテレータ終了時点で最初に見つかったサイズになる
			string cutSize = "";
			XElement tgtSizeRoot = null;
			foreach (XElement size in pdfCircleRoot.Elements("Column")) {
				cutSize = size.Attribute("Type").Value;
				if (cutSize == currSize) {
					tgtSizeRoot = size;
					break;
				}
			}
			if (tgtSizeRoot == null)
				return;

			//item POSはFormでmultiSelect=falseにした
			int item = 1;
			string partName = ""; //DEBUG
			string fontName, fontScaleString, fontColorString, maxString, header, contents;
			// A missing or bad value in any paragraph reports the attribute name and stops; rows
			// already added stay in the list.
			foreach (XElement para in tgtSizeRoot.Elements("Paragraph")) {
				partName = "";
				try {
					partName = "FontName";
					fontName = para.Attribute("FontName").Value;
					partName = "FontScale";
					fontScaleString = para.Attribute("FontScale").Value;
					// The conversions only check the value; a failure goes to the catch, which
					// reports the attribute named in partName.
					if(fontScaleString != "")
						Convert.ToSingle(fontScaleString);
					partName = "FontColor";
					fontColorString = para.Attribute("FontColor").Value;
					int fontColor;
					// A color is accepted as hex digits, or else as a color name.
					if (fontColorString != "" && !Int32.TryParse(fontColorString, System.Globalization.NumberStyles.HexNumber, null, out fontColor))
						fontColor = System.Drawing.Color.FromName(fontColorString).ToArgb();
					partName = "Max";
					maxString = para.Attribute("Max").Value;
					// Max must fit a byte, 0 to 255.
					if(maxString != "")
						Convert.ToByte(maxString);
					partName = "Header";
					header = para.Element("Header").Value;
					partName = "Contents";
					contents = para.Element("Contents").Value;
					partName = "";
				} catch(Exception exp) {
					MessageBox.Show("XML分析失敗(" + cutSize + ":" + partName + ")\n\n" + exp.Message, 
							"カスタマイズ画面エラー", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				ListViewItem line = new ListViewItem(item.ToString());
				line.SubItems.Add(fontName);
				line.SubItems.Add(fontColorString);
				line.SubItems.Add(fontScaleString);
				line.SubItems.Add(maxString);
				line.SubItems.Add(header);
				line.SubItems.Add(contents);
				listViewPDFCircle.Items.Add(line);
				item++;
			}
		}

		/// <summary>
		/// Lists settings in four columns: 0 name, 1 current value, 2 changed value ("" means
		/// unchanged, unless the text box cleared the value: the text box keeps its change in the
		/// column's Tag), 3 default. Column 2 is the only thing the save step reads.
		/// </summary>
		public void initConfig(string conffile)
		{
			labelConfig.Text = "設定項目";
			initSelection();
			listViewConfig.Items.Clear();
			confXml = null;
			if (String.IsNullOrEmpty(conffile))
				return;
			if (!File.Exists(conffile)) {
				textBoxExplanation.Text = "設定ファイル(" + conffile + ")がありません";
				return;
			}
			try {
				confXml = XDocument.Load(conffile);
			} catch(Exception exp) {
				MessageBox.Show("設定ファイル(" + conffile + ")読み込み失敗\n\n" + exp.Message, 
						"カスタマイズ画面エラー", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Only the first child of applicationSettings is used; a missing configuration or
			// applicationSettings element throws here.
			try {
				foreach (var section in confXml.Element("configuration").Element("applicationSettings").Elements()) {
					settingElement = section;
					break;
				}
			} catch(Exception exp) {
				MessageBox.Show("設定ファイル(" + conffile + ")XML userSettings取得失敗\n\n" + exp.Message, 
						"カスタマイズ画面エラー", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				confXml = null;
				return;
			}
			
			// item counts the setting being read, so a failure reading the third setting's name or
			// value reports 3.
			int item = 1;
			try {
				foreach (XElement node in settingElement.Elements("setting")) {

					string name = node.Attribute("name").Value;
					string value = node.Element("value").Value;
					item++;

					//初期値
					string defval;
					// With the reference text present, settings it gives no default for are left
					// out of the list; without it, all settings are listed with a blank default.
					if (referenceFile == "") {
						defval = "";
					} else {
						defval = getDefaultValue(name);
						if (defval == "")
							continue;
					}
					ListViewItem line = new ListViewItem(name);
					line.SubItems.Add(value);
					line.SubItems.Add("");
					line.SubItems.Add(defval);
					listViewConfig.Items.Add(line);
				}
			} catch(Exception exp) {
				MessageBox.Show("設定ファイル(" + conffile + ")XML分析失敗(" + item.ToString() + "要素目)\n\n" + exp.Message, 
						"カスタマイズ画面エラー", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				confXml = null;
				return;
			}
		}

		/// <summary>
		/// Finds the reference section named after the config file, with each digit of the file
		/// name written as X (App1.exe.config matches AppX.exe.config, case ignored). Then it finds
		/// the first "・" plus the item name after that section and returns the text after the next
		/// "初期値は" up to the line end, trimmed.
		/// </summary>
		private string getDefaultValue(string itemName)
		{
			if (referenceFile == "")
				return "";
			string conffile = Path.GetFileName(configFile);
			conffile = Regex.Replace(conffile, "[0-9]", "X", RegexOptions.Singleline);
			conffile  =conffile.Replace(".", "\\.");
			Match m = Regex.Match(referenceFile, conffile, RegexOptions.IgnoreCase);
			if (!m.Success)
				return "";
			int p1 = referenceFile.IndexOf("・" + itemName, m.Index + m.Length + 1);
			if (p1 < 0)
				return "";
			string marker = "初期値は";
			int p2 = referenceFile.IndexOf(marker, p1 + itemName.Length + 1);
			if (p2 < 0)
				return "";
			// Mid is 1-based, so the extra 1 makes it start right after the marker. A marker at
			// index 10 gives p2 15 and Mid starts at index 14; for "True\r\n" there, p3 is 19 and
			// Mid takes 4 characters, "True".
			p2 += marker.Length + 1;
			int p3 = referenceFile.IndexOf("\n", p2 + 1);
			// The last line of the text may have no line end: the default then runs to the end.
			if (p3 < 0)
				p3 = referenceFile.Length + 1;
			return Microsoft.VisualBasic.Strings.Mid(referenceFile, p2, p3-p2).Trim();
		}

		/// <summary>
		/// Uses the same section and bullet search as getDefaultValue, then returns the lines after
		/// the bullet's line up to the first blank line; without CRLF line ends it returns "".
		/// </summary>
		private string getExplanation(string itemName)
		{
			if (referenceFile == "")
				return "";
			string conffile = Path.GetFileName(configFile);
			conffile = Regex.Replace(conffile, "[0-9]", "X", RegexOptions.Singleline);
			conffile  =conffile.Replace(".", "\\.");
			Match m = Regex.Match(referenceFile, conffile, RegexOptions.IgnoreCase);
			if (!m.Success)
				return "";
			int p1 = referenceFile.IndexOf("・" + itemName, m.Index + m.Length + 1);
			if (p1 < 0)
				return "";

			string lineEnd = "\r\n";
			int p2 = referenceFile.IndexOf(lineEnd, p1);
			if (p2 < 0)
				return "";
			// Again offset for the 1-based Mid: Mid begins at the first character after the CRLF,
			// and the length p3-p2+1 stops just before the blank line.
			p2 += lineEnd.Length + 1;

			string blankLine = "\r\n\r\n";
			int p3 = referenceFile.IndexOf(blankLine, p2);
			if (p3 < 0)
				return "";
			return Microsoft.VisualBasic.Strings.Mid(referenceFile, p2, p3-p2+1);
		}

// 「OK」ボタンが押されたとき //
		void buttonEnter_Click(object sender, EventArgs e)
		{
			// Copies each pending change into every setting element with the row's name. A row
			// counts as changed when column 2 has text or its Tag is set, which is how an emptied
			// text value gets written as "".
			int changeCount = 0;
			foreach (ListViewItem item in listViewConfig.Items) {
				string chgval = item.SubItems[2].Text;
				if (String.IsNullOrEmpty(chgval) && item.SubItems[2].Tag == null)
					continue;
				changeCount++;
				IEnumerable<XElement> targets = settingElement.Elements("setting").Where(setting => setting.Attribute("name").Value == item.Text);
				foreach (XElement setting in targets) {
					string val = setting.Element("value").Value;
					if (val != chgval)
						setting.Element("value").Value = chgval;
				}
			}
			// With nothing changed the process ends at once and the file is not touched; each
			// Environment.Exit call here passes -1.
			if (changeCount <= 0)
				Environment.Exit(-1);

			// Order matters: the old backup goes to the recycle bin, the current file is renamed
			// to .bak, then the edited document is written under the original name. Without the
			// backup nothing is written and the form stays open.
			string backup = configFile + ".bak";
			if (File.Exists(backup)) {
				// A failure to recycle the old backup is only reported; File.Move then fails if
				// the backup still exists, and the handler returns.
				try {
					//.NET Frameworkでは他の方法が知らん
					Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(backup, 
						Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, 
						Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
				} catch(Exception exp) {
					MessageBox.Show("既存設定バックアップ(" + backup + ")のごみ箱移動が失敗 : " + exp.Message,
							"カスタマイズ画面エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			try {
				File.Move(configFile, backup);
			} catch(Exception exp) {
				MessageBox.Show("既存設定(" + backup + ")のファイル名変更が失敗 : " + exp.Message, 
						"カスタマイズ画面エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try {
				// A failed save is reported and the process still exits, leaving the previous
				// contents only in the .bak file.
				confXml.Save(configFile);
			} catch(Exception exp) {
				MessageBox.Show("設定ファイル名(" + backup + ")の保存が失敗 : " + exp.Message, 
						"カスタマイズ画面エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Environment.Exit(-1);
		}

// 「Cancel」ボタンが押されたとき //
		void buttonCancel_Click(object sender, EventArgs e)
		{
			Environment.Exit(-1);
		}

// フォームが開くとき //
		void FormCustomize_Shown(object sender, EventArgs e)
		{
			// The config path comes only from the first command-line argument; without one the
			// form stays empty and both tabs remain.
			string[] cmdArgs = Environment.GetCommandLineArgs();
			if (cmdArgs.Length > 1)
				configFile = cmdArgs[1];
			if (configFile == "")
				return;
			if (!String.IsNullOrEmpty(configFile)) {
				initConfig(configFile);
			}
			//タブは消しておく
			tabControl.TabIndex = 1; //ほんとは0なんだけど1にしておく
			tabControl.TabPages.RemoveAt(1);
		}

		/// <summary>
		/// Shows one editor for the row's pending value, or its current value when none is pending,
		/// chosen by the value's form. "True" or "False" gives the check box; digits with a period,
		/// or digits when the default has a period, give the text box tagged float; digits within 0
		/// to 255 give the number box; anything else, such as "300", gives the text box tagged
		/// string. Assigning the editor raises its change handler, which updates column 2.
		/// </summary>
		void listViewConfig_SelectedIndexChanged(object sender, EventArgs e)
		{
			initSelection();
			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			textBoxExplanation.Text = getExplanation(setting.Text);

			//設定値の値の表示
			string dispval = setting.SubItems[2].Text;
			if (dispval == "")
				dispval = setting.SubItems[1].Text;
			if (dispval == true.ToString() || dispval == false.ToString()) {
				checkBoxBool.Checked = Convert.ToBoolean(dispval);
				checkBoxBool.Visible = true;
				return;
			}
			//ピリオドがあれば、floatにコンバートしておく
			if (dispval.IndexOf(".") >= 0 && Regex.Match(dispval, @"^[0-9]*\.[0-9]*$").Success) {
				textBoxString.Visible = true;
				textBoxString.Text = dispval;
				textBoxString.Tag = "float";//FormにTagがあるから使ってみる
				return;
			}
			{
				byte numVal;
				if (Regex.Match(dispval, "^[0-9]*$").Success) {
					//初期値にピリオドが入っていたら、設定値が数字でもtextboxでfloatにしておく
					if (setting.SubItems[3].Text.IndexOf(".") >= 0) {
						textBoxString.Visible = true;
						textBoxString.Text = dispval;
						textBoxString.Tag = "float";//FormにTagがあるから使ってみる
						return;
					}
					if (Byte.TryParse(dispval, out numVal)) {
						numUpDownNumber.Visible = true;
						numUpDownNumber.Text = dispval;
						return;
					}
				}
			}
			textBoxString.Visible = true;
			textBoxString.Text = dispval;
			//念のため
			textBoxString.Tag = "string";
		}

		/// <summary>
		/// Records "True" or "False" in column 2, or clears it when the box matches the current
		/// value, so toggling back undoes the change.
		/// </summary>
		void checkBoxBool_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			checkBox.Text = "現在の設定値は" + checkBox.Checked.ToString();
			if (checkBox.Checked)
				checkBox.Text += "(有効)";
			else
				checkBox.Text += "(無効)";

			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			string val = checkBox.Checked.ToString();
			if (val == setting.SubItems[1].Text) {
				setting.SubItems[2].Text = "";
				return;
			}
			setting.SubItems[2].Text = val;
		}

		/// <summary>
		/// Assigning the truncated Value raises this handler again with a whole number. The byte
		/// check keeps the value within 0 to 255, and a value equal to the current one clears
		/// column 2.
		/// </summary>
		void numUpDownNumber_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown number = (NumericUpDown)sender;
			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			//たまに小数点がはいることがある
			number.Value = Math.Truncate(number.Value);
			string val = number.Value.ToString();
			byte iVal;
			if (!Byte.TryParse(val, out iVal))
				return;
			if (val == setting.SubItems[1].Text) {
				setting.SubItems[2].Text = "";
				return;
			}
			setting.SubItems[2].Text = val;
		}

		/// <summary>
		/// For a float-tagged row, text that Single.TryParse rejects leaves column 2 as it was.
		/// Otherwise the text goes into column 2 and its Tag, so an emptied value still counts as a
		/// change for the OK handler; text equal to the current value clears both.
		/// </summary>
		void textBoxString_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			string val = textBox.Text;
			//floatでないといけないもの
			float fVal;
			if ((string)textBox.Tag == "float" && !Single.TryParse(val, out fVal))
				return;
			if (val == setting.SubItems[1].Text) {
				setting.SubItems[2].Text = "";
				setting.SubItems[2].Tag = null;
				return;
			}
			setting.SubItems[2].Text = val;
			setting.SubItems[2].Tag = val;
		}

		/// <summary>
		/// Drops the pending change; deselecting and reselecting the row raises the list's
		/// selection handler twice, which hides the editors and then shows the current value again.
		/// </summary>
		void buttonReset_Click(object sender, EventArgs e)
		{
			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			setting.SubItems[2].Text = "";
			setting.SubItems[2].Tag = null;
			setting.Selected = false;
			setting.Focused = false;
			setting.Focused = true;
			setting.Selected = true;
		}
		
		/// <summary>
		/// Puts the default into column 2; reselecting the row then reloads the editor with that
		/// value.
		/// </summary>
		void buttonDefault_Click(object sender, EventArgs e)
		{
			if (listViewConfig.SelectedItems.Count <= 0)
				return;
			ListViewItem setting = listViewConfig.SelectedItems[0];
			setting.SubItems[2].Text = setting.SubItems[3].Text;
			setting.Selected = false;
			setting.Focused = false;
			setting.Focused = true;
			setting.Selected = true;
		}

		//フォント選択
		void btnPDFCircleFont_Click(object sender, EventArgs e)
		{
			fontDialog.ShowDialog();
		}
	
		//複数行選択できなくしているので注意
		void cBoxCutSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also reached when initPdfCircle selects the first size.
			setPdfColumn();
		}
	}
}
