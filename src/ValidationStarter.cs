/*
 * Forwards the text and target to dsjovn.dwayau, with a seed cast from dsjpgh.lkbdvi(245).
 */
#nullable enable
namespace Iron.WebScraper.Extensions;

internal static class ValidationStarter
{
	public static void Run(string? text, dsjpek target)
	{
		ulong seed = (ulong)dsjpgh.lkbdvi(245);
		dsjovn.dwayau(seed, text, target);
	}
}
