#!/bin/bash
# Starts a local IMAP server for the IMAP jobs: Debian's dovecot-imapd (the real server, with its
# own settings here) on 127.0.0.1, port IMAP_PORT (default 1143, no TLS), with one account, user
# "dragon", password "dictation", whose mailbox this script writes anew: INBOX with one message and
# "Sent" with four sent messages of fixed dates, two of them older than 2026-11-01.
# Needs root and dovecot-imapd (apt-get install -y dovecot-imapd).
set -e
port=${IMAP_PORT:-1143}
dir=${TMPDIR:-/tmp}/dovecot-test
if [ -f "$dir/run/master.pid" ] && kill "$(cat "$dir/run/master.pid")" 2>/dev/null; then
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || break; sleep 0.2; done
fi
rm -rf "$dir" && mkdir -p "$dir/run" "$dir/state"
cat > "$dir/dovecot.conf" <<CONF
protocols = imap
listen = 127.0.0.1
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = maildir:$dir/mail/%u
first_valid_uid = 65534
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $dir/users
}
userdb {
  driver = static
  args = uid=nobody gid=nogroup home=$dir/home/%u
}
service imap-login {
  inet_listener imap {
    port = $port
  }
  inet_listener imaps {
    port = 0
  }
}
CONF
echo "dragon:{PLAIN}dictation" > "$dir/users"

# message <folder> <file name> <text>: one message file of a maildir folder.
message() {
  mkdir -p "$dir/mail/dragon/$1/cur" "$dir/mail/dragon/$1/new" "$dir/mail/dragon/$1/tmp"
  printf '%s' "$3" > "$dir/mail/dragon/$1/cur/$2:2,S"
}
message . 1.dragon "From: Ann Lee <ann@example.org>
To: dragon@example.org
Subject: Welcome
Date: Mon, 14 Dec 2026 09:00:00 +0000
Message-ID: <in-1@example.org>

Welcome to the test mailbox.
"
message .Sent 1.dragon "From: dragon@example.org
To: Ann Lee <ann@example.org>, bob@example.org
Subject: Old plans
Date: Sun, 1 Jun 2025 08:30:00 +0000
Message-ID: <sent-1@example.org>

The old plans.
"
message .Sent 2.dragon "From: dragon@example.org
To: \"Lee, Ann\" <ann@example.org>
Cc: carl@example.org
Subject: October notes
Date: Thu, 1 Oct 2026 12:00:00 +0200 (CEST)
Message-ID: <sent-2@example.org>

Notes of October.
* a line like an untagged answer
"
message .Sent 3.dragon "From: dragon@example.org
To: bob@example.org
Cc: Ann Lee <ann@example.org>,
 dana@example.org
Subject: December meeting
Date: Tue, 1 Dec 2026 10:15:00 +0100
Message-ID: <sent-3@example.org>
Content-Type: text/plain; charset=utf-8
Content-Transfer-Encoding: quoted-printable

Meeting on Friday in the caf=C3=A9 =E2=80=93 bring the notes.
"
message .Sent 4.dragon "From: dragon@example.org
To: bob@example.org
Subject: Re: December meeting
Date: Sun, 20 Dec 2026 18:45:00 +0000
Message-ID: <sent-4@example.org>
In-Reply-To: <sent-3@example.org>

Yes, Friday it is.
"
chown -R nobody:nogroup "$dir/mail"
dovecot -c "$dir/dovecot.conf"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0; sleep 0.2; done
echo "dovecot did not start, see $dir/dovecot.log" >&2; exit 1
