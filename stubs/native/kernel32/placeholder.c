/* Stand-in for kernel32.dll under Mono: the calls the program imports, one file per group. */
