#!/usr/bin/env python3
"""Stand-in for the program's update server (checkForUpdates in IOBoard/src/frmMain.cs).

A small HTTP server on 127.0.0.1. The program keeps its own URL; it reaches this server through
the standard http_proxy setting, so requests arrive with the absolute URL
(GET http://<host>/updatesv2.php?product=..&version=..&arch=..&development=..&seed=..).
The reply is ASCII `Key|Value` lines separated by LF, with Content-Length set. `Available` is TRUE
when the `version` sent is lower than the latest version this server is started with.

    python3 stubs/update-server/update_server.py --latest 1.2.0 [--port 0] [--port-file FILE] [--url URL]

It prints `http_proxy=http://127.0.0.1:PORT` once it listens (and writes PORT to --port-file).
"""
import argparse
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs


def parse_version(text):
    """Leading dotted number of a version string as a tuple of ints ("1.0.0+abc" -> (1, 0, 0))."""
    m = re.match(r"\s*(\d+(?:\.\d+)*)", text or "")
    if not m:
        return None
    return tuple(int(p) for p in m.group(1).split("."))


def older(version, latest):
    n = max(len(version), len(latest))
    return version + (0,) * (n - len(version)) < latest + (0,) * (n - len(latest))


class Handler(BaseHTTPRequestHandler):
    server_version = "UpdateServer/1.0"

    def do_GET(self):
        url = urlsplit(self.path)
        if not url.path.endswith("/updatesv2.php"):
            self.answer(404, "Not found\n")
            return
        query = parse_qs(url.query)
        version = parse_version(query.get("version", [""])[0])
        if version is None:
            self.answer(400, "Bad version\n")
            return
        sent = ".".join(str(p) for p in version)
        latest = self.server.latest
        if older(version, parse_version(latest)):
            lines = ["Available|TRUE",
                     "Message|Version %s is available (you have %s)." % (latest, sent),
                     "Version|%s" % latest]
            if self.server.url:
                lines.append("URL|%s" % self.server.url)
        else:
            lines = ["Available|FALSE",
                     "Message|You have the latest version (%s)." % sent]
        self.answer(200, "\n".join(lines) + "\n")

    def answer(self, code, body):
        data = body.encode("ascii", "replace")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        sys.stderr.write("update-server: %s\n" % (fmt % args))


def main():
    ap = argparse.ArgumentParser(description="Update server stand-in (loopback only).")
    ap.add_argument("--latest", required=True, help="latest version offered, e.g. 1.2.0")
    ap.add_argument("--port", type=int, default=0, help="port on 127.0.0.1 (0: any free port)")
    ap.add_argument("--port-file", help="file to write the port number to")
    ap.add_argument("--url", default="", help="download address sent as URL| with an update")
    args = ap.parse_args()
    if parse_version(args.latest) is None:
        ap.error("--latest must be a dotted version number")

    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.latest = args.latest
    server.url = args.url
    port = server.server_address[1]
    if args.port_file:
        with open(args.port_file, "w") as f:
            f.write("%d\n" % port)
    print("http_proxy=http://127.0.0.1:%d" % port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
