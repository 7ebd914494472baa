/*
 * Stand-in for Windows' wininet.dll, which is not on this machine: there is no WinINet browser
 * session here, so InternetSetOption fails (returns FALSE), as the login forms allow for.
 */
int InternetSetOption(void *internet, int option, void *buffer, int length)
{
    return 0;
}
