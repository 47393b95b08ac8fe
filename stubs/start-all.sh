#!/usr/bin/env bash
# Starts every stand-in for the outside servers the admin program calls, each in the background on
# 127.0.0.1 (see each folder's start.sh, which waits until its server answers and skips one that
# already answers): UETDS 8091, Shell customer sales 8092, Petrol Ofisi 8093, GeoNames 8094,
# exchange rates 8095, SMTP sink 2525.
set -eu
cd "$(dirname "$0")"
for stub in Uetds Shell PetrolOfisi GeoNames ExchangeRates Smtp; do
  "$stub/start.sh"
done
