# Plain stand-in for the game studio's stats/banner/feedback server (stat.php, banner.php, abuse.php).
# Usage: python3 stubs/server/server.py --port N [--banner-link URL]
import argparse, email, struct, zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

def png1x1():
    chunk = lambda t, d: struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 1, 1, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(b"\0\0\0\0\0")) + chunk(b"IEND", b""))

PNG = png1x1()

def form_fields(ctype, body):
    if ctype.startswith("multipart/form-data"):
        msg = email.message_from_bytes(b"Content-Type: " + ctype.encode() + b"\r\n\r\n" + body)
        return {p.get_param("name", header="content-disposition"): p.get_payload(decode=True).decode("utf-8", "replace")
                for p in msg.get_payload() if isinstance(msg.get_payload(), list)}
    return dict(parse_qsl(body.decode("utf-8", "replace"), keep_blank_values=True))

class Handler(BaseHTTPRequestHandler):
    def handle_any(self):
        path = urlsplit(self.path).path
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        fields = form_fields(self.headers.get("Content-Type", ""), body) if body else {}
        print(self.command, self.path, fields, flush=True)
        if path == "/app/stat.php":
            self.reply(200, "text/plain", ARGS.banner_link.encode())
        elif path == "/banner.php" and self.command == "GET":
            self.reply(200, "image/png", PNG)
        elif path == "/app/abuse.php" and self.command == "POST":
            self.reply(200, "text/plain", b"ok" if fields.get("txt") else b"")
        else:
            self.reply(404, "text/plain", b"")

    do_GET = do_POST = handle_any

    def reply(self, code, ctype, data):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *a):
        pass

if __name__ == "__main__":
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, required=True)
    ap.add_argument("--banner-link", default="")
    ARGS = ap.parse_args()
    ThreadingHTTPServer(("127.0.0.1", ARGS.port), Handler).serve_forever()
