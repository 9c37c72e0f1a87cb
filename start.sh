#!/usr/bin/env bash
# Starts the program in the working folder run/, which holds its data files: the config file under
# the two names the program reads it by, the online database of stubs/ and the employee list of its
# sample salon (both on the first start). Under Xvfb when there is no display. Installs what is
# missing (Mono, Xvfb) and builds the program first when needed.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb >/dev/null
fi
[ -f src/bin/Debug/net48/BookKeeping.exe ] || dotnet build src -v q
mkdir -p run
cd run
for name in 'C:\TELREVEXCheckin\userCheckinConfig.txt' 'C:\TELREVEXCheckin\\userCheckinConfig.txt'; do
  [ -f "$name" ] || cp ../src/BookKeeping/userCheckinConfig.txt "$name"
done
export BOOKKEEPING_ONLINE_DB="${BOOKKEEPING_ONLINE_DB:-$PWD/onlineDatabase.json}"
[ -f "$BOOKKEEPING_ONLINE_DB" ] || cp ../stubs/sampleOnlineDatabase.json "$BOOKKEEPING_ONLINE_DB"
employees='C:\TELREVEXCheckin\Data\Appointment\Employee\ApptEmpRec.txt'
[ -f "$employees" ] || printf 'Ann\nBob\nCindy\n' > "$employees"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 2560x1440x24" mono ../src/bin/Debug/net48/BookKeeping.exe
fi
exec mono ../src/bin/Debug/net48/BookKeeping.exe
