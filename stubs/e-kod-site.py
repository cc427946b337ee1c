#!/usr/bin/env python3
# Stand-in for the e-kod.ru site, which cannot be reached from here. The program reaches it as an
# HTTP proxy (http_proxy=http://127.0.0.1:PORT): it answers GET http://e-kod.ru/<code>.php with a
# windows-1251 page whose table holds the additive's fields from e-kod-site.json beside it (the
# Воздействие value in its <font color=...> tag; a field that is null has no row), and a code that
# the file lacks with a page without the table. Usage: python3 stubs/e-kod-site.py PORT
import html
import json
import os
import re
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "e-kod-site.json"), encoding="utf-8") as f:
    ADDITIVES = json.load(f)

LABELS = ["E-код", "Название", "Международное название", "Описание", "Функция",
          "Воздействие", "Потенциальные эффекты", "Возможное пищевое использование",
          "Другие варианты использования"]


def page(code):
    fields = ADDITIVES.get(code)
    if fields is None:
        body = "<p>Добавка %s не найдена.</p>" % html.escape(code)
    else:
        rows = ["<tr><td><b>%s:</b></td><td>%s</td></tr>" % row for row in zip(LABELS, [code.upper()] + fields) if row[1] is not None]
        body = "<table>\n%s\n</table>" % "\n".join(rows)
    return ("<html><head><meta http-equiv='Content-Type' content='text/html; charset=windows-1251'>"
            "<title>%s</title></head><body>\n%s\n</body></html>" % (html.escape(code), body))


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        match = re.fullmatch(r"/(\w+)\.php", url.path)
        if url.hostname not in (None, "e-kod.ru") or not match:
            self.send_error(404)
            return
        data = page(match.group(1).lower()).encode("cp1251")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=windows-1251")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
