/*
 * Lays out three Win32 structures for platform invoke. Sequential layout keeps the fields in the
 * order and at the offsets Win32 expects. The ANSI structures hold their strings as fixed-size
 * arrays inside the structure, not as pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Filter for RegisterDeviceNotification (Win32 DEV_BROADCAST_DEVICEINTERFACE). The name is
        /// a one-character placeholder, as in the Win32 declaration.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            /// <summary>
            /// Win32 requires the caller to set this to the structure's marshalled size, which
            /// Marshal.SizeOf of this type gives.
            /// </summary>
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            /// <summary>
            /// A Guid marshals as the 16-byte Win32 GUID.
            /// </summary>
            public Guid dbcc_classguid;
            public char dbcc_name;
        }

        /// <summary>
        /// Win32 DISPLAY_DEVICE, filled by EnumDisplayDevices (ANSI). cb must hold its size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DISPLAY_DEVICE
        {
            public int cb;
            /// <summary>
            /// With CharSet.Ansi, ByValTStr stores 32 one-byte characters inline, matching
            /// CHAR[32]. A longer string is cut so that it still ends in a terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            /// <summary>
            /// A set of bit flags, such as the device being attached to the desktop or being the
            /// primary display.
            /// </summary>
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        /// <summary>
        /// Win32 DEVMODE for displays, filled by EnumDisplaySettings (ANSI). dmSize must hold its
        /// size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            /// <summary>
            /// Bits that tell which of the later fields hold valid values.
            /// </summary>
            public int dmFields;
            /// <summary>
            /// These four ints take the place of a Win32 union: for printers it holds paper
            /// settings, and for displays it holds position, orientation and fixed output.
            /// </summary>
            public int dmPositionX;
            public int dmPositionY;
            public int dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            /// <summary>
            /// The display's width and height in pixels.
            /// </summary>
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            /// <summary>
            /// The reserved and panning fields close the structure so that its size equals the
            /// Win32 size that dmSize reports.
            /// </summary>
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }
    }
}
