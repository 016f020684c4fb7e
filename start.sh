#!/bin/bash
# Starts the program as a user would, with the stub server and the stand-ins (see README).
# DISPLAY: an X display to use; without one, Xvfb is started on :1.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
APP=$ROOT/src/bin/Debug/net48
PORT=8765
python3 stubs/server/server.py $PORT &
SERVER=$!
# The serial blood-pressure recorder: a pty pair, /dev/ttyUSB0 for the program, the device on the other end.
socat pty,link=/dev/ttyUSB0,raw,echo=0 pty,link=/tmp/braderex-abp,raw,echo=0 &
SOCAT=$!
python3 stubs/devices/abp_device.py /tmp/braderex-abp &
DEVICE=$!
if [ -z "$DISPLAY" ]; then
    Xvfb :1 -screen 0 1280x1024x24 &
    export DISPLAY=:1
fi
sleep 1
mkdir -p "$HOME/Desktop"
cd "$APP"
LANG=C.UTF-8 MONO_IOMAP=all http_proxy=http://127.0.0.1:$PORT LD_PRELOAD=$APP/libttyshim.so mono braderex.exe || true
kill $SERVER $SOCAT $DEVICE
