#!/usr/bin/env python3
"""Stand-in for the fusion splicer on the other end of the serial line (GUIDE sections 3 and 4).

Run on one end of a socat pty pair:
  splicer.py PTY PARAMFILE RECORDFILE [SCREENFILE] [--lang N] [--bad-pack K] [--silent]
              [--split-length]
PARAMFILE holds the 27776-byte parameter image (zero image when missing); a sent image replaces it.
RECORDFILE holds N records of 128 bytes (none when missing). SCREENFILE holds one 768960-byte
screen image for SerialPortUtil (zero image when missing).
--lang N: the language flag byte (default 0). --bad-pack K: the check byte of pack K of each
receive stream is wrong (0-216 parameter image, 217-451 record header, then the records).
--silent: read everything, answer nothing. --split-length: the length reply in two writes.
"""
import os
import select
import sys
import time
import tty

PARAM_LEN = 27776
HEADER_LEN = 30080
SCREEN_LEN = 768960


def xor(data):
    c = 0
    for b in data:
        c ^= b
    return c


def load(path):
    try:
        with open(path, 'rb') as f:
            return f.read()
    except OSError:
        return b''


def main():
    args = sys.argv[1:]
    opts = {'--lang': 0, '--bad-pack': -1, '--silent': False, '--split-length': False}
    files = []
    while args:
        a = args.pop(0)
        if a in ('--silent', '--split-length'):
            opts[a] = True
        elif a in opts:
            opts[a] = int(args.pop(0))
        else:
            files.append(a)
    port, param_path, record_path = files[:3]
    screen = load(files[3]) if len(files) > 3 else b''
    screen = screen[:SCREEN_LEN].ljust(SCREEN_LEN, b'\0')
    records = load(record_path)
    records = records[:len(records) // 128 * 128]

    fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
    tty.setraw(fd)

    def send(data):
        if opts['--silent']:
            return
        while data:
            data = data[os.write(fd, data):]

    state = 'cmd'      # 'cmd', 'rec' (serving packs per 0xFF) or 'send' (taking packs)
    buf = b''
    packs = []         # the receive stream: packs to serve, None where an 0xFF brings nothing
    pos = 0
    image = b''
    screen_pack = 0
    while True:
        r, _, _ = select.select([fd], [], [], 3.0)
        if not r:
            state, buf = 'cmd', b''   # a transfer the program gave up
            continue
        try:
            buf += os.read(fd, 65536)
        except OSError:
            time.sleep(0.1)           # the program's end is closed
            continue
        while buf:
            if state == 'rec':
                if buf[0] != 0xFF:
                    state = 'cmd'
                    continue
                buf = buf[1:]
                if pos == 0:
                    time.sleep(0.2)  # the program clears its position 10 ms after the first 0xFF
                if pos < len(packs) and packs[pos] is not None:
                    send(packs[pos])
                pos += 1
                if pos > len(packs):
                    state = 'cmd'
            elif state == 'send':
                if len(buf) < 129:
                    break
                pack, buf = buf[:129], buf[129:]
                if xor(pack[:128]) != pack[128]:
                    print('send: check byte error', flush=True)
                    state = 'cmd'
                    continue
                image += pack[:128]
                send(b'\xff')
                if len(image) == PARAM_LEN:
                    with open(param_path, 'wb') as f:
                        f.write(image)
                    print('send: parameters stored', flush=True)
                    time.sleep(0.05)
                    send(b'\xfe')
                    state = 'cmd'
            else:
                if len(buf) < 5:
                    break
                if buf[3] != 0xAA:
                    buf = buf[1:]
                    continue
                cmd, buf = buf[0], buf[5:]
                if cmd == 0x10:
                    send(b'\xbb')
                elif cmd == 0x0F:
                    send(b'\xaa')
                elif cmd == 0x05:
                    screen_pack = 0           # a probe comes before an image is asked for
                    send(b'\xaa')
                elif cmd == 0x07:
                    send(bytes([opts['--lang']]))
                elif cmd == 0x08:
                    length = len(records).to_bytes(4, 'little')
                    if opts['--split-length']:
                        send(length[:2])
                        time.sleep(0.05)
                        length = length[2:]
                    send(length)
                elif cmd == 0x01:
                    param = load(param_path)[:PARAM_LEN].ljust(PARAM_LEN, b'\0')
                    header = (len(records) // 128).to_bytes(2, 'little').ljust(HEADER_LEN, b'\0')
                    data = param + header + records
                    packs = [data[i:i + 128] + bytes([xor(data[i:i + 128])]) for i in range(0, len(data), 128)]
                    k = opts['--bad-pack']
                    if 0 <= k < len(packs):
                        packs[k] = packs[k][:128] + bytes([packs[k][128] ^ 1])
                    packs.insert(PARAM_LEN // 128, None)
                    state, pos = 'rec', 0
                elif cmd == 0x02:
                    state, image = 'send', b''
                elif cmd == 0x03:
                    send(b'\xfe')
                elif cmd == 0x09:
                    rows = screen[screen_pack * 8 * 1602:(screen_pack + 1) * 8 * 1602]
                    send(b''.join(rows[i:i + 1602] + bytes(4) for i in range(0, len(rows), 1602)))
                    screen_pack = (screen_pack + 1) % 60
                print('command %02X' % cmd, flush=True)


if __name__ == '__main__':
    main()
