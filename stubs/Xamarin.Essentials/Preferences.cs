// Stands in for Xamarin.Essentials.Preferences: the app's preferences are kept as JSON in
// preferences.json in the device's folder (DORRITIA_HOME), so a sign-in outlives a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        /// <summary>
        /// The path is worked out again at each call, so preferences follow DORRITIA_HOME and runs
        /// given the same folder share them. The library keeps them in the platform's own store
        /// instead.
        /// </summary>
        static string FilePath => Path.Combine(FileSystem.Home, "preferences.json");

        public static string Get(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static int Get(string key, int defaultValue)
        {
            return Load().TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>
        /// As on a device, a null value removes the key.
        /// </summary>
        public static void Set(string key, string value)
        {
            var values = Load();
            if (value == null)
            {
                values.Remove(key);
            }
            else
            {
                values[key] = value;
            }
            Save(values);
        }

        public static void Set(string key, int value)
        {
            var values = Load();
            values[key] = value.ToString(CultureInfo.InvariantCulture);
            Save(values);
        }

        public static void Clear()
        {
            Save(new Dictionary<string, string>());
        }

        static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, string>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }

        static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(FileSystem.Home);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
