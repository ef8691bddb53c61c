using System.IO;

namespace Iron.WebScraper.Extensions
{
	/// <summary>
	/// Reads an embedded table's stream into memory for ConstantResources and StringResources.
	/// </summary>
	internal static class lyawjf
	{
		public static MemoryStream bsyjtz(Stream stream)
		{
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			memory.Position = 0;
			return memory;
		}
	}
}
