namespace TalteLix.TalteLixGUI.Properties
{
	internal sealed partial class Settings
	{
		/// <summary>
		/// Mono's settings provider saves a setting that still has its default value as an empty
		/// value, which reads back as "" (e.g. the column lists). Setting such values again before
		/// the save makes it write them out.
		/// </summary>
		public Settings()
		{
			SettingsSaving += delegate
			{
				foreach (System.Configuration.SettingsPropertyValue value in PropertyValues)
				{
					if (value.UsingDefaultValue)
					{
						value.PropertyValue = value.PropertyValue;
					}
				}
			};
		}
	}
}
