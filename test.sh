#!/usr/bin/env bash
# Builds the service, starts it in a new temporary folder and checks each route with curl.
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -v q || exit 1
cd "$(mktemp -d)" || exit 1
port=$((20000 + RANDOM % 10000)); u=http://127.0.0.1:$port/api/filemanagement/files
dotnet "$root/src/bin/Debug/net10.0/filemanagement.dll" --urls ${u%/api*} >log 2>&1 &
pid=$!; trap 'kill $pid; rm -rf "$PWD"' EXIT
until curl -so /dev/null $u/GetList; do kill -0 $pid || { cat log; exit 1; }; sleep 1; done
check() { [[ "$1" == *"$2"* ]] && ((++pass)) || { ((++fail)); echo "FAIL: $1 lacks $2"; }; }
json() { curl -s -X $1 -H 'Content-Type: application/json' "$u$3" -d '{"fileName":"'$2'","contentType":"text/csv","filePath":"'$PWD/files/$id'"}'; }
echo -n hello >a.txt
id=$(curl -s -F 'file=@a.txt;type=text/plain' $u/Upload | cut -d'"' -f4)
check "$(curl -s "$u?id=$id")" '"fileName":"a.txt","contentType":"text/plain"'
check "$(curl -s -w ' %{content_type}' "$u/Download?id=$id")" 'hello text/plain'
id2=$(json POST b.txt | cut -d'"' -f4)
check "$(curl -s "$u/DownloadFile?id=$id2")" '"item2":"aGVsbG8="'
check "$(curl -s "$u/GetFilePath?id=$id2")" "$PWD/files/$id"
check "$(curl -s "$u/GetFilesContentType?ids=$id&ids=$id2")" '{"'$id'":"text/plain","'$id2'":"text/csv"}'
check "$(json PUT 0.txt "?id=$id2")" '{"id":"'$id2'","fileName":"0.txt"'
check "$(curl -s "$u/GetList?SkipCount=1&MaxResultCount=1")" '{"totalCount":2,"items":[{"id":"'$id'"'
curl -s -X DELETE "$u?id=$id2"
check "$(curl -so /dev/null -w '%{http_code}' "$u?id=$id2")" 500
echo "$((pass)) passed, $((fail)) failed"
((!fail))
