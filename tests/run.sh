#!/bin/sh
# Installs what the build and the tests need (Debian), builds, and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")/.."
SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
$SUDO apt-get update -q
DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q mono-complete libgdiplus xvfb xauth \
    libreoffice-writer-nogui poppler-utils hunspell-es hunspell-en-us mythes-es mythes-en-us python3-langdetect \
    apertium-eng-spa apertium-spa-cat apertium-es-gl apertium-es-pt apertium-eu-es apertium-eu-en apertium-fr-es \
    apertium-spa-ita apertium-eng-cat apertium-en-gl apertium-cat-ita apertium-por-cat apertium-fra-cat apertium-pt-gl \
    apertium-afr-nld apertium-bel-rus apertium-dan-nor apertium-es-ro apertium-ind-zlm apertium-isl-eng apertium-isl-swe \
    apertium-mkd-bul apertium-mkd-eng apertium-rus-ukr apertium-swe-dan apertium-swe-nor
dotnet build tests/Chuletas.Tests/Chuletas.Tests.csproj -nologo
OUT=tests/Chuletas.Tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/* $OUT/
cd $OUT
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe Chuletas.Tests.dll -noshadow -noappdomain -parallel none
