namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// The dsjp family's name for the string table; it hands on to StringResources.
	/// </summary>
	internal static class dsjpgg
	{
		public static string lkbdvf(int id)
		{
			return StringResources.GetString(id);
		}
	}
}
