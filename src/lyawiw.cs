namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// The lyaw family's name for the string table; it hands on to StringResources.
	/// </summary>
	internal static class lyawiw
	{
		public static string bsyjqt(int id)
		{
			return StringResources.GetString(id);
		}
	}
}
