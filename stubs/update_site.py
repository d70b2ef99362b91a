#!/usr/bin/env python3
"""Stand-in for the rastpdf update site, for runs and tests on this machine only.

Usage: python3 stubs/update_site.py PORT VERSION
Listens on 127.0.0.1:PORT and answers GET /rastpdf.latest with the VERSION text alone (no newline),
anything else with 404. Point the program at it with the appSettings key UpdateSite, e.g.
<add key="UpdateSite" value="http://127.0.0.1:PORT" />.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, version = int(sys.argv[1]), sys.argv[2].encode()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path != "/rastpdf.latest":
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(version)))
        self.end_headers()
        self.wfile.write(version)


HTTPServer(("127.0.0.1", port), Handler).serve_forever()
