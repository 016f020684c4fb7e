#!/usr/bin/env python3
"""Stub server: a small working stand-in for the remote service that the program calls
(system.ashx, ecg.ashx, cgxd.ashx, the upload and pay addresses) and for the fixed hosts the
code names (the log service, translation, upgrade), which it answers when it is the http_proxy.
Replies are Result JSON: {"code":0,"msg":"...","table":[{...row...}]}.
Its data are plain JSON files in a folder, seeded from data/ beside it when the folder is new
(default: run/ beside it).

    python3 server.py PORT [DATA_DIR]
"""
import datetime, json, math, os, shutil, sys, threading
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
    if kind == '7':    # the alliance's hospitals under this hospital
        return result(table=[{k: h[k] for k in ('ID', 'Name', 'Sheng', 'Shi', 'Xian', 'CreateDate', 'Flag')}
                             for h in load('hospitals.json', []) if h['ParentID'] == arg])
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


# ---- reports, made from a formula ----
def lead(n, gain, phase=0):
    """n samples of an ECG-like wave at 200 samples a beat: P, QRS and T waves."""
    out = []
    for i in range(n):
        t = ((i + phase) % 200) / 200.0
        v = 60 * math.exp(-((t - 0.35) / 0.012) ** 2) - 10 * math.exp(-((t - 0.32) / 0.01) ** 2) \
            + 8 * math.exp(-((t - 0.15) / 0.03) ** 2) + 15 * math.exp(-((t - 0.6) / 0.05) ** 2)
        out.append(str(int(round(v * gain))))
    return ';'.join(out)


GAINS = [1, 1.3, 0.4, 0.8, 0.5, -0.9, -0.4, 0.3, 0.9, 1.2, 1.1, 0.8]


def holter_data(leads, phase):
    return '@'.join(lead(1000, GAINS[k], phase + 7 * k) for k in range(leads))


def conclusion(p, start):
    fast = start + datetime.timedelta(hours=2, minutes=15)
    slow = start + datetime.timedelta(hours=19, minutes=20)
    return ('窦性心律，平均心率72次/分。最快心率118次/分，发生于%s日%02d时%02d分；最慢心率48次/分，发生于%d月%d日%d时%d分。'
            '偶发室性早搏，未见ST-T改变。' % (fast.strftime('%Y-%m-%d'), fast.hour, fast.minute, slow.month, slow.day, slow.hour, slow.minute))


def dtxd(p, start):
    d = {k: str(10 + i) for i, k in enumerate(
        'Cjxcs Pnn50 Qtc Qtd Qtjq Rmssd SScs Sdannindex Sdnn Sdnnindex Sel_sz Selcs Ss_sz Ssel_ssz Sselcs Ssl_sz Sslcs '
        'Sss_ssz Ssscs Sssl_ssz Ssslcs Ssz_db Ssz_xt Sszb1000 Sszcd_ssz Sszcdcs Sszcs Sz_db Sz_xt Szb1000 Szcd_sz Szcdcs '
        'Szcs Xbgs Xdzpz Ycxbzs Zcrrjq'.split())}
    end = start + datetime.timedelta(hours=24)
    d.update({
        'Xm': p['Name'], 'Jlrq': start.strftime('%Y年%m月%d日'),
        'Qssj': start.strftime('%m月%d日%H时%M分'), 'Jssj': end.strftime('%m月%d日%H时%M分'), 'Cxsj': '24时00分',
        'Xbgs': '98000', 'Pjxl': '72', 'Zgxl': '118', 'Zdxl': '48', 'Zgxl_adds': '8100', 'Zdxl_adds': '69600',
        'Zgxl_fsrq': (start + datetime.timedelta(seconds=8100)).strftime('%Y-%m-%d'), 'Zgxlshijian': '10', 'Zgxlfenzhong': '45', 'Zgxlmiao': '00',
        'Zdxl_fsrq': (start + datetime.timedelta(seconds=69600)).strftime('%Y-%m-%d'), 'Zdxlshijian': '3', 'Zdxlfenzhong': '50', 'Zdxlmiao': '00',
        'Zj_bg': conclusion(p, start), 'Ysqz': p['DoctorName'],
        'Zdjg1': '1.窦性心律', 'Zdjg2': '2.偶发室性早搏', 'Zdjg3': '3.未见ST-T改变', 'Zdjg4': '', 'Zdjg5': '', 'Zdjg6': '', 'Zdjg7': ' '})
    return d


