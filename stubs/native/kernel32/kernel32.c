/* Stand-in for the one Windows kernel32 entry point that the served System.Text.Encoding.CodePages package calls
   on .NET Framework: GetCPInfoExW, asked for the system's ANSI code page when code page 0 is requested (for
   example by SharpZipLib). Linux has no such code page: the call fails, the provider then returns no encoding
   and Mono's own default encoding is used, as without the provider. Mono finds this library through
   System.Text.Encoding.CodePages.dll.config (dllmap). */
int GetCPInfoExW(unsigned int codePage, unsigned int flags, void *info)
{
    (void)codePage; (void)flags; (void)info;
    return 0;
}
