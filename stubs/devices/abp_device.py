#!/usr/bin/env python3
"""Stand-in for the serial blood-pressure recorder (a device): it sits on one end of a socat pty
pair whose other end the program opens as its serial port, and answers the program's frames in
the same shape: 40 01 06 01 <cmd> <n> <payload> <sum hi> <sum lo> <xor> 21, where the check bytes
are the 16-bit sum and the XOR of the bytes from index 2 on (as ABPSeri.setCRC makes them).
  01 link  -> 40 01 06 01 01 00 ...    (the request carries the clock: yy mm dd hh mi)
  02 plan  -> n=4: day from 06 h, night from 22 h, every 30 min by day, 60 min by night
  03 data  -> n readings of 8 bytes: yy-2000 mm dd hh mi SP DP HR
  04 clear -> 40 01 06 01 04 00 ...    and the recorder holds no readings until it restarts
Its readings come from a text file, one "yyyy-mm-dd hh:mm SP DP HR" a line.

    python3 abp_device.py PTY_PATH [READINGS_FILE]
"""
import os, sys, time


def check(frame):
    body = frame[2:]
    total, x = sum(body) & 0xFFFF, body[0]
    for b in body[1:]:
        x ^= b
    return bytes([total >> 8, total & 0xFF, x])


def frame(cmd, payload=b''):
    head = bytes([0x40, 0x01, 0x06, 0x01, cmd, len(payload) // 8 if cmd == 3 else len(payload)]) + payload
    return head + check(head) + b'\x21'


def readings(path):
    out = b''
    for line in open(path, encoding='utf-8'):
        parts = line.split()
        if len(parts) == 5 and not line.startswith('#'):
            y, mo, d = (int(v) for v in parts[0].split('-'))
            h, mi = (int(v) for v in parts[1].split(':'))
            out += bytes([y - 2000, mo, d, h, mi, int(parts[2]), int(parts[3]), int(parts[4])])
    return out


def read_exact(fd, n):
    data = b''
    while len(data) < n:
        chunk = os.read(fd, n - len(data))
        if not chunk:
            raise EOFError
        data += chunk
    return data


def main():
    pty = sys.argv[1]
    path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'abp_readings.txt')
    held = readings(path)
    while not os.path.exists(pty):
        time.sleep(0.1)
    fd = os.open(pty, os.O_RDWR | os.O_NOCTTY)
    print('blood-pressure recorder on', pty, flush=True)
    while True:
        try:
            head = read_exact(fd, 5)
        except EOFError:
            time.sleep(0.1)
            continue
        if head[:2] != b'\x40\x01':
            continue
        rest = read_exact(fd, (15 if head[4] == 1 else 10) - 5)
        request = head + rest
        if check(request[:-4]) != request[-4:-1]:
            continue
        cmd = head[4]
        if cmd == 3:
            os.write(fd, frame(3, held))
        elif cmd == 2:
            os.write(fd, frame(2, bytes([6, 22, 30, 60])))
        elif cmd in (1, 4):
            if cmd == 4:
                held = b''
            os.write(fd, frame(cmd))


if __name__ == '__main__':
    main()
