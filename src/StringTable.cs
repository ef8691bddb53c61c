namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// A missing name for the string table; it hands on to StringResources.
	/// </summary>
	internal static class StringTable
	{
		public static string Get(int id)
		{
			return StringResources.GetString(id);
		}
	}
}
