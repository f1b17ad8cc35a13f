#!/usr/bin/env python3
"""Stand-in for the web picture-search sites of LowLevelGraphics.ImageAcquiring (flickr.com and the "Zooomr" Google-images
search): serves on 127.0.0.1 result pages in the form FlickrOnlineSearchProvider and
ZooomrOnlineSearchProvider parse, and the pictures they link.

The results are the *.jpg files of a folder whose names contain a word of the search text.
Point the providers at it with the setting ONLINE_SEARCH_HOST=127.0.0.1:<port>.

    python3 stubs/picture_search_site.py <port> <picture folder>

GET /search/?q=<text>&m=text   flickr result page     GET /images?hl=de&q=<text>   google result page
GET /img/<file>.jpg            the picture
"""
import html
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit

FOLDER = "."


def find(text):
    """Pictures of FOLDER whose file name holds one of the words of text."""
    words = [w.lower() for w in re.split(r"[\s+]+", text) if w]
    names = sorted(n for n in os.listdir(FOLDER) if n.lower().endswith(".jpg"))
    return [n for n in names if any(w in n.lower() for w in words)]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        text = query.get("q", [""])[0]
        base = "http://" + self.headers["Host"]
        if url.path == "/search/":
            rows = ['<div class="photo"><a href="/photos/stand-in/%d/"><img src="%s/img/%s" width="100"></a></div>'
                    % (i, base, quote(n)) for i, n in enumerate(find(text))]
            self.page("Flickr: Search", text, rows)
        elif url.path == "/images":
            rows = ['<div>Klicken Sie um Bilddetails zu sehen("/imgres?imgurl=%s/img/%s&imgrefurl=%s/page/%d")</div>'
                    % (base, quote(n), base, i) for i, n in enumerate(find(text))]
            self.page("Google Bildersuche", text, rows)
        elif url.path.startswith("/img/"):
            path = os.path.join(FOLDER, os.path.basename(unquote(url.path[5:])))
            if not os.path.isfile(path):
                return self.send_error(404)
            with open(path, "rb") as f:
                self.send("image/jpeg", f.read())
        else:
            self.send_error(404)

    def page(self, title, text, rows):
        body = "<html><head><title>%s: %s</title></head><body>\n%s\n</body></html>\n" % (
            title, html.escape(text), "\n".join(rows))
        self.send("text/html; charset=utf-8", body.encode("utf-8"))

    def send(self, kind, data):
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    FOLDER = sys.argv[2]
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()
