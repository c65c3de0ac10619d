/*
 * Turns a click on a colour button or colour menu item into a check of the selected circles,
 * reading the colour number from the sender's Tag.
 */
using System;
using System.Windows.Forms;
using TalteLix.Catrom;

namespace TalteLix.TalteLixGUI
{
	partial class FormListView : FormBase
	{
		#region 色

		/// <summary>
		/// 色をつける
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripColor_Click(object sender, EventArgs e)
		{

			if(listView.FocusedItem == null) return;
			int colorIndex = 0;
			// Matched by the last segment of the type name, so a sender of any other type keeps
			// colour 0, the same value the uncheck command passes.
			string[] typeNameParts = sender.GetType().ToString().Split('.');
			string typeName = typeNameParts[typeNameParts.Length - 1];
			if (typeName == "ToolStripButton")
			{
				ToolStripButton button = (ToolStripButton)sender;
				colorIndex = System.Convert.ToInt32(button.Tag);
			}
			if (typeName == "ToolStripMenuItem")
			{
				colorIndex = System.Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
			}
			ListCheck(sender, colorIndex);
		}

		#endregion
	}
}
