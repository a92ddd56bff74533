namespace InstallUtil.Properties
{
	/// <summary>
	/// The images of src/Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("InstallUtil.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap Delete
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Delete"); }
		}

		internal static System.Drawing.Bitmap propertiesORoptions
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("propertiesORoptions"); }
		}
	}
}
