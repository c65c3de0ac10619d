using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalteLix.Tests
{
	// Test helper. Runs a tool's form as the tool's Main does, in this process, so the form reads
	// argv[1] of this process as the tool's argument, then works the form as a user would:
	//   FormDriver.exe <catalogue folder> datamake              press 実行, then close
	//   FormDriver.exe <catalogue folder> datamake iphone       the same for the iPhone files, pressing 実行 again while the database is made
	//   FormDriver.exe <config> customize [<Name>=<value> ...]   list each setting's 初期値, set each value, press OK
	//   FormDriver.exe <test dll> gui <job>                      run GuiToolsTests.<job> (see there)
	static class FormDriver
	{
		[STAThread]
		static void Main(string[] args)
		{
			if (args[1] == "gui")
			{
				Assembly.LoadFrom(args[0]).GetType("TalteLix.Tests.GuiToolsTests").GetMethod(args[2], BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
				return;
			}
			Form form = args[1] == "datamake" ? (Form)new TalteLix.DataMake.FormMain() : new Customize.FormCustomize();
			// Mono keeps an error of a BeginInvoke for EndInvoke, which no one calls: the driver ends with it instead.
			form.Shown += delegate { form.BeginInvoke(new Action(() => { try { Work(form, args); } catch (Exception e) { Console.Error.WriteLine(e); Environment.Exit(1); } })); };
			Application.Run(form);
		}

		static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static void Work(Form form, string[] args)
		{
			if (args[1] == "datamake")
			{
				Button run = Field<Button>(form, "btnRun");
				if (args.Length > 2)
				{
					Field<RadioButton>(form, "radioButtonIPhone").Checked = true;
					form.BeginInvoke(new Action(run.PerformClick));
				}
				run.PerformClick();
				Console.WriteLine(Field<TextBox>(form, "tbxLog").Text);
				form.Close();
				return;
			}
			ListView list = Field<ListView>(form, "listViewConfig");
			foreach (ListViewItem item in list.Items)
				Console.WriteLine(item.Text + "=" + item.SubItems[3].Text);
			foreach (string change in args.Skip(2))
			{
				string[] nv = change.Split('=');
				list.Items.Cast<ListViewItem>().First(i => i.Text == nv[0]).Selected = true;
				CheckBox check = Field<CheckBox>(form, "checkBoxBool");
				if (check.Visible)
					check.Checked = bool.Parse(nv[1]);
				else
					Field<NumericUpDown>(form, "numUpDownNumber").Value = decimal.Parse(nv[1]);
			}
			Field<Button>(form, "buttonEnter").PerformClick();
		}
	}
}
