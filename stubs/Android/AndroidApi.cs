// Stand-in for the parts of Mono.Android that the Droid head calls: the application context,
// activities, the private files folder, shared preferences, assets, typefaces, bundles and text
// views. Files, preferences and assets live where PhoneRuntime.Launch put the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.Content;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
    public class Application
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Create(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }
}

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public class Context
    {
        public AssetManager Assets { get; } = new AssetManager(PhoneRuntime.AssetFolder);

        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(PhoneRuntime.PrivateFolder, "files")).FullName);

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // Each call reads the file into a new object, so two opens of one name keep separate
            // copies and a Commit through one is not seen by the other; Android hands out one
            // shared instance per name.
            return new SharedPreferences(Path.Combine(PhoneRuntime.PrivateFolder, "shared_prefs", name + ".json"));
        }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }

    /// <summary>
    /// One preferences file as a JSON object of strings, read on every open.
    /// </summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        public SharedPreferences(string path)
        {
            _path = path;
            _values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public string GetString(string key, string defValue)
        {
            return _values.TryGetValue(key, out var value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return this;
        }

        /// <summary>
        /// Writes straight into the values GetString reads, so a change shows before Commit;
        /// Android's editor holds changes until Commit or Apply.
        /// </summary>
        public ISharedPreferencesEditor PutString(string key, string value)
        {
            _values[key] = value;
            return this;
        }

        public bool Commit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonSerializer.Serialize(_values));
            return true;
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        private readonly string _folder;

        internal AssetManager(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Throws FileNotFoundException for an asset the app does not ship, as Android does.
        /// </summary>
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(_folder, fileName));
        }
    }
}

namespace Android.Graphics
{
    public class Typeface
    {
        private readonly string _path;

        private Typeface(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Fails for a missing asset, as Android does.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            mgr.Open(path).Dispose();
            return new Typeface(path);
        }

        public override string ToString()
        {
            return _path;
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Widget
{
    public class TextView
    {
        public string Text { get; set; }

        public Android.Graphics.Typeface Typeface { get; set; }
    }
}
