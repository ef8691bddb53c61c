namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Marks the classes that carry licence data: the request and the table rows.
    /// </summary>
    internal interface ILicenseData
    {
    }
}
