// Stand-in for Microsoft SQL Server (stubs/SqlServer): one client connection speaking TDS 7.x: prelogin (no encryption),
// login7 with a SQL login, SMP framing for MultipleActiveResultSets, SQL batches, RPC (sp_executesql and procedures),
// transaction manager requests and attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using SqlServerStandIn.Sql;

namespace SqlServerStandIn.Tds
{
    /// <summary>
    /// Serves one client socket. Run reads TDS packets, either plain or wrapped in SMP frames once
    /// MARS is agreed, and joins them into whole messages per session id. It passes each message to
    /// Handle, and SendMessage splits the reply into packets of the negotiated size. PreLogin and
    /// Login come first: until Login stores a Session, batch, RPC and transaction requests get a
    /// login error, and after that they run under a lock on that Session.
    /// </summary>
    public sealed class TdsConnection
    {
        readonly TcpClient _client;
        readonly Stream _s;
        readonly Server _server;
        readonly int _spid;
        Session _session;
        int _packetSize = 4096;
        bool _marsRequested, _mars;
        uint _tdsVersion = 0x74000004;
        byte _packetId;
        readonly Dictionary<ushort, SmpState> _smp = new Dictionary<ushort, SmpState>();
        public static bool Trace = Environment.GetEnvironmentVariable("SQLSTUB_TRACE") == "1";

        sealed class SmpState { public uint SeqOut; public uint LastSeqIn; public MemoryStream Msg = new MemoryStream(); public byte MsgType; public byte MsgStatus; public bool Started; }

        public TdsConnection(TcpClient client, Server server, int spid)
        {
            _client = client; _server = server; _spid = spid;
            _client.NoDelay = true;
            _s = client.GetStream();
        }

