// Stands in for the optical mark reader library, which read the marks of answer sheets from a
// camera's pictures or from scanned images. This stand-in reads *sheet files* instead: text files
// of lines "student: 1234", "booklet: A", "part: 0" and "marks: ABCD.E..." (one character per
// question in form order, '.' for an empty bubble). Its one camera is the stand-in camera listed
// by the DirectShowLib stand-in; started on it, the reader watches the folder named by the
// appSetting StandInCameraFolder and reads each new sheet file put there once. It shows no
// picture.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DirectShowLib;

namespace PelroNia.Omr
{
    public class OpticalMarkReader
    {
        private const int Interval = 500;
        private static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(500);
        private readonly object _lock = new object();
        private System.Threading.Timer _timer;
        private string _folder;
        private HashSet<string> _read;

        public OpticalMarkReader(PictureBox image, PictureBox scannedImage)
        {
        }

        /// <summary>
        /// Raised for every sheet read; from the camera it comes on a pool thread.
        /// </summary>
        public event EventHandler<FormReadEventArgs> FormRead;

        /// <summary>
        /// The form type's layout loaded last; sheet files need none to be read.
        /// </summary>
        public string Configuration { get; private set; }

        public void LoadConfiguration(string configuration)
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Reads one sheet file and raises FormRead on the calling thread.
        /// </summary>
        public void Read(string file)
        {
            var values = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(new[] { ':' }, 2);
                if (parts.Length == 2)
                {
                    values[parts[0].Trim().ToLowerInvariant()] = parts[1].Trim();
                }
            }

            values.TryGetValue("student", out var student);
            values.TryGetValue("booklet", out var booklet);
            values.TryGetValue("part", out var part);
            values.TryGetValue("marks", out var marks);
            var validNumber = int.TryParse(student, NumberStyles.None, CultureInfo.InvariantCulture, out var studentNumber);
            int.TryParse(part, out var partNo);

            FormRead?.Invoke(this, new FormReadEventArgs(
                !validNumber,
                string.IsNullOrEmpty(booklet) ? ' ' : char.ToUpperInvariant(booklet[0]),
                studentNumber,
                partNo,
                // An empty bubble reads as a blank, as the answer key entry writes it.
                (marks ?? string.Empty).Replace('.', ' ')));
        }

        /// <summary>
        /// Starts the camera: the sheet files that appear in the camera folder from now on are read
        /// one after another, each once, when it has not been written to for half a second.
        /// </summary>
        public void Start(string cameraName)
        {
            if (DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice).All(d => d.Name != cameraName))
            {
                throw new ArgumentException($"Kamera bulunamadı: {cameraName}");
            }

            Durdur();
            var folder = Path.GetFullPath(ConfigurationManager.AppSettings["StandInCameraFolder"]);
            Directory.CreateDirectory(folder);
            lock (_lock)
            {
                _folder = folder;
                _read = new HashSet<string>(Directory.GetFiles(folder, "*.txt"));
                _timer = new System.Threading.Timer(Look, null, Interval, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Stops the camera.
        /// </summary>
        public void Durdur()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private void Look(object state)
        {
            var files = Directory.GetFiles(_folder, "*.txt")
                .Where(f => !_read.Contains(f) && DateTime.UtcNow - File.GetLastWriteTimeUtc(f) >= Settle)
                .OrderBy(File.GetLastWriteTimeUtc).ThenBy(f => f)
                .ToList();
            foreach (var file in files)
            {
                lock (_lock)
                {
                    if (_timer == null)
                    {
                        return;
                    }
                }

                _read.Add(file);
                Read(file);
            }

            // The next look is planned only when this one is done, so sheets are read one at a time.
            lock (_lock)
            {
                _timer?.Change(Interval, Timeout.Infinite);
            }
        }
    }
}
