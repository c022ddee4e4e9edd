#!/usr/bin/env python3
"""Stand-in for the supernova list server: answers
GET /astro/SupernovaConverter.php?style=json on 127.0.0.1 with the JSON array in the list file
named on the command line, read anew for each request.

Usage: python3 server.py LIST_FILE [PORT]   (PORT defaults to 8642)
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

LIST_FILE = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8642


class ListHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != "/astro/SupernovaConverter.php" or parse_qs(url.query).get("style") != ["json"]:
            self.send_error(404)
            return
        with open(LIST_FILE, "rb") as list_file:
            body = list_file.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", PORT), ListHandler).serve_forever()
