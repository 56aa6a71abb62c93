/*
 * Downloads two text resources from the product web site and reads version information out of
 * them. The support page gives the latest build date and an optional tick count, and the license
 * file gives build and version numbers for a version or product prefix. Both downloads go through
 * _getWebResourceAsString, which retries once and turns any failure into an empty string.
 * RetrieveLatestBuildDate fills the static fields behind RemoteBuildDate, RemoteBuildDateString,
 * RemoteTicks and NoNetworkConnection, so those properties hold real values only after it has run.
 * The three license lookups share _CSharpSource, downloading it on first use and downloading it
 * again while it is still empty.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;

public static class ProductSupport
{
    /// <summary>
    /// Number of leading characters taken from a version number or product name to form the lookup
    /// key, which is that prefix followed by a dash; Substring needs at least this many characters
    /// in the input.
    /// </summary>
    public const int OutputFileExtensionLength = 7;
    /// <summary>
    /// Cached license file text. Empty means it has not been downloaded yet or the download failed,
    /// and each lookup method then tries again.
    /// </summary>
    static string _CSharpSource = "";
    public const string SupportPage = "support.html";
    /// <summary>
    /// Tick count read from the support page's "&lt;!-- ticks:" comment; stays 0 until a build date
    /// and a parsable tick value are both found.
    /// </summary>
    static long _remoteTicks;

    /// <summary>
    /// Set only when the support page downloads as empty; nothing here resets it.
    /// </summary>
    static bool _noNetworkConnection;
    /// <summary>
    /// Stays DateTime.MinValue until a build date string parses.
    /// </summary>
    static DateTime _remoteBuildDate = DateTime.MinValue;

    /// <summary>
    /// Returns the resource text, or "" when both attempts throw. The second attempt runs after a 2
    /// second pause, and the finally block disposes the client on every path, including the returns
    /// inside try and catch.
    /// </summary>
    static string _getWebResourceAsString(string url)
    {
        WebClient client = new WebClient();

        // When a proxy is configured, the current user's credentials are sent so that an
        // authenticating proxy can accept the request.
        if (client.Proxy != null)
        {
            client.UseDefaultCredentials = true;
        }
        try { return client.DownloadString(url); }
        catch
        {
            System.Threading.Thread.Sleep(2000);

            try { return client.DownloadString(url); }
            catch
            {
                //do nothing
            }
        }
        finally { client.Dispose(); }

        return "";
    }

    /// <summary>
    /// Reads the support page and parses "latest build" text of the form "&lt;marker&gt; DATE."
    /// into _remoteBuildDate and _remoteBuildDateString, then reads an optional tick comment that
    /// follows it. Any exception is swallowed, and the fields keep whatever they held before.
    /// </summary>
    public static void RetrieveLatestBuildDate()
    {
        Log.Information("+ RetrieveLatestBuildDate");
        try
        {

            string pageContents = _getWebResourceAsString(SupportUrl);

            // An empty page means both download attempts failed, and that is the only case that
            // sets _noNetworkConnection.
            if (pageContents.Length > 0)
            {
                // ndx is the first character after the build marker, or -1 when the page has no
                // marker for App.ProductName.
                int ndx = _startOfBuildDateIndex(pageContents, App.ProductName);

                if (ndx > -1)
                {
                    // The date text runs up to the next '.', so a page without a period after the
                    // marker leaves every field unchanged.
                    int endNdx = pageContents.IndexOf('.', ndx);
                    if (endNdx > -1)
                    {
                        var temp = pageContents.Substring(ndx, endNdx - ndx);
                        // A failed parse still keeps the raw text, through the else branch, so
                        // RemoteBuildDateString can show something other than "<not available>".
                        if (DateTime.TryParse(temp, out _remoteBuildDate))
                        {
                            _remoteBuildDateString = _remoteBuildDate.ToLongDateString();
                        
                            // The tick comment is searched for only from the build marker onward,
                            // so a tick comment that appears earlier in the page is ignored.
                            int ticksIndex = utility.IndexOf(pageContents, "<!-- ticks:", ndx);
                            if (ticksIndex > -1)
                            {
                                int ticksEndIndex = utility.IndexOf(pageContents, "-->", ticksIndex);
                                if (ticksEndIndex > -1)
                                {
                                    // startTicks skips the marker. For "<!-- ticks: 42 -->" the
                                    // text between the marker and "-->" is " 42 ", which is
                                    // trimmed and parsed to 42.
                                    int startTicks = ticksIndex + "<!-- ticks:".Length;
                                    long remoteTicks;
                                    if (Int64.TryParse(pageContents.Substring(startTicks, ticksEndIndex - startTicks).Trim(), out remoteTicks))
                                    {
                                        _remoteTicks = remoteTicks;
                                    }
                                }
                            }
                        }
                        else
                        {
                            _remoteBuildDateString = temp;
                        }

                        
                    }
                }
            }
            else
            {
                _noNetworkConnection = true;
            }
            Log.Information("- RetrieveLatestBuildDate");
        }
        catch
        {
        }
    }

    public static bool NoNetworkConnection
    {
        get { return _noNetworkConnection; }
    }

    /// <summary>
    /// Empty until RetrieveLatestBuildDate stores either a formatted date or the unparsed date
    /// text.
    /// </summary>
    static string _remoteBuildDateString = "";

    public static void RetrieveSupportContents()
    {
        // The license file is fetched from the site root under the name that
        // ConversionOptions.LicenseFileName returns; a failure stores "".
        _CSharpSource = _getWebResourceAsString(WebSiteUrl + "/" + ConversionOptions.LicenseFileName());
    }

    public static string WebSiteUrl
    {
        get
        {
            return "https://www.codeconverters.example";
        }
    }

    public static string OrderUrl
    {
        get
        {
            // The converter flags are tested in a fixed order and the first true one picks the
            // page; "" is returned when none is set. ProductUrl follows the same order.
            if (App.IsCPlusToCSharpConverter)
                return WebSiteUrl + "/order/order-cplus-to-csharp.html";

            if (App.IsCPlusToJavaConverter)
                return WebSiteUrl + "/order/order-cplus-to-java.html";

            if (App.IsCPlusToPythonConverter)
                return WebSiteUrl + "/order/order-cplus-to-python.html";

            if (App.IsCSharpToCPlusConverter)
                return WebSiteUrl + "/order/order-csharp-to-cplus.html";

            if (App.IsCSharpToJavaConverter)
                return WebSiteUrl + "/order/order-csharp-to-java.html";

            if (App.IsCSharpToPythonConverter)
                return WebSiteUrl + "/order/order-csharp-to-python.html";

            if (App.IsInstantCSharpConverter)
                return WebSiteUrl + "/order/order-instant-csharp.html";

            if (App.IsInstantVBConverter)
                return WebSiteUrl + "/order/order-instant-vb.html";

            if (App.IsJavaToCPlusConverter)
                return WebSiteUrl + "/order/order-java-to-cplus.html";

            if (App.IsJavaToCSharpConverter)
                return WebSiteUrl + "/order/order-java-to-csharp.html";

            if (App.IsJavaToPythonConverter)
                return WebSiteUrl + "/order/order-java-to-python.html";

            return "";
        }
    }

    public static string ProductUrl
    {
        get
        {
            if (App.IsCPlusToCSharpConverter)
                return WebSiteUrl + "/download-cplus-to-csharp-converter.html";

            if (App.IsCPlusToJavaConverter)
                return WebSiteUrl + "/download-cplus-to-java-converter.html";

            if (App.IsCPlusToPythonConverter)
                return WebSiteUrl + "/download-cplus-to-python-converter.html";

            if (App.IsCSharpToCPlusConverter)
                return WebSiteUrl + "/download-csharp-to-cplus-converter.html";

            if (App.IsCSharpToJavaConverter)
                return WebSiteUrl + "/download-csharp-to-java-converter.html";

            if (App.IsCSharpToPythonConverter)
                return WebSiteUrl + "/download-csharp-to-python-converter.html";

            if (App.IsInstantCSharpConverter)
                return WebSiteUrl + "/download-instant-csharp.html";

            if (App.IsInstantVBConverter)
                return WebSiteUrl + "/download-instant-vb.html";

            if (App.IsJavaToCPlusConverter)
                return WebSiteUrl + "/download-java-to-cplus-converter.html";

            if (App.IsJavaToCSharpConverter)
                return WebSiteUrl + "/download-java-to-csharp-converter.html";

            if (App.IsJavaToPythonConverter)
                return WebSiteUrl + "/download-java-to-python-converter.html";

            return "";
        }
    }

    public static string SupportUrl
    {
        get
        {
            return WebSiteUrl + "/" + SupportPage;
        }
    }

    public static string EmailAddress
    {
        get
        {
            return "mailto:info@codeconverters.example";
        }
    }
    public static string RemoteBuildDateString
    {
        get
        {
            // An empty value, whether the page was never read or no date was found, is shown as
            // "<not available>".
            if (_remoteBuildDateString.Length > 0)
                return _remoteBuildDateString;
            return "<not available>";
        }
    }

    public static DateTime RemoteBuildDate
    {
        get
        {
            return _remoteBuildDate;
        }
    }

    public static long RemoteTicks
    {
        get
        {
            return _remoteTicks;
        }
    }

    /// <summary>
    /// Looks for the "current version" marker first, then for the "latest build is" text after it.
    /// When the first marker is missing, _startOfLatestBuildIndex falls back to a single combined
    /// sentence.
    /// </summary>
    static int _startOfBuildDateIndex(string source, string productName)
    {
        int index = _startOfCurrentVersionIndex(source, productName);
        return _startOfLatestBuildIndex(source, productName, index);
    }

    public static string CurrentVersionIdentifier(string productName)
    {
        return "The current version of <b>" + productName + "</b> is ";
    }

    public static string LatestBuildIdentifier
    {
        get { return "The latest build is "; }
    }

    public static int _startOfCurrentVersionIndex(string source, string productName)
    {
        return utility.IndexOf(source, CurrentVersionIdentifier(productName));
    }

    /// <summary>
    /// Returns the index just past the matched marker text, or -1. A non-negative index searches
    /// for the short marker from that point on; -1 searches the whole source for the longer
    /// product-specific sentence instead.
    /// </summary>
    public static int _startOfLatestBuildIndex(string source, string productName, int index)
    {
        if (index > -1)
        {
            int ndx = utility.IndexOf(source, LatestBuildIdentifier, index);
            if (ndx > -1)
                return ndx + LatestBuildIdentifier.Length;
        }
        else
        {
            var str = "The latest build date for <b>" + productName + "</b> is ";
            int ndx = utility.IndexOf(source, str, 0);
            if (ndx > -1)
                return ndx + str.Length;
        }
        return -1;
    }


    /// <summary>
    /// Finds the license line that starts with the first 7 characters of versionNumber followed by
    /// a dash and returns the number after that dash. For the remainder "1234-56" it returns 1234.
    /// It returns 0 when the download is empty, the line or number is missing, the text does not
    /// convert, or the remainder starts with "0-".
    /// </summary>
    [DebuggerHidden]
    public static long GetRemoteMajorMinorBuildNumbers(string versionNumber, out bool isBuildDateString, out bool LocalIsRemote)
    {
        isBuildDateString = false;
        LocalIsRemote = false;
        if (_CSharpSource.Length == 0)
            RetrieveSupportContents();

        if (_CSharpSource.Length > 0)
        {
            // versionNumber must have at least OutputFileExtensionLength characters, or Substring
            // throws before any lookup.
            var vnIndex = utility.IndexOf(_CSharpSource, versionNumber.Substring(0, OutputFileExtensionLength) + "-");
            if (vnIndex == -1)
            {
                // Having no line for this prefix is reported through isBuildDateString, and 0 is
                // still returned.
                isBuildDateString = true;
            }
            else
            {
                // This is the first dash at or after vnIndex, which is the dash that ends the key.
                var index = _CSharpSource.IndexOf('-', vnIndex);
                if (index > -1)
                {
                    // CRLF is tried first and a bare LF second; a key on the last line with no
                    // line break yields 0.
                    var endIndex = utility.IndexOf(_CSharpSource, "\r\n", index);
                    if (endIndex == -1)
                        endIndex = utility.IndexOf(_CSharpSource, "\n", index);
                    if (endIndex > -1)
                    {
                        // The length reaches one character past the line content into the line
                        // break, and Trim then removes that character.
                        var build = _CSharpSource.Substring(index + 1, endIndex - index).Trim();
                        // A remainder that starts with "0-" sets LocalIsRemote and returns 0,
                        // before any number is parsed.
                        if (utility.StartsWith(build, "0-"))
                        {
                            LocalIsRemote = true;
                            return 0;
                        }
                        // If there is no further dash, the whole remainder is converted;
                        // Convert.ToInt64 failures fall to the catch and give 0.
                        var dotIndex = build.IndexOf('-');
                        try
                        {
                            if (dotIndex > -1)
                                return Convert.ToInt64(build.Substring(0, dotIndex));
                            else
                                return Convert.ToInt64(build);
                        }
                        catch
                        {
                            return 0;
                        }
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads two numbers from the license line keyed by the first 7 characters of productName. For
    /// the remainder "12-3-4*Name", minor is 3, the text between the first and second dash, and
    /// major is 4, the text between the second dash and '*'. Both stay 0 when a step fails, and so
    /// does any part that does not parse.
    /// </summary>
    [DebuggerHidden]
    public static void GetVersionNumbersFromSupport(string productName, out int minor, out int major)
    {
        minor = 0;
        major = 0;
        if (_CSharpSource.Length == 0)
            RetrieveSupportContents();

        if (_CSharpSource.Length > 0)
        {
            var vnIndex = utility.IndexOf(_CSharpSource, productName.Substring(0, OutputFileExtensionLength) + "-");
            if (vnIndex > -1)
            {
                var index = _CSharpSource.IndexOf('-', vnIndex);
                if (index > -1)
                {
                    var endIndex = utility.IndexOf(_CSharpSource, "\r\n", index);
                    if (endIndex == -1)
                        endIndex = utility.IndexOf(_CSharpSource, "\n", index);
                    if (endIndex > -1)
                    {
                        // Same extraction as in GetRemoteMajorMinorBuildNumbers: the text after
                        // the key's dash up to the line break, trimmed.
                        var versionNum = _CSharpSource.Substring(index + 1, endIndex - index).Trim();
                        var dotIndex = versionNum.IndexOf('-');
                        if (dotIndex > -1)
                        {

                            // The leading field before the first dash is skipped; a second dash is
                            // needed before minor is read at all.
                            var dotIndex2 = versionNum.IndexOf('-', dotIndex + 1);
                            if (dotIndex2 > -1)
                            {
                                int.TryParse(versionNum.Substring(dotIndex + 1, dotIndex2 - dotIndex - 1), out minor);

                                var dotIndex3 = versionNum.IndexOf('*', dotIndex2 + 1);
                                if (dotIndex3 > -1)
                                {
                                    int.TryParse(versionNum.Substring(dotIndex2 + 1, dotIndex3 - dotIndex2 - 1), out major);
                                    return;
                                }
                                else
                                {
                                    // With no '*', everything after the second dash is parsed as
                                    // major, so "12-3-4" gives major 4.
                                    int.TryParse(versionNum.Substring(dotIndex2 + 1), out major);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only when the license line for the version prefix contains "*" followed by productName.
    /// Empty product names and version numbers of 7 or fewer characters return false without
    /// downloading anything.
    /// </summary>
    [DebuggerHidden]
    public static bool VersionNumberFoundInSupport(string versionNumber, string productName)
    {
        if (productName.Length > 0 && versionNumber.Length > OutputFileExtensionLength)
        {
            if (_CSharpSource.Length == 0)
                RetrieveSupportContents();

            if (_CSharpSource.Length > 0)
            {
                var vnIndex = utility.IndexOf(_CSharpSource, versionNumber.Substring(0, OutputFileExtensionLength) + "-");
                if (vnIndex > -1)
                {
                    var endIndex = utility.IndexOf(_CSharpSource, "\r\n", vnIndex);
                    if (endIndex == -1)
                        endIndex = utility.IndexOf(_CSharpSource, "\n", vnIndex);
                    if (endIndex > -1)
                    {
                        // The span runs from the key to the line break inclusive, so the '*'
                        // search covers the whole line, key included.
                        var sub = _CSharpSource.Substring(vnIndex, 1 + endIndex - vnIndex).Trim();
                        if (sub.Contains("*" + productName))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
}
