# Builds the stand-ins for the Windows libraries, the program and its tests; runs the tests; starts the program.
NUGET = $(shell dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export LD_LIBRARY_PATH := $(CURDIR)/stubs/lib:$(LD_LIBRARY_PATH)

stubs/lib/libuser32.so: stubs/user32.c
	mkdir -p stubs/lib
	gcc -shared -fPIC -o $@ $< -lX11

stubs/lib/libadvapi32.so: stubs/advapi32.c
	mkdir -p stubs/lib
	gcc -shared -fPIC -o $@ $<

build: stubs/lib/libuser32.so stubs/lib/libadvapi32.so
	dotnet build tests/NewStart.Tests.csproj

# XDG_CONFIG_HOME is where Mono puts ApplicationData: a fresh folder keeps the tests off the user's settings.
test: build
	XDG_CONFIG_HOME=$$(mktemp -d) mono $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/NewStart.Tests.dll

run: build
	mono NewStart/bin/Debug/net48/NewStart.exe

.PHONY: build test run
