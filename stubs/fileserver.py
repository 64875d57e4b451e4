#!/usr/bin/env python3
"""Stand-in for the TCP file store server that dalridor.con_server_single talks to
(src/dalridor/con_server.cs: id_heartbeat, get_serverid, refercontent, recv_file).

Every packet: u32 length (bytes after this field), u16 type, u16 number, payload, u8 check
(XOR of every byte from the type on), little-endian; ids (kid, fid, rid) are 16 zero-padded bytes.
  0x1101 heartbeat   u32 time                        -> 0x1102 u16 status, u32 time, 2 zero   (17 bytes)
  0x1001 get id      kid                             -> 0x1002 u16 status, kid, fid, rid      (59 bytes)
  0x1003 upload      kid, fid, rid, u32 n, n bytes   -> 0x1004 u16 status                     (11 bytes)
         (0x1103 -> 0x1104 as in src/dalridor/refercontent.cs)
  0x1005 download    kid, fid, rid                   -> 0x1006 u16 status, kid, fid, rid, 2 zero,
                                                        u32 upload time, u32 n, n bytes (69+n bytes)
                                                        or, if nothing is stored, u16 status (11 bytes)
Status 0 is success; 1 nothing stored under these ids; 2 bad check or length; 3 unknown type.
fid and rid are handed out as 10 characters (fid 10 digits, rid 10 letters and digits).
Uploads are kept as files in the store directory, one per kid/fid/rid.

Start:  python3 stubs/fileserver.py [--port 9000] [--store stubs/filestore]
Port 0 picks a free port. The first line printed is "listening on 127.0.0.1:PORT".
"""
import argparse
import os
import secrets
import socketserver
import string
import struct
import time

HERE = os.path.dirname(os.path.abspath(__file__))


def packet(style, num, payload):
    body = struct.pack("<HH", style, num) + payload
    check = 0
    for b in body:
        check ^= b
    return struct.pack("<I", len(body) + 1) + body + bytes([check])


def field(b):
    return b.ljust(16, b"\0")[:16]


class handler(socketserver.BaseRequestHandler):
    def recvall(self, n):
        data = b""
        while len(data) < n:
            part = self.request.recv(n - len(data))
            if not part:
                raise EOFError
            data += part
        return data

    def path(self, kid, fid, rid):
        name = "_".join(x.rstrip(b"\0").hex() for x in (kid, fid, rid))
        return os.path.join(self.server.store, name)

    def reply(self, style, num, body):
        check = 0
        for b in body:
            check ^= b
        if len(body) < 5 or check != 0:
            return packet(style + 1, num, struct.pack("<H", 2))
        p = body[4:-1]
        if style == 0x1101:
            return packet(0x1102, num, struct.pack("<HI", 0, int(time.time()) & 0xFFFFFFFF) + b"\0\0")
        if style == 0x1001 and len(p) == 16:
            fid = "".join(secrets.choice(string.digits) for _ in range(10)).encode()
            rid = "".join(secrets.choice(string.ascii_letters + string.digits) for _ in range(10)).encode()
            return packet(0x1002, num, struct.pack("<H", 0) + field(p) + field(fid) + field(rid))
        if style in (0x1003, 0x1103) and len(p) >= 52:
            n = struct.unpack_from("<I", p, 48)[0]
            if len(p) != 52 + n:
                return packet(style + 1, num, struct.pack("<H", 2))
            with open(self.path(p[0:16], p[16:32], p[32:48]), "wb") as f:
                f.write(p[52:])
            return packet(style + 1, num, struct.pack("<H", 0))
        if style == 0x1005 and len(p) == 48:
            name = self.path(p[0:16], p[16:32], p[32:48])
            if not os.path.isfile(name):
                return packet(0x1006, num, struct.pack("<H", 1))
            with open(name, "rb") as f:
                data = f.read()
            stamp = int(os.path.getmtime(name)) & 0xFFFFFFFF
            return packet(0x1006, num, struct.pack("<H", 0) + p + struct.pack("<HII", 0, stamp, len(data)) + data)
        return packet(style + 1, num, struct.pack("<H", 3 if style not in (0x1101, 0x1001, 0x1003, 0x1103, 0x1005) else 2))

    def handle(self):
        try:
            while True:
                head = self.recvall(4)
                length = struct.unpack("<I", head)[0]
                body = head + self.recvall(length)
                style, num = struct.unpack_from("<HH", body, 4) if length >= 4 else (0, 0)
                self.request.sendall(self.reply(style, num, body[4:]))
        except (EOFError, ConnectionError):
            pass


class server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    parser = argparse.ArgumentParser(description="file store server stand-in")
    parser.add_argument("--port", type=int, default=9000)
    parser.add_argument("--store", default=os.path.join(HERE, "filestore"))
    args = parser.parse_args()
    os.makedirs(args.store, exist_ok=True)
    s = server(("127.0.0.1", args.port), handler)
    s.store = os.path.abspath(args.store)
    print("listening on 127.0.0.1:%d" % s.server_address[1], flush=True)
    s.serve_forever()


if __name__ == "__main__":
    main()
