#!/usr/bin/env bash
# Runs the tests against the site started in the background.
cd "$(dirname "$0")"
setsid ./run.sh > /tmp/broking-run.log 2>&1 &
pid=$!
for i in $(seq 150); do curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && break; sleep 2; done
dotnet test tests; rc=$?
kill -- -$pid
exit $rc
