#!/bin/bash
# Starts the program as a user would, with the stub server and the stand-ins (see README).
# DISPLAY: an X display to use; without one, Xvfb is started on :1.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
APP=$ROOT/src/bin/Debug/net48
PORT=8765
python3 stubs/server/server.py $PORT &
if [ -z "$DISPLAY" ]; then
    Xvfb :1 -screen 0 1280x1024x24 &
    export DISPLAY=:1
fi
sleep 1
mkdir -p "$HOME/Desktop"
cd "$APP"
LANG=C.UTF-8 MONO_IOMAP=all http_proxy=http://127.0.0.1:$PORT mono braderex.exe
kill %1
