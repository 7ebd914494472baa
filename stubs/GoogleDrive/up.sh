#!/bin/bash
# Starts the Drive stand-in (see Program.cs) on this machine, after the sign-in stand-in that
# gives and checks its tokens. Settings: GOOGLE_DRIVE_FOLDER (the files it serves, by default
# google-drive-standin in the temp folder), GOOGLE_DRIVE_PAGE_SIZE (files in a listing page, by
# default 3) and GOOGLE_DRIVE_BASE_URI, which the Drive library stand-in reads too.
set -e
cd "$(dirname "$0")"
bash ../GoogleSignIn/up.sh
up() { (exec 3<>/dev/tcp/127.0.0.1/8202) 2>/dev/null; }
up && exit 0
base=${GOOGLE_DRIVE_BASE_URI:-http://127.0.0.1:8202/drive/v2/}
dotnet build -nologo -v q GoogleDrive.csproj >/dev/null
nohup mono bin/Debug/net48/GoogleDrive.exe "${base%drive/v2/}" "${GOOGLE_DRIVE_FOLDER:-${TMPDIR:-/tmp}/google-drive-standin}" \
  "${GOOGLE_DRIVE_PAGE_SIZE:-3}" https://oauth2.googleapis.com/tokeninfo > obj/server.log 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "drive stand-in did not start, see stubs/GoogleDrive/obj/server.log" >&2; exit 1