        public void Run()
        {
            try
            {
                var plainMsg = new MemoryStream();
                byte plainType = 0, plainStatus = 0;
                bool plainStarted = false;
                while (true)
                {
                    int first = _s.ReadByte();
                    if (first < 0) break;
                    if (first == 0x53 && _mars)
                    {
                        var h = ReadExact(15);
                        byte flags = h[0];
                        ushort sid = (ushort)(h[1] | (h[2] << 8));
                        uint length = BitConverter.ToUInt32(h, 3);
                        uint seq = BitConverter.ToUInt32(h, 7);
                        var payload = ReadExact((int)length - 16);
                        if ((flags & 0x01) != 0) { _smp[sid] = new SmpState(); continue; }       // SYN
                        if ((flags & 0x04) != 0) { _smp.Remove(sid); continue; }                 // FIN
                        if ((flags & 0x02) != 0 && (flags & 0x08) == 0) continue;                // ACK
                        if (!_smp.TryGetValue(sid, out var st)) _smp[sid] = st = new SmpState();
                        st.LastSeqIn = seq;
                        SendSmpAck(sid, st);
                        // payload is one TDS packet
                        byte type = payload[0], status = payload[1];
                        if (!st.Started) { st.MsgType = type; st.MsgStatus = status; st.Started = true; st.Msg.SetLength(0); }
                        st.Msg.Write(payload, 8, payload.Length - 8);
                        if ((status & 0x01) != 0)
                        {
                            st.Started = false;
                            var resp = Handle(st.MsgType, st.MsgStatus, st.Msg.ToArray());
                            if (resp != null) SendMessage(resp, sid);
                        }
                        continue;
                    }
                    var rest = ReadExact(7);
                    byte ptype = (byte)first, pstatus = rest[0];
                    int plen = (rest[1] << 8) | rest[2];
                    var data = ReadExact(plen - 8);
                    if (!plainStarted) { plainType = ptype; plainStatus = pstatus; plainStarted = true; plainMsg.SetLength(0); }
                    plainMsg.Write(data, 0, data.Length);
                    if ((pstatus & 0x01) != 0)
                    {
                        plainStarted = false;
                        var resp = Handle(plainType, plainStatus, plainMsg.ToArray());
                        if (resp != null) SendMessage(resp, null);
                        if (_closeAfterSend) break;
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception ex) { Console.Error.WriteLine($"[spid {_spid}] {ex}"); }
            finally
            {
                try { _session?.Dispose(); } catch { }
                try { _client.Close(); } catch { }
            }
        }

        bool _closeAfterSend;

        byte[] ReadExact(int n)
        {
            var b = new byte[n];
            int off = 0;
            while (off < n)
            {
                int r = _s.Read(b, off, n - off);
                if (r <= 0) throw new EndOfStreamException();
                off += r;
            }
            return b;
        }

        #region Sending
        void SendMessage(byte[] msg, ushort? sid)
        {
            int max = Math.Max(512, _packetSize) - 8;
            int off = 0;
            var outBuf = new MemoryStream();
            do
            {
                int chunk = Math.Min(max, msg.Length - off);
                bool last = off + chunk >= msg.Length;
                var pkt = new byte[chunk + 8];
                pkt[0] = 0x04; pkt[1] = (byte)(last ? 0x01 : 0x00);
                pkt[2] = (byte)((chunk + 8) >> 8); pkt[3] = (byte)(chunk + 8);
                pkt[4] = (byte)(_spid >> 8); pkt[5] = (byte)_spid;
                pkt[6] = ++_packetId; pkt[7] = 0;
                Array.Copy(msg, off, pkt, 8, chunk);
                if (sid.HasValue)
                {
                    var st = _smp[sid.Value];
                    outBuf.Write(SmpHeader(0x08, sid.Value, pkt.Length, ++st.SeqOut, st.LastSeqIn + 4));
                }
                outBuf.Write(pkt, 0, pkt.Length);
                off += chunk;
            } while (off < msg.Length);
            var all = outBuf.ToArray();
            _s.Write(all, 0, all.Length);
            _s.Flush();
        }

        static byte[] SmpHeader(byte flags, ushort sid, int payloadLen, uint seq, uint window)
        {
            var h = new byte[16];
            h[0] = 0x53; h[1] = flags;
            h[2] = (byte)sid; h[3] = (byte)(sid >> 8);
            BitConverter.GetBytes((uint)(16 + payloadLen)).CopyTo(h, 4);
            BitConverter.GetBytes(seq).CopyTo(h, 8);
            BitConverter.GetBytes(window).CopyTo(h, 12);
            return h;
        }

        void SendSmpAck(ushort sid, SmpState st)
        {
            var h = SmpHeader(0x02, sid, 0, st.SeqOut, st.LastSeqIn + 4);
            _s.Write(h, 0, h.Length);
            _s.Flush();
        }
        #endregion

        #region Dispatch
        byte[] Handle(byte type, byte status, byte[] data)
        {
            if (Trace) Console.Error.WriteLine($"[spid {_spid}] message type 0x{type:X2} status 0x{status:X2} length {data.Length}");
            switch (type)
            {
                case 0x12: return PreLogin(data);
                case 0x10: return Login(data);
                case 0x01: return SqlBatch(data, status);
                case 0x03: return Rpc(data, status);
                case 0x0E: return TransactionManager(data, status);
                case 0x06:
                    {
                        var w = new TdsWriter();
                        w.Done(0xFD, 0x0020, 0, 0);
                        w.FinishDone();
                        return w.Buf.ToArray();
                    }
            }
            var e = new TdsWriter();
            e.Message(true, 50000, 1, 16, $"Message type 0x{type:X2} is not supported by this server.", null, 1);
            e.Done(0xFD, 0x0002, 0, 0);
            e.FinishDone();
            return e.Buf.ToArray();
        }

        byte[] PreLogin(byte[] d)
        {
            // read the client's options (MARS in particular)
            int i = 0;
            while (i < d.Length && d[i] != 0xFF)
            {
                byte opt = d[i];
                int off = (d[i + 1] << 8) | d[i + 2];
                int len = (d[i + 3] << 8) | d[i + 4];
                if (opt == 4 && len >= 1) _marsRequested = d[off] != 0;
                i += 5;
            }
            // Option 1 always answers that encryption is not supported, so a client that requires
            // encryption cannot connect, whereas SQL Server can negotiate TLS during prelogin.
            var opts = new List<(byte Opt, byte[] Data)>
            {
                (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                (1, new byte[] { 2 }),      // ENCRYPT_NOT_SUP
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { (byte)(_marsRequested ? 1 : 0) }),
            };
            var ms = new MemoryStream();
            int headerLen = opts.Count * 5 + 1;
            int dataOff = headerLen;
            foreach (var (opt, data) in opts)
            {
                ms.WriteByte(opt);
                ms.WriteByte((byte)(dataOff >> 8)); ms.WriteByte((byte)dataOff);
                ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
                dataOff += data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var (_, data) in opts) ms.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        static string Ucs(byte[] d, int off, int chars) => Encoding.Unicode.GetString(d, off, chars * 2);

        byte[] Login(byte[] d)
        {
            uint tdsVersion = BitConverter.ToUInt32(d, 4);
            int packetSize = BitConverter.ToInt32(d, 8);
            byte flags2 = d[25], flags3 = d[27];
            string Field(int pos) { int off = BitConverter.ToUInt16(d, pos), len = BitConverter.ToUInt16(d, pos + 2); return len == 0 ? "" : Ucs(d, off, len); }
            string user = Field(40);
            int pwOff = BitConverter.ToUInt16(d, 44), pwLen = BitConverter.ToUInt16(d, 46);
            var pw = new byte[pwLen * 2];
            // The password is unscrambled here but never compared with anything, so any password
            // is accepted, unlike SQL Server, which fails a SQL login whose password is wrong.
            for (int k = 0; k < pw.Length; k++) { byte b = (byte)(d[pwOff + k] ^ 0xA5); pw[k] = (byte)(((b & 0x0F) << 4) | (b >> 4)); }
            string app = Field(48);
            string db = Field(68);
            if (string.IsNullOrEmpty(db)) db = "master";
            bool featureExt = (flags3 & 0x10) != 0;
            var w = new TdsWriter();
            // A client asking for integrated security is always refused with error 18452, whereas
            // SQL Server can accept Windows authentication.
            if ((flags2 & 0x80) != 0)
            {
                w.Message(true, 18452, 1, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.", null, 1);
                w.Done(0xFD, 0x0002, 0, 0); w.FinishDone();
                _closeAfterSend = true;
                return w.Buf.ToArray();
            }
            // TDS 7.4 is what SqlClient 4.x speaks; answer with the highest version the client offers up to 7.4
            _tdsVersion = tdsVersion >= 0x74000004u ? 0x74000004u : tdsVersion == 0x730B0003u ? 0x730B0003u : tdsVersion == 0x730A0003u ? 0x730A0003u : tdsVersion == 0x72090002u ? 0x72090002u : 0x74000004u;
            _packetSize = packetSize > 0 && packetSize <= 32767 ? packetSize : 4096;
            var session = new Session(_server, _spid) { LoginName = user, AppName = app };
            try { session.Open(db); }
            catch (SqlError e)
            {
                w.Message(true, e.Number, 1, e.Class, e.Message, null, 1);
                w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", null, 1);
                w.Done(0xFD, 0x0002, 0, 0); w.FinishDone();
                _closeAfterSend = true;
                session.Dispose();
                return w.Buf.ToArray();
            }
            session.LoginDatabase = session.DatabaseName;
            _session = session;
            w.EnvChange(1, session.DatabaseName, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{session.DatabaseName}'.", null, 1);
            w.EnvChangeBytes(7, TdsWriter.Collation, null);
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.", null, 1);
            w.LoginAck(_tdsVersion);
            w.EnvChange(4, _packetSize.ToString(), "4096");
            if (featureExt) { w.B(0xAE); w.B(0xFF); }
            w.Done(0xFD, 0, 0, 0);
            w.FinishDone();
            _mars = _marsRequested;
            return w.Buf.ToArray();
        }

        static int SkipAllHeaders(byte[] d)
        {
            if (d.Length < 4) return 0;
            int total = BitConverter.ToInt32(d, 0);
            return total >= 4 && total <= d.Length ? total : 0;
        }

        void MaybeReset(byte status, TdsWriter w, TdsSink sink)
        {
            if ((status & 0x08) != 0 || (status & 0x10) != 0)
            {
                _session.Reset(sink);
                w.EnvChange(18, "", "");
            }
        }

        byte[] SqlBatch(byte[] d, byte status)
        {
            var w = new TdsWriter();
            var sink = new TdsSink(w, false, _session);
            if (_session == null) return NotLoggedIn();
            MaybeReset(status, w, sink);
            int off = SkipAllHeaders(d);
            var sql = Encoding.Unicode.GetString(d, off, d.Length - off);
            if (Trace) Console.Error.WriteLine($"[spid {_spid}] batch: {sql}");
            lock (_session) _session.RunBatch(sql, sink);
            w.FinishDone();
            return w.Buf.ToArray();
        }

        byte[] NotLoggedIn()
        {
            var w = new TdsWriter();
            w.Message(true, 18456, 1, 14, "Login failed: the client sent a request before logging in.", null, 1);
            w.Done(0xFD, 0x0002, 0, 0); w.FinishDone();
            return w.Buf.ToArray();
        }

        byte[] TransactionManager(byte[] d, byte status)
        {
            var w = new TdsWriter();
            if (_session == null) return NotLoggedIn();
            var sink = new TdsSink(w, false, _session);
            MaybeReset(status, w, sink);
            int off = SkipAllHeaders(d);
            int req = BitConverter.ToUInt16(d, off);
            off += 2;
            try
            {
                lock (_session)
                    switch (req)
                    {
                        // Only the read-uncommitted isolation byte reaches BeginTran, as true; any
                        // other isolation level the client requests is passed as false rather than
                        // applied as SQL Server would apply it.
                        case 5: _session.BeginTran(sink, off < d.Length && d[off] == 0x01); break; // TM_BEGIN_XACT (isolation level 0x01: READ UNCOMMITTED)
                        case 7:                                                        // TM_COMMIT_XACT
                            {
                                _session.CommitTran(sink);
                                int nameLen = d[off]; off += 1 + nameLen * 2;
                                if (off < d.Length && (d[off] & 0x01) != 0) _session.BeginTran(sink);
                                break;
                            }
                        case 8:                                                        // TM_ROLLBACK_XACT
                            {
                                int nameLen = d[off];
                                string name = nameLen > 0 ? Ucs(d, off + 1, nameLen) : null;
                                off += 1 + nameLen * 2;
                                if (name != null && _session.TranCount > 0) { _session.Exec($"ROLLBACK TO {Catalog.Q(name)}"); }
                                else _session.RollbackAll(sink);
                                if (off < d.Length && (d[off] & 0x01) != 0) _session.BeginTran(sink);
                                break;
                            }
                        case 9:                                                        // TM_SAVE_XACT
                            {
                                int nameLen = d[off];
                                string name = Ucs(d, off + 1, nameLen);
                                _session.Exec($"SAVEPOINT {Catalog.Q(name)}");
                                break;
                            }
                        default:
                            // Every request type other than begin, commit, rollback and save ends
                            // in error 8511 here, including the distributed-transaction requests
                            // that SQL Server serves.
                            throw new SqlError(8511, 16, "Distributed transactions are not supported by this server.");
                    }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (SqlError e) { w.Message(true, e.Number, e.State, e.Class, e.Message, null, 1); w.Done(0xFD, 0x0002, 0, 0); }
            catch (Microsoft.Data.Sqlite.SqliteException ex) { var e = Session.MapError(ex); w.Message(true, e.Number, e.State, e.Class, e.Message, null, 1); w.Done(0xFD, 0x0002, 0, 0); }
            w.FinishDone();
            return w.Buf.ToArray();
        }
        #endregion

        #region RPC
        byte[] Rpc(byte[] d, byte status)
        {
            var w = new TdsWriter();
            if (_session == null) return NotLoggedIn();
            var sink = new TdsSink(w, true, _session);
            MaybeReset(status, w, sink);
            int off = SkipAllHeaders(d);
            var r = new TdsReader(d, off);
            while (!r.End)
            {
                string procName = null; int procId = 0;
                int nameLen = r.U16();
                if (nameLen == 0xFFFF) procId = r.U16();
                else procName = r.Ucs(nameLen);
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                SqlError parseError = null;
                try
                {
                    while (!r.End && r.Peek != 0x80 && r.Peek != 0xFF && r.Peek != 0xFE)
                        ps.Add(r.Param());
                }
                catch (SqlError e) { parseError = e; }
                if (Trace) Console.Error.WriteLine($"[spid {_spid}] rpc {procName ?? procId.ToString()}: {string.Join(" | ", ps.Select(p => p.Name + "=" + (p.Value is string s ? s : p.Value)))}");
                sink.Reset();
                lock (_session)
                {
                    if (parseError != null) { sink.Error(parseError); sink.Done(null, true); }
                    else RunRpc(procName, procId, ps, sink);
                }
                w.Done(0xFE, (ushort)(sink.AnyError ? 0x0002 : 0), 0, 0);
                if (!r.End) r.Skip(1); // batch separator
                if (parseError != null) break;
            }
            w.FinishDone();
            return w.Buf.ToArray();
        }

        void RunRpc(string procName, int procId, List<RpcParam> ps, TdsSink sink)
        {
            string name = procName ?? (procId == 10 ? "sp_executesql" : procId == 13 ? "sp_prepexec" : procId == 11 ? "sp_prepare" : procId == 12 ? "sp_execute" : procId == 15 ? "sp_unprepare" : "proc" + procId);
            var lname = name.ToLowerInvariant();
            if (lname == "sp_executesql" || lname.EndsWith(".sp_executesql"))
            {
                if (ps.Count == 0) { sink.Error(new SqlError(201, 16, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.")); sink.Done(null, true); sink.ReturnStatus(0); return; }
                var stmt = Values.ToText(ps[0].Value) ?? "";
                var decls = new List<(string Name, SqlType Type, object Value, bool Output)>();
                var ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                if (ps.Count > 1)
                {
                    List<(string Name, SqlType Type)> declared;
                    try { declared = ParseDecls(Values.ToText(ps[1].Value) ?? ""); }
                    catch (SqlError e) { sink.Error(e); sink.Done(null, true); sink.ReturnStatus(0); return; }
                    for (int i = 2; i < ps.Count; i++)
                    {
                        var p = ps[i];
                        var dn = string.IsNullOrEmpty(p.Name) ? (i - 2 < declared.Count ? declared[i - 2].Name : null) : p.Name;
                        var dt = declared.FirstOrDefault(x => x.Name.Equals(dn, StringComparison.OrdinalIgnoreCase));
                        if (dt.Name == null) { sink.Error(new SqlError(8145, 16, $"{p.Name} is not a parameter for procedure sp_executesql.")); sink.Done(null, true); sink.ReturnStatus(0); return; }
                        decls.Add((dt.Name, dt.Type, p.Value, p.Output));
                        ordinals[dt.Name] = i;
                    }
                    foreach (var dd in declared.Where(x => !decls.Any(y => y.Name.Equals(x.Name, StringComparison.OrdinalIgnoreCase))))
                    {
                        sink.Error(new SqlError(8178, 16, $"The parameterized query '({Values.ToText(ps[1].Value)})' expects the parameter '{dd.Name}', which was not supplied."));
                        sink.Done(null, true); sink.ReturnStatus(0); return;
                    }
                }
                if (Trace) Console.Error.WriteLine($"[spid {_spid}] sql: {stmt}");
                sink.Ordinals = ordinals;
                _session.RunBatch(stmt, sink, decls);
                sink.ReturnStatus(0);
                return;
            }
            // Prepared execution is refused with error 50000, while SQL Server runs these
            // procedures; only sp_executesql and named procedures are actually executed by this
            // server.
            if (lname == "sp_prepexec" || lname == "sp_prepare" || lname == "sp_execute" || lname == "sp_unprepare")
            {
                sink.Error(new SqlError(50000, 16, $"{name} (SqlCommand.Prepare) is not supported by this server."));
                sink.Done(null, true);
                sink.ReturnStatus(0);
                return;
            }
            var list = ps.Select(p => (p.Name, p.Type, p.Value, p.Output)).ToList();
            for (int i = 0; i < ps.Count; i++) if (!string.IsNullOrEmpty(ps[i].Name)) sink.Ordinals[ps[i].Name] = i;
            _session.RunRpcProc(name, list, sink);
        }

        static List<(string Name, SqlType Type)> ParseDecls(string text)
        {
            var list = new List<(string, SqlType)>();
            if (string.IsNullOrWhiteSpace(text)) return list;
            var cleaned = System.Text.RegularExpressions.Regex.Replace(text, @"\b(OUTPUT|OUT|READONLY)\b", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var decl = (DeclareStmt)new Parser("DECLARE " + cleaned).ParseBatch()[0];
            foreach (var v in decl.Vars) list.Add((v.Name, v.Type));
            return list;
        }
        #endregion
    }
}
