#!/bin/sh
# Stand-in for the Windows help viewer: Mono's Help.ShowHelp starts MONO_HELP_VIEWER with
# "file::/topic". This says which file and topic it was asked to show.
echo "Help viewer: file ${1%%::/*}, topic ${1#*::/}"
