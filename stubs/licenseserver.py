#!/usr/bin/env python3
"""Stand-in for the IxdeRo licence server (www.license-server.example), for runs and tests here.

It answers every GET (/ping, /getproductkey, /getminregdate, /gettotaldays, /extendlicense,
each with ?serialkey=...) with "0": no product key, no days, no extension. It refuses every
licence. Usage: python3 stubs/licenseserver.py [port]   (default 8765, on 127.0.0.1)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Refuse(BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.end_headers()
        self.wfile.write(b"0")


HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Refuse).serve_forever()
