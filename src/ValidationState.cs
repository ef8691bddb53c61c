/*
 * Holds IsValidated, a single static flag shared by all code within this assembly.
 */
namespace Iron.WebScraper.Extensions;

internal static class ValidationState
{
	internal static bool IsValidated;
}
