#!/bin/bash
# Starts the SQL Server and tax server stand-ins, then the program from its output folder; the
# stand-ins stop when the program exits. The database and the tax server's state stay in run/.
cd "$(dirname "$0")"
dotnet build MoadianApplication.sln -nologo -v q || exit 1
mkdir -p run
# The build copies the scripts again; they are written to run again, so the last run's marks go.
rm -f src/bin/Debug/net48/Scripts/*.sql.old
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 run/accounting.db & sql=$!
mono stubs/TaxServer/bin/Debug/net48/TaxServer.exe 18080 stubs/TaxServer/taxpayers.json run/taxserver.json & tax=$!
trap 'kill $sql $tax' EXIT
sleep 2
cd src/bin/Debug/net48 && MONO_IOMAP=all mono MoadianApplication.exe