def hours(start):
    return [('%02d:00' % ((start.hour + i) % 24)) if i < 24 else '合计' for i in range(26)]


def holter_report(p):
    start = start_time(p)
    return {
        'Dtxd': dtxd(p, start),
        'Xdpds': [{'HolterData': holter_data(8, 20 * i), 'Bxqd': 360000 * (i + 1), 'Zdmc': z}
                  for i, z in enumerate(['室性早搏', '窦性心动过速', '窦性心动过缓'])],
        'Xdccpds': [{'HolterData': holter_data(8, 40 * i), 'Bxqd': 720000 * (i + 1)} for i in range(2)],
        'Xlsctjbs': [{'Sjd': h, 'Min': str(50 + i % 7), 'Max': str(100 + i % 11), 'Avg': str(70 + i % 5), 'Ssz': str(i % 3), 'Sszcd': '0',
                      'Ssel': '0', 'Sss': '0', 'Sssl': '0', 'Sz': str(i % 4), 'Szcd': '0', 'Sel': '0', 'Ssl': '0', 'Cjx': '0'} for i, h in enumerate(hours(start))],
        'Xlbytjbs': [{'Sj': h, 'Hr': str(70 + i % 5), 'Nn': str(4000 + i), 'Sdnn': '120', 'Sdann': '110', 'Rmssd': '35', 'Sdnni': '60',
                      'Sdsd': '30', 'Nn50': '500', 'Pnn50': '12'} for i, h in enumerate(hours(start))],
    }


def routine_report(p):
    start = start_time(p)
    return {
        'dtxd': dtxd(p, start),
        'xdpd': [{'HolterData': holter_data(12, 20 * i), 'bxqd': 360000 * (i + 1), 'zdmc': z} for i, z in enumerate(['室性早搏', '窦性心动过速'])],
        'xdccpd': [{'HolterData': lead(1000, GAINS[k], 7 * k), 'Bxqd': 720000} for k in range(12)],
        'xlsc': [{'Sjd': h, 'Min': str(50 + i % 7), 'Max': str(100 + i % 11), 'Avg': str(70 + i % 5), 'Ssz': str(i % 3), 'Sszcd': '0',
                  'Ssel': '0', 'Sss': '0', 'Sssl': '0', 'Sz': str(i % 4), 'Szcd': '0', 'Sel': '0', 'Ssl': '0', 'Cjx': '0'} for i, h in enumerate(hours(start))],
        'xlby': [{'sj': h, 'Hr': str(70 + i % 5), 'Nn': str(4000 + i), 'Sdnn': '120', 'Sdann': '110', 'Rmssd': '35', 'Sdnni': '60',
                  'Sdsd': '30', 'Nn50': '500', 'Pnn50': '12'} for i, h in enumerate(hours(start))],
    }


def start_time(p):
    day = datetime.date.today() + datetime.timedelta(days=p['Day'])
    return datetime.datetime.combine(day, datetime.time.fromisoformat(p['Time']))


def parse_time(text):
    for f in ('%Y-%m-%d', '%Y-%m-%d %H:%M:%S', '%m/%d/%Y %H:%M:%S', '%Y/%m/%d %H:%M:%S'):
        try:
            return datetime.datetime.strptime(text.strip(), f)
        except ValueError:
            pass
    raise ValueError('bad time ' + text)


def patient_row(p):
    hospital = next((h['Name'] for h in load('hospitals.json', []) if h['ID'] == p['HospitalID']), '')
    row = {k: p[k] for k in ('PID', 'BH', 'Name', 'Sex', 'Age', 'Tel', 'DoctorName', 'RoomName', 'Other', 'PatientsID')}
    row.update({'Status': str(p['Status']), 'StartTime': start_time(p).strftime('%Y-%m-%d %H:%M:%S'), 'RegName': hospital,
                'UploadTime': p.get('UploadTime', '')})
    return row


def query_patients(arg):
    """QueryEcg JSON: patients who started in [StartTime, EndTime) of the hospital, by name."""
    qe = json.loads(arg)
    start, end = parse_time(qe['StartTime']), parse_time(qe['EndTime'])
    rows = [patient_row(p) for p in patients()
            if start <= start_time(p) < end and (not qe.get('HospitalID') or p['HospitalID'] == qe['HospitalID'])
            and (qe.get('Name') or '') in p['Name']]
    return result(table=rows)


