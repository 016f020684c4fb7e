#!/usr/bin/env python3
"""Stub server: a small working stand-in for the remote service that the program calls
(system.ashx, ecg.ashx, cgxd.ashx, the upload and pay addresses) and for the fixed hosts the
code names (the log service, translation, upgrade), which it answers when it is the http_proxy.
Replies are Result JSON: {"code":0,"msg":"...","table":[{...row...}]}.
Its data are plain JSON files in a folder, seeded from data/ beside it when the folder is new
(default: run/ beside it).

    python3 server.py PORT [DATA_DIR]
"""
import json, os, shutil, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, 'data')
LOCK = threading.Lock()


def load(name, default=None):
    path = os.path.join(DATA, name)
    if not os.path.exists(path):
        return default
    with open(path, encoding='utf-8') as f:
        return json.load(f)


def save(name, value):
    with open(os.path.join(DATA, name), 'w', encoding='utf-8') as f:
        json.dump(value, f, ensure_ascii=False, indent=1)


def append(name, value):
    rows = load(name, [])
    rows.append(value)
    save(name, rows)


def result(code=0, msg='', table=None):
    return {'code': code, 'msg': msg, 'table': table or []}


def query(qs):
    out = {}
    for part in qs.split('&'):
        if part:
            k, _, v = part.partition('=')
            out[unquote(k)] = unquote(v)
    return out


# ---- system.ashx ----
def system(kind, arg, q):
    if kind == '4':    # customer phone numbers, one row each
        return result(table=[{'Tel': t} for t in load('tel.json', [])])
    if kind == '6':    # system notice, "0" when there is none
        return result(table=[{'Info': load('notice.json', {}).get('Info', '0')}])
    if kind == '100':  # system info
        append('sysinfo.json', {'code': q.get('code'), 'info': json.loads(arg)})
        return result(msg='ok')
    if kind == '105':  # recorder model
        append('holter.json', {'code': q.get('code'), 'model': arg})
        return result(msg='ok')
    return result(1, 'unknown kind ' + kind)


# ---- patients ----
def patients():
    return load('patients.json', [])


def patient(pid):
    return next((p for p in patients() if p['PID'] == pid), None)


def set_status(pid, status, **more):
    rows = patients()
    for p in rows:
        if p['PID'] == pid:
            p['Status'] = status
            p.update(more)
    save('patients.json', rows)


# ---- ecg.ashx ----
def ecg(kind, arg, q):
    if kind == '3':    # the recording PID_BH was read from the recorder: 0 (未读取) -> 1 (未上传)
        p = patient(arg.split('_')[0])
        if p is None:
            return result(1, 'no patient ' + arg)
        if p['Status'] == 0:
            set_status(p['PID'], 1)
        return result(msg='ok')
    return result(1, 'unknown kind ' + kind)


PAGES = {'system': system, 'ecg': ecg}


def log_service(q):
    append('log.json', q)
    return 'ok'


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, *args):
        pass

    def reply(self, body, status=200, ctype='application/json; charset=utf-8'):
        if not isinstance(body, (bytes, bytearray)):
            body = (body if isinstance(body, str) else json.dumps(body, ensure_ascii=False)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def route(self, body=b''):
        url = urlsplit(self.path)
        host = (url.hostname or self.headers.get('Host', '')).split(':')[0]
        q = query(url.query)
        page = url.path.rstrip('/').split('/')[-1]
        with LOCK:
            if host.startswith('log-'):
                return self.reply(log_service(q), ctype='text/plain; charset=utf-8')
            name = page[:-5] if page.endswith('.ashx') else page
            if name in PAGES:
                return self.reply(PAGES[name](q.get('kind', ''), q.get('json', ''), q))
            if name in RAW:
                return RAW[name](self, q, body)
        self.reply('not found', 404, 'text/plain')

    def do_GET(self):
        self.route()

    def do_POST(self):
        n = int(self.headers.get('Content-Length') or 0)
        self.route(self.rfile.read(n))


RAW = {}


def main():
    global DATA
    port = int(sys.argv[1])
    seed, DATA = DATA, os.path.abspath(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, 'run'))
    if not os.path.isdir(DATA):
        shutil.copytree(seed, DATA)
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    print('stub server on 127.0.0.1:%d, data in %s' % (port, DATA), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
