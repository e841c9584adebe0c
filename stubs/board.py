#!/usr/bin/env python3
"""Stand-in for the target board's boot loader, the device that DotNetLegacyFlashProgrammer programs.

python3 stubs/board.py DIR [PORT]

Opens a pseudo-terminal in raw mode and makes DIR/PORT (PORT defaults to COM1) a symbolic link to
it, so that the program, run with DIR as its working directory under Mono, opens it as that serial
port. It answers the protocol that Form1.cs speaks, from what it receives:
  sync             0x55                        -> 0x12 0x34 once; more 0x55 bytes are ignored
  flash constants  0x75 and four table bytes    -> 0x56 0x78
  erase            0x12 0x34 0x56 HH LL         -> erases HH*256+LL+1 bytes, then 0xEF
  program          the next HH*256+LL+1 bytes   -> stored from address 0 and written to DIR/PORT.flash,
                                                   then the low byte of their sum twice
Form1 drops its input on the tick after the last packet, so the checksum pair is sent again once a
second until a new sync arrives. One line is printed per step.
"""
import os
import select
import signal
import sys
import time
import tty


def take(count):
    """Collects the next count received bytes."""
    data = bytearray()
    while len(data) < count:
        data.append((yield))
    return data


class BootLoader:
    def __init__(self, master, flash_path):
        self.master = master
        self.flash_path = flash_path
        self.repeat = None  # the checksum pair that is sent again until a new sync

    def answer(self, data):
        os.write(self.master, data)

    def write_flash(self, flash):
        with open(self.flash_path, "wb") as f:
            f.write(flash)

    def protocol(self):
        """A generator that is sent each received byte in turn."""
        while True:
            while (yield) != 0x55:
                pass
            self.repeat = None
            self.answer(b"\x12\x34")
            print("sync: answered 12 34", flush=True)

            while (yield) != 0x75:
                pass
            constants = yield from take(4)
            self.answer(b"\x56\x78")
            print("flash constants %s: answered 56 78" % constants.hex(" "), flush=True)

            command = bytearray()
            while command[-3:] != b"\x12\x34\x56":
                command.append((yield))
            high, low = yield from take(2)
            size = high * 256 + low + 1
            self.write_flash(b"\xff" * size)
            self.answer(b"\xef")
            print("erase %d bytes: answered ef" % size, flush=True)

            flash = yield from take(size)
            self.write_flash(flash)
            checksum = sum(flash) & 0xFF
            self.repeat = bytes([checksum, checksum])  # main() sends it
            print("programmed %d bytes to %s: checksum %02x" % (size, self.flash_path, checksum), flush=True)


def main():
    folder = sys.argv[1]
    port = sys.argv[2] if len(sys.argv) > 2 else "COM1"
    master, slave = os.openpty()  # the slave stays open here, so reads don't fail while the port is closed
    tty.setraw(slave)
    link = os.path.join(folder, port)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("board: %s -> %s" % (link, os.ttyname(slave)), flush=True)

    board = BootLoader(master, os.path.join(folder, port + ".flash"))
    protocol = board.protocol()
    next(protocol)
    next_repeat = 0
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 1.0)
            if ready:
                for byte in os.read(master, 4096):
                    protocol.send(byte)
            if board.repeat and time.monotonic() >= next_repeat:
                board.answer(board.repeat)
                next_repeat = time.monotonic() + 1.0
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
