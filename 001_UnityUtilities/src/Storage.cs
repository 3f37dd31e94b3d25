using System;
using System.Collections.Generic;
using System.IO;
using Utilites.Security;
using UnityEngine;

/// <summary>
/// The Data Persistence implement that use PlayerPrefs.
/// </summary>
public sealed class Storage
{
    /// <summary>
    /// Values are stored in PlayerPrefs under "&lt;root&gt;/&lt;key&gt;". The list of keys is
    /// stored under "&lt;root&gt;/__k__", joined by '|', so keys must not contain '|'.
    /// </summary>
    private const string KeyPathConstant = "__k__";

    private readonly string _root;
    private readonly string _keyPath;

    private readonly List<string> _keyList;

    /// <summary>
    /// Initializes a new instance of the <see cref="Storage"/> class.
    /// </summary>
    /// <param name="root">The root.</param>
    public Storage(string root)
    {
        this._root = root;
        this._keyPath = Path.Combine(_root, KeyPathConstant);
        this._keyList = PlayerPrefs.HasKey(_keyPath) ? new List<string>(PlayerPrefs.GetString(_keyPath).Split('|')) : new List<string>();
    }

    /// <summary>
    /// Contains the specified key.
    /// </summary>
    /// <param name="key">Key.</param>
    public bool Contains(string key)
    {
        return _keyList.Contains(key);
    }

    /// <summary>
    /// Get the specified key and defaultValue.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public T Get<T>(string key)
    {
        return Get<T>(key, default(T));
    }

    /// <summary>
    /// Get the specified key and defaultValue.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="defaultValue">Default value.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public T Get<T>(string key, T defaultValue)
    {
        // An absent key, or one that is present but fails to read, returns defaultValue.
        return Contains(key) ? ReadFromIsolatedStorage<T>(key, defaultValue) : defaultValue;
    }

    /// <summary>
    /// Set the specified key and value.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public void Set<T>(string key, T value)
    {
        // The key list changes only in memory until Save is called. A null value deletes the
        // stored value, but its key is still added to the list.
        WriteToIsolatedStorage(key, value);
        if (!_keyList.Contains(key))
        {
            _keyList.Add(key);
        }
    }

    /// <summary>
    /// Remove the specified key.
    /// </summary>
    /// <param name="key">Key.</param>
    public void Remove(string key)
    {
        // Check if the key has already been removed arleady, return when successfully.
        if (!_keyList.Contains(key))
        {
            return;
        }

        // Otherwise, remove the corresponding KV pair and remove the key.
        try
        {
            // The stored value is deleted before the key is dropped, so if DeleteKey throws, the
            // key stays listed.
            PlayerPrefs.DeleteKey(Path.Combine(_root, key));
            _keyList.Remove(key);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// Clear all KV Pairs in the storage.
    /// </summary>
    public void Clear()
    {
        // Iterating over a copy allows keys to be removed from _keyList inside the loop.
        foreach (var key in _keyList.ToArray())
        {
            try
            {
                PlayerPrefs.DeleteKey(Path.Combine(_root, key));
                _keyList.Remove(key);
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }

    /// <summary>
    /// Save all KV Pairs.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString(_keyPath, string.Join("|", _keyList.ToArray()));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes to isolated storage.
    /// </summary>
    /// <param name="key">Key.</param>
    /// <param name="value">Value.</param>
    private void WriteToIsolatedStorage(string key, object value)
    {
        var path = Path.Combine(_root, key);

        // Validate the value.
        if (value == null)
        {
            PlayerPrefs.DeleteKey(path);
            return;
        }

        var valueType = value.GetType();
        // Only Stream itself or its direct subclasses, such as MemoryStream, take this path.
        // Deeper subclasses go to the serializer.
        if (valueType == typeof(Stream) || valueType.BaseType == typeof(Stream))
        {
            var valueStream = value as Stream;
            using (var stream = new MemoryStream())
            {
                var buffer = new Byte[4096];
                // The stream is rewound first, so its whole content is stored whatever its
                // position. This requires a seekable stream.
                valueStream.Seek(0, SeekOrigin.Begin);
                int count;
                while ((count = valueStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    stream.Write(buffer, 0, count);
                }
                var data = stream.ToArray();
                // Stream bytes are stored as Base64 text without encryption, so any content comes
                // back unchanged.
                PlayerPrefs.SetString(path, Convert.ToBase64String(data, 0, data.Length));
            }
        }
        else
        {
            var data = SerializerHelper.Serialize(value);
            // All other values are serialized and then encrypted. ReadFromIsolatedStorage reverses
            // these two steps in the opposite order.
            PlayerPrefs.SetString(path, Security.Encrypt(data));
        }
    }

    /// <summary>
    /// Reads from isolated storage.
    /// </summary>
    /// <returns>The from isolated storage.</returns>
    /// <param name="key">Key.</param>
    private T ReadFromIsolatedStorage<T>(string key, T defaultValue)
    {
        var path = Path.Combine(_root, key);
        var type = typeof(T);

        var data = PlayerPrefs.GetString(path);
        try
        {
            object value;
            // This type test must match the one in WriteToIsolatedStorage. A read stream comes
            // back as a new MemoryStream positioned at 0.
            if (type == typeof(Stream) || type.BaseType == typeof(Stream))
            {
                var stream = new MemoryStream(Convert.FromBase64String(data));
                stream.Seek(0, SeekOrigin.Begin);
                value = stream;
            }
            else
            {
                value = SerializerHelper.Deserialize(typeof(T), Security.Decrypt(data));
            }
            // Any failure in decrypting, deserializing or casting falls through to defaultValue
            // instead of throwing.
            return (T)value;
        }
        catch (Exception)
        {
            // ignored
        }
        return defaultValue;
    }
}
