# Stand-in for SQL Server: a small TDS server on 127.0.0.1 that hands the site's SQL to sqlite3.
# Usage: python3 tds_server.py PORT DATAFILE
import os, re, socketserver, sqlite3, struct, sys

COLLATION = b"\x09\x04\xd0\x00\x34"


def bvarchar(s):
    return bytes([len(s)]) + s.encode("utf-16-le")


def usvarchar(s):
    return struct.pack("<H", len(s)) + s.encode("utf-16-le")


def split_statements(sql):
    out, cur, quote = [], [], False
    for ch in sql:
        if ch == "'":
            quote = not quote
        if ch == ";" and not quote:
            out.append("".join(cur))
            cur = []
        else:
            cur.append(ch)
    out.append("".join(cur))
    return [s for s in out if s.strip()]


TOP = re.compile(r"\bselect\s+top\s+(\d+)\s+", re.I)


def rewrite(sql):
    sql = re.sub(r"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s+primary\s+key", "integer primary key autoincrement", sql, flags=re.I)
    while True:
        m = None
        for m in TOP.finditer(sql):
            pass
        if m is None:
            return sql
        depth, quote, end = 0, False, len(sql)
        for i in range(m.end(), len(sql)):
            ch = sql[i]
            if ch == "'":
                quote = not quote
            elif not quote and ch == "(":
                depth += 1
            elif not quote and ch == ")":
                depth -= 1
                if depth < 0:
                    end = i
                    break
        sql = sql[:m.start()] + "select " + sql[m.end():end] + " limit " + m.group(1) + sql[end:]


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        data, ptype = b"", None
        while True:
            head = self.recv_exact(8)
            if head is None:
                return None, None
            ptype, status, length = head[0], head[1], struct.unpack(">H", head[2:4])[0]
            data += self.recv_exact(length - 8)
            if status & 1:
                return ptype, data

    def recv_exact(self, n):
        buf = b""
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                return None
            buf += chunk
        return buf

    def send(self, payload, ptype=4):
        size = self.packet_size - 8
        parts = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
        for n, part in enumerate(parts):
            last = n == len(parts) - 1
            self.request.sendall(struct.pack(">BBHHBB", ptype, 1 if last else 0, len(part) + 8, 0, (n + 1) % 256, 0) + part)

    def handle(self):
        self.packet_size = 4096
        self.db = None
        self.database = ""
        while True:
            ptype, data = self.read_message()
            if ptype is None:
                break
            if ptype == 0x12:
                self.send(self.prelogin())
            elif ptype == 0x10:
                self.send(self.login(data))
            elif ptype == 0x01:
                text = data[struct.unpack("<I", data[:4])[0]:].decode("utf-16-le")
                self.send(self.run(text, {}, False))
            elif ptype == 0x03:
                self.send(self.rpc(data))
            elif ptype == 0x06:
                self.send(b"\xfd" + struct.pack("<HHQ", 0x20, 0, 0))

    def prelogin(self):
        opts = [(0, b"\x0f\x00\x07\xd0\x00\x00"), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        off, head, body = len(opts) * 5 + 1, b"", b""
        for tok, val in opts:
            head += struct.pack(">BHH", tok, off + len(body), len(val))
            body += val
        return head + b"\xff" + body

    def login(self, data):
        self.packet_size = struct.unpack("<I", data[8:12])[0] or 4096
        off, ln = struct.unpack("<HH", data[68:72])
        self.database = data[off:off + ln * 2].decode("utf-16-le")
        self.db = sqlite3.connect(self.server.datafile, timeout=30, isolation_level=None, check_same_thread=False)
        out = self.envchange(1, bvarchar(self.database) + bvarchar("master"))
        out += self.envchange(7, bytes([5]) + COLLATION + b"\x00")
        out += self.envchange(4, bvarchar(str(self.packet_size)) + bvarchar(str(self.packet_size)))
        ack = b"\x01" + bytes([0x74, 0, 0, 4]) + bvarchar("Microsoft SQL Server") + bytes([15, 0, 0, 0])
        out += b"\xad" + struct.pack("<H", len(ack)) + ack
        return out + b"\xfd" + struct.pack("<HHQ", 0, 0, 0)

    def envchange(self, kind, value):
        return b"\xe3" + struct.pack("<HB", len(value) + 1, kind) + value

    def rpc(self, data):
        pos = struct.unpack("<I", data[:4])[0]
        n = struct.unpack("<H", data[pos:pos + 2])[0]
        pos += 4 if n == 0xFFFF else 2 + n * 2
        pos += 2
        params = []
        while pos < len(data):
            n = data[pos]
            name = data[pos + 1:pos + 1 + n * 2].decode("utf-16-le")
            pos += 2 + n * 2
            value, pos = self.read_value(data, pos)
            params.append((name, value))
        named = {name[1:]: value for name, value in params[2:]}
        return self.run(params[0][1], named, True) + b"\x79" + struct.pack("<i", 0) + b"\xfe" + struct.pack("<HHQ", 0, 0, 0)

    def read_value(self, data, pos):
        kind = data[pos]
        if kind == 0x26:
            ln = data[pos + 2]
            raw = data[pos + 3:pos + 3 + ln]
            return (int.from_bytes(raw, "little", signed=True) if ln else None), pos + 3 + ln
        maxlen = struct.unpack("<H", data[pos + 1:pos + 3])[0]
        pos += 8
        codec = "utf-16-le" if kind in (0xE7, 0xEF) else "cp1252"
        if maxlen == 0xFFFF:
            total = struct.unpack("<Q", data[pos:pos + 8])[0]
            pos += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, pos
            raw = b""
            while True:
                ln = struct.unpack("<I", data[pos:pos + 4])[0]
                pos += 4
                if ln == 0:
                    return raw.decode(codec), pos
                raw += data[pos:pos + ln]
                pos += ln
        ln = struct.unpack("<H", data[pos:pos + 2])[0]
        if ln == 0xFFFF:
            return None, pos + 2
        return data[pos + 2:pos + 2 + ln].decode(codec), pos + 2 + ln

    def run(self, text, params, inproc):
        done = b"\xff" if inproc else b"\xfd"
        out = b""
        statements = split_statements(text)
        try:
            for n, stmt in enumerate(statements):
                more = 0 if n == len(statements) - 1 else 1
                backup = re.match(r"\s*backup\s+database\s+(\S+)\s+to\s+disk\s*=\s*(\S+)\s*$", stmt, re.I)
                if backup:
                    self.backup(*[params.get(v[1:]) if v.startswith("@") else v.strip("'[]") for v in backup.groups()])
                    out += done + struct.pack("<HHQ", more, 0, 0)
                    continue
                cur = self.db.execute(rewrite(stmt), {k: v for k, v in params.items() if "@" + k in stmt})
                if cur.description is None:
                    out += done + struct.pack("<HHQ", more | 0x10, 0, max(cur.rowcount, 0))
                    continue
                rows = cur.fetchall()
                out += self.results([d[0] for d in cur.description], rows)
                out += done + struct.pack("<HHQ", more | 0x10, 0xC1, len(rows))
        except (sqlite3.Error, OSError, ValueError) as e:
            msg = str(e)
            body = struct.pack("<iBB", 50000, 1, 16) + usvarchar(msg) + bvarchar("stub") + bvarchar("") + struct.pack("<i", 1)
            out += b"\xaa" + struct.pack("<H", len(body)) + body + done + struct.pack("<HHQ", 2, 0, 0)
        return out

    def backup(self, name, path):
        if name.lower() != self.database.lower():
            raise ValueError("Database '%s' does not exist." % name)
        target = sqlite3.connect(path)
        self.db.backup(target)
        target.close()

    def results(self, names, rows):
        kinds = []
        for i in range(len(names)):
            values = [r[i] for r in rows if r[i] is not None]
            if values and all(isinstance(v, int) for v in values):
                kinds.append("int")
            elif values and all(isinstance(v, (int, float)) for v in values):
                kinds.append("float")
            else:
                kinds.append("str")
        out = b"\x81" + struct.pack("<H", len(names))
        for name, kind in zip(names, kinds):
            out += struct.pack("<IH", 0, 1)
            out += {"int": b"\x26\x08", "float": b"\x6d\x08", "str": b"\xe7\xff\xff" + COLLATION}[kind]
            out += bvarchar(name)
        for row in rows:
            out += b"\xd1"
            for value, kind in zip(row, kinds):
                if value is None:
                    out += b"\x00" if kind != "str" else b"\xff" * 8
                elif kind == "int":
                    out += b"\x08" + struct.pack("<q", value)
                elif kind == "float":
                    out += b"\x08" + struct.pack("<d", value)
                else:
                    raw = (value.decode("utf-8", "replace") if isinstance(value, bytes) else str(value)).encode("utf-16-le")
                    out += struct.pack("<Q", len(raw)) + (struct.pack("<I", len(raw)) + raw if raw else b"") + b"\x00" * 4
        return out


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    server = Server(("127.0.0.1", int(sys.argv[1])), Handler)
    server.datafile = os.path.abspath(sys.argv[2])
    server.serve_forever()
