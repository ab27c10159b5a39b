// Stand-in for SharpDX.DirectInput: the USB cockpit panels (a device), so the program runs
// without the panels. Only the members the program calls are here.
// The panels attached and their button events come from the text file named by the
// environment variable DIRECTINPUT_STANDIN, one per line:
//   attach <panel name>         the panel is plugged in
//   press <panel name> <n>      button n (1-based) goes down
//   release <panel name> <n>    button n goes up
// A joystick returns the events of its panel appended since its last read (the first read:
// since Acquire), at most BufferSize of them; the rest overflow and are lost. Unacquired,
// its reads throw, as a device's do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SharpDX.DirectInput
{
    public enum DeviceClass { GameControl = 4 }

    [Flags]
    public enum DeviceEnumerationFlags { AttachedOnly = 1 }

    /// <summary>Button offsets are consecutive from Buttons0 to Buttons127.</summary>
    public enum JoystickOffset { Buttons0 = 48, Buttons127 = Buttons0 + 127 }

    public class DeviceInstance
    {
        public string InstanceName { get; internal set; }
        public Guid InstanceGuid { get; internal set; }
    }

    public class DeviceProperties
    {
        public int BufferSize { get; set; }
    }

    public struct JoystickUpdate
    {
        public JoystickOffset Offset { get; internal set; }
        /// <summary>128 while the button is down, 0 when it is up.</summary>
        public int Value { get; internal set; }
    }

    public class DirectInput
    {
        private readonly Dictionary<Guid, string> names = new Dictionary<Guid, string>();

        public IList<DeviceInstance> GetDevices(DeviceClass deviceClass, DeviceEnumerationFlags flags)
        {
            var devices = new List<DeviceInstance>();
            foreach (string line in ReadLines().Where(l => l.StartsWith("attach ")))
            {
                string name = line.Substring("attach ".Length).Trim();
                // The same panel keeps the same guid, as a real device does.
                var guid = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name)));
                lock (names) names[guid] = name;
                devices.Add(new DeviceInstance { InstanceName = name, InstanceGuid = guid });
            }
            return devices;
        }

        internal string NameOf(Guid guid)
        {
            lock (names)
            {
                if (!names.TryGetValue(guid, out string name))
                    throw new ArgumentException("No attached device has the guid " + guid);
                return name;
            }
        }

        /// <summary>The non-blank lines of the panels file; none while it is missing.</summary>
        internal static string[] ReadLines()
        {
            string path = Environment.GetEnvironmentVariable("DIRECTINPUT_STANDIN");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new string[0];
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        }
    }

    public class Joystick : IDisposable
    {
        private int position = -1;

        public Joystick(DirectInput directInput, Guid deviceGuid)
        {
            Information = new DeviceInstance { InstanceName = directInput.NameOf(deviceGuid), InstanceGuid = deviceGuid };
        }

        public DeviceInstance Information { get; }

        public DeviceProperties Properties { get; } = new DeviceProperties();

        public void Acquire()
        {
            position = DirectInput.ReadLines().Length;
        }

        public void Unacquire()
        {
            position = -1;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }

        public JoystickUpdate[] GetBufferedData()
        {
            if (position < 0)
                throw new InvalidOperationException("The device is not acquired.");
            string[] lines = DirectInput.ReadLines();
            var updates = new List<JoystickUpdate>();
            for (int i = position; i < lines.Length; i++)
            {
                string[] words = lines[i].Split(' ');
                bool press = words[0] == "press";
                if ((press || words[0] == "release") && words.Length > 2
                    && int.TryParse(words[words.Length - 1], out int button) && button >= 1 && button <= 128
                    && string.Join(" ", words, 1, words.Length - 2) == Information.InstanceName)
                {
                    updates.Add(new JoystickUpdate { Offset = JoystickOffset.Buttons0 + (button - 1), Value = press ? 128 : 0 });
                }
            }
            position = lines.Length;
            return updates.Take(Properties.BufferSize).ToArray();
        }
    }
}
