using System;
using UnityEngine;

/// <summary>
/// Callbacks of Http's requests; error is null on success.
/// </summary>
public delegate void DownloadStringCompleted(Exception error, string content);

public delegate void DownloadImageCompleted(Exception error, Texture2D image);
