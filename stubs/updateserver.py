#!/usr/bin/env python3
"""Stand-in for the update and activation server (www.babyname.example and www.vendor.example,
port 8080) that both programs call: mainform.countusernamethread (src/babygetname/
mainform.Startup.cs), w_main.countusernamethread and w_check_userstyle.user_register (src/
quadeto/).

  /update?computermark=...&error=...&edition=...&ios=...&memory=...&runtime=...
      the usage report: appended as one line to the reports file, answered with the server's
      current date and time ("yyyy-MM-dd HH:mm:ss", which Convert.ToDateTime reads).
  /update?codeinfo=...&computermark=...&edition=...
      an activation: always refused with "error02" (升级码不存在), one of the codes
      w_check_userstyle shows. This stand-in never hands out a key.
  /version.html
      version.html beside this file, sent in GBK: "version:X", the download URL, the description
      (the form versionupdate.initfromhtml reads).

Start:  python3 stubs/updateserver.py [--port 8080] [--reports stubs/reports.txt]
Port 0 picks a free port. The first line printed is "listening on 127.0.0.1:PORT".
Each report line: received time, then computermark= error= edition= ios= memory= runtime=,
separated by tabs (a field the client did not send is left empty).
"""
import argparse
import datetime
import os
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
FIELDS = ("computermark", "error", "edition", "ios", "memory", "runtime")
lock = threading.Lock()


class handler(BaseHTTPRequestHandler):
    def answer(self, body, code=200, ctype="text/html; charset=gbk"):
        data = body.encode("gbk")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        # The clients send their values unescaped, so "+" stays "+".
        query = dict((pair.split("=", 1) + [""])[:2] for pair in url.query.split("&") if pair)
        query = {k: unquote(v) for k, v in query.items()}
        now = datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S")
        if url.path == "/version.html":
            with open(os.path.join(HERE, "version.html"), encoding="utf-8") as f:
                self.answer(f.read())
        elif url.path == "/update" and "codeinfo" in query:
            self.answer("error02")
        elif url.path == "/update":
            line = "\t".join([now] + ["%s=%s" % (k, query.get(k, "")) for k in FIELDS])
            with lock, open(self.server.reports, "a", encoding="utf-8") as f:
                f.write(line + "\n")
            self.answer(now)
        else:
            self.answer("not found", 404)

    def log_message(self, format, *args):
        pass


def main():
    parser = argparse.ArgumentParser(description="update and activation server stand-in")
    parser.add_argument("--port", type=int, default=8080)
    parser.add_argument("--reports", default=os.path.join(HERE, "reports.txt"))
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), handler)
    server.reports = os.path.abspath(args.reports)
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
