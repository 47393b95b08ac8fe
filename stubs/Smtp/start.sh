#!/usr/bin/env bash
# Starts the SMTP sink that stands in for the mail server the admin program's e-mail accounts name:
# Debian's python3-aiosmtpd (apt-get install python3-aiosmtpd) on 127.0.0.1:2525, with its Mailbox
# handler, which stores each message it accepts as one file in the Maildir bin/mail (bin/mail/new/).
# Waits until it answers; does nothing when it already answers. Log: bin/smtp.log.
set -eu
cd "$(dirname "$0")"
answers() {
  (exec 3<>/dev/tcp/127.0.0.1/2525 && read -r -t 2 line <&3 && [[ $line == 220* ]]) 2>/dev/null
}
answers && exit 0
mkdir -p bin
setsid nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$PWD/bin/mail" \
  > bin/smtp.log 2>&1 < /dev/null &
echo $! > bin/smtp.pid
for _ in $(seq 1 60); do answers && exit 0; sleep 0.5; done
echo "The SMTP sink did not answer; see $PWD/bin/smtp.log" >&2
exit 1
