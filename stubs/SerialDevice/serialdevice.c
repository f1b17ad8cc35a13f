/*
 * Stands in for the serial device that RemoteScriptingLibrary's SerialDevice talks to on port "COM2": a loopback
 * plug on a pseudo-terminal. Every byte the program sends comes back to it, as with a plug that
 * joins TX to RX.
 *
 * Usage: serialdevice <port name>
 * Makes a pseudo-terminal pair, links its terminal side to <port name> (e.g. "COM2" in the
 * program's working directory, which is what SerialPort("COM2") opens under Mono), prints the
 * terminal path and then sends back what it reads until it is ended. Mono's SerialPort also needs
 * libserialline.so (serialline.c) preloaded to open a pseudo-terminal.
 */
#define _DEFAULT_SOURCE
#define _XOPEN_SOURCE 600
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    char aBuffer[256];
    ssize_t nRead;
    struct termios t;
    int fdMaster, fdSlave;
    const char *sSlave;

    if (argc != 2)
    {
        fprintf(stderr, "usage: serialdevice <port name>\n");
        return 2;
    }
    fdMaster = posix_openpt(O_RDWR | O_NOCTTY);
    if (fdMaster < 0 || grantpt(fdMaster) != 0 || unlockpt(fdMaster) != 0 || (sSlave = ptsname(fdMaster)) == NULL)
    {
        perror("serialdevice: pseudo-terminal");
        return 1;
    }
    /* kept open, so the line stays up while the program opens and closes the port */
    fdSlave = open(sSlave, O_RDWR | O_NOCTTY);
    tcgetattr(fdSlave, &t);
    cfmakeraw(&t);
    tcsetattr(fdSlave, TCSANOW, &t);

    unlink(argv[1]);
    if (symlink(sSlave, argv[1]) != 0)
    {
        perror("serialdevice: link");
        return 1;
    }
    printf("%s\n", sSlave);
    fflush(stdout);

    while ((nRead = read(fdMaster, aBuffer, sizeof aBuffer)) > 0)
        write(fdMaster, aBuffer, nRead);
    return 0;
}
