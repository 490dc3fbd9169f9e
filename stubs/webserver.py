#!/usr/bin/env python3
"""Stand-in for the game's web servers (song list and songs, published version, licence and coin
registration), as one HTTP proxy on 127.0.0.1.

Usage: webserver.py [ROOT] [PORT]   (ROOT defaults to stubs/www; PORT 0, the default, picks a free one)
It prints "listening on 127.0.0.1:PORT" once it is ready. GET http://HOST/PATH answers the file
ROOT/HOST/PATH, or 404. A POST to any .php path answers 200 with an empty body ("not registered"):
the licence server always refuses.
"""
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.BaseHTTPRequestHandler):
    root = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'www')

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        path = os.path.join(self.root, url.hostname or '', url.path.lstrip('/'))
        if not os.path.isfile(path):
            self.answer(404, b'')
            return
        with open(path, 'rb') as f:
            self.answer(200, f.read())

    def do_POST(self):
        self.rfile.read(int(self.headers.get('Content-Length', 0)))
        self.answer(200 if urllib.parse.urlsplit(self.path).path.endswith('.php') else 404, b'')

    def answer(self, status, body):
        self.send_response(status)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    if len(sys.argv) > 1:
        Handler.root = os.path.abspath(sys.argv[1])
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 0
    server = http.server.ThreadingHTTPServer(('127.0.0.1', port), Handler)
    print('listening on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
