// Stand-in for NAudio.CoreAudioApi off Windows, where there are no Core Audio endpoints (no COM).
// The endpoints live in audio_endpoints.txt next to the executable, one a line:
//   flow state volume mute friendly name      e.g.  Render Active 80 False Speakers
// flow is Render or Capture, state a DeviceState name, volume 0-100 and mute True or False. The
// first active Render endpoint is the default one. The file is read again on every call and
// written on every change, so it can be edited while the program runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow
    {
        Render,
        Capture,
        All
    }

    [Flags]
    public enum DeviceState
    {
        Active = 1,
        Disabled = 2,
        NotPresent = 4,
        Unplugged = 8,
        All = 15
    }

    public enum Role
    {
        Console,
        Multimedia,
        Communications
    }

    public class MMDeviceEnumerator : IDisposable
    {
        internal static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "audio_endpoints.txt");

        internal static readonly object FileLock = new object();

        public MMDeviceCollection EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState dwStateMask)
        {
            var devices = new List<MMDevice>();
            string[] lines;
            lock (FileLock)
            {
                lines = File.ReadAllLines(FilePath);
            }
            for (int i = 0; i < lines.Length; i++)
            {
                string[] fields = Fields(lines[i]);
                if (fields.Length == 5
                    && (dataFlow == DataFlow.All || fields[0] == dataFlow.ToString())
                    && (dwStateMask & (DeviceState)Enum.Parse(typeof(DeviceState), fields[1])) != 0)
                {
                    devices.Add(new MMDevice(i, fields[4]));
                }
            }
            return new MMDeviceCollection(devices);
        }

        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role)
        {
            return EnumerateAudioEndPoints(dataFlow, DeviceState.Active).First();
        }

        public void Dispose()
        {
        }

        internal static string[] Fields(string line)
        {
            return line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public class MMDeviceCollection : IEnumerable<MMDevice>
    {
        private readonly List<MMDevice> devices;

        internal MMDeviceCollection(List<MMDevice> devices)
        {
            this.devices = devices;
        }

        public IEnumerator<MMDevice> GetEnumerator() => devices.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MMDevice : IDisposable
    {
        internal MMDevice(int line, string friendlyName)
        {
            FriendlyName = friendlyName;
            AudioEndpointVolume = new AudioEndpointVolume(line);
        }

        public string FriendlyName { get; }

        public AudioEndpointVolume AudioEndpointVolume { get; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads and writes the volume and mute fields of one line of the endpoints file.
    /// </summary>
    public class AudioEndpointVolume
    {
        private readonly int line;

        internal AudioEndpointVolume(int line)
        {
            this.line = line;
        }

        public float MasterVolumeLevelScalar
        {
            get => int.Parse(Field(2)) / 100f;
            set => Field(2, ((int)Math.Round(value * 100)).ToString());
        }

        public bool Mute
        {
            get => bool.Parse(Field(3));
            set => Field(3, value.ToString());
        }

        private string Field(int index)
        {
            lock (MMDeviceEnumerator.FileLock)
            {
                return MMDeviceEnumerator.Fields(File.ReadAllLines(MMDeviceEnumerator.FilePath)[line])[index];
            }
        }

        private void Field(int index, string value)
        {
            lock (MMDeviceEnumerator.FileLock)
            {
                string[] lines = File.ReadAllLines(MMDeviceEnumerator.FilePath);
                string[] fields = MMDeviceEnumerator.Fields(lines[line]);
                fields[index] = value;
                lines[line] = string.Join(" ", fields);
                File.WriteAllLines(MMDeviceEnumerator.FilePath, lines);
            }
        }
    }
}
