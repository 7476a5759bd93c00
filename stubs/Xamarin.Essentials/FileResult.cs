// Stands in for Xamarin.Essentials.FileResult: a file the user picked, read from its path.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }

        /// <summary>
        /// The file the user picks is DORRITIA_PICK; unset, the user picks nothing (null).
        /// </summary>
        internal static FileResult Picked()
        {
            var path = Environment.GetEnvironmentVariable("DORRITIA_PICK");
            return string.IsNullOrEmpty(path) ? null : new FileResult(path);
        }
    }
}
