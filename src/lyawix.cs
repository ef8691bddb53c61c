namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// The lyaw family's name for the number table; it hands on to ConstantResources.
	/// </summary>
	internal static class lyawix
	{
		public static int bsyjqw(int id)
		{
			return ConstantResources.GetInt(id);
		}
	}
}
