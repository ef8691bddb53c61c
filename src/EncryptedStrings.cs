namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// Another name for the string table; it hands on to StringResources.
	/// </summary>
	internal static class EncryptedStrings
	{
		public static string Get(int id)
		{
			return StringResources.GetString(id);
		}
	}
}
