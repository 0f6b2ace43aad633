#!/usr/bin/env python3
"""Stand-in for the DSP processor (a device, not rebuilt here).

A TCP server on 127.0.0.1 that reads the program's 4-byte frames and answers from its own
state: the FE F6 01 FF handshake, the five status reads (F8 01/02/03/04/07, 4 bytes each) and
the name-memory dump (FA 03, 255 bytes). F2/F3 set the access code, F4/F5 the value shown in
textBox2, F8 05/06 the mode; FE addr value FC frames write name memory (FE 3E EE FC commits).
Every other frame is stored as a register and printed as one line ADDR=VALUE.

usage: dspunit.py [port] [access code]    (defaults: 8899 1234)
"""
import socket
import sys
import threading

lock = threading.Lock()
status = bytearray(20)
names = bytearray(b" " * 255)
registers = {}
READS = {0x01: 0, 0x02: 4, 0x03: 8, 0x04: 12, 0x07: 16}


def answer(frame):
    """Applies one frame to the unit's state and returns the bytes the unit sends back."""
    head, adr, val, tail = frame
    with lock:
        if tail == 0xFC:
            if (adr, val) == (0x3E, 0xEE):
                print("names committed", flush=True)
            else:
                names[adr] = val
            return b""
        if head == 0xFE and (adr, val) == (0xF6, 0x01):
            return bytes([0xFE, 0xF6, 0xF1, 0xFF])
        if head == 0xFE and adr == 0xF8 and val in READS:
            return bytes(status[READS[val]:READS[val] + 4])
        if head == 0xFE and adr == 0xF8 and val in (0x05, 0x06):
            status[14] = val - 0x05
            return b""
        if head == 0xFE and adr == 0xFA and val == 0x03:
            return bytes(names)
        if head == 0xFE and adr in (0xF2, 0xF3, 0xF4, 0xF5):
            status[{0xF2: 1, 0xF3: 2, 0xF4: 9, 0xF5: 10}[adr]] = val
            return b""
        register = adr + (0x100 if head == 0xFD else 0)
        registers[register] = val
        print("%02X=%02X" % (register, val), flush=True)
        return b""


def serve(conn):
    data = b""
    with conn:
        while True:
            chunk = conn.recv(1024)
            if not chunk:
                return
            data += chunk
            while len(data) >= 4:
                reply = answer(data[:4])
                data = data[4:]
                if reply:
                    conn.sendall(reply)


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8899
    code = sys.argv[2] if len(sys.argv) > 2 else "1234"
    status[1], status[2] = int(code[:2], 16), int(code[2:4], 16)
    status[18] = 0x91
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(("127.0.0.1", port))
    server.listen(4)
    print("unit listening on 127.0.0.1:%d" % port, flush=True)
    while True:
        conn, _ = server.accept()
        threading.Thread(target=serve, args=(conn,), daemon=True).start()


if __name__ == "__main__":
    main()