def report(p, make):
    if p is None:
        return result(2, '没有该病人')
    if not p.get('Paid'):
        return result(1, '报告未支付')
    return result(msg=json.dumps(make(p), ensure_ascii=False))


# ---- ecg.ashx ----
def ecg(kind, arg, q):
    if kind == '0':    # Holter report of PID_BH, code 1 while unpaid
        return report(patient(arg.split('_')[0]), holter_report)
    if kind == '3':    # the recording PID_BH was read from the recorder: 0 (未读取) -> 1 (未上传)
        p = patient(arg.split('_')[0])
        if p is None:
            return result(1, 'no patient ' + arg)
        if p['Status'] == 0:
            set_status(p['PID'], 1)
        return result(msg='ok')
    if kind == '5':    # delete the patient
        rows = patients()
        kept = [p for p in rows if p['PID'] != arg]
        if len(kept) == len(rows):
            return result(1, 'no patient ' + arg)
        save('patients.json', kept)
        return result(msg='ok')
    return result(1, 'unknown kind ' + kind)


# ---- cgxd.ashx ----
def cgxd(kind, arg, q):
    if kind == '1':    # alliance patients by QueryEcg
        return query_patients(arg)
    if kind == '6':    # routine ECG report of the PID, code 1 while unpaid
        return report(patient(arg), routine_report)
    return result(1, 'unknown kind ' + kind)


PAGES = {'system': system, 'ecg': ecg, 'cgxd': cgxd}


# ---- pay.ashx: billing stand-in. Nothing can be paid here: a report stays unpaid unless the
# seed data say it was paid, or a test marks it with kind=settle. ----
def pay(handler, q, body):
    p = patient(q.get('pid', ''))
    if q.get('kind') == 'check':
        return handler.reply(result(0, '已支付') if p and p.get('Paid') else result(1, '未支付'))
    if q.get('kind') == 'settle' and p:
        rows = patients()
        for row in rows:
            if row['PID'] == p['PID']:
                row['Paid'] = True
        save('patients.json', rows)
        return handler.reply(result(msg='ok'))
    handler.reply('此为支付的替身：这里不能付款。', ctype='text/plain; charset=utf-8')


# ---- translation (the fixed host the code names, reached as the http_proxy): a small zh->en
# glossary of the report's terms; unknown text passes through unchanged. ----
GLOSSARY = [
    ('窦性心律', 'Sinus rhythm'), ('平均心率', 'average heart rate '), ('最快心率', 'fastest heart rate '),
    ('最慢心率', 'slowest heart rate '), ('发生于', ' at '), ('次/分', ' bpm'), ('偶发室性早搏', 'occasional ventricular premature beats'),
    ('室性早搏', 'Ventricular premature beat'), ('窦性心动过速', 'Sinus tachycardia'), ('窦性心动过缓', 'Sinus bradycardia'),
    ('未见ST-T改变', 'no ST-T changes'), ('，', ', '), ('。', '. '), ('；', '; '),
    ('年', '-'), ('月', '-'), ('日', ' '), ('时', ':'), ('分', ''),
]


def translate(handler, q, body):
    text = q.get('q', '').replace('+', ' ')
    for zh, en in GLOSSARY:
        text = text.replace(zh, en)
    reply = {'from': q.get('from'), 'to': q.get('to'), 'trans_result': [{'src': q.get('q', ''), 'dst': text.strip()}]}
    append('translate.json', reply['trans_result'][0])
    handler.reply(reply)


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


# ---- upload.ashx: the recording PID_BH as the request body; the status becomes 2 (上传完成) ----
def upload(handler, q, body):
    p = patient(q.get('pid', ''))
    if p is None:
        return handler.reply(result(2, '没有该病人'))
    if not body:
        return handler.reply(result(3, '文件为空'))
    os.makedirs(os.path.join(DATA, 'uploads'), exist_ok=True)
    with open(os.path.join(DATA, 'uploads', '%s_%s.xd' % (p['PID'], q.get('bh', ''))), 'wb') as f:
        f.write(body)
    set_status(p['PID'], 2, UploadTime=datetime.datetime.now().strftime('%Y-%m-%d %H:%M:%S'))
    handler.reply(result(msg='ok'))


RAW = {'pay': pay, 'fieldtranslate': translate, 'upload': upload}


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
