namespace TorneTro.Configuration;

/// <summary>
/// Web server configuration options.
/// </summary>
public sealed class WebServerOptions
{
    /// <summary>
    /// Configuration section these options bind from.
    /// </summary>
    public const string SectionName = "WebServer";

    /// <summary>
    /// URLs the web server should listen on.
    /// </summary>
    public string Urls { get; set; } = "http://localhost:53597";
}
