#!/usr/bin/env python3
"""Stand-in for the web servers the player calls (not the real ones), reached as an HTTP proxy
(http_proxy=http://127.0.0.1:PORT). random.org answers a real random integer in [min, max];
updates.example and fabrikam.example serve version.info and the changelogs from a folder.

Usage: server.py PORT [FOLDER]   (FOLDER defaults to the folder of this script)
"""
import http.server, os, random, sys, urllib.parse

FOLDER = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))
FILES = {("updates.example", "/REAL Shuffle Player/version.info"): "version.info",
         ("fabrikam.example", "/REAL Shuffle Player/DE-changelog.info"): "DE-changelog.info",
         ("fabrikam.example", "/REAL Shuffle Player/EN-changelog.info"): "EN-changelog.info"}


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        path = urllib.parse.unquote(url.path)
        if host == "www.random.org" and path == "/integers/":
            query = urllib.parse.parse_qs(url.query)
            self.answer(200, "%d\n" % random.randint(int(query["min"][0]), int(query["max"][0])))
        elif (host, path) in FILES and os.path.exists(os.path.join(FOLDER, FILES[host, path])):
            with open(os.path.join(FOLDER, FILES[host, path]), encoding="utf-8") as f:
                self.answer(200, f.read())
        else:
            self.answer(404, "not found\n")

    def answer(self, status, text):
        body = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
