#!/usr/bin/env python3
"""Stand-in for the game information service, answering from games.json beside it.

GET /search?title=T&platform=P  lines "<id>\t<name>" of the games whose name holds every word of T
                                (any letter case), on platform P ("dos", "windows"; empty: all)
GET /game/<id>                  lines "key=value": name, genre, developer, publisher, year, www,
                                description

Usage: python3 mobygames.py [port]   (port 0 or none: a free one). Prints its address, then serves
on 127.0.0.1 until stopped.
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "games.json"), encoding="utf-8") as f:
    GAMES = {str(game["id"]): game for game in json.load(f)}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path == "/search":
            words = query.get("title", [""])[0].lower().split()
            platform = query.get("platform", [""])[0].lower()
            lines = ["%s\t%s" % (key, game["name"]) for key, game in GAMES.items()
                     if words and all(w in game["name"].lower() for w in words)
                     and platform in ("", game["platform"])]
        elif url.path.startswith("/game/") and url.path[6:] in GAMES:
            game = GAMES[url.path[6:]]
            lines = ["%s=%s" % (key, game[key]) for key in ("name", "genre", "developer", "publisher", "year", "description")]
            lines.append("www=http://%s/game/%s" % (self.headers["Host"], game["id"]))
        else:
            self.send_error(404)
            return
        body = "".join(line + "\n" for line in lines).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 0), Handler)
print("http://127.0.0.1:%d" % server.server_port, flush=True)
server.serve_forever()
