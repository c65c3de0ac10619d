using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TalteLix.Catrom;
using TalteLix.TalteLixGUI;
using Xunit;

namespace TalteLix.Tests
{
	// The GUI's search, settings, exports, update, help and other programs, from their menus and views.
	[Collection("catalog")]
	public class GuiToolsTests
	{
		static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		static void Menu(FormMain main, string text)
		{
			Func<ToolStripItemCollection, ToolStripItem[]> all = null;
			all = items => items.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(all(m.DropDownItems))).ToArray();
			all(main.MainMenuStrip.Items).Single(m => m.Text.StartsWith(text)).PerformClick();
		}

		// Works the modal dialogs that the next menu opens, from a timer: each tick hands the top
		// dialog not yet answered to the current step, which says whether it is done.
		static void Dialogs(params Func<Form, bool>[] steps)
		{
			int step = 0;
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
				if (dialog != null && steps[step](dialog) && ++step == steps.Length) timer.Dispose();
			};
			timer.Start();
		}

		static Func<Form, bool> Answer(DialogResult result)
		{
			return dialog => { dialog.DialogResult = result; return true; };
		}

		// The circle names in a list view's rows.
		static string[] Rows(FormMain main, ListViewCatrom list)
		{
			return Enumerable.Range(0, list.VirtualListSize).Select(i => main.catrom.ActiveRom.Circle[list.ListRowToId(i)].CircleName).ToArray();
		}

		[Fact]
		public void SearchFindsTheLastCircleWithFoldingAndItsResultCanBeChecked()
		{
			Sample.Load();
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				FormSearch search = main.SearchView;
				search.Show();	// its tab comes to the front, as the buttons work only when shown
				ListViewCatrom list = Find<ListViewCatrom>(search, "listView");
				ComboBox words = Find<ComboBox>(search, "cBoxStrings");
				// The last circle of the catalogue; case, width and kana folded (its kana name).
				words.Text = "TWELVE ｻｰｸﾙﾄｩｴﾙﾌﾞ";
				Find<Button>(search, "btnSearch").PerformClick();
				Assert.Equal(new[] { "Circle Twelve" }, Rows(main, list));
				Assert.Equal("1件", main.StatusLabel);

				Find<RadioButton>(search, "rdoOr").Checked = true;
				words.Text = "ｔｅｎｔｈ　twelve";
				Find<Button>(search, "btnSearch").PerformClick();
				Assert.Equal(new[] { "Circle Ten", "Circle Twelve" }, Rows(main, list).OrderBy(n => n));
				Assert.Equal(new[] { "ｔｅｎｔｈ　twelve", "TWELVE ｻｰｸﾙﾄｩｴﾙﾌﾞ" }, words.Items.Cast<string>().Take(2));
				// A keyword taken from the history stays in the box and searches again.
				words.SelectedIndex = 1;
				Find<Button>(search, "btnSearch").PerformClick();
				Find<Button>(search, "btnSearch").PerformClick();
				Assert.Equal("TWELVE ｻｰｸﾙﾄｩｴﾙﾌﾞ", words.Text);
				Assert.Equal(new[] { "Circle Twelve" }, Rows(main, list));
				// クリア unticks every genre.
				CheckedListBox genres = Find<CheckedListBox>(search, "listGenre");
				genres.SetItemChecked(0, true);
				genres.SetItemChecked(1, true);
				Find<Button>(search, "btnGenreClear").PerformClick();
				Assert.Empty(genres.CheckedIndices);

				// A hit checked with colour 3 from the search view's toolbar reaches the checklist.
				int row = Rows(main, list).ToList().IndexOf("Circle Twelve");
				list.FocusedItem = list.Items[row];
				list.SelectedIndices.Add(row);
				search.ColorStrip.Items["toolStripColor3"].PerformClick();
				Circle checkedCircle = main.CheckView.checkList.Circle.Cast<Circle>().Single();
				Assert.Equal("Circle Twelve", checkedCircle.CircleName);
				Assert.Equal(3, checkedCircle.CheckColor);
			});
		}

		[Fact]
		public void SettingsDialogColoursReachTheChecklistAndTheViews()
		{
			Sample.Load();
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				bool shown = false;
				Dialogs(dialog =>
				{
					shown = Find<Button>(dialog, "btnDispColor2").Visible;
					Find<Button>(dialog, "btnDispColor2").BackColor = Color.FromArgb(0x33, 0x66, 0x99);
					Find<Button>(dialog, "btnPrintColor2").BackColor = Color.FromArgb(0x65, 0x43, 0x21);
					Find<TextBox>(dialog, "txtColor2").Text = "本命";
					Find<Button>(dialog, "btnOk").PerformClick();
					return true;
				});
				Color button = ((Bitmap)main.MainView.ColorStrip.Items[1].Image).GetPixel(8, 8);
				Menu(main, "設定");
				Assert.True(shown);
				CheckList.c_Color colour = main.CheckView.checkList.Color[1];
				Assert.Equal(new object[] { 0x336699, 0x654321, "本命" }, new object[] { colour.Color, colour.PrintColor, colour.Comment });

				// The toolbars, the context menus and the check marks of every view follow.
				foreach (FormListView view in new FormListView[] { main.MainView, main.CheckView, main.SearchView })
				{
					Assert.Equal("本命", view.ColorStrip.Items[1].ToolTipText);
					Assert.Equal("本命でチェック(&2)", view.ColorContextMenu.Items[1].Text);
					Assert.NotEqual(button, ((Bitmap)view.ColorStrip.Items[1].Image).GetPixel(8, 8));
				}
				Assert.Equal(0x336699, ((Bitmap)main.ImageListState.Images[2]).GetPixel(8, 8).ToArgb() & 0xFFFFFF);
				Assert.EndsWith("*", main.CheckView.TabText);
			});
		}

		// Runs a job in its own process, started as FormDriver.exe from a copy of bin/ with the GUI's
		// config: there the program's folder is its own, as when started from bin/ (it writes files
		// beside itself, starts the other programs from there, and the About box reads the entry
		// assembly), where in this test process it is the test host's. The copy's path holds a
		// space. HOME is in it, so the user's settings are untouched, and PATH starts with a
		// stand-in xdg-open that only notes what it is asked to open.
		static void InOwnProcess(string job)
		{
			string root = Sample.TempFile(" gui"), bin = Path.Combine(root, "bin");
			try
			{
				Copy(Sample.BinFolder, bin);
				Copy(Sample.Catalog, Path.Combine(root, "stubs", "catalog"));
				File.Copy(Path.Combine(bin, "TalteLix.exe.config"), Path.Combine(bin, "FormDriver.exe.config"), true);
				string opener = Path.Combine(root, "xdg-open");
				File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> \"$HOME/opened\"\n");
				Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();

				ProcessStartInfo info = new ProcessStartInfo("mono", "FormDriver.exe TalteLix.Tests.dll gui " + job)
				{
					WorkingDirectory = bin, UseShellExecute = false, RedirectStandardError = true,
				};
				info.EnvironmentVariables["HOME"] = root;
				info.EnvironmentVariables.Remove("XDG_DATA_HOME");
				info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
				info.EnvironmentVariables["PATH"] = root + ":" + info.EnvironmentVariables["PATH"];
				using (Process p = Process.Start(info))
				{
					Task<string> error = p.StandardError.ReadToEndAsync();
					if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(job); }
					// (A program left running by a failed job would hold stderr open.)
					Assert.True(p.ExitCode == 0, job + "\n" + (error.Wait(5000) ? error.Result : ""));
				}
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string folder in Directory.GetDirectories(from))
				Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
		}

		// Lets the program work until done holds (events from other threads and processes).
		static void WaitFor(Func<bool> done)
		{
			for (int i = 0; !done(); i++, Thread.Sleep(50))
			{
				if (i == 200) throw new TimeoutException();
				Application.DoEvents();
			}
		}

		// The command line (less mono) of the program that the GUI has just started, read from
		// /proc; that program is then ended, by its id.
		static string[] Started(string exe)
		{
			string self = Process.GetCurrentProcess().Id.ToString();
			for (int i = 0; i < 100; i++, Thread.Sleep(100))
			{
				foreach (string proc in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
				{
					string[] stat, command;
					try
					{
						stat = File.ReadAllText(proc + "/stat").Split(')').Last().Split(' ');
						command = File.ReadAllText(proc + "/cmdline").TrimEnd('\0').Split('\0');
					}
					catch (IOException)
					{
						continue;
					}
					if (stat[2] != self || command.Length < 2 || !command[1].EndsWith(exe)) continue;
					Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
					return command.Skip(1).ToArray();
				}
			}
			throw new TimeoutException(exe);
		}

		[Fact]
		public void KaedeTextGoesToTheClipboardAndEpwingHtmlIsWritten()
		{
			InOwnProcess(nameof(Exports));
		}

		static void Exports()
		{
			Sample.Load();
			Gui.SampleSettings();
			Gui.Run(main =>
			{
				main.CheckView.CheckCircle(0, 2);
				main.CheckView.checkList.Circle[0].CheckMemo = "memo {1}";
				Dialogs(dialog =>
				{
					Find<TextBox>(dialog, "txtBxWish").Text = "1";
					Find<TextBox>(dialog, "txtBxBuyer").Text = "A";
					Find<Button>(dialog, "btnClipOut").PerformClick();
					dialog.Close();
					return true;
				});
				Menu(main, "楓一括登録用テキスト出力");
				Assert.Equal("日,東,Ａ,01,a,Ｃｉｒｃｌｅ　Ｏｎｅ,さーくるわん,1,A,http://one.example/,Ｐｅｎ　Ｏｎｅ,ｍｅｍｏ　｛１｝\n", Clipboard.GetText());

				Dialogs(Answer(DialogResult.No), Answer(DialogResult.OK));
				Menu(main, "EPWING変換用HTML作成");
				string html = File.ReadAllText(Path.Combine(Sample.BinFolder, "EPWING_CATROM.html"), Encoding.GetEncoding("Shift_JIS"));
				Assert.Contains("<h1>1日目 東</h1><h2>Ａ</h2><p id=\"10001\"><dt><ruby><rb>Circle One</rb><rt>サークルワン</rt></ruby></dt>", html);
				Assert.Contains("<dd>執筆者：Pen One<br>発行誌：Book {1}<br>補　足：first descd2 one<br></dd>", html);
				Assert.DoesNotContain("Circle Twelve", html);	// not placed: the output ends before it

				// Split by day and area: every placed circle is in exactly one file.
				foreach (string file in Directory.GetFiles(Sample.BinFolder, "EPWING_CATROM*.html")) File.Delete(file);
				Dialogs(Answer(DialogResult.Yes), Answer(DialogResult.Yes), Answer(DialogResult.OK));
				Menu(main, "EPWING変換用HTML作成");
				string[] split = Directory.GetFiles(Sample.BinFolder, "EPWING_CATROM*.html").Select(f => File.ReadAllText(f, Encoding.GetEncoding("Shift_JIS"))).ToArray();
				foreach (Circle circle in main.catrom.ActiveRom.Circle)
					if (circle.Day >= 0) Assert.Single(split, f => f.Contains("<p id=\"" + circle.UpdateId + "\">"));
				// Each file's headings once.
				foreach (string file in split)
				{
					string[] headings = Regex.Matches(file, "<h[12]>[^<]*</h[12]>").Cast<Match>().Select(m => m.Value).ToArray();
					Assert.Equal(headings.Distinct(), headings);
				}
			});
		}

		[Fact]
		public void NetworkUpdateAppliesTheZipServedOnLocalhost()
		{
			InOwnProcess(nameof(NetworkUpdate));
		}

		static void NetworkUpdate()
		{
			Sample.Load();
			Gui.SampleSettings();
			byte[] zip;
			using (MemoryStream stream = new MemoryStream())
			{
				using (ZipOutputStream output = new ZipOutputStream(stream))
				{
					string[] fields = new string[18];
					fields[0] = "10012";
					fields[10] = "ペン十二";
					fields[12] = "http://twelve.example/";
					byte[] text = Encoding.GetEncoding("Shift_JIS").GetBytes(string.Join("\t", fields) + "\n");
					output.PutNextEntry(new ZipEntry("UPDATE.TXT"));
					output.Write(text, 0, text.Length);
				}
				zip = stream.ToArray();
			}
			// The sample's update address, or another port when that one is taken.
			string url = "http://localhost:8087/";
			HttpListener server = new HttpListener();
			server.Prefixes.Add(url);
			try
			{
				server.Start();
			}
			catch (Exception)
			{
				server = FreeServer(out url);
			}
			Task<string> asked = Task.Run(() =>
			{
				server.GetContext();	// the first download gets no answer and is stopped
				HttpListenerContext context = server.GetContext();
				context.Response.OutputStream.Write(zip, 0, zip.Length);
				context.Response.Close();
				return context.Request.Url.AbsolutePath;
			});
			Gui.Run(main =>
			{
				CDRom rom = main.catrom.ActiveRom;
				Assert.Equal("http://localhost:8087/", rom.Info.Update.URL);
				rom.Info.Update.URL = url;
				string log = null;
				bool restartable = true;
				Dialogs(dialog =>
				{
					Find<Button>(dialog, "btnSubmit").PerformClick();
					return true;
				}, dialog =>
				{
					// Start stays off after stop until the cancelled download has completed.
					Find<Button>(dialog, "btnStop").PerformClick();
					restartable = Find<Button>(dialog, "btnSubmit").Enabled;
					return true;
				}, dialog =>
				{
					// Once completed, the cancelled download's outcome is the newest entry of the log.
					if (Find<TextBox>(dialog, "txtStatus").Text.Split('\r')[0].EndsWith("キャンセルします")) return false;
					Find<Button>(dialog, "btnSubmit").PerformClick();
					return true;
				}, dialog =>
				{
					if (!Find<Button>(dialog, "btnSubmit").Enabled) return false;
					log = Find<TextBox>(dialog, "txtStatus").Text;
					Find<Button>(dialog, "btnClose").PerformClick();
					return true;
				});
				Menu(main, "ネットワーク更新");
				Assert.False(restartable);
				Assert.Contains("更新に成功しました", log);
				Circle circle = rom.Circle[rom.Circle.Count - 1];
				Assert.Equal(new object[] { "ペン十二", "http://twelve.example/", "Book Twelve" }, new object[] { circle.PenName, circle.Url, circle.BookName });
				Assert.True(circle.update < 0);	// marked as updated
				// The zip stays beside the program, which applies it again on the next start.
				Assert.True(File.Exists(Path.Combine(Sample.BinFolder, "CM087SJIS.ZIP")));
			});
			Assert.Equal("/CM087SJIS.ZIP", asked.Result);
			server.Stop();
		}

		[Fact]
		public void NetworkChecklistDialogListsFtpNamesAndUploadsOverHttp()
		{
			InOwnProcess(nameof(NetworkChecklist));
		}

		// An HTTP server on a free loopback port, whose address url takes.
		static HttpListener FreeServer(out string url)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			url = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add(url);
			server.Start();
			return server;
		}

		// A loopback FTP server of the few commands a listing takes; NLST and LIST send the
		// given text, or are refused when it is null.
		static int Ftp(string nlst, string list)
		{
			TcpListener control = new TcpListener(IPAddress.Loopback, 0);
			control.Start();
			Task.Run(() =>
			{
				while (true)
				{
					TcpClient client = control.AcceptTcpClient();
					Task.Run(() =>
					{
						StreamReader input = new StreamReader(client.GetStream());
						StreamWriter output = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
						TcpListener data = null;
						output.WriteLine("220 ready");
						for (string line; (line = input.ReadLine()) != null; )
						{
							string command = line.Split(' ')[0], text = command == "NLST" ? nlst : list;
							if (command == "USER") output.WriteLine("331 password");
							else if (command == "PASS") output.WriteLine("230 in");
							else if (command == "PWD") output.WriteLine("257 \"/\"");
							else if (command == "CWD") output.WriteLine("250 ok");
							else if (command == "QUIT") break;
							else if (command == "PASV")
							{
								data = new TcpListener(IPAddress.Loopback, 0);
								data.Start();
								int port = ((IPEndPoint)data.LocalEndpoint).Port;
								output.WriteLine("227 Entering Passive Mode (127,0,0,1," + port / 256 + "," + port % 256 + ")");
							}
							else if ((command == "NLST" || command == "LIST") && text != null)
							{
								output.WriteLine("150 sending");
								using (TcpClient connection = data.AcceptTcpClient())
									connection.GetStream().Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
								output.WriteLine("226 done");
							}
							else output.WriteLine(command == "LIST" ? "550 refused" : "200 ok");
						}
						client.Close();
					});
				}
			});
			return ((IPEndPoint)control.LocalEndpoint).Port;
		}

		static void NetworkChecklist()
		{
			Sample.Load();
			ApplicationSettingsBase settings = Gui.SampleSettings();
			Gui.Run(main =>
			{
				// FTP lists end their lines in CR LF; the link has no LIST line ending in its name.
				settings["PostAddress"] = "ftp://127.0.0.1:" + Ftp("a.csv\r\nlink\r\nb.csv\r\n",
					"-rw-r--r-- 1 u g 9 Jan 1 00:00 a.csv\r\nlrwxrwxrwx 1 u g 5 Jan 1 00:00 link -> a.csv\r\n-rw-r--r-- 1 u g 9 Jan 1 00:00 b.csv\r\n") + "/";
				string[] names = null;
				Dialogs(dialog =>
				{
					ListBox files = Find<ListBox>(dialog, "listBoxFiles");
					names = Enumerable.Range(0, files.Items.Count).Select(i => { files.SelectedIndex = i; return Find<TextBox>(dialog, "textBoxFilename").Text; }).ToArray();
					dialog.Close();
					return true;
				});
				new WebIOForm { accessPassword = "pw" }.ShowDialog();
				Assert.Equal(new[] { "a.csv", "link", "b.csv" }, names);

				// A refused LIST is logged and leaves only Cancel.
				settings["PostAddress"] = "ftp://127.0.0.1:" + Ftp("a.csv\r\n", null) + "/";
				string log = null;
				bool submit = true;
				Dialogs(dialog =>
				{
					log = Find<TextBox>(dialog, "textBoxWebLog").Text;
					submit = Find<Button>(dialog, "buttonSubmit").Enabled;
					dialog.Close();
					return true;
				});
				new WebIOForm { accessPassword = "pw" }.ShowDialog();
				Assert.Contains("ファイル一覧を取得できません", log);
				Assert.False(submit);

				// Save mode uploads the local file, which stays.
				string url;
				HttpListener server = FreeServer(out url);
				Task<string> sent = Task.Run(() =>
				{
					HttpListenerContext context = server.GetContext();
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					context.Response.Close();
					return context.Request.Url.AbsolutePath + " " + body;
				});
				settings["PostAddress"] = url;
				File.WriteAllText("c77.csv", "Header,ComicMarketCD-ROMCatalog");
				Dialogs(dialog =>
				{
					Find<Button>(dialog, "buttonSubmit").PerformClick();
					dialog.Close();
					return true;
				});
				new WebIOForm { openFile = "c77.csv" }.ShowDialog();
				Assert.True(sent.Wait(10000));
				Assert.StartsWith("/c77.csv ", sent.Result);
				Assert.Contains("Header,ComicMarketCD-ROMCatalog", sent.Result);
				Assert.True(File.Exists("c77.csv"));

				// Open mode: a failed download keeps the local file, a good one replaces it.
				Task.Run(() =>
				{
					foreach (int status in new[] { 404, 200 })
					{
						HttpListenerContext context = server.GetContext();
						context.Response.StatusCode = status;
						context.Response.OutputStream.Write(Encoding.ASCII.GetBytes("Header,New"), 0, 10);
						context.Response.Close();
					}
				});
				string kept = null;
				Dialogs(dialog =>
				{
					Find<TextBox>(dialog, "textBoxFilename").Text = "c77.csv";
					Find<Button>(dialog, "buttonSubmit").PerformClick();
					kept = File.Exists("c77.csv") ? File.ReadAllText("c77.csv") : "";
					Find<Button>(dialog, "buttonSubmit").PerformClick();
					return true;
				});
				WebIOForm open = new WebIOForm();
				Assert.Equal(DialogResult.OK, open.ShowDialog());
				Assert.Equal("Header,ComicMarketCD-ROMCatalog", kept);
				Assert.Equal("Header,New", File.ReadAllText(open.openFile));
				server.Stop();
			});
		}

		[Fact]
		public void ExitFromTheMenuKeepsTheChecklistAndTheLayout()
		{
			InOwnProcess(nameof(ExitMenu));
		}

		static void ExitMenu()
		{
			Sample.Load();
			ApplicationSettingsBase settings = Gui.SampleSettings();
			Gui.Run(main =>
			{
				main.CheckView.CheckCircle(0, 1);
				Menu(main, "終了");
			});
			// FormClosing has kept the unsaved checklist and the layout in the settings.
			Assert.Contains("Circle One", (string)settings["CheckList"]);
			Assert.Contains("FormMap,マップ", (string)settings["DockSetting"]);
		}

		[Fact]
		public void HelpShowsAboutReadmeAndLinksAndDeletesTheUserSettings()
		{
			InOwnProcess(nameof(Help));
		}

		static void Help()
		{
			Sample.Load();
			Gui.SampleSettings();
			string opened = Path.Combine(Sample.Root, "opened");
			// The settings folders of the company (TalteLix, from the namespace) under HOME.
			string[] settings = { Path.Combine(Sample.Root, ".local/share/TalteLix"), Path.Combine(Sample.Root, ".config/TalteLix") };
			string other = Path.Combine(Sample.Root, ".local/share/Other");
			foreach (string folder in settings.Concat(new[] { other }))
				Directory.CreateDirectory(Path.Combine(folder, "x"));
			Gui.Run(main =>
			{
				string[] about = null;
				Dialogs(dialog =>
				{
					about = new[] { Find<Label>(dialog, "labelVersion").Text, Find<Label>(dialog, "labelUpdate").Text,
						(Find<PictureBox>(dialog, "pictureBox1").Image != null).ToString() };
					dialog.Close();
					return true;
				});
				Menu(main, "バージョン情報");
				Assert.Equal(new[] { Application.ProductName + " Version " + Application.ProductVersion, "更新データ未使用", "True" }, about);

				// The stand-in xdg-open notes what is opened.
				Menu(main, "READMEの表示");
				Menu(main, "このプログラムのサポートサイト");
				WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2);
				string readme = Path.Combine(Sample.BinFolder, "README.TXT");
				Assert.Equal(new[] { readme, "http://support.example/" }, File.ReadAllLines(opened).OrderBy(l => l, StringComparer.Ordinal));
				Assert.True(File.Exists(readme));

				Dialogs(Answer(DialogResult.OK));
				Menu(main, "ユーザ設定ファイルの削除");
				Assert.DoesNotContain(settings, Directory.Exists);
				Assert.True(Directory.Exists(other));
			});
		}

		[Fact]
		public void OtherProgramsStartWithTheirCommandLinesAndSettingsReloadAfterCustomize()
		{
			InOwnProcess(nameof(OtherPrograms));
		}

		static void OtherPrograms()
		{
			Sample.Load();
			ApplicationSettingsBase settings = Gui.SampleSettings();
			Gui.Run(main =>
			{
				CDRom rom = main.catrom.ActiveRom;
				string bin = Sample.BinFolder;
				Menu(main, "カットアーカイブ作成");
				Assert.Equal(new[] { Path.Combine(bin, "DataMake.exe"), rom.DataFolder }, Started("DataMake.exe"));

				main.CheckView.CheckCircle(0, 1);
				Menu(main, "チェックリストをPDF出力");
				string[] pdf = Started("PDFOut.exe");
				Assert.Equal(new[] { Path.Combine(bin, "PDFOut.exe"), rom.DataFolder }, pdf.Take(2));
				CheckList sent = new CheckList(rom.Info);
				Assert.True(sent.ReadFromFile(pdf[2], rom));
				Assert.Equal("Circle One", sent.Circle.Cast<Circle>().Single().CircleName);
				WaitFor(() => !File.Exists(pdf[2]));	// removed once PDFOut has ended

				// Customize gets the program's config (FormDriver's here, the GUI's copy); once it
				// saves it (the old file kept as .bak), the settings are read again.
				Menu(main, "カスタマイズ");
				Assert.Equal(new[] { Path.Combine(bin, "Customize.exe"), "FormDriver.exe.config" }, Started("Customize.exe"));
				string config = Path.Combine(bin, "FormDriver.exe.config");
				File.Move(config, config + ".bak");
				File.WriteAllText(config, File.ReadAllText(config + ".bak").Replace("<value>True</value>", "<value>False</value>"));
				Assert.True((bool)settings["DispSplash"]);
				WaitFor(() => !(bool)settings["DispSplash"]);
			});
		}
	}
}
