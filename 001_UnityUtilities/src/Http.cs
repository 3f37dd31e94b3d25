using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Download content of url
/// </summary>
public class Http : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The static download methods start their coroutines on this instance, so an
    /// Http component must be awake in the scene before any download is requested.
    /// </summary>
    private static Http _current = null;
    protected void Awake()
    {
        _current = this;
    }

    protected void Start()
    {
        Http.Initialize();
        UnityUtilities.Debugger.Debug("Http MonoBehaviour");
    }

    /// <summary>
    /// The safe list of pending request
    /// </summary>
    private static Dictionary<string, HttpRequest> _requests;

    /// <summary>
    /// Flag check for initialize
    /// </summary>
    private static bool isInitialize = false;

    /// <summary>
    /// Initialize
    /// </summary>
    private static void Initialize()
    {
        // Initialize runs only once. Start and every download call go through it, so the request
        // map exists whichever of them runs first.
        if (isInitialize)
        {
            return;
        }
        isInitialize = true;
        _requests = new Dictionary<string, HttpRequest>();
    }

    /// <summary>
    /// Check url is absolute
    /// </summary>
    /// <returns><c>true</c>, if absolute uri was ised, <c>false</c> otherwise.</returns>
    /// <param name="url">URL.</param>
    public static bool IsAbsoluteUri(string url)
    {
        return url != null && Regex.IsMatch(url.ToLower(), @"^https?://");
    }

    /// <summary>
    /// Creat url
    /// </summary>
    /// <returns>The URL.</returns>
    /// <param name="url">URL.</param>
    /// <param name="queryParameters">Query parameters.</param>
    public static string CreateUrl(string url, Dictionary<string, string> queryParameters = null)
    {
        UriBuilder builder = new UriBuilder(url);

        if (queryParameters != null && queryParameters.Count > 0)
        {
            // Names and values are escaped, and the pairs replace any query already in the URL.
            // For example, {a=1, b=x&y} gives "?a=1&b=x%26y".
            builder.Query = string.Join("&", queryParameters.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value)).ToArray());
        }
        return builder.Uri.AbsoluteUri;
    }

    /// <summary>
    /// Download the string of url
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="completed">Completed.</param>
    /// <param name="postData">Post data.</param>
    /// <param name="header">Header.</param>
    public static void DownloadStringAsync(string url, DownloadStringCompleted completed, byte[] postData = null, Dictionary<string, string> header = null)
    {
        Http.Initialize();
        HttpRequest request = new HttpRequest
        {
            Url = url,
            PostData = postData,
            Header = header,
            StringCompleted = completed
        };

        // Each request is keyed by a fresh GUID, so two downloads of the same URL get separate
        // entries.
        lock (_requests)
        {
            _requests[request.Id] = request;
        }

        // The string overload finds DoRequest by name on this component, so renaming that method
        // breaks both download paths.
        _current.StartCoroutine("DoRequest", request);
    }

    /// <summary>
    /// Downloads the image of url in a coroutine.
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="completed">Completed.</param>
    /// <param name="postData">Post data.</param>
    /// <param name="header">Header.</param>
    public static void DownloadImageAsync(string url, DownloadImageCompleted completed, byte[] postData = null, Dictionary<string, string> header = null)
    {
        Http.Initialize();
        HttpRequest request = new HttpRequest
        {
            Url = url,
            PostData = postData,
            Header = header,
            ImageCompleted = completed
        };

        lock (_requests)
        {
            _requests[request.Id] = request;
        }

        _current.StartCoroutine("DoRequest", request);       
    }

    /// <summary>
    /// Removes the request.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public static void RemoveRequest(string id)
    {
        lock (_requests)
        {
            if (_requests.ContainsKey(id))
            {
                _requests.Remove(id);
            }
        }
    }

    private IEnumerator DoRequest(HttpRequest request)
    {
        request.Www = new WWW(request.Url, request.PostData, request.Header);
        yield return request.Www;
        // The request leaves the pending map as soon as the transfer ends, before any callback
        // runs, whether it succeeded or failed.
        Http.RemoveRequest(request.Id);

        Exception error = null;
        string content = null;
        Texture2D image = null;
        if (string.IsNullOrEmpty(request.Www.error))
        {
            if (request.StringCompleted != null)
            {
                content = request.Www.text;
            }
            if (request.ImageCompleted != null)
            {
                // This 1x1 texture is only a starting point; LoadImageIntoTexture resizes it to
                // the downloaded image.
                image = new Texture2D(1, 1);
                request.Www.LoadImageIntoTexture(image);
            }
        }
        else
        {
            // On failure the content and image stay null, so the callback gets the error with a
            // null payload.
            error = new Exception(request.Www.error);
        }
        // The WWW is disposed before the callbacks run, so callbacks see only the extracted text
        // or texture.
        request.Www.Dispose();

        if (request.StringCompleted != null)
        {
            request.StringCompleted(error, content);
        }
        if (request.ImageCompleted != null)
        {
            request.ImageCompleted(error, image);
        }
    }
}

/// <summary>
/// Http request
/// </summary>
class HttpRequest
{
    /// <summary>
    /// The value is in milliseconds: 30 * 1000 = 30000, which is 30 seconds.
    /// </summary>
    public const int DefaultTimeout = 30 * 1000;

    public HttpRequest()
    {
        Id = Guid.NewGuid().ToString();
        Timeout = HttpRequest.DefaultTimeout;
    }

    /// <summary>
    /// Gets or sets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public string Id;

    /// <summary>
    /// Gets or sets the URL.
    /// </summary>
    /// <value>The URL.</value>
    public string Url;

    /// <summary>
    /// Gets or sets the post data.
    /// </summary>
    /// <value>The post data.</value>
    public byte[] PostData;

    /// <summary>
    /// Gets or sets the header.
    /// </summary>
    /// <value>The header.</value>
    public Dictionary<string, string> Header;

    /// <summary>
    /// The callback of the string request
    /// </summary>
    public DownloadStringCompleted StringCompleted;

    /// <summary>
    /// The callback of the image request
    /// </summary>
    public DownloadImageCompleted ImageCompleted;

    /// <summary>
    /// Gets or sets the timeout.
    /// </summary>
    /// <value>The timeout.</value>
    public int Timeout;

    public WWW Www;
}
