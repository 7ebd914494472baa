#!/bin/bash
# Starts the sign-in stand-in (see Program.cs) on this machine. The login forms name the sign-in
# hosts over https, so those names point at this machine in /etc/hosts (at an address of their
# own, as the key vault stand-in has port 443 of 127.0.0.1) and ../tls.sh makes and trusts their
# certificate. Needs root (port 443, /etc/hosts).
# Settings: GOOGLE_SIGNIN_ADDRESS (default 127.0.0.2), GOOGLE_SIGNIN_CLIENTS (id:secret pairs).
set -e
cd "$(dirname "$0")"
address=${GOOGLE_SIGNIN_ADDRESS:-127.0.0.2}
up() { (exec 3<>/dev/tcp/$address/443) 2>/dev/null; }
up && exit 0
hosts="accounts.google.com oauth2.googleapis.com"
dir=~/.config/.mono/google-sign-in-stand-in
bash ../tls.sh "$dir" $hosts
for host in $hosts; do
  grep -q " $host\$" /etc/hosts || echo "$address $host" >> /etc/hosts
done
dotnet build -nologo -v q GoogleSignIn.csproj >/dev/null
XDG_CONFIG_HOME=$dir nohup mono bin/Debug/net48/GoogleSignIn.exe $(printf 'https://%s:443/ ' $hosts) \
  ${GOOGLE_SIGNIN_CLIENTS:-YOUR_CLIENT_ID:YOUR_CLIENT_SECRET YOUR_CLIENT_ID.apps.googleusercontent.com:YOUR_CLIENT_SECRET} \
  > obj/server.log 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "sign-in stand-in did not start, see stubs/GoogleSignIn/obj/server.log" >&2; exit 1
