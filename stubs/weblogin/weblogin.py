#!/usr/bin/env python3
# Stand-in for the weblogin web server (the WebloginServer setting): an HTTP listener on
# 127.0.0.1 that prints each WebLogin.php request and appends its path to a record file, which it
# creates once it listens. Usage: weblogin.py [port] [record file]; point WebloginServer at
# 127.0.0.1:port.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
RECORD = sys.argv[2] if len(sys.argv) > 2 else "/tmp/weblogin-stub.log"


class WebLogin(BaseHTTPRequestHandler):
    def do_GET(self):
        if not self.path.startswith("/WebLogin.php?"):
            self.send_error(404)
            return
        print(self.path, flush=True)
        with open(RECORD, "a") as f:
            f.write(self.path + "\n")
        self.send_response(200)
        self.end_headers()
        self.wfile.write(b"OK")

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", PORT), WebLogin)
open(RECORD, "a").close()
server.serve_forever()
