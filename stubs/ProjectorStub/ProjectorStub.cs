// STAND-IN, NOT THE DEVICE. A plain stand-in for the projector that Network_Library.CmdProc
// talks to, so the program's own code can run where there is no projector. It listens on
// 127.0.0.1 only and speaks what CmdProc speaks: the PJ_OK / PJREQ[_password] / PJACK handshake,
// the Cedia and the Compatible framing (each frame is answered in the framing it came in), the
// switch between them, keep-alive, and the long transfers in both directions.
// It keeps what the program sets and answers each get with it, across reconnects. It starts
// from a model code (B5A1 unless given), a version, 00 for every picture item (PM) but the colour
// profile (03) and the lens aperture (0000), 00 for the cine filter (Z50), input enabled, input
// type 04, gamma calibration result 0 (CTM) and zeros for registers and tables; a get of anything
// else never set is answered with no data.
// Writes of the LEO3 test-pattern level (D01 bank 00, 78A-78F) are copied as "R G B" (12-bit)
// to the file the sensor stand-in reads: $PJSTUB_STATE, else <temp folder>/pjstub_state.
// Start: mono ProjectorStub.exe [port (20554)] [model code (B5A1)]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ProjectorStub
{
    /// <summary>
    /// The projector stand-in: one listener on 127.0.0.1, one thread per connection, one state
    /// shared by all connections.
    /// </summary>
    public class Server
    {
        //long transfers: item -> bytes (Cedia: command + parameter, Compatible: command)
        private static readonly Dictionary<string, int> LongSize = new Dictionary<string, int>
        {
            { "#PMDR", 512 }, { "#PMDG", 512 }, { "#PMDB", 512 }, { "#SSV0", 18 }, { "#SSSV", 384 }, { "#SSLD", 384 },
            { "#PMU1", 10 }, { "#PMU2", 10 }, { "#PMU3", 10 }, { "#PMU4", 10 }, { "#PMU5", 10 }, { "#PMU6", 10 },
            { "!C11", 256 }, { "!D11", 256 }, { "!SE1", 256 }, { "!SE2", 4096 }, { "!MG0", 24 }, { "!Z10", 16 },
        };
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static readonly byte[] AckComp = Latin1.GetBytes("@1 0\r");

        private readonly object syncObject = new object();
        private readonly List<string> sets = new List<string>();                         //short sets, oldest first
        private readonly Dictionary<string, byte[]> blocks = new Dictionary<string, byte[]>(); //long transfers
        private readonly Dictionary<long, byte> dRegs = new Dictionary<long, byte>();        //D01/D11: bank<<32 | address
        private readonly Dictionary<int, ushort> cRegs = new Dictionary<int, ushort>();      //C01
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;

        /// <summary>
        /// Port to listen on (0 picks a free one, see Port after Start) and the model code Z0A
        /// answers with.
        /// </summary>
        public Server(int port, string model = "B5A1")
        {
            Port = port;
            StatePath = Environment.GetEnvironmentVariable("PJSTUB_STATE");
            if (string.IsNullOrEmpty(StatePath))
            {
                StatePath = Path.Combine(Path.GetTempPath(), "pjstub_state");
            }
            sets.Add("!Z0A " + model);
            sets.Add("!Z05 04");
            sets.Add("#PMPR03");
            sets.Add("#SC1");
            sets.Add("!CTM 0");
            sets.Add("#PMLA0000");
            blocks["#SSV0"] = Latin1.GetBytes("3.00".PadRight(18));
        }

        /// <summary>The port listened on.</summary>
        public int Port { get; private set; }

        /// <summary>The file the test-pattern level is written to.</summary>
        public string StatePath { get; private set; }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    Thread thread = new Thread(() => Serve(client));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Stop came before the first accept.
            }
        }

        /// <summary>
        /// One connection: the handshake, then frames until the client closes.
        /// </summary>
        private void Serve(TcpClient client)
        {
            byte[] buf = new byte[8192];
            List<byte> pending = new List<byte>();
            int rawNeed = 0;            //raw bytes still due after a long set command
            string rawKey = null;
            byte[] rawAck = null;
            try
            {
                NetworkStream ns = client.GetStream();
                ns.Write(Latin1.GetBytes("PJ_OK"), 0, 5);
                int n = ns.Read(buf, 0, buf.Length);
                string req = Latin1.GetString(buf, 0, n);
                if (req != "PJREQ" && !req.StartsWith("PJREQ_", StringComparison.Ordinal))
                {
                    return;
                }
                ns.Write(Latin1.GetBytes("PJACK"), 0, 5);

                while ((n = ns.Read(buf, 0, buf.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        pending.Add(buf[i]);
                    }
                    while (true)
                    {
                        byte[] answer;
                        if (0 < rawNeed)
                        {
                            if (pending.Count < rawNeed)
                            {
                                break;
                            }
                            byte[] data = pending.GetRange(0, rawNeed).ToArray();
                            pending.RemoveRange(0, rawNeed);
                            rawNeed = 0;
                            lock (syncObject)
                            {
                                PutBlock(rawKey, data);
                            }
                            answer = rawAck;
                        }
                        else
                        {
                            if (pending.Count < 2)
                            {
                                break;
                            }
                            bool cedia = (pending[0] == 0x21 || pending[0] == 0x3F) && pending[1] == 0x89;
                            int end = pending.IndexOf(cedia ? (byte)0x0A : (byte)0x0D);
                            if (end < 0)
                            {
                                break;
                            }
                            byte[] frame = pending.GetRange(0, end + 1).ToArray();
                            pending.RemoveRange(0, end + 1);
                            lock (syncObject)
                            {
                                answer = cedia ? AnswerCedia(frame, ref rawNeed, ref rawKey, ref rawAck)
                                               : AnswerCompatible(frame, ref rawNeed, ref rawKey, ref rawAck);
                            }
                        }
                        if (answer != null)
                        {
                            ns.Write(answer, 0, answer.Length);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // Stop closed the connection before its stream was taken.
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>
        /// Cedia: 21/3F 89 01 c1 c2 params 0A. Set -> ACK; get -> ACK + 40 89 01 c1 c2 data 0A;
        /// long set -> ACK, raw bytes, ACK; long get -> ACK + raw bytes.
        /// </summary>
        private byte[] AnswerCedia(byte[] frame, ref int rawNeed, ref string rawKey, ref byte[] rawAck)
        {
            byte c1 = frame.Length > 5 ? frame[3] : (byte)0;
            byte c2 = frame.Length > 5 ? frame[4] : (byte)0;
            byte[] ack = { 0x06, 0x89, 0x01, c1, c2, 0x0A };
            string item = "#" + (frame.Length > 5 ? Latin1.GetString(frame, 3, frame.Length - 4) : "");
            int size;
            bool isLong = LongSize.TryGetValue(item, out size);
            if (frame[0] == 0x21)
            {
                if (isLong)
                {
                    //SS LD loads what SS SV reads
                    rawKey = item == "#SSLD" ? "#SSSV" : item;
                    rawNeed = size;
                    rawAck = ack;
                }
                else
                {
                    Remember(item);
                }
                return ack;
            }
            string value = Recall(item);
            byte[] data = isLong ? GetBlock(item, size) : Latin1.GetBytes(value);
            List<byte> answer = new List<byte>(ack);
            if (!isLong)
            {
                answer.AddRange(new byte[] { 0x40, 0x89, 0x01, c1, c2 });
            }
            answer.AddRange(data);
            if (!isLong)
            {
                answer.Add(0x0A);
            }
            return answer.ToArray();
        }

        /// <summary>
        /// Compatible: !1/?1 CMD[ params]\r. Set -> @1 0\r; get -> @1 0 data\r; long set -> @1 0\r,
        /// raw bytes, @1 0\r; long get -> @1 0\r + raw bytes (the client's @1 0\r after it gets no
        /// answer). Anything else (N\r) gets @1 0\r.
        /// </summary>
        private byte[] AnswerCompatible(byte[] frame, ref int rawNeed, ref string rawKey, ref byte[] rawAck)
        {
            if (frame[0] == 0x40)
            {
                return null;
            }
            if ((frame[0] != 0x21 && frame[0] != 0x3F) || frame[1] != 0x31 || frame.Length < 7)
            {
                return AckComp;
            }
            bool set = frame[0] == 0x21;
            string text = Latin1.GetString(frame, 3, frame.Length - 4);
            string cmd = text.Substring(0, 3);
            string[] p = text.Length > 4 ? text.Substring(4).Split(' ') : new string[0];
            long bank, adrs, data;
            int size;
            if (cmd == "D01" && Hex(p, 0, out bank) && Hex(p, 1, out adrs))
            {
                if (!set)
                {
                    return Reply(Latin1.GetBytes(Reg(bank, adrs).ToString("X2")));
                }
                if (Hex(p, 2, out data))
                {
                    SetReg(bank, adrs, (byte)data);
                    WriteLevel(bank, adrs, 1);
                    return AckComp;
                }
            }
            if (cmd == "C01" && Hex(p, 0, out adrs))
            {
                if (!set)
                {
                    ushort word;
                    cRegs.TryGetValue((int)adrs, out word);
                    return Reply(Latin1.GetBytes(word.ToString("X4")));
                }
                if (Hex(p, 1, out data))
                {
                    cRegs[(int)adrs] = (ushort)data;
                    return AckComp;
                }
            }
            if (LongSize.TryGetValue("!" + cmd, out size))
            {
                if (set)
                {
                    rawKey = "!" + text;
                    rawNeed = size;
                    rawAck = AckComp;
                    return AckComp;
                }
                List<byte> answer = new List<byte>(AckComp);
                answer.AddRange(GetBlock("!" + text, size));
                return answer.ToArray();
            }
            if (set)
            {
                Remember("!" + text);
                return AckComp;
            }
            return Reply(Latin1.GetBytes(Recall("!" + text)));
        }

        /// <summary>@1 0 data\r</summary>
        private static byte[] Reply(byte[] data)
        {
            List<byte> answer = new List<byte>(Latin1.GetBytes("@1 0 "));
            answer.AddRange(data);
            answer.Add(0x0D);
            return answer.ToArray();
        }

        private static bool Hex(string[] p, int i, out long value)
        {
            value = 0;
            return i < p.Length && long.TryParse(p[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Keeps a set as sent (item followed by its value); the latest one wins.
        /// </summary>
        private void Remember(string item)
        {
            sets.Remove(item);
            sets.Add(item);
        }

        /// <summary>
        /// The value of the latest set that begins with the item a get names, or "" if none;
        /// picture items (PM) and the cine filter (Z50) that hold no value answer 00.
        /// </summary>
        private string Recall(string item)
        {
            string value = "";
            for (int i = sets.Count - 1; i >= 0; i--)
            {
                if (sets[i].StartsWith(item, StringComparison.Ordinal))
                {
                    value = sets[i].Substring(item.Length);
                    value = value.StartsWith(" ", StringComparison.Ordinal) ? value.Substring(1) : value;
                    break;
                }
            }
            if (value == "" && (item.StartsWith("#PM", StringComparison.Ordinal) || item.StartsWith("!Z50", StringComparison.Ordinal)))
            {
                value = "00";
            }
            return value;
        }

        private byte Reg(long bank, long adrs)
        {
            byte value;
            dRegs.TryGetValue((bank << 32) | adrs, out value);
            return value;
        }

        private void SetReg(long bank, long adrs, byte value)
        {
            dRegs[(bank << 32) | adrs] = value;
        }

        /// <summary>
        /// A long transfer's data as last written (D11 reads the D registers), zeros if never.
        /// </summary>
        private byte[] GetBlock(string key, int size)
        {
            byte[] data = new byte[size];
            long bank, adrs;
            string[] p = key.Split(' ');
            if (key.StartsWith("!D11 ", StringComparison.Ordinal) && Hex(p, 1, out bank) && Hex(p, 2, out adrs))
            {
                for (int i = 0; i < size; i++)
                {
                    data[i] = Reg(bank, adrs + i);
                }
            }
            else if (blocks.ContainsKey(key))
            {
                Array.Copy(blocks[key], data, Math.Min(size, blocks[key].Length));
            }
            return data;
        }

        private void PutBlock(string key, byte[] data)
        {
            long bank, adrs;
            string[] p = key.Split(' ');
            if (key.StartsWith("!D11 ", StringComparison.Ordinal) && Hex(p, 1, out bank) && Hex(p, 2, out adrs))
            {
                for (int i = 0; i < data.Length; i++)
                {
                    SetReg(bank, adrs + i, data[i]);
                }
                WriteLevel(bank, adrs, data.Length);
            }
            else
            {
                blocks[key] = data;
            }
        }

        /// <summary>
        /// If the write touched bank 00, 78A-78F (R, G, B: high nibble, low byte), writes the
        /// level as "R G B" to StatePath.
        /// </summary>
        private void WriteLevel(long bank, long adrs, int count)
        {
            if (bank != 0 || adrs > 0x78F || adrs + count <= 0x78A)
            {
                return;
            }
            int r = ((Reg(0, 0x78A) & 0x0F) << 8) | Reg(0, 0x78B);
            int g = ((Reg(0, 0x78C) & 0x0F) << 8) | Reg(0, 0x78D);
            int b = ((Reg(0, 0x78E) & 0x0F) << 8) | Reg(0, 0x78F);
            string tmp = StatePath + ".tmp";
            File.WriteAllText(tmp, r + " " + g + " " + b + "\n");
            if (File.Exists(StatePath))
            {
                File.Replace(tmp, StatePath, null);
            }
            else
            {
                File.Move(tmp, StatePath);
            }
        }
    }

    internal static class Program
    {
        /// <summary>
        /// ProjectorStub.exe [port] [model code]
        /// </summary>
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 20554;
            string model = args.Length > 1 ? args[1] : "B5A1";
            Server server = new Server(port, model);
            server.Start();
            Console.WriteLine("ProjectorStub (stand-in): 127.0.0.1:" + server.Port + " model " + model + ", level file " + server.StatePath);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
