// Stand-in for the SimConnect managed library together with the simulator and the PU_WASM
// module inside it (a host program), so the program runs without the simulator. Only the
// members the program calls are here.
// Without the environment variable SIMCONNECT_STANDIN (the path of a text file), or while that
// file is missing, the constructor fails as the real one does when no simulator runs; a file
// that goes missing later ends the session with OnRecvQuit. The file holds the simulator's
// state, one value per line: TITLE=<aircraft title>, L:<name>=<value>, A:<name>=<value>.
// It is read again every 200 ms; changed values of registered L: variables are pushed into
// PU_WASM.LVars and a changed user-aircraft data definition is sent again.
// The module in it reads the commands written to PU_WASM.Command and prints each one on
// standard output: HW.Reg.<var> registers a variable (acknowledged in PU_WASM.Acknowledge with
// its id and the offset of its value in PU_WASM.LVars, then the value is pushed there),
// HW.Del.<var> forgets it, HW.Exe.<code> is only printed (no calculator code is evaluated).
// Events are raised on the thread that created the SimConnect object, in place of the
// WM_USER_SIMCONNECT window message, or by ReceiveMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Microsoft.FlightSimulator.SimConnect
{
    public enum SIMCONNECT_CLIENT_DATA_PERIOD { ON_SET }
    public enum SIMCONNECT_CLIENT_DATA_REQUEST_FLAG { DEFAULT, CHANGED }
    public enum SIMCONNECT_CLIENT_DATA_SET_FLAG { DEFAULT }
    /// <summary>
    /// This stub numbers its two members 0 and 1. The real enum numbers FLOAT64 as 4 and also has
    /// integer, float32 and other string types.
    /// </summary>
    public enum SIMCONNECT_DATATYPE { FLOAT64, STRING256 }
    public enum SIMCONNECT_PERIOD { SECOND }
    public enum SIMCONNECT_DATA_REQUEST_FLAG { CHANGED }

    public class SIMCONNECT_RECV { }
    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV { }

    /// <summary>
    /// This stub carries only the request id and the data. The real class also has the object id,
    /// define id, flags and entry counts.
    /// </summary>
    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public object[] dwData;
    }

    public class SIMCONNECT_RECV_CLIENT_DATA : SIMCONNECT_RECV_SIMOBJECT_DATA { }

    public class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_OBJECT_ID_USER = 0;

        private const string COMMAND = "PU_WASM.Command", ACKNOWLEDGE = "PU_WASM.Acknowledge", LVARS = "PU_WASM.LVars";
        private const int VALUE_SIZE = 8;

        public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
        public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvClientDataEventHandler(SimConnect sender, SIMCONNECT_RECV_CLIENT_DATA data);
        public delegate void RecvSimobjectDataEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data);

        public event RecvOpenEventHandler OnRecvOpen;
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvClientDataEventHandler OnRecvClientData;
        public event RecvSimobjectDataEventHandler OnRecvSimobjectData;

        private class Request
        {
            public uint RequestId, DefineId;
            public string Area;
            public bool OnlyChanged;
            public byte[] LastSent;
        }

        private readonly object sync = new object();
        private readonly string path;
        private readonly SynchronizationContext context;
        private readonly Queue<Action> pending = new Queue<Action>();
        private readonly Timer poll;
        private bool disposed;
        private string lastText;
        private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        // The client side: names mapped to ids, data definitions, registered structs, requests.
        private readonly Dictionary<uint, string> areaNames = new Dictionary<uint, string>();
        private readonly Dictionary<uint, List<(uint offset, uint size)>> clientDefinitions = new Dictionary<uint, List<(uint, uint)>>();
        private readonly Dictionary<uint, List<(string name, SIMCONNECT_DATATYPE type)>> objectDefinitions = new Dictionary<uint, List<(string, SIMCONNECT_DATATYPE)>>();
        private readonly Dictionary<uint, Type> structs = new Dictionary<uint, Type>();
        private readonly List<Request> clientRequests = new List<Request>();
        private readonly List<Request> objectRequests = new List<Request>();

        // The module side: its client data areas and its registered variables.
        private readonly Dictionary<string, byte[]> areas = new Dictionary<string, byte[]>
        {
            { COMMAND, new byte[256] }, { ACKNOWLEDGE, new byte[256] }, { LVARS, new byte[8192] }
        };
        private readonly Dictionary<string, (int id, int offset)> registered = new Dictionary<string, (int, int)>();
        private int nextId;

        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            path = Environment.GetEnvironmentVariable("SIMCONNECT_STANDIN");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new COMException("No simulator is running (SIMCONNECT_STANDIN names no file).");
            // All five constructor arguments are ignored, and no window message is posted to hWnd.
            // Without a current context, a plain SynchronizationContext runs the events on the
            // thread pool, not on the creating thread.
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            ReadState();
            Raise(() => OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN()));
            poll = new Timer(_ => Poll(), null, 200, 200);
        }

        public void MapClientDataNameToID(string szClientDataName, Enum ClientDataID)
        {
            lock (sync) areaNames[Id(ClientDataID)] = szClientDataName;
        }

        public void AddToClientDataDefinition(Enum DefineID, uint dwOffset, uint dwSizeOrType, float fEpsilon, uint DatumID)
        {
            // The epsilon and datum id are ignored, and dwSizeOrType is always taken as a byte
            // size. The real library also accepts negative type constants here.
            lock (sync) ListOf(clientDefinitions, Id(DefineID)).Add((dwOffset, dwSizeOrType));
        }

        public void RegisterStruct<RECV, T>(Enum dwID) where RECV : SIMCONNECT_RECV
        {
            lock (sync) structs[Id(dwID)] = typeof(T);
        }

        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID)
        {
            // The units name is ignored, so a value arrives exactly as written in the state file.
            // The real library converts it to the requested units.
            lock (sync) ListOf(objectDefinitions, Id(DefineID)).Add((DatumName, DatumType));
        }

        public void RegisterDataDefineStruct<T>(Enum dwID)
        {
            lock (sync) structs[Id(dwID)] = typeof(T);
        }

        /// <summary>A new request is answered with the area's current contents, then on each set.</summary>
        public void RequestClientData(Enum ClientDataID, Enum RequestID, Enum DefineID, SIMCONNECT_CLIENT_DATA_PERIOD Period,
            SIMCONNECT_CLIENT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            lock (sync)
            {
                var request = new Request
                {
                    RequestId = Id(RequestID), DefineId = Id(DefineID), Area = areaNames[Id(ClientDataID)],
                    OnlyChanged = Flags == SIMCONNECT_CLIENT_DATA_REQUEST_FLAG.CHANGED
                };
                clientRequests.Add(request);
                SendClientData(request);
            }
        }

        public void SetClientData(Enum ClientDataID, Enum DefineID, SIMCONNECT_CLIENT_DATA_SET_FLAG Flags, uint dwReserved, object pDataSet)
        {
            lock (sync)
            {
                string area = areaNames[Id(ClientDataID)];
                byte[] data = ToBytes(pDataSet);
                int position = 0;
                foreach (var (offset, size) in clientDefinitions[Id(DefineID)])
                {
                    Array.Copy(data, position, areas[area], offset, size);
                    position += (int)size;
                }
                AreaSet(area);
                if (area == COMMAND)
                    RunCommand(FromAnsi(areas[COMMAND]));
            }
        }

        /// <summary>Answered with the current data, then again whenever it changes.</summary>
        public void RequestDataOnSimObject(Enum RequestID, Enum DefineID, uint ObjectID, SIMCONNECT_PERIOD Period,
            SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            lock (sync)
            {
                // Period, object id, origin, interval and limit are ignored. Poll checks the data
                // every 200 ms instead of once a second, and every request reads the state file's
                // single aircraft.
                var request = new Request { RequestId = Id(RequestID), DefineId = Id(DefineID), OnlyChanged = Flags == SIMCONNECT_DATA_REQUEST_FLAG.CHANGED };
                objectRequests.Add(request);
                SendObjectData(request);
            }
        }

        /// <summary>Raises the events that are waiting.</summary>
        public void ReceiveMessage()
        {
            while (true)
            {
                Action next;
                lock (sync)
                {
                    if (disposed || pending.Count == 0)
                        return;
                    next = pending.Dequeue();
                }
                next();
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                // The real Dispose closes the connection. This one only stops polling and drops
                // the queued events, after which ReceiveMessage returns at once.
                disposed = true;
                poll.Dispose();
            }
        }

        // ---- the module ----

        private void RunCommand(string command)
        {
            Console.WriteLine(command);
            if (command.StartsWith("HW.Reg."))
            {
                string name = command.Substring("HW.Reg.".Length);
                if (!registered.TryGetValue(name, out var variable))
                {
                    // The lowest free value slot; ids are never given twice.
                    int offset = Enumerable.Range(0, areas[LVARS].Length / VALUE_SIZE).Select(i => i * VALUE_SIZE)
                        .First(o => registered.Values.All(v => v.offset != o));
                    variable = (nextId++, offset);
                    registered[name] = variable;
                }
                byte[] ack = areas[ACKNOWLEDGE];
                Array.Clear(ack, 0, ack.Length);
                BitConverter.GetBytes(variable.id).CopyTo(ack, 0);
                BitConverter.GetBytes(variable.offset).CopyTo(ack, 4);
                byte[] text = ToAnsi(name);
                Array.Copy(text, 0, ack, 8, Math.Min(text.Length, ack.Length - 9));
                AreaSet(ACKNOWLEDGE);
                PushValues();
            }
            else if (command.StartsWith("HW.Del."))
            {
                registered.Remove(command.Substring("HW.Del.".Length));
            }
        }

        /// <summary>Writes the value of each registered variable ("L:NAME, unit" reads L:NAME).</summary>
        private void PushValues()
        {
            foreach (var variable in registered)
            {
                values.TryGetValue(variable.Key.Split(',')[0].Trim(), out string text);
                BitConverter.GetBytes(Number(text)).CopyTo(areas[LVARS], variable.Value.offset);
            }
            AreaSet(LVARS);
        }

        // ---- the simulator ----

        private void Poll()
        {
            lock (sync)
            {
                if (disposed)
                    return;
                if (!File.Exists(path))
                {
                    disposed = true;
                    poll.Dispose();
                    var quit = OnRecvQuit;
                    context.Post(_ => quit?.Invoke(this, new SIMCONNECT_RECV()), null);
                    return;
                }
                if (ReadState())
                {
                    PushValues();
                    foreach (var request in objectRequests)
                        SendObjectData(request);
                }
            }
        }

        /// <summary>Reads the state file; true when its text changed.</summary>
        private bool ReadState()
        {
            string text;
            try
            {
                text = File.ReadAllText(path);
            }
            catch (IOException)
            {
                return false;
            }
            if (text == lastText)
                return false;
            lastText = text;
            values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in text.Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return true;
        }

        private void SendObjectData(Request request)
        {
            var data = new List<byte>();
            foreach (var (name, type) in objectDefinitions[request.DefineId])
            {
                if (!values.TryGetValue(name, out string text))
                    values.TryGetValue("A:" + name, out text);
                if (type == SIMCONNECT_DATATYPE.STRING256)
                {
                    var field = new byte[256];
                    byte[] bytes = ToAnsi(text ?? "");
                    Array.Copy(bytes, field, Math.Min(bytes.Length, 255));
                    data.AddRange(field);
                }
                else
                {
                    data.AddRange(BitConverter.GetBytes(Number(text)));
                }
            }
            Send(request, data.ToArray(), bytes => OnRecvSimobjectData?.Invoke(this, new SIMCONNECT_RECV_SIMOBJECT_DATA
            {
                dwRequestID = request.RequestId, dwData = new[] { FromBytes(bytes, structs[request.DefineId]) }
            }));
        }

        private void AreaSet(string area)
        {
            foreach (var request in clientRequests.Where(r => r.Area == area))
                SendClientData(request);
        }

        private void SendClientData(Request request)
        {
            byte[] bytes = clientDefinitions[request.DefineId].SelectMany(d => areas[request.Area].Skip((int)d.offset).Take((int)d.size)).ToArray();
            Send(request, bytes, data => OnRecvClientData?.Invoke(this, new SIMCONNECT_RECV_CLIENT_DATA
            {
                dwRequestID = request.RequestId, dwData = new[] { FromBytes(data, structs[request.DefineId]) }
            }));
        }

        private void Send(Request request, byte[] bytes, Action<byte[]> raise)
        {
            if (request.OnlyChanged && request.LastSent != null && request.LastSent.SequenceEqual(bytes))
                return;
            request.LastSent = bytes;
            Raise(() => raise(bytes));
        }

        private void Raise(Action action)
        {
            pending.Enqueue(action);
            context.Post(_ => ReceiveMessage(), null);
        }

        // ---- helpers ----

        private static uint Id(Enum value) => Convert.ToUInt32(value);

        private static List<T> ListOf<T>(Dictionary<uint, List<T>> lists, uint id)
        {
            if (!lists.TryGetValue(id, out var list))
                lists[id] = list = new List<T>();
            return list;
        }

        private static double Number(string text) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;

        private static byte[] ToBytes(object structure)
        {
            var bytes = new byte[Marshal.SizeOf(structure)];
            IntPtr memory = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.StructureToPtr(structure, memory, false);
                Marshal.Copy(memory, bytes, 0, bytes.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(memory);
            }
            return bytes;
        }

        private static object FromBytes(byte[] bytes, Type type)
        {
            IntPtr memory = Marshal.AllocHGlobal(Math.Max(bytes.Length, Marshal.SizeOf(type)));
            try
            {
                Marshal.Copy(bytes, 0, memory, bytes.Length);
                return Marshal.PtrToStructure(memory, type);
            }
            finally
            {
                Marshal.FreeHGlobal(memory);
            }
        }

        /// <summary>Text in the platform's ANSI encoding, as the marshaller writes it.</summary>
        private static byte[] ToAnsi(string text) => Encoding.Default.GetBytes(text);

        private static string FromAnsi(byte[] bytes) => Encoding.Default.GetString(bytes).Split('\0')[0];
    }
}
